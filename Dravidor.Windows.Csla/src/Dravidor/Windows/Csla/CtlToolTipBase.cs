/*
 * Builds tooltip content as a 41-pixel header docked to the top, holding a 32x32 icon label and a
 * top-right branding label, over pnlMain, which fills the rest and is where subclasses add their
 * controls. Subclasses size the control by calling SetWidthToFit(container) after laying out their
 * children.
 */
using Dravidor.Windows.Base;
using System.Windows.Forms;
using System.Drawing;
using Dravidor.Windows;

namespace Dravidor.Windows.Csla
{
    /// <summary>
    /// Base for tooltip content: a top header with the icon and an optional branding label, above a
    /// fill panel that subclasses populate.
    /// </summary>
    public class CtlToolTipBase: UserControlBase 
    {

        #region ctors

        public CtlToolTipBase() :base()
        {
            InitializeComponent();
        }

        #endregion

        #region methods
        /// <summary>
        /// Empty here; subclasses override it to size the control to their content.
        /// </summary>
        protected virtual void SetWidthToFit()
        {
        }

        /// <summary>
        /// Widens or narrows the tool tip so the right-most control of the container just fits.
        /// </summary>
        protected void SetWidthToFit(Control container)
        {
            int right = 0;
            foreach (Control control in container.Controls)
                if (control.Visible && control.Right > right) right = control.Right;
            // Moves the width so the right-most visible child plus right padding meets the client
            // edge. For example, right 230, padding 0 and client width 250 shrink Width by 20.
            // With no visible children, right stays 0.
            Width += right + container.Padding.Right - container.ClientSize.Width;
        }

        public void HideBrandingImage()
        {
            this.lblBranding.Visible = false;
        }

        /// <summary>
        /// The label is anchored top-right, so the image stays at the header's right edge when the
        /// control's width changes.
        /// </summary>
        public void SetBrandingImage(Image image)
        {
            this.lblBranding.Image = image;
            this.lblBranding.Visible = true;
        }

        #endregion

        #region EventHandlers
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adding pnlMain before pnlHeader makes the header dock first, so the fill panel gets only
        /// the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblIcon = new System.Windows.Forms.LblLabel();
            this.lblBranding = new System.Windows.Forms.LblLabel();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 41);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(250, 199);
            this.pnlMain.TabIndex = 1;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblIcon);
            this.pnlHeader.Controls.Add(this.lblBranding);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(250, 41);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblIcon
            // 
            this.lblIcon.Location = new System.Drawing.Point(9, 6);
            this.lblIcon.Name = "lblIcon";
            this.lblIcon.Size = new System.Drawing.Size(32, 32);
            this.lblIcon.TabIndex = 0;
            // 
            // lblBranding
            // 
            this.lblBranding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBranding.Font = new System.Drawing.Font("Segoe UI Light", 14F);
            this.lblBranding.Location = new System.Drawing.Point(160, 0);
            this.lblBranding.Name = "lblBranding";
            this.lblBranding.Size = new System.Drawing.Size(90, 35);
            this.lblBranding.TabIndex = 2;
            // 
            // CtlToolTipBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlHeader);
            this.Name = "CtlToolTipBase";
            this.Size = new System.Drawing.Size(250, 240);
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Protected so subclasses can add content here.
        /// </summary>
        protected System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlHeader;
        protected System.Windows.Forms.LblLabel lblIcon;
        private System.Windows.Forms.LblLabel lblBranding;

        #endregion

        #region private vars
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
