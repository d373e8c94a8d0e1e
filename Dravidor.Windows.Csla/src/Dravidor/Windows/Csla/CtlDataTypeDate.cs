/*
 * Date editor for a cell: the picker's Value is bound to the cell's DateTimeValue and written back
 * on each property change. A change is reported to the table both when the calendar drop-down
 * closes and after the picker is validated.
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
	public class CtlDataTypeDate : CtlDataTypeBase {
		private System.Windows.Forms.CtlDateTimePicker ctlValue;
		private System.ComponentModel.IContainer components = null;

		public CtlDataTypeDate() {
			InitializeComponent();
		}

		private void OnValueCloseUp(object sender, EventArgs e) {
			OnCellValueChanged();
		}
		
		protected override void OnShowCopyButton() {
			// Pads the error icon for the picker, the editor placed next to the copy button.
			SetDefaultIconPaddingForCopyButton(this.ctlValue);
		}

		private void OnValueValidated(object sender, EventArgs e) {
			this.ctlValue.Visible = false;
			this.ctlValue.Visible = true;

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
			this.ctlValue = new System.Windows.Forms.CtlDateTimePicker();
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).BeginInit();
			this.SuspendLayout();
			// 
			// ctlValue
			// 
			this.ctlValue.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindCell, "DateTimeValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.ctlValue.Location = new System.Drawing.Point(170, 3);
			this.ctlValue.Name = "ctlValue";
			this.ctlValue.Size = new System.Drawing.Size(230, 23);
			this.ctlValue.TabIndex = 1;
			this.ctlValue.CloseUp += new System.EventHandler(this.OnValueCloseUp);
			this.ctlValue.Validated += new System.EventHandler(this.OnValueValidated);
			// 
			// CtlDataTypeDate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ctlValue);
			this.Name = "CtlDataTypeDate";
			this.Size = new System.Drawing.Size(440, 29);
			this.Controls.SetChildIndex(this.btnCopyValue, 0);
			this.Controls.SetChildIndex(this.ctlValue, 0);
			this.Controls.SetChildIndex(this.lblDisplayName, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
