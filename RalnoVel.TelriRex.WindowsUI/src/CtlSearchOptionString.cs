using Csla;
using Csla.Core;
using Csla.Rules.CommonRules;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Search option control with a string value.
    /// </summary>
    public class CtlSearchOptionString : CtlSearchOptionBase
    {
        #region Control Members

        public System.Windows.Forms.TxtTextBox txtValue;
        /// <summary>
        /// Container of the components of this control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Intializes a new instance of CtlSearchOptionString.
        /// </summary>
        public CtlSearchOptionString()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Binds the properties to this control.
        /// </summary>
        /// <param name="searchProperty">Search property instance.</param>
        /// <param name="valueProperty">String value property instance.</param>
        /// <param name="displayName">Helpt text shown as tool tip text.</param>
        public void BindUI(System.Windows.Forms.BindingSource bindingSource, IPropertyInfo searchProperty,
            IPropertyInfo valueProperty, string displayName)
        {
            // The inherited overload binds the check box and tool tip before the value box is
            // bound.
            BindUI(bindingSource, searchProperty, displayName);
            txtValue.Bind(bindingSource, valueProperty);
            // The value box is editable according to the search property, so it follows the check
            // box state.
            txtValue.BindEditable(bindingSource, searchProperty);
        }

        /// <summary>
        /// Call when search property is check.
        /// </summary>
        protected override void OnPropertyCheckedChangedTrue()
        {
            // Ticking the criterion puts the caret in the value box so the user can type at once.
            txtValue.Focus();
        }

        /// <summary>
        /// Releases the components used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, and the field may still be
            // null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base control is disposed after this control's own components.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtValue = new System.Windows.Forms.TxtTextBox();
            this.SuspendLayout();
            // 
            // CtlSearchOptionString
            // 
            this.chkProperty.FlatAppearance.BorderSize = 0;
            this.txtValue.Editable = true;
            this.txtValue.Location = new System.Drawing.Point(200, 3);
            this.txtValue.MaxLength = 50;
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(230, 23);
            this.txtValue.TabIndex = 1;
            // 
            // CtlSearchOptionString
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtValue);
            this.Name = "CtlSearchOptionString";
            this.Size = new System.Drawing.Size(450, 29);
            this.Controls.SetChildIndex(this.txtValue, 0);
            this.Controls.SetChildIndex(this.chkProperty, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion
    }
}
