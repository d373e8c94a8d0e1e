using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Csla.Core;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Base of the search option controls (CtlSearchOptionBool, Date, Decimal, Integer, String): a
    /// check box on the left that switches one criterion of a search option on or off, with the
    /// value controls of the subclass to its right.
    /// </summary>
    public class CtlSearchOptionBase : UserControlBase
    {
        public ChkLightweight chkProperty;
        protected ToolTip toolTip;
        private IContainer components = null;

        public CtlSearchOptionBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the check box to the search property of the criterion and shows the display name
        /// on it and as its tool tip.
        /// </summary>
        public void BindUI(BindingSource bindingSource, IPropertyInfo searchProperty, string displayName)
        {
            chkProperty.Text = displayName;
            toolTip.SetToolTip(chkProperty, displayName);
            chkProperty.Bind(bindingSource, searchProperty);
        }

        /// <summary>
        /// Runs when the criterion is switched on, so the subclass can put the focus on its value.
        /// </summary>
        protected virtual void OnPropertyCheckedChangedTrue()
        {
        }

        private void OnPropertyCheckedChanged(object sender, EventArgs e)
        {
            if (chkProperty.Checked) OnPropertyCheckedChangedTrue();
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
            this.components = new Container();
            this.chkProperty = new ChkLightweight();
            this.toolTip = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // chkProperty
            // 
            this.chkProperty.AutoEllipsis = true;
            this.chkProperty.Location = new Point(3, 3);
            this.chkProperty.Name = "chkProperty";
            this.chkProperty.Size = new Size(194, 23);
            this.chkProperty.TabIndex = 0;
            this.chkProperty.CheckedChanged += new EventHandler(this.OnPropertyCheckedChanged);
            // 
            // CtlSearchOptionBase
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkProperty);
            this.Name = "CtlSearchOptionBase";
            this.Size = new Size(450, 29);
            this.ResumeLayout(false);
        }
    }
}
