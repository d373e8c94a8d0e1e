/*
 * Provides a search-option row for a true/false criterion: InitializeComponent adds one ChkToggle
 * beside the inherited chkProperty, BindUI ties the toggle's value to one property and its enabled
 * state to the search property, and the OnPropertyCheckedChangedTrue override moves focus to the
 * toggle.
 */
using Csla.Core;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class CtlSearchOptionBool : CtlSearchOptionBase
    {
        public ChkToggle chkValue;

        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose has nothing extra to release through
        /// it in this class.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        public CtlSearchOptionBool()
        {
            InitializeComponent();
        }

        public void BindUI(BindingSource bindingSource, IPropertyInfo searchProperty, IPropertyInfo valueProperty, string displayName)
        {
            this.BindUI(bindingSource, searchProperty, displayName);
            chkValue.Bind(bindingSource, valueProperty);
            chkValue.BindEnabled(bindingSource, searchProperty);
        }

        protected override void OnPropertyCheckedChangedTrue()
        {
            this.chkValue.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkValue = new ChkToggle();
            this.SuspendLayout();
            // 
            // chkProperty
            // 
            this.chkProperty.FlatAppearance.BorderSize = 0;
            // 
            // chkValue
            // 
            this.chkValue.BackColor = System.Drawing.SystemColors.Control;
            this.chkValue.Location = new System.Drawing.Point(200, 3);
            this.chkValue.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.chkValue.Name = "chkValue";
            this.chkValue.Size = new System.Drawing.Size(75, 23);
            this.chkValue.TabIndex = 1;
            this.chkValue.Text = "False";
            this.chkValue.UseVisualStyleBackColor = false;
            // 
            // CtlSearchOptionBool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkValue);
            this.Name = "CtlSearchOptionBool";
            this.Controls.SetChildIndex(this.chkProperty, 0);
            this.Controls.SetChildIndex(this.chkValue, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
