/*
 * Hosts a property-value multi-select control in a dialog. The public constructor stores the
 * document and the excluded property types, and OnLoad passes both to the control's asynchronous
 * load. After the dialog is shown, callers read the chosen values through ValueList, which comes
 * straight from the control.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using System;
using System.Collections.Generic;
using Dravidor.SqlClient;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class FormDocumentPropertyValueMultiSelect : FormBaseDialogSelect
    {
        /// <summary>
        /// Only builds the controls, so Document and ExcludedProperties stay null unless the public
        /// constructor sets them.
        /// </summary>
        protected FormDocumentPropertyValueMultiSelect()
        {
            InitializeComponent();
        }

        public FormDocumentPropertyValueMultiSelect(Document document, IEnumerable<DocumentPropertyTypeEnum> excludedProperties = null)
            : this()
        {
            Document = document;
            ExcludedProperties = excludedProperties;
        }

        #region Properties

        public Document Document { get; private set; }

        public IEnumerable<DocumentPropertyTypeEnum> ExcludedProperties { get; private set; }

		#endregion

		protected override void SetIcon()
		{
			SetIcon(Properties.Resources.Document16);
		}

		#region Load

		protected override async void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (DesignMode)
				return;

			// OnLoad is async void, so it can return at this await before loading ends; a false
			// result later closes the dialog.
			if (await ctlDocumentPropertyValueMultiSelect.TryLoadAsync(Document, ExcludedProperties) == false)
				Close();
		}

		#endregion

		#region ValueList

		/// <summary>
		/// Reads through to the hosted control on each call, with no copy kept by the form.
		/// </summary>
		public DocumentFieldTypeValueList ValueList { get { return ctlDocumentPropertyValueMultiSelect.ValueList; } }

		#endregion

		#region Construction

		private CtlDocumentPropertyValueMultiSelect ctlDocumentPropertyValueMultiSelect;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
			this.ctlDocumentPropertyValueMultiSelect = new CtlDocumentPropertyValueMultiSelect();
			((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindList
			// 
			this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DocumentFieldTypeValueInfo);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.ctlDocumentPropertyValueMultiSelect);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 12, 6);
			this.pnlMain.Size = new System.Drawing.Size(784, 526);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
			// 
			// ctlDocumentPropertyValueMultiSelect
			// 
			this.ctlDocumentPropertyValueMultiSelect.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlDocumentPropertyValueMultiSelect.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlDocumentPropertyValueMultiSelect.Location = new System.Drawing.Point(12, 12);
			this.ctlDocumentPropertyValueMultiSelect.Name = "ctlDocumentPropertyValueMultiSelect";
			this.ctlDocumentPropertyValueMultiSelect.Size = new System.Drawing.Size(760, 508);
			this.ctlDocumentPropertyValueMultiSelect.TabIndex = 0;
			// 
			// FormDocumentPropertyValueMultiSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "FormDocumentPropertyValueMultiSelect";
			this.Text = "Copy Document Properties";
			((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

        }

		#endregion
	}
}
