/*
 * Free-text drop-down editor: the combo's Text is bound to the cell's StringValue, so typed text
 * outside the list is kept, while the list items only feed the suggest-and-append completion.
 * Every key release and every committed selection reports a change to the table.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Business.Csla;
using Csla;
using Csla.Core;

namespace Dravidor.Windows.Csla {
	public class CtlDataTypeDropDown : CtlDataTypeBase {
		private System.Windows.Forms.CboComboBox cboDropDown;
		private System.ComponentModel.IContainer components = null;

		public CtlDataTypeDropDown() {
			InitializeComponent();
		}
		
		protected override void OnShowCopyButton() {
			SetDefaultIconPaddingForCopyButton(this.cboDropDown);
		}
		
		/// <summary>
		/// Fills the list from the cell's DataSource. Returns with nothing loaded before SetCell or
		/// when DataSource is null, and any exception is dumped rather than rethrown.
		/// </summary>
		public void TryLoadStringValues() {
			if (GenericCell == null)
				return;
				
			try {
				if(GenericCell.DataSource != null)
					cboDropDown.SuspendBindingsAndSetDataSource(GenericCell.DataSource);
			}
			catch(Exception x) {
				x.Dump();
			}
		}

		private void OnDropDownKeyUp(object sender, KeyEventArgs e) {
			OnCellValueChanged();
		}
		
		private void OnDropDownSelectionChangeCommitted(object sender, EventArgs e) {
			OnCellValueChanged();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent() {
			this.cboDropDown = new System.Windows.Forms.CboComboBox();
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).BeginInit();
			this.SuspendLayout();
			// 
			// cboDropDown
			// 
			this.cboDropDown.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboDropDown.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboDropDown.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindCell, "StringValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboDropDown.FormattingEnabled = true;
			this.cboDropDown.Location = new System.Drawing.Point(170, 3);
			this.cboDropDown.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.cboDropDown.Name = "cboDropDown";
			this.cboDropDown.Size = new System.Drawing.Size(230, 23);
			this.cboDropDown.TabIndex = 1;
			this.cboDropDown.SelectionChangeCommitted += new System.EventHandler(this.OnDropDownSelectionChangeCommitted);
			this.cboDropDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnDropDownKeyUp);
			// 
			// CtlDataTypeDropDown
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cboDropDown);
			this.Name = "CtlDataTypeDropDown";
			this.Controls.SetChildIndex(this.btnCopyValue, 0);
			this.Controls.SetChildIndex(this.lblDisplayName, 0);
			this.Controls.SetChildIndex(this.cboDropDown, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
