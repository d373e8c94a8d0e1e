using Csla;
using Csla.Core;
using Csla.Rules.CommonRules;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Search option control with a minimum and a maximum integer value.
    /// </summary>
    public class CtlSearchOptionInteger : CtlSearchOptionBase
    {
        #region Control Members

        public TxtNumeric txtMin;
        public TxtNumeric txtMax;
        /// <summary>
        /// Container of the components of this control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Intializes a new instance of CtlSearchOptionInteger.
        /// </summary>
        public CtlSearchOptionInteger()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Binds the properties to this control.
        /// </summary>
        /// <param name="searchProperty">Search property instance.</param>
        /// <param name="minProperty">Min Integer value property instance.</param>
        /// <param name="maxProperty">Max Integer value property instance.</param>
        /// <param name="displayName">Helpt text shown as tool tip text.</param>
        public void BindUI(System.Windows.Forms.BindingSource bindingSource, IPropertyInfo searchProperty,
            IPropertyInfo minProperty, IPropertyInfo maxProperty, string displayName)
        {
            // The inherited overload binds the check box first; the minimum and maximum boxes are
            // then bound to the same binding source.
            BindUI(bindingSource, searchProperty, displayName);
            txtMin.Bind(bindingSource, minProperty);
            // Both boxes take their editable state from the search property, the same one the
            // check box uses, so the range follows the tick.
            txtMin.BindEditable(bindingSource, searchProperty);
            txtMax.Bind(bindingSource, maxProperty);
            txtMax.BindEditable(bindingSource, searchProperty);
        }

        /// <summary>
        /// Call when search property is check.
        /// </summary>
        protected override void OnPropertyCheckedChangedTrue()
        {
            // Ticking the criterion moves the caret to the minimum box, the first of the two range
            // fields.
            txtMin.Focus();
        }

        /// <summary>
        /// Releases the components used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called from Dispose rather than
            // a finalizer; components may still be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base control is disposed last so its own members outlive the ones released
            // above.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtMin = new System.Windows.Forms.TxtNumeric();
            this.txtMax = new System.Windows.Forms.TxtNumeric();
            this.SuspendLayout();
            // 
            // CtlSearchOptionInteger
            // 
            this.chkProperty.FlatAppearance.BorderSize = 0;
            // 
            // txtMin
            // 
            this.txtMin.AllowGroupSeparator = false;
            this.txtMin.Editable = true;
            this.txtMin.Location = new System.Drawing.Point(200, 3);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(230, 23);
            this.txtMin.TabIndex = 1;
            // 
            // txtMax
            // 
            this.txtMax.AllowGroupSeparator = false;
            this.txtMax.Editable = true;
            this.txtMax.Location = new System.Drawing.Point(446, 3);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(230, 23);
            this.txtMax.TabIndex = 2;
            // 
            // CtlSearchOptionInteger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtMax);
            this.Controls.Add(this.txtMin);
            this.Name = "CtlSearchOptionInteger";
            this.Size = new System.Drawing.Size(710, 29);
            this.Controls.SetChildIndex(this.chkProperty, 0);
            this.Controls.SetChildIndex(this.txtMin, 0);
            this.Controls.SetChildIndex(this.txtMax, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion

    }
}
