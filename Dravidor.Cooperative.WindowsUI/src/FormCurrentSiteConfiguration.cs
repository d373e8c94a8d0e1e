/*
 * A dialog that fills a combo with the site configuration names when it is shown and preselects
 * the current site. On OK it saves the chosen name as the current site and invalidates the site
 * folder list.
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
	/// Chooses the site (site configuration) this computer is at. OK saves the choice as the
	/// current site, so the site folders are read again from it.
	/// </summary>
	public class FormCurrentSiteConfiguration : FormBaseDialog
	{
		private LblLabel lblSite;
		private CboComboBox cboSite;

		public FormCurrentSiteConfiguration()
		{
			InitializeComponent();
		}

		public override bool UseFormTextSuffix => false;

		public override string HelpKeyword => "site-configuration";

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (DesignMode) return;
			_ = TryLoadAsync();
		}

		private async Task TryLoadAsync()
		{
			try
			{
				string[] names = await SiteConfigurationBase.GetNamesAsync();
				cboSite.Items.Clear();
				cboSite.Items.AddRange(names);
				string current = CurrentSiteConfiguration.Instance.Name;
				// The names are matched ignoring case under the current culture. For example, with
				// names {"Main","North"} and current "north", the index is 1. If the current name
				// is missing, the default name is tried; if that is missing too, the index is -1
				// and nothing is selected.
				int index = Array.FindIndex(names, n => string.Equals(n, current, StringComparison.CurrentCultureIgnoreCase));
				if (index < 0)
					index = Array.FindIndex(names, n => string.Equals(n, SiteConfigurationBase.NAME_DEFAULT, StringComparison.CurrentCultureIgnoreCase));
				cboSite.SelectedIndex = index;
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		protected override Task OKAsync()
		{
			string name = cboSite.SelectedItem as string;
			// With no site selected, OK acts as Cancel.
			if (name == null)
				return CancelAsync();
			try
			{
				CurrentSiteConfiguration.Instance.SaveCurrentSiteConfiguration(name);
				// The folder list is invalidated only after the save succeeds, so it is read again
				// for the new site.
				SiteConfigurationFolderList.InvalidateInstance();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
				// Returning false without calling base.OKAsync keeps the dialog open after the
				// error.
				return Task.FromResult(false);
			}
			return base.OKAsync();
		}

		private void InitializeComponent()
		{
			this.lblSite = new System.Windows.Forms.LblLabel();
			this.cboSite = new System.Windows.Forms.CboComboBox();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.cboSite);
			this.pnlMain.Controls.Add(this.lblSite);
			this.pnlMain.Size = new System.Drawing.Size(384, 56);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 56);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(384, 35);
			// 
			// lblSite
			// 
			this.lblSite.AutoSize = true;
			this.lblSite.Location = new System.Drawing.Point(12, 18);
			this.lblSite.Name = "lblSite";
			this.lblSite.TabIndex = 0;
			this.lblSite.Text = "Site:";
			// 
			// cboSite
			// 
			this.cboSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSite.Location = new System.Drawing.Point(100, 15);
			this.cboSite.Name = "cboSite";
			this.cboSite.Size = new System.Drawing.Size(270, 23);
			this.cboSite.TabIndex = 1;
			// 
			// FormCurrentSiteConfiguration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 91);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCurrentSiteConfiguration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Current Site";
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
