/*
 * The constructor picks the new-database or old-database message, fills it with DatabaseName and
 * the updater's versions, and relabels the OK button as Update. OKAsync runs the updater in a
 * modal FormBackgroundWorker. The dialog closes with OK only when the worker reports OK and the
 * updater no longer requires an update. Otherwise it stays open.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace Dravidor.Cooperative.WindowsUI
{
	/// <summary>
	/// Tells the user that the database must be created or updated before the program can use it,
	/// and on Update runs the DatabaseUpdater with a progress window. Closes with OK when the
	/// database is up to date afterwards, else with Cancel (the program then does not connect).
	/// </summary>
	public class FormDatabaseUpdater : FormBaseDialog
	{
		private readonly DatabaseUpdater m_updater;
		private LblHeadingMed lblHeading;
		private LblLabel lblText;
		private LblLabel lblUpdateNow;

		/// <summary>
		/// This constructor leaves m_updater null; only the public constructor sets it.
		/// </summary>
		protected FormDatabaseUpdater()
		{
			InitializeComponent();
		}

		public FormDatabaseUpdater(DatabaseUpdater updater)
			: this()
		{
			m_updater = updater;
			string database = DatabaseName;
			lblText.Text = updater.IsDatabaseNew
				? string.Format(StringsScw.DatabaseIsNew0, database, updater.ProductName)
				: string.Format(StringsScw.DatabaseIsOld0, database, updater.ProductName, updater.DatabaseVersion, updater.ProgramVersion);
			SetOKButtonText(StringsScw.Update);
		}

		public override bool UseFormTextSuffix => false;

		/// <summary>
		/// The machine, instance and database of the current connection string; the product name
		/// when there is none.
		/// </summary>
		private string DatabaseName
		{
			get
			{
				try
				{
					var current = ConnectionStringHelper.CurrentConnectionStringInstance;
					if (current != null) return current.MachineInstanceDatabase;
				}
				catch (Exception ex)
				{
					// Any error reading the connection string is dumped and swallowed, and the
					// product name is used instead.
					ex.Dump();
				}
				return m_updater.ProductName;
			}
		}

		protected override Task OKAsync()
		{
			var form = new FormBackgroundWorker(m_updater, string.Format(StringsScw.UpdatingDatabase0, DatabaseName), null, null,
				StringsScw.DatabaseUpdateFailed, StringsScw.DatabaseUpdateCaption);
			form.ShowDialog(this);
			// A worker result of OK alone is not enough; IsUpdateRequired is checked again after
			// the run.
			if (form.DialogResult == DialogResult.OK && !m_updater.IsUpdateRequired)
			{
				FormMessage.ShowInformation(string.Format(StringsScw.DatabaseUpdated0, DatabaseName, m_updater.DatabaseVersion), StringsScw.DatabaseUpdateCaption);
				DialogResult = DialogResult.OK;
				Close();
			}
			else
				DialogResult = DialogResult.None;
			return Task.FromResult(true);
		}

		private void InitializeComponent()
		{
			this.lblHeading = new System.Windows.Forms.LblHeadingMed();
			this.lblText = new System.Windows.Forms.LblLabel();
			this.lblUpdateNow = new System.Windows.Forms.LblLabel();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.lblUpdateNow);
			this.pnlMain.Controls.Add(this.lblText);
			this.pnlMain.Controls.Add(this.lblHeading);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(12);
			this.pnlMain.Size = new System.Drawing.Size(444, 141);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 141);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(444, 35);
			// 
			// lblHeading
			// 
			this.lblHeading.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(420, 27);
			this.lblHeading.TabIndex = 0;
			this.lblHeading.Text = "Database update";
			// 
			// lblText
			// 
			this.lblText.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(420, 54);
			this.lblText.TabIndex = 1;
			// 
			// lblUpdateNow
			// 
			this.lblUpdateNow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblUpdateNow.Name = "lblUpdateNow";
			this.lblUpdateNow.TabIndex = 2;
			this.lblUpdateNow.Text = "Back up the database before you continue. Update the database now?";
			// 
			// FormDatabaseUpdater
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(444, 176);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDatabaseUpdater";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Database Update";
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
