/*
 * Offers a newer programme version, downloads its file on request and hands over to
 * FormNewVersionDownloaded once the file is on disk. The Download now button asks for a folder;
 * DownloadNow then switches the form into progress mode and starts an asynchronous WebClient
 * download, and progress and completion come back through the two event handlers. On completion
 * the client is disposed and the form does one of three things. If the download was cancelled, it
 * closes. If there was an error, it restores its offer state so the user can retry. On success it
 * closes and shows the downloaded dialog, which can open the file and exit the application. Cancel
 * and Escape both stop a running download and close the form.
 */
using Dravidor.Business;
using Dravidor.Windows.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Dravidor.Windows
{
	/// <summary>
	/// Implements a <see cref="Form"/> for indicating to the user that a new version of the
	/// programme is available to download.
	/// </summary>
	public class FormNewVersionDownload : FormBase
	{
		#region Fields (6)

		private ProgrammeUpdateInfo m_updateInfo;
		private WebClient m_webClient;
		private string m_originalFormText;
		private string m_originalLblANewVersionText;
		/// <summary>
		/// Full path of the downloaded file; it is set in DownloadNow and read again after
		/// completion.
		/// </summary>
		private string m_path;

		private string m_folder = string.Empty;
		/// <summary>
		/// Set only when Cancel stops a busy download, so that the completion handler just closes
		/// the form.
		/// </summary>
		private bool m_cancelled = false;
		protected Panel pnlOKCancelApply;
		private BtnButton btnDownloadNow;
		private BtnButton btnCancel;
		private Panel pnlTop;
		private LblHeadingMed lblANewVersion;
		private LblLabel lblCurrentVersionValue;
		private LblLabel lblNewVersionValue;
		private LblLabel lblCurrentVersion;
		private LblLabel lblNewVersion;
		private System.Windows.Forms.ProgressBar progressBar;
		private LblLabel lblYouMayContinue;
		private IContainer components = null;
		#endregion Fields

		#region Constructors (2)

		/// <summary>
		/// Initializes a new instance of the <see cref="FormNewVersionDownload"/> class.
		/// </summary>
		protected FormNewVersionDownload()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FormNewVersionDownload"/> class.
		/// </summary>
		/// <param name="updateInfo">The update information to set.</param>
		public FormNewVersionDownload(ProgrammeUpdateInfo updateInfo, string defaultFolder = null)
			: this()
		{
			m_updateInfo = updateInfo;

			// The designer texts contain a {0} placeholder for the product name, and formatting
			// them once here, after InitializeComponent, fills it in.
			lblANewVersion.Text = string.Format(lblANewVersion.Text, updateInfo.ProductName);
			lblCurrentVersionValue.Text = m_updateInfo.CurrentVersion;
			lblNewVersionValue.Text = m_updateInfo.NewVersion;
			lblYouMayContinue.Text = string.Format(lblYouMayContinue.Text, updateInfo.ProductName);

			// Passed by ref to the folder selection, which can replace it with the chosen folder;
			// null means no starting folder was given.
			m_folder = defaultFolder;
		}

		#endregion Constructors

		#region Methods (8)

		// Protected Methods (4)

		/// <summary>
		/// Gets a suffix for the Form text.
		/// </summary>
		/// <value>The suffix.</value>
		protected override string FormTextSuffix => " - " + m_updateInfo.ProductName;

		protected override void SetIcon()
		{
			var icon = IconHelper.TryGetIcon(m_updateInfo.ProductName);
			if (icon != null)
				this.Icon = icon;
			else
				base.SetIcon();
		}

		/// <summary>
		/// Called when the Download now button has been clicked.
		/// </summary>
		private void DownloadNow(object sender, EventArgs e)
		{
			// Get a folder to download the file to.
			if (UIHelper.SelectFolder(m_folder, this.Handle, ref m_folder) == false)
				return;

			// Reached only after a folder was selected; if the selection is declined, the offer
			// stays on screen unchanged.
			DownloadNow();
		}

		private void DownloadNow()
		{
			// The title and heading are saved so that the error path can restore them exactly
			// before a retry.
			m_originalFormText = this.Text;
			this.Text = StringsWin.DownloadingNewVersion;
			SetFormTextWithSuffix();

			m_originalLblANewVersionText = lblANewVersion.Text;
			lblANewVersion.Text = string.Format(StringsWin.DownloadingANewVersionOfX, m_updateInfo.ProductName);
			lblYouMayContinue.Visible = false;
			progressBar.Visible = true;
			btnDownloadNow.Visible = false;

			// Download the file.
			String fileUri = this.m_updateInfo.Uri;
			Uri uri = new Uri(fileUri);
			// The file name is the last segment of the URI text, so ".../files/setup.exe" is saved
			// as setup.exe in the chosen folder.
			String fileName = Path.GetFileName(fileUri);

			m_path = Path.Combine(m_folder, fileName);

			// A new client is created for every attempt, because the completion handler disposes
			// the previous one.
			this.m_webClient = new WebClient();
			this.m_webClient.UseDefaultCredentials = true;
			this.m_webClient.DownloadProgressChanged += OnDownloadProgressChanged;
			this.m_webClient.DownloadFileCompleted += OnDownloadFileCompleted;
			// Returns at once; the progress and completion handlers are raised later while the
			// form stays open.
			this.m_webClient.DownloadFileAsync(uri, m_path);
		}

		/// <summary>
		/// Called when the download progress has changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The arguments.</param>
		private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			// ProgressPercentage runs from 0 to 100, which matches the default range of the bar.
			this.progressBar.Value = e.ProgressPercentage;
		}

		/// <summary>
		/// Called when the download has been completed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The arguments.</param>
		private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			this.m_webClient.Dispose();

			// If the download was cancelled, just close.
			if (m_cancelled)
			{
				Close();
			}
			else if (e.Error != null)
			{
				// If there was an error, notify the user and allow them to try again or cancel.
				FormMessage.ShowError(e.Error);

				this.Text = m_originalFormText;
				lblANewVersion.Text = m_originalLblANewVersionText;
				lblYouMayContinue.Visible = true;
				progressBar.Visible = false;
				btnDownloadNow.Visible = true;
			}
			else
			{
				// Close the form and show the new version downloaded.
				Close();
				// The dialog is shown after this form has closed; m_path and m_updateInfo are
				// still read from the fields.
				ShowNewVersionDownloaded();
			}
		}

		/// <summary>
		/// Shows the new version downloaded.
		/// </summary>
		private void ShowNewVersionDownloaded()
		{
			// Check that the file has been downloaded.
			try
			{
				// Nothing more is shown if the file is not at the expected path.
				if (File.Exists(m_path) == false)
					return;
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			var form = new FormNewVersionDownloaded(m_updateInfo);
			if (form.ShowDialog() != DialogResult.OK)
				return;

			// Runs only when the user accepts in the downloaded dialog; after the file is opened,
			// the application ends.
			ProcessHelper.TryOpen(m_path);

			Application.Exit();
		}

		/// <summary>
		/// Called when the Cancel button has been clicked.
		/// </summary>
		private void Cancel(object sender, EventArgs e)
		{
			Cancel();
		}

		/// <summary>
		/// Cancels this form.
		/// </summary>
		private void Cancel()
		{
			if (m_webClient != null && m_webClient.IsBusy)
			{
				m_cancelled = true;
				// Completion still arrives through OnDownloadFileCompleted, where the flag sends
				// it to Close.
				m_webClient.CancelAsync();
			}

			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// When a key is pressed, processes the key.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			// Handled on key-up, and follows the same path as the Cancel button.
			if (e.KeyData == Keys.Escape)
				Cancel();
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
			this.pnlOKCancelApply = new System.Windows.Forms.Panel();
			this.btnDownloadNow = new System.Windows.Forms.BtnButton();
			this.btnCancel = new System.Windows.Forms.BtnButton();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblYouMayContinue = new System.Windows.Forms.LblLabel();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.lblCurrentVersionValue = new System.Windows.Forms.LblLabel();
			this.lblNewVersionValue = new System.Windows.Forms.LblLabel();
			this.lblCurrentVersion = new System.Windows.Forms.LblLabel();
			this.lblNewVersion = new System.Windows.Forms.LblLabel();
			this.lblANewVersion = new System.Windows.Forms.LblHeadingMed();
			var lblSpacerOK = new LblLabel();
			this.pnlOKCancelApply.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblSpacerOK
			// 
			lblSpacerOK.Dock = System.Windows.Forms.DockStyle.Right;
			lblSpacerOK.Location = new System.Drawing.Point(381, 6);
			lblSpacerOK.MaximumSize = new System.Drawing.Size(6, 0);
			lblSpacerOK.Name = "lblSpacerOK";
			lblSpacerOK.Size = new System.Drawing.Size(6, 23);
			lblSpacerOK.TabIndex = 11;
			// 
			// pnlOKCancelApply
			// 
			this.pnlOKCancelApply.Controls.Add(this.btnDownloadNow);
			this.pnlOKCancelApply.Controls.Add(lblSpacerOK);
			this.pnlOKCancelApply.Controls.Add(this.btnCancel);
			this.pnlOKCancelApply.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlOKCancelApply.Location = new System.Drawing.Point(0, 137);
			this.pnlOKCancelApply.Name = "pnlOKCancelApply";
			this.pnlOKCancelApply.Padding = new System.Windows.Forms.Padding(0, 6, 12, 12);
			this.pnlOKCancelApply.Size = new System.Drawing.Size(474, 41);
			this.pnlOKCancelApply.TabIndex = 100;
			// 
			// btnDownloadNow
			// 
			this.btnDownloadNow.DialogResult = DialogResult.OK;
			this.btnDownloadNow.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDownloadNow.Location = new System.Drawing.Point(256, 6);
			this.btnDownloadNow.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnDownloadNow.Name = "btnDownloadNow";
			this.btnDownloadNow.Size = new System.Drawing.Size(125, 23);
			this.btnDownloadNow.TabIndex = 10;
			this.btnDownloadNow.Text = "Download now...";
			this.btnDownloadNow.Click += DownloadNow;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(387, 6);
			this.btnCancel.MinimumSize = new System.Drawing.Size(75, 23);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += Cancel;
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.SystemColors.Window;
			this.pnlTop.Controls.Add(this.lblYouMayContinue);
			this.pnlTop.Controls.Add(this.progressBar);
			this.pnlTop.Controls.Add(this.lblCurrentVersionValue);
			this.pnlTop.Controls.Add(this.lblNewVersionValue);
			this.pnlTop.Controls.Add(this.lblCurrentVersion);
			this.pnlTop.Controls.Add(this.lblNewVersion);
			this.pnlTop.Controls.Add(this.lblANewVersion);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(474, 137);
			this.pnlTop.TabIndex = 0;
			// 
			// lblYouMayContinue
			// 
			this.lblYouMayContinue.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
			this.lblYouMayContinue.AutoSize = true;
			this.lblYouMayContinue.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblYouMayContinue.Location = new System.Drawing.Point(9, 102);
			this.lblYouMayContinue.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
			this.lblYouMayContinue.MaximumSize = new System.Drawing.Size(456, 0);
			this.lblYouMayContinue.Name = "lblYouMayContinue";
			this.lblYouMayContinue.Size = new System.Drawing.Size(336, 15);
			this.lblYouMayContinue.TabIndex = 6;
			this.lblYouMayContinue.Text = "You may continue to use {0} while the new version downloads.";
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.progressBar.Location = new System.Drawing.Point(12, 102);
			this.progressBar.Margin = new Padding(3, 18, 3, 9);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(450, 23);
			this.progressBar.TabIndex = 7;
			this.progressBar.Visible = false;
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
			this.lblNewVersion.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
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
			this.lblANewVersion.Size = new System.Drawing.Size(229, 21);
			this.lblANewVersion.TabIndex = 0;
			this.lblANewVersion.Text = "A new version of {0} is available";
			// 
			// FormNewVersionDownload
			// 
			this.AcceptButton = this.btnDownloadNow;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(474, 178);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlOKCancelApply);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormNewVersionDownload";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "New Version Available";
			this.pnlOKCancelApply.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion Methods
	}
}
