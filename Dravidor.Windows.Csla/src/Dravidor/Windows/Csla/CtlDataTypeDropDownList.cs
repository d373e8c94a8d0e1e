/*
 * Pick-only list editor: SelectedValue is bound to the cell's ObjectValue, and each item shows its
 * Display member while Value is stored. The DropDownList style blocks free text, so only a
 * committed selection reports a change to the table.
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
	public class CtlDataTypeDropDownList : CtlDataTypeBase {
		private System.Windows.Forms.CboComboBox cboDropDownList;
		private System.ComponentModel.IContainer components = null;

		public CtlDataTypeDropDownList() {
			InitializeComponent();
		}
		
		protected override void OnShowCopyButton() {
			SetDefaultIconPaddingForCopyButton(this.cboDropDownList);
		}
		
		/// <summary>
		/// Loads the items from the cell's DataSource. Returns before SetCell or when DataSource is
		/// null, and dumps any exception instead of rethrowing it.
		/// </summary>
		public void TryLoadDataSource() {
			if (GenericCell == null)
				return;
				
			try {
				if(GenericCell.DataSource != null)
					cboDropDownList.SuspendBindingsAndSetDataSource(GenericCell.DataSource);
			}
			catch(Exception x) {
				x.Dump();
			}
		}

        private void OnDropDownListSelectionChangeCommitted(object sender, EventArgs e) {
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
			this.cboDropDownList = new System.Windows.Forms.CboComboBox();
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).BeginInit();
			this.SuspendLayout();
			// 
			// cboDropDownList
			// 
			this.cboDropDownList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboDropDownList.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboDropDownList.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindCell, "ObjectValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboDropDownList.DisplayMember = "Display";
			this.cboDropDownList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDropDownList.FormattingEnabled = true;
			this.cboDropDownList.Location = new System.Drawing.Point(170, 3);
			this.cboDropDownList.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.cboDropDownList.Name = "cboDropDownList";
			this.cboDropDownList.Size = new System.Drawing.Size(230, 23);
			this.cboDropDownList.TabIndex = 6;
			this.cboDropDownList.ValueMember = "Value";
			this.cboDropDownList.SelectionChangeCommitted += new System.EventHandler(this.OnDropDownListSelectionChangeCommitted);
			// 
			// CtlDataTypeDropDownList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cboDropDownList);
			this.Name = "CtlDataTypeDropDownList";
			this.Controls.SetChildIndex(this.lblDisplayName, 0);
			this.Controls.SetChildIndex(this.btnCopyValue, 0);
			this.Controls.SetChildIndex(this.cboDropDownList, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
    }
}
