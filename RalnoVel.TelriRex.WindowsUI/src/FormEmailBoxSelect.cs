/*
 * Lets the user pick an email box from a CtlEmailBoxList hosted in a dialog. The list's editing
 * and toolbar buttons are hidden, and its double-click handler is replaced so that double-clicking
 * a row accepts the dialog. When shown, the form loads the list asynchronously, moves to the
 * requested id and then calls the list's own OnShown. Callers read SelectedEmailBoxInfo
 * afterwards.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Csla.Windows;
using Csla;
using RalnoVel.TelriRex.WindowsUI.Properties;
using RalnoVel.TelriRex.Business;


namespace RalnoVel.TelriRex.WindowsUI
{
	public class FormEmailBoxSelect : FormBaseDialog
	{
		private CtlEmailBoxList ctlEmailBoxList;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		#region Private Fields
		/// <summary>
		/// Stays Guid.Empty unless the two-argument constructor sets it.
		/// </summary>
		private Guid m_idToSelect;

		private bool m_requireCanCreateAuthorisation = false;
		#endregion

		#region Constructor
		/// <summary>
		/// This constructor is protected, so callers must go through a public one, which chains
		/// here first and then stores its arguments.
		/// </summary>
		protected FormEmailBoxSelect()
		{
			InitializeComponent();

			ctlEmailBoxList.btnNew.Visible = false;
			ctlEmailBoxList.btnEdit.Visible = false;
			ctlEmailBoxList.btnDelete.Visible = false;
			ctlEmailBoxList.lblSpacer1.Visible = false;
			ctlEmailBoxList.btnReload.Visible = false;
			ctlEmailBoxList.lblSpacer2.Visible = false;
			ctlEmailBoxList.btnShowEmailList.Visible = false;
			ctlEmailBoxList.btnMenuMore.Visible = false;

			// The list's own double-click handling is removed, so a double-click only triggers
			// this form's handler.
			ctlEmailBoxList.UnsubscribeGridCellMouseDoubleClick();
			ctlEmailBoxList.grid.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(OnGridCellMouseDoubleClick);
		}

		public FormEmailBoxSelect(bool requireCanCreateAuthorisation) : this()
		{
			m_requireCanCreateAuthorisation = requireCanCreateAuthorisation;
		}

		public FormEmailBoxSelect(Guid idToSelect, bool requireCanCreateAuthorisation) : this(requireCanCreateAuthorisation)
		{
			m_idToSelect = idToSelect;
		}
		#endregion

		#region Private Methods
		protected override async void OnShown(EventArgs e)
		{
			base.OnShown (e);

			this.BeforeLoading(true);

			await ctlEmailBoxList.BindUIAsync(m_requireCanCreateAuthorisation);
			// The position is set only after the awaited load, so the list holds rows to search.
			ctlEmailBoxList.bindList.SetPosition(m_idToSelect);

			this.AfterLoading(true);

			ctlEmailBoxList.OnShown();
		}

		protected override void SetIcon()
		{
			base.SetIcon(Resources.EmailBox16);
		}

		private void OnGridCellMouseDoubleClick(Object sender, DataGridViewCellMouseEventArgs e)
		{
			// A RowIndex below zero is the header row, which is ignored. Any other row runs
			// OKAsync without awaiting it.
			if (e.RowIndex < 0)
				return;

			//If we get this far then the item has been double clicked, sort out a
			//selected item and close window (by OKAsync).
				
			var task = OKAsync();
		}
		#endregion

		#region Designer Generated Code
		public EmailBoxInfo SelectedEmailBoxInfo
		{
			// This reads the list's current selection at the moment of the call.
			get { return ctlEmailBoxList.SelectedEmailBoxInfo; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ctlEmailBoxList = new CtlEmailBoxList();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			//
			// pnlMain
			//
			this.pnlMain.Controls.Add(this.ctlEmailBoxList);
			this.pnlMain.Padding = new Padding(6, 6, 6, 0);
			this.pnlMain.Size = new System.Drawing.Size(964, 646);
			//
			// pnlBottomBaseDialog
			//
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
			//
			// ctlEmailBoxList
			//
			this.ctlEmailBoxList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlEmailBoxList.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlEmailBoxList.FromAddress = null;
			this.ctlEmailBoxList.IsGridFooterVisible = false;
			this.ctlEmailBoxList.LoadTaxonomy = true;
			this.ctlEmailBoxList.Location = new System.Drawing.Point(6, 6);
			this.ctlEmailBoxList.Name = "ctlEmailBoxList";
			this.ctlEmailBoxList.Padding = new Padding(0, 0, 0, 6);
			this.ctlEmailBoxList.Size = new System.Drawing.Size(952, 640);
			this.ctlEmailBoxList.TabIndex = 1;
			this.ctlEmailBoxList.ToAddresses = null;
			//
			// FormEmailBoxSelect
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(964, 681);
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "FormEmailBoxSelect";
			this.Text = "Select Email Box";
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
