/*
 * Base user control that shows one GenericCell as a row: a label with the cell's display name, a
 * BindingSource that subclass editors and the error provider bind to, and a copy button that
 * starts hidden. SetCell attaches the cell, and until it is called GenericCell is null, so both
 * the value-changed and copy paths return early. Value changes and copy clicks are passed on by
 * column name to the IGenericTableEdit found from the parent control. ShowCopyButton reveals the
 * button and then lets a subclass pad its editor's error icon through OnShowCopyButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Business.Csla;
using Csla;
using Csla.Core;

namespace Dravidor.Windows.Csla {
	public class CtlDataTypeBase : UserControlBase {
		/// <summary>
		/// Format template read from the designer tooltip once, so every SetCell can fill {0}
		/// again; for example, the display name "Price" gives "Copy Price to selected items".
		/// </summary>
		private String m_copyToSelectedItems;
		
		protected System.Windows.Forms.LblLabel lblDisplayName;
	
		public BindingSource bindCell;
		protected ErrorWarningInformationProvider ewiCell;
		protected ToolTip toolTip;
	
		private System.ComponentModel.IContainer components;
		
		public System.Windows.Forms.BtnLightweight btnCopyValue;
			
		public CtlDataTypeBase() {
			InitializeComponent();
			
			// Must come after InitializeComponent, which is what sets the template tooltip.
			m_copyToSelectedItems = toolTip.GetToolTip(btnCopyValue);
		}
		
		public virtual void SetCell(GenericCell cell) {
			lblDisplayName.Text = cell.DisplayName + ":";
			
			// Rebinds every editor and the error provider that read through bindCell.
			bindCell.DataSource = cell;
			
			String toolTipMessage = String.Format(m_copyToSelectedItems, cell.DisplayName);
			toolTip.SetToolTip(btnCopyValue, toolTipMessage);
		}		
		
		///<Summary>Makes the copy button visible</Summary>
		public void ShowCopyButton() {
			btnCopyValue.Visible = true;
			OnShowCopyButton();
		}
		
		protected virtual void OnShowCopyButton() {
		}

		///<Summary>This will set the right column icon padding so that it won't overlap with the copy button</Summary>
		protected void SetDefaultIconPaddingForCopyButton(Control control) {
			ewiCell.SetIconPadding(control, btnCopyValue.Width);
		}
		
		protected GenericCell GenericCell {
			// Yields null before SetCell, because the designer leaves the Type object
			// typeof(GenericCell) as the source and the cast fails on it.
			get {return bindCell.DataSource as GenericCell;}
		}
		
		/// <summary>
		/// Notifies the containing IGenericTableEdit that the value of this cell has changed.
		/// </summary>
		protected void OnCellValueChanged() {
			var cell = GenericCell;
			if (cell == null)
				return;
				
			var itable = GetIGenericObjectsEdit();
			if (itable == null)
				return;
			
			itable.OnCellValueChanged(cell.ColumnName);
		}
		
		private void CopyValue(Object sender, EventArgs e) {
			var cell = GenericCell;
			if (cell == null)
				return;
			
			var itable = GetIGenericObjectsEdit();
			if (itable == null)
				return;
				
			itable.CopyValue(cell.ColumnName);
		}
		
		protected IGenericTableEdit GetIGenericObjectsEdit() {
			// The search starts at the parent, not at this control.
			return CtlGenericRowEdit.GetIGenericTableEdit(this.Parent);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.lblDisplayName = new System.Windows.Forms.LblLabel();
			this.bindCell = new System.Windows.Forms.BindingSource(this.components);
			this.ewiCell = new ErrorWarningInformationProvider(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnCopyValue = new System.Windows.Forms.BtnLightweight();
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDisplayName
			// 
			this.lblDisplayName.AutoEllipsis = true;
			this.lblDisplayName.Location = new System.Drawing.Point(3, 6);
			this.lblDisplayName.Name = "lblDisplayName";
			this.lblDisplayName.Size = new System.Drawing.Size(164, 18);
			this.lblDisplayName.TabIndex = 0;
			this.lblDisplayName.Text = "(Display name):";
			// 
			// bindCell
			// 
			this.bindCell.DataSource = typeof(Dravidor.Business.Csla.GenericCell);
			// 
			// ewiCell
			// 
			this.ewiCell.ContainerControl = this;
			this.ewiCell.DataSource = this.bindCell;
			// 
			// btnCopyValue
			// 
			this.btnCopyValue.Enabled = false;
			this.btnCopyValue.Image = global::Dravidor.Windows.Csla.Properties.Resources.Copy16;
			this.btnCopyValue.IsLightweight = true;
			this.btnCopyValue.Location = new System.Drawing.Point(400, 3);
			this.btnCopyValue.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnCopyValue.Name = "btnCopyValue";
			this.btnCopyValue.Size = new System.Drawing.Size(23, 23);
			this.btnCopyValue.TabIndex = 5;
			this.toolTip.SetToolTip(this.btnCopyValue, "Copy {0} to selected items");
			this.btnCopyValue.UseVisualStyleBackColor = true;
			this.btnCopyValue.Visible = false;
			this.btnCopyValue.Click += new System.EventHandler(this.CopyValue);
			// 
			// CtlDataTypeBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnCopyValue);
			this.Controls.Add(this.lblDisplayName);
			this.Name = "CtlDataTypeBase";
			this.Size = new System.Drawing.Size(470, 29);
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
