/*
 * A cell editor for boolean values: a toggle bound to the cell's BoolValue, whose caption form
 * SetCell picks from the cell's DataType, and which reports the user's clicks as value changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Csla;
using Csla.Core;

namespace Dravidor.Windows.Csla {
	/// <summary>
	/// Editor for boolean cells shown as a toggle.
	/// </summary>
	public class CtlDataTypeBool : CtlDataTypeBase {
		private System.Windows.Forms.ChkToggle chkValue;
		private System.ComponentModel.IContainer components = null;

		public CtlDataTypeBool() {
			InitializeComponent();
		}

		public override void SetCell(GenericCell property) {
			base.SetCell(property);

			// Any other DataType leaves TextDisplay at its previous setting.
			switch(property.DataType) {
				case GenericColumnDataType.BoolFalseTrue:
					this.chkValue.TextDisplay = BoolDisplay.FalseTrue;
					break;

				case GenericColumnDataType.BoolNoYes:
					this.chkValue.TextDisplay = BoolDisplay.NoYes;
					break;

				case GenericColumnDataType.BoolOffOn:
					this.chkValue.TextDisplay = BoolDisplay.OffOn;
					break;
			}
		}
		
		/// <summary>
		/// Applies the copy-button padding against the toggle, the control the copy button follows.
		/// </summary>
		protected override void OnShowCopyButton() {
			SetDefaultIconPaddingForCopyButton(this.chkValue);
		}

		/// <summary>
		/// Click is raised by the user and not when the binding sets CheckState. Loading a value
		/// therefore does not report a change.
		/// </summary>
		private void OnValueClick(object sender, EventArgs e) {
			OnCellValueChanged();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// The toggle starts at x 170 and is 75 wide, so the copy button at x 245 sits directly
		/// after it. The binding writes BoolValue as soon as Checked changes.
		/// </summary>
		private void InitializeComponent() {
			this.chkValue = new System.Windows.Forms.ChkToggle();
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCopyValue
			// 
			this.btnCopyValue.Location = new System.Drawing.Point(245, 3);
			// 
			// chkValue
			// 
			this.chkValue.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindCell, "BoolValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkValue.Location = new System.Drawing.Point(170, 3);
			this.chkValue.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.chkValue.Name = "chkValue";
			this.chkValue.Size = new System.Drawing.Size(75, 23);
			this.chkValue.TabIndex = 1;
			this.chkValue.Text = "False";
			this.chkValue.UseVisualStyleBackColor = true;
			this.chkValue.Click += new System.EventHandler(this.OnValueClick);
			// 
			// CtlDataTypeBool
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkValue);
			this.Name = "CtlDataTypeBool";
			this.Controls.SetChildIndex(this.btnCopyValue, 0);
			this.Controls.SetChildIndex(this.lblDisplayName, 0);
			this.Controls.SetChildIndex(this.chkValue, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindCell)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewiCell)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
