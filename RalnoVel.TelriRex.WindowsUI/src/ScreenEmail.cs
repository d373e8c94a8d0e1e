/*
 * Shows an email read-only: seven text boxes are each bound through the single BindingSource
 * bindEmail to the same-named property of EmailToSend. The header fields sit in fixed rows in the
 * top panel, and the body box fills the bottom panel, so it grows with the control. BindUI swaps
 * the source that all seven bindings share.
 */
using System.Drawing;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class ScreenEmail : UserControlBase
	{	
        #region Fields

        private BindingSource bindEmail;
        private LblLabel lblFrom;
        private TxtTextBox txtFrom;
        private TxtTextBox txtTo;
        private LblLabel lblTo;
        private TxtTextBox txtCc;
        private LblLabel lblCc;
        private TxtTextBox txtBcc;
        private LblLabel lblBcc;
        private TxtTextBox txtSubject;
        private LblLabel lblSubject;
        private TxtTextBox txtBody;
        private TxtTextBox txtAttachments;
        private LblLabel lblAttachments;
        private Panel pnlTop;
        private Panel pnlBottom;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Construction

        public ScreenEmail()
		{
			InitializeComponent();
		}

        #endregion
        
        #region Methods

        internal void BindUI(EmailToSend email)
        {
            // A null email sets the source back to the type, as the designer does, so the bindings
            // keep their property list but have no item to show.
            if (email == null)
                bindEmail.DataSource = typeof(EmailToSend);
            else
                bindEmail.DataSource = email;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindEmail = new BindingSource(this.components);
            this.lblFrom = new LblLabel();
            this.txtFrom = new TxtTextBox();
            this.txtTo = new TxtTextBox();
            this.lblTo = new LblLabel();
            this.txtCc = new TxtTextBox();
            this.lblCc = new LblLabel();
            this.txtBcc = new TxtTextBox();
            this.lblBcc = new LblLabel();
            this.txtSubject = new TxtTextBox();
            this.lblSubject = new LblLabel();
            this.txtBody = new TxtTextBox();
            this.txtAttachments = new TxtTextBox();
            this.lblAttachments = new LblLabel();
            this.pnlTop = new Panel();
            this.pnlBottom = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.bindEmail)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindEmail
            // 
            this.bindEmail.DataSource = typeof(EmailToSend);
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new Point(3, 9);
            this.lblFrom.Margin = new Padding(0, 0, 3, 0);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new Size(38, 15);
            this.lblFrom.TabIndex = 0;
            this.lblFrom.Text = "From:";
            // 
            // txtFrom
            // 
            this.txtFrom.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtFrom.BackColor = SystemColors.Window;
            this.txtFrom.DataBindings.Add(new Binding("Text", this.bindEmail, "From", true));
            this.txtFrom.Editable = false;
            this.txtFrom.Location = new Point(150, 6);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.ReadOnly = true;
            this.txtFrom.Size = new Size(244, 23);
            this.txtFrom.TabIndex = 1;
            // 
            // txtTo
            // 
            this.txtTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtTo.BackColor = SystemColors.Window;
            this.txtTo.DataBindings.Add(new Binding("Text", this.bindEmail, "To", true));
            this.txtTo.Editable = false;
            this.txtTo.Location = new Point(150, 35);
            this.txtTo.Multiline = true;
            this.txtTo.Name = "txtTo";
            this.txtTo.ReadOnly = true;
            this.txtTo.ScrollBars = ScrollBars.Vertical;
            this.txtTo.Size = new Size(244, 32);
            this.txtTo.TabIndex = 3;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new Point(3, 38);
            this.lblTo.Margin = new Padding(0, 0, 3, 0);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new Size(24, 15);
            this.lblTo.TabIndex = 2;
            this.lblTo.Text = "To:";
            // 
            // txtCc
            // 
            this.txtCc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtCc.BackColor = SystemColors.Window;
            this.txtCc.DataBindings.Add(new Binding("Text", this.bindEmail, "Cc", true));
            this.txtCc.Editable = false;
            this.txtCc.Location = new Point(150, 73);
            this.txtCc.Multiline = true;
            this.txtCc.Name = "txtCc";
            this.txtCc.ReadOnly = true;
            this.txtCc.ScrollBars = ScrollBars.Vertical;
            this.txtCc.Size = new Size(244, 32);
            this.txtCc.TabIndex = 5;
            // 
            // lblCc
            // 
            this.lblCc.AutoSize = true;
            this.lblCc.Location = new Point(3, 76);
            this.lblCc.Margin = new Padding(0, 0, 3, 0);
            this.lblCc.Name = "lblCc";
            this.lblCc.Size = new Size(26, 15);
            this.lblCc.TabIndex = 4;
            this.lblCc.Text = "CC:";
            // 
            // txtBcc
            // 
            this.txtBcc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtBcc.BackColor = SystemColors.Window;
            this.txtBcc.DataBindings.Add(new Binding("Text", this.bindEmail, "Bcc", true));
            this.txtBcc.Editable = false;
            this.txtBcc.Location = new Point(150, 111);
            this.txtBcc.Multiline = true;
            this.txtBcc.Name = "txtBcc";
            this.txtBcc.ReadOnly = true;
            this.txtBcc.ScrollBars = ScrollBars.Vertical;
            this.txtBcc.Size = new Size(244, 32);
            this.txtBcc.TabIndex = 7;
            // 
            // lblBcc
            // 
            this.lblBcc.AutoSize = true;
            this.lblBcc.Location = new Point(3, 114);
            this.lblBcc.Margin = new Padding(0, 0, 3, 0);
            this.lblBcc.Name = "lblBcc";
            this.lblBcc.Size = new Size(33, 15);
            this.lblBcc.TabIndex = 6;
            this.lblBcc.Text = "BCC:";
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtSubject.BackColor = SystemColors.Window;
            this.txtSubject.DataBindings.Add(new Binding("Text", this.bindEmail, "Subject", true));
            this.txtSubject.Editable = false;
            this.txtSubject.Location = new Point(150, 149);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.ReadOnly = true;
            this.txtSubject.Size = new Size(244, 23);
            this.txtSubject.TabIndex = 9;
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new Point(3, 152);
            this.lblSubject.Margin = new Padding(0, 0, 3, 0);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new Size(49, 15);
            this.lblSubject.TabIndex = 8;
            this.lblSubject.Text = "Subject:";
            // 
            // txtBody
            // 
            this.txtBody.BackColor = SystemColors.Window;
            this.txtBody.DataBindings.Add(new Binding("Text", this.bindEmail, "Body", true));
            this.txtBody.Dock = DockStyle.Fill;
            this.txtBody.Editable = false;
            this.txtBody.Location = new Point(6, 3);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.ReadOnly = true;
            this.txtBody.ScrollBars = ScrollBars.Vertical;
            this.txtBody.Size = new Size(388, 37);
            this.txtBody.TabIndex = 12;
            // 
            // txtAttachments
            // 
            this.txtAttachments.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtAttachments.BackColor = SystemColors.Window;
            this.txtAttachments.DataBindings.Add(new Binding("Text", this.bindEmail, "Attachments", true));
            this.txtAttachments.Editable = false;
            this.txtAttachments.Location = new Point(150, 178);
            this.txtAttachments.Name = "txtAttachments";
            this.txtAttachments.ReadOnly = true;
            this.txtAttachments.Size = new Size(244, 23);
            this.txtAttachments.TabIndex = 11;
            // 
            // lblAttachments
            // 
            this.lblAttachments.AutoSize = true;
            this.lblAttachments.Location = new Point(3, 181);
            this.lblAttachments.Margin = new Padding(0, 0, 3, 0);
            this.lblAttachments.Name = "lblAttachments";
            this.lblAttachments.Size = new Size(78, 15);
            this.lblAttachments.TabIndex = 10;
            this.lblAttachments.Text = "Attachments:";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.txtFrom);
            this.pnlTop.Controls.Add(this.txtAttachments);
            this.pnlTop.Controls.Add(this.lblFrom);
            this.pnlTop.Controls.Add(this.lblAttachments);
            this.pnlTop.Controls.Add(this.lblTo);
            this.pnlTop.Controls.Add(this.txtTo);
            this.pnlTop.Controls.Add(this.txtSubject);
            this.pnlTop.Controls.Add(this.lblCc);
            this.pnlTop.Controls.Add(this.lblSubject);
            this.pnlTop.Controls.Add(this.txtCc);
            this.pnlTop.Controls.Add(this.txtBcc);
            this.pnlTop.Controls.Add(this.lblBcc);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(400, 204);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.txtBody);
            this.pnlBottom.Dock = DockStyle.Fill;
            this.pnlBottom.Location = new Point(0, 204);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new Padding(6, 3, 6, 6);
            this.pnlBottom.Size = new Size(400, 46);
            this.pnlBottom.TabIndex = 13;
            // 
            // ScreenEmail
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.MinimumSize = new Size(400, 250);
            this.Name = "ScreenEmail";
            this.Size = new Size(400, 250);
            ((System.ComponentModel.ISupportInitialize)(this.bindEmail)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
