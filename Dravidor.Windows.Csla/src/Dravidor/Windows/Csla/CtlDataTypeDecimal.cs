/*
 * A decimal cell editor that edits its value in a numeric text box bound to the cell's
 * DecimalValue, showing at most nine decimals. A key release reports the cell value as changed,
 * and the copy button is given padding on that text box.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Business.Csla;
using Csla;
using Csla.Core;

namespace Dravidor.Windows.Csla {
	public class CtlDataTypeDecimal : CtlDataTypeBase {
		private System.Windows.Forms.TxtNumeric txtValue;
		private System.ComponentModel.IContainer components = null;

		public CtlDataTypeDecimal() {
			InitializeComponent();

			// Replaces the designer's null format. Up to nine decimals are kept, so 1.50 shows as
			// "1.5" and 2 as "2".
			txtValue.CustomFormatString = "0.#########";
		}
		
		protected override void OnShowCopyButton() {
			SetDefaultIconPaddingForCopyButton(this.txtValue);
		}

		/// <summary>
		/// Runs after every key release, including keys that do not change the text.
		/// </summary>
		private void OnValueKeyUp(object sender, KeyEventArgs e) {
			// Runs after every key release, even one that does not change the text.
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
			this.txtValue = new System.Windows.Forms.TxtNumeric();
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).BeginInit();
			this.SuspendLayout();
			// 
			// txtValue
			// 
			this.txtValue.AllowGroupSeparator = false;
			this.txtValue.CustomFormatString = null;
			this.txtValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindCell, "DecimalValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.#########"));
			this.txtValue.Editable = true;
			this.txtValue.Location = new System.Drawing.Point(170, 3);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(230, 23);
			this.txtValue.TabIndex = 1;
			this.txtValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnValueKeyUp);
			// 
			// CtlDataTypeDecimal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtValue);
			this.Name = "CtlDataTypeDecimal";
			this.Controls.SetChildIndex(this.btnCopyValue, 0);
			this.Controls.SetChildIndex(this.lblDisplayName, 0);
			this.Controls.SetChildIndex(this.txtValue, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
