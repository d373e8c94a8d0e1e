/*
 * Provides a search-option row for a decimal range: two TxtNumeric boxes, bound to the minimum and
 * maximum properties and formatted with two to eight decimal places and no group separators. The
 * OnPropertyCheckedChangedTrue override sends focus to the minimum box.
 */
using Csla.Core;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class CtlSearchOptionDecimal : CtlSearchOptionBase
    {
        public TxtNumeric txtMin;
        public TxtNumeric txtMax;

        System.ComponentModel.IContainer components = null;

        public CtlSearchOptionDecimal()
        {
            InitializeComponent();
        }

        public void BindUI(BindingSource bindingSource, IPropertyInfo searchProperty, IPropertyInfo minProperty, IPropertyInfo maxProperty, string displayName)
        {
            this.BindUI(bindingSource, searchProperty, displayName);

            txtMin.Bind(bindingSource, minProperty);
            // Here searchProperty drives the editable state rather than the enabled state, unlike
            // the Bool and Date rows.
            txtMin.BindEditable(bindingSource, searchProperty);

            txtMax.Bind(bindingSource, maxProperty);
            txtMax.BindEditable(bindingSource, searchProperty);
        }

        protected override void OnPropertyCheckedChangedTrue()
        {
            this.txtMin.Focus();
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
            this.txtMin = new TxtNumeric();
            this.txtMax = new TxtNumeric();
            this.SuspendLayout();
            // 
            // chkProperty
            // 
            this.chkProperty.FlatAppearance.BorderSize = 0;
            // 
            // txtMin
            // 
            this.txtMin.AllowGroupSeparator = false;
            this.txtMin.CustomFormatString = "0.00######";
            this.txtMin.Editable = true;
            this.txtMin.Location = new System.Drawing.Point(200, 3);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(230, 23);
            this.txtMin.TabIndex = 1;
            // 
            // txtMax
            // 
            this.txtMax.AllowGroupSeparator = false;
            this.txtMax.CustomFormatString = "0.00######";
            this.txtMax.Editable = true;
            this.txtMax.Location = new System.Drawing.Point(446, 3);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(230, 23);
            this.txtMax.TabIndex = 2;
            // 
            // CtlSearchOptionDecimal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtMax);
            this.Controls.Add(this.txtMin);
            this.Name = "CtlSearchOptionDecimal";
            this.Size = new System.Drawing.Size(710, 29);
            this.Controls.SetChildIndex(this.chkProperty, 0);
            this.Controls.SetChildIndex(this.txtMin, 0);
            this.Controls.SetChildIndex(this.txtMax, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
