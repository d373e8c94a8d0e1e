/*
 * Tells the user that the new version has been downloaded and lets them choose whether to install
 * it. The constructor puts the product name into the heading and shows the current and new version
 * numbers; the title suffix and the icon also come from the product name. The choice is returned
 * only through the dialog result. Install now is the accept button and gives OK, and Don't install
 * is the cancel button and gives Cancel, so Enter and Escape map to them as well.
 */
using Dravidor.Business;
using Dravidor.Windows.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows
{
	/// <summary>
	/// Implements a <see cref="Form"/> for indicating to the user that a new version of the
	/// programme has been downloaded.
	/// </summary>
	public class FormNewVersionDownloaded : FormBase
	{
		#region Fields (2) 

		private ProgrammeUpdateInfo m_updateInfo;
		private Panel pnlTop;
		private LblLabel lblCurrentVersionValue;
		private LblLabel lblNewVersionValue;
		private LblLabel lblCurrentVersion;
		private LblLabel lblNewVersion;
		private LblHeadingMed lblANewVersion;
		protected Panel pnlOKCancelApply;
		private BtnButton btnInstallNow;
		private BtnButton btnDontInstall;
		private IContainer components = null;
		#endregion Fields 

		#region Constructors (2) 

		/// <summary>
		/// Initializes a new instance of the <see cref="FormNewVersionDownloaded"/> class.
		/// </summary>
		protected FormNewVersionDownloaded()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FormNewVersionDownloaded"/> class.
		/// </summary>
		/// <param name="updateInfo">The update information to set.</param>
		public FormNewVersionDownloaded(ProgrammeUpdateInfo updateInfo)
			: this()
		{
			m_updateInfo = updateInfo;

			// Replaces the {0} placeholder in the designer heading, so this must run after
			// InitializeComponent.
			lblANewVersion.Text = string.Format(lblANewVersion.Text, m_updateInfo.ProductName);
			lblCurrentVersionValue.Text = m_updateInfo.CurrentVersion;
			lblNewVersionValue.Text = m_updateInfo.NewVersion;
		}

		#endregion Constructors 

		#region Methods (8) 

		// Protected Methods (3) 
		/// <summary>
		/// Gets a suffix for the Form text.
		/// </summary>
		/// <value>The suffix.</value>
		protected override string FormTextSuffix => " - " + m_updateInfo.ProductName;

		protected override void SetIcon()
		{
			// Falls back to the base icon when no icon is found for the product name.
			var icon = IconHelper.TryGetIcon(m_updateInfo.ProductName);
			if (icon != null)
				Icon = icon;
			else
				base.SetIcon();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlTop = new Panel();
			this.lblCurrentVersionValue = new LblLabel();
			this.lblNewVersionValue = new LblLabel();
			this.lblCurrentVersion = new LblLabel();
			this.lblNewVersion = new LblLabel();
			this.lblANewVersion = new LblHeadingMed();
			this.pnlOKCancelApply = new Panel();
			this.btnInstallNow = new BtnButton();
			this.btnDontInstall = new BtnButton();
			var lblSpacerOK = new LblLabel();
			this.pnlTop.SuspendLayout();
			this.pnlOKCancelApply.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblSpacerOK
			// 
			lblSpacerOK.Dock = System.Windows.Forms.DockStyle.Right;
			lblSpacerOK.Location = new System.Drawing.Point(344, 6);
			lblSpacerOK.MaximumSize = new System.Drawing.Size(6, 0);
			lblSpacerOK.Name = "lblSpacerOK";
			lblSpacerOK.Size = new System.Drawing.Size(6, 23);
			lblSpacerOK.TabIndex = 11;
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.SystemColors.Window;
			this.pnlTop.Controls.Add(this.lblCurrentVersionValue);
			this.pnlTop.Controls.Add(this.lblNewVersionValue);
			this.pnlTop.Controls.Add(this.lblCurrentVersion);
			this.pnlTop.Controls.Add(this.lblNewVersion);
			this.pnlTop.Controls.Add(this.lblANewVersion);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(462, 95);
			this.pnlTop.TabIndex = 101;
			// 
			// lblCurrentVersionValue
			// 
			this.lblCurrentVersionValue.AutoSize = true;
			this.lblCurrentVersionValue.Location = new System.Drawing.Point(150, 48);
			this.lblCurrentVersionValue.Name = "lblCurrentVersionValue";
			this.lblCurrentVersionValue.Size = new System.Drawing.Size(40, 15);
			this.lblCurrentVersionValue.TabIndex = 3;
			this.lblCurrentVersionValue.Text = "0.0.0.0";
			// 
			// lblNewVersionValue
			// 
			this.lblNewVersionValue.AutoSize = true;
			this.lblNewVersionValue.Location = new System.Drawing.Point(150, 69);
			this.lblNewVersionValue.Name = "lblNewVersionValue";
			this.lblNewVersionValue.Size = new System.Drawing.Size(40, 15);
			this.lblNewVersionValue.TabIndex = 5;
			this.lblNewVersionValue.Text = "1.0.0.0";
			// 
			// lblCurrentVersion
			// 
			this.lblCurrentVersion.AutoSize = true;
			this.lblCurrentVersion.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblCurrentVersion.Location = new System.Drawing.Point(9, 48);
			this.lblCurrentVersion.Margin = new System.Windows.Forms.Padding(3, 18, 3, 0);
			this.lblCurrentVersion.Name = "lblCurrentVersion";
			this.lblCurrentVersion.Size = new System.Drawing.Size(91, 15);
			this.lblCurrentVersion.TabIndex = 2;
			this.lblCurrentVersion.Text = "Current version:";
			// 
			// lblNewVersion
			// 
			this.lblNewVersion.AutoSize = true;
			this.lblNewVersion.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblNewVersion.Location = new System.Drawing.Point(9, 69);
			this.lblNewVersion.Margin = new Padding(3, 6, 3, 18);
			this.lblNewVersion.Name = "lblNewVersion";
			this.lblNewVersion.Size = new System.Drawing.Size(75, 15);
			this.lblNewVersion.TabIndex = 4;
			this.lblNewVersion.Text = "New version:";
			// 
			// lblANewVersion
			// 
			this.lblANewVersion.AutoSize = true;
			this.lblANewVersion.Location = new System.Drawing.Point(8, 9);
			this.lblANewVersion.MaximumSize = new System.Drawing.Size(454, 0);
			this.lblANewVersion.Name = "lblANewVersion";
			this.lblANewVersion.Size = new System.Drawing.Size(305, 21);
			this.lblANewVersion.TabIndex = 0;
			this.lblANewVersion.Text = "A new version of {0} has been downloaded";
			// 
			// pnlOKCancelApply
			// 
			this.pnlOKCancelApply.Controls.Add(this.btnInstallNow);
			this.pnlOKCancelApply.Controls.Add(lblSpacerOK);
			this.pnlOKCancelApply.Controls.Add(this.btnDontInstall);
			this.pnlOKCancelApply.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlOKCancelApply.Location = new System.Drawing.Point(0, 95);
			this.pnlOKCancelApply.Name = "pnlOKCancelApply";
			this.pnlOKCancelApply.Padding = new System.Windows.Forms.Padding(0, 6, 12, 12);
			this.pnlOKCancelApply.Size = new System.Drawing.Size(462, 41);
			this.pnlOKCancelApply.TabIndex = 102;
			// 
			// btnInstallNow
			// 
			this.btnInstallNow.DialogResult = DialogResult.OK;
			this.btnInstallNow.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnInstallNow.Location = new System.Drawing.Point(244, 6);
			this.btnInstallNow.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnInstallNow.Name = "btnInstallNow";
			this.btnInstallNow.Size = new System.Drawing.Size(100, 23);
			this.btnInstallNow.TabIndex = 10;
			this.btnInstallNow.Text = "Install now";
			// 
			// btnDontInstall
			// 
			this.btnDontInstall.DialogResult = DialogResult.Cancel;
			this.btnDontInstall.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDontInstall.Location = new System.Drawing.Point(350, 6);
			this.btnDontInstall.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnDontInstall.Name = "btnDontInstall";
			this.btnDontInstall.Size = new System.Drawing.Size(100, 23);
			this.btnDontInstall.TabIndex = 12;
			this.btnDontInstall.Text = "Don't install";
			// 
			// FormNewVersionDownloaded
			// 
			this.AcceptButton = this.btnInstallNow;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnDontInstall;
			this.ClientSize = new System.Drawing.Size(462, 136);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlOKCancelApply);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormNewVersionDownloaded";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "New Version Downloaded";
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.pnlOKCancelApply.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion Methods
	}
}
