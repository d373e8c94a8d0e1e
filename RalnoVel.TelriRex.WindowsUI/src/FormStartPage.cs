/*
 * A dockable start page that the program reaches through one shared instance. Loading fills the
 * virtual drives grid from the business layer, sets the startup checkbox from UISettings and
 * writes the assembly version into the bottom strip. Its buttons and links pass the request on to
 * FormMain.Instance, or they reload the grid or advance the tip control. Ticking the checkbox
 * writes the setting back and saves it. OnSettingsSaved copies the stored value back onto the
 * checkbox when the setting is saved elsewhere. The grid's columns are built in code right after
 * InitializeComponent, not by the designer.
 */
using RalnoVel.TelriRex.Business;
using Csla;
using Dravidor.Business;
using Dravidor.Windows;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class FormStartPage : FormDockBase
	{
		/// <summary>
		/// A disposed page is replaced by a new one on next access, so callers always get a usable
		/// form.
		/// </summary>
		public static FormStartPage Instance { get { if (!IsInstanceLoaded) s_instance = new FormStartPage(); return s_instance; } }
		/// <summary>
		/// True only when an instance exists and has not been disposed. Unlike Instance, reading
		/// this never creates a page, so callers can check for an open page without opening one.
		/// </summary>
		public static bool IsInstanceLoaded { get { return s_instance != null && !s_instance.IsDisposed; } }
		/// <summary>
		/// Holds the last page that Instance created. It can still point to a disposed form until
		/// Instance is read again.
		/// </summary>
		private static FormStartPage s_instance;

		/// <summary>
		/// These four columns are created in SetUpGridVirtualDrivesColumns, not in
		/// InitializeComponent.
		/// </summary>
		private DataGridViewImageColumn colTypeImage;
		private DataGridViewLinkColumn colDrive;
		private DataGridViewLinkColumn colPath;
		private DataGridViewTextBoxColumn colType;
		private ChkCheckBox chkShowPageOnStartup;
		private BindingSource bindVirtualDrives;
		private Panel pnlVirtualDrives;
		private GridSimple gridVirtualDrives;
		private Panel pnlGridVirtualDrives;
		private Panel pnlLblVirtualDrives;
		private LblHeadingMed lblVirtualDrives;
		private Panel pnlMain;
		private ToolTip toolTip;
		private LnkLabel lblRefreshVirtualDrives;
		private Panel pnlBottom;
		private LblLabel lblVersion;
		private Panel pnlBottomRight;
		private LblLabel lblLogo;
		private Panel pnlLblTipOfTheDay;
		private LnkLabel lblNextTipOfTheDay;
		private LblHeadingMed lblTipOfTheDay;
		private Panel pnlTips;
		private CtlTipOfTheDay ctlTipOfTheDay;
		private Panel pnlBottomSpacer;
		private LblLine lblLineTips;
		private Panel pnlFill;
		private Panel pnlRecent;
		private global::System.Windows.Forms.BtnButton btnRecentEmailBoxes;
		private global::System.Windows.Forms.BtnButton btnRecentDocumentCollections;
		private global::System.Windows.Forms.BtnButton btnRecentProjects;
		private global::System.Windows.Forms.BtnButton btnBookmarks;

		private System.ComponentModel.IContainer components = null;

		public FormStartPage()
		{
			InitializeComponent();

			// This must run after InitializeComponent, because it needs the grid and binding
			// source created there.
			SetUpGridVirtualDrivesColumns();
		}

		public override string HelpKeyword
		{
			get { return "start-page"; }
		}

		/// <summary>
		/// Each load step catches its own exception, so a failure in one does not stop the steps
		/// after it. Drive and settings errors are shown to the user, and a version error leaves
		/// the label blank.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			TryLoadVirtualDrives();
			TryLoadShowPageOnStartup();
			TryLoadAssemblyVersion();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// The bottom strip is hidden at design time and shown only once the form has been
			// shown.
			pnlBottom.Visible = true;
			ctlTipOfTheDay.OnShown();

			// Clearing the active control means no control on the page opens with focus.
			this.ActiveControl = null;
		}

		/// <summary>
		/// Each of the four button handlers passes straight through to the main form, which shows
		/// the matching list.
		/// </summary>
		private void RecentProjects(object sender, EventArgs e)
		{
			FormMain.Instance.ShowRecentProjects();
		}

		private void RecentDocumentCollections(object sender, EventArgs e)
		{
			FormMain.Instance.ShowRecentDocumentCollections();
		}

		private void RecentEmailBoxes(object sender, EventArgs e)
		{
			FormMain.Instance.ShowRecentEmailBoxes();
		}

		private void ShowBookmarkList(object sender, EventArgs e)
		{
			FormMain.Instance.ShowBookmarkList();
		}

		private void NextTipOfTheDay(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ctlTipOfTheDay.ShowNext();
		}

		/// <summary>
		/// Public so that code outside the page can reload the grid. The Refresh link calls it too.
		/// </summary>
		public void TryLoadVirtualDrives()
		{
			try
			{
				// On failure the error is shown and the grid keeps its previous data.
				bindVirtualDrives.DataSource = RalnoVel.TelriRex.Business.VirtualDrives.GetVirtualDrives();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		private void RefreshVirtualDrives(object sender, LinkLabelLinkClickedEventArgs e)
		{
			TryLoadVirtualDrives();
		}

		private void OnGridVirtualDrivesCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Passes the index of the hidden type column and of the image column, so that
			// FormVirtualDrives.FormatCellTypeImage can set the image from the row's type value.
			FormVirtualDrives.FormatCellTypeImage(gridVirtualDrives, colType.Index, colTypeImage.Index, e);
		}

		private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// A negative row index is the header row, which has no path to open.
			if (e.RowIndex < 0)
				return;

			// A click on either the drive link or the path link takes the cell's text as a path
			// and passes it to ProcessHelper.TryOpenFileLocation. A click in any other column does
			// nothing.
			if (e.ColumnIndex == colDrive.Index)
			{
				string path = gridVirtualDrives[e.ColumnIndex, e.RowIndex].Value.ToString();
				ProcessHelper.TryOpenFileLocation(path);
			}
			else if (e.ColumnIndex == colPath.Index)
			{
				string path = gridVirtualDrives[e.ColumnIndex, e.RowIndex].Value.ToString();
				ProcessHelper.TryOpenFileLocation(path);
			}
		}

		private void SetUpGridVirtualDrivesColumns()
		{
			// BeginInit and EndInit surround the column setup, so the grid applies the new columns
			// and the data source as one change.
			GridSimple gridEx = this.gridVirtualDrives;
			((System.ComponentModel.ISupportInitialize)gridEx).BeginInit();

			this.colTypeImage = gridEx.AddImageColumn(string.Empty, StringsBiz.Type, "colTypeImage");

			this.colDrive = gridEx.AddLinkColumn(VirtualDrive.DriveLetterColonSlashProperty);
			this.colPath = gridEx.AddLinkColumn(VirtualDrive.PathProperty);
			this.colType = gridEx.AddTextBoxColumn(VirtualDrive.TypeProperty, true);

			// The image and drive columns are fixed at 40 pixels, and the path column takes the
			// rest of the width.
			this.colTypeImage.Width = 40;
			this.colTypeImage.MinimumWidth = 40;

			this.colDrive.Width = 40;
			this.colDrive.MinimumWidth = 40;

			this.colPath.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			this.colType.HeaderText = StringsBiz.Description;
			// The type column stays hidden but must remain bound, because cell formatting reads
			// its value to pick the image for colTypeImage.
			this.colType.Visible = false;

			this.colDrive.ActiveLinkColor = SystemColors.HotTrack;
			this.colPath.ActiveLinkColor = SystemColors.HotTrack;

			this.colDrive.LinkBehavior = LinkBehavior.HoverUnderline;
			this.colPath.LinkBehavior = LinkBehavior.HoverUnderline;

			// Automatic columns are turned off before the data source is set, so only the columns
			// added above appear.
			gridEx.AutoGenerateColumns = false;
			gridEx.DataSource = this.bindVirtualDrives;
			((System.ComponentModel.ISupportInitialize)gridEx).EndInit();
		}

		private void TryLoadShowPageOnStartup()
		{
			try
			{
				global::RalnoVel.TelriRex.WindowsUI.Properties.UISettings settings = global::RalnoVel.TelriRex.WindowsUI.Properties.UISettings.Instance;
				// A settings read failure leaves the checkbox at its designer default, which is
				// checked.
				chkShowPageOnStartup.Checked = settings.ShowStartPageOnStartup;
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// This handler is attached to CheckedChanged, so it runs whenever Checked changes, whether
		/// the user clicks or code sets it. Detaching it is how OnSettingsSaved avoids a save.
		/// </summary>
		private void ShowPageOnStartupClick(object sender, EventArgs e)
		{
			try
			{
				global::RalnoVel.TelriRex.WindowsUI.Properties.UISettings settings = global::RalnoVel.TelriRex.WindowsUI.Properties.UISettings.Instance;
				settings.ShowStartPageOnStartup = chkShowPageOnStartup.Checked;
				// Save returns a settings object, and the local variable is overwritten with it.
				// The object in UISettings.Instance is not reassigned here.
				settings = settings.Save();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// Brings the checkbox back in line with the stored setting after settings are saved
		/// elsewhere. It does nothing when the two already agree.
		/// </summary>
		internal void OnSettingsSaved()
		{
			bool pageChecked = chkShowPageOnStartup.Checked;
			bool settingChecked = global::RalnoVel.TelriRex.WindowsUI.Properties.UISettings.Instance.ShowStartPageOnStartup;
			if (pageChecked != settingChecked)
			{
				// Detach the handler while syncing, so setting Checked here does not run
				// ShowPageOnStartupClick and save the value that was just loaded.
				chkShowPageOnStartup.CheckedChanged -= new EventHandler(ShowPageOnStartupClick);
				// The value is read again from UISettings.Instance and is not taken from
				// settingChecked.
				chkShowPageOnStartup.Checked = global::RalnoVel.TelriRex.WindowsUI.Properties.UISettings.Instance.ShowStartPageOnStartup;
				chkShowPageOnStartup.CheckedChanged += new EventHandler(ShowPageOnStartupClick);
			}
		}

		private void TryLoadAssemblyVersion()
		{
			// If the version cannot be read, the label is left blank instead of showing an error.
			string version = string.Empty;

			try
			{
				Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
				version = assembly.GetVersion().ToString();
			}
			catch
			{
				// Nothing to do
			}

			lblVersion.Text = version;
		}

		/// <summary>
		/// pnlMain holds every section of the page, so this and HideAll show or hide all of the
		/// content together while the form itself stays open.
		/// </summary>
		internal void ShowAll()
		{
			pnlMain.Visible = true;
		}

		internal void HideAll()
		{
			pnlMain.Visible = false;
		}

		protected override void Dispose(bool disposing)
		{
			// components is the container that the binding source and the tooltip are created with
			// in InitializeComponent, so disposing it disposes both.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
			this.chkShowPageOnStartup = new ChkCheckBox();
			this.bindVirtualDrives = new System.Windows.Forms.BindingSource(this.components);
			this.pnlVirtualDrives = new System.Windows.Forms.Panel();
			this.pnlGridVirtualDrives = new System.Windows.Forms.Panel();
			this.gridVirtualDrives = new Dravidor.Windows.GridSimple();
			this.pnlLblVirtualDrives = new System.Windows.Forms.Panel();
			this.lblRefreshVirtualDrives = new System.Windows.Forms.LnkLabel();
			this.lblVirtualDrives = new System.Windows.Forms.LblHeadingMed();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlFill = new System.Windows.Forms.Panel();
			this.lblLineTips = new System.Windows.Forms.LblLine();
			this.pnlTips = new System.Windows.Forms.Panel();
			this.ctlTipOfTheDay = new RalnoVel.TelriRex.WindowsUI.CtlTipOfTheDay();
			this.pnlLblTipOfTheDay = new System.Windows.Forms.Panel();
			this.lblNextTipOfTheDay = new System.Windows.Forms.LnkLabel();
			this.lblTipOfTheDay = new System.Windows.Forms.LblHeadingMed();
			this.pnlRecent = new System.Windows.Forms.Panel();
			this.btnBookmarks = new System.Windows.Forms.BtnButton();
			this.btnRecentEmailBoxes = new System.Windows.Forms.BtnButton();
			this.btnRecentDocumentCollections = new System.Windows.Forms.BtnButton();
			this.btnRecentProjects = new System.Windows.Forms.BtnButton();
			this.pnlBottomSpacer = new System.Windows.Forms.Panel();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.lblVersion = new System.Windows.Forms.LblLabel();
			this.pnlBottomRight = new System.Windows.Forms.Panel();
			this.lblLogo = new System.Windows.Forms.LblLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindVirtualDrives)).BeginInit();
			this.pnlVirtualDrives.SuspendLayout();
			this.pnlGridVirtualDrives.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridVirtualDrives)).BeginInit();
			this.pnlLblVirtualDrives.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlFill.SuspendLayout();
			this.pnlTips.SuspendLayout();
			this.pnlLblTipOfTheDay.SuspendLayout();
			this.pnlRecent.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlBottomRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkShowPageOnStartup
			// 
			this.chkShowPageOnStartup.AutoSize = true;
			this.chkShowPageOnStartup.Checked = true;
			this.chkShowPageOnStartup.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowPageOnStartup.Location = new System.Drawing.Point(6, 28);
			this.chkShowPageOnStartup.Name = "chkShowPageOnStartup";
			this.chkShowPageOnStartup.Size = new System.Drawing.Size(141, 19);
			this.chkShowPageOnStartup.TabIndex = 0;
			this.chkShowPageOnStartup.Text = "Show page on startup";
			this.chkShowPageOnStartup.UseVisualStyleBackColor = true;
			this.chkShowPageOnStartup.CheckedChanged += new System.EventHandler(this.ShowPageOnStartupClick);
			// 
			// bindVirtualDrives
			// 
			this.bindVirtualDrives.DataSource = typeof(RalnoVel.TelriRex.Business.VirtualDrive);
			// 
			// pnlVirtualDrives
			// 
			this.pnlVirtualDrives.Controls.Add(this.pnlGridVirtualDrives);
			this.pnlVirtualDrives.Controls.Add(this.pnlLblVirtualDrives);
			this.pnlVirtualDrives.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlVirtualDrives.Location = new System.Drawing.Point(0, 191);
			this.pnlVirtualDrives.Name = "pnlVirtualDrives";
			this.pnlVirtualDrives.Padding = new System.Windows.Forms.Padding(6, 6, 0, 0);
			this.pnlVirtualDrives.Size = new System.Drawing.Size(600, 176);
			this.pnlVirtualDrives.TabIndex = 4;
			// 
			// pnlGridVirtualDrives
			// 
			this.pnlGridVirtualDrives.Controls.Add(this.gridVirtualDrives);
			this.pnlGridVirtualDrives.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGridVirtualDrives.Location = new System.Drawing.Point(6, 30);
			this.pnlGridVirtualDrives.Name = "pnlGridVirtualDrives";
			this.pnlGridVirtualDrives.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
			this.pnlGridVirtualDrives.Size = new System.Drawing.Size(594, 146);
			this.pnlGridVirtualDrives.TabIndex = 4;
			// 
			// gridVirtualDrives
			// 
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle15.Font = new System.Drawing.Font("Segoe UI", 9F);
			dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.GrayText;
			dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridVirtualDrives.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
			this.gridVirtualDrives.ColumnHeadersVisible = false;
			dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle16.Font = new System.Drawing.Font("Segoe UI", 9F);
			dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridVirtualDrives.DefaultCellStyle = dataGridViewCellStyle16;
			this.gridVirtualDrives.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridVirtualDrives.Location = new System.Drawing.Point(6, 3);
			this.gridVirtualDrives.Margin = new System.Windows.Forms.Padding(0);
			this.gridVirtualDrives.MultiSelect = true;
			this.gridVirtualDrives.Name = "gridVirtualDrives";
			this.gridVirtualDrives.RowTemplate.Height = 20;
			this.gridVirtualDrives.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gridVirtualDrives.Size = new System.Drawing.Size(582, 137);
			this.gridVirtualDrives.TabIndex = 0;
			this.gridVirtualDrives.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellContentClick);
			this.gridVirtualDrives.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnGridVirtualDrivesCellFormatting);
			// 
			// pnlLblVirtualDrives
			// 
			this.pnlLblVirtualDrives.Controls.Add(this.lblRefreshVirtualDrives);
			this.pnlLblVirtualDrives.Controls.Add(this.lblVirtualDrives);
			this.pnlLblVirtualDrives.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlLblVirtualDrives.Location = new System.Drawing.Point(6, 6);
			this.pnlLblVirtualDrives.Name = "pnlLblVirtualDrives";
			this.pnlLblVirtualDrives.Size = new System.Drawing.Size(594, 24);
			this.pnlLblVirtualDrives.TabIndex = 0;
			// 
			// lblRefreshVirtualDrives
			// 
			this.lblRefreshVirtualDrives.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
			this.lblRefreshVirtualDrives.AutoSize = true;
			this.lblRefreshVirtualDrives.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblRefreshVirtualDrives.LinkColor = System.Drawing.SystemColors.GrayText;
			this.lblRefreshVirtualDrives.Location = new System.Drawing.Point(545, 0);
			this.lblRefreshVirtualDrives.Name = "lblRefreshVirtualDrives";
			this.lblRefreshVirtualDrives.Padding = new System.Windows.Forms.Padding(0, 5, 3, 0);
			this.lblRefreshVirtualDrives.Size = new System.Drawing.Size(49, 20);
			this.lblRefreshVirtualDrives.TabIndex = 1;
			this.lblRefreshVirtualDrives.TabStop = true;
			this.lblRefreshVirtualDrives.Text = "Refresh";
			this.lblRefreshVirtualDrives.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
			this.lblRefreshVirtualDrives.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RefreshVirtualDrives);
			// 
			// lblVirtualDrives
			// 
			this.lblVirtualDrives.AutoSize = true;
			this.lblVirtualDrives.Location = new System.Drawing.Point(2, 0);
			this.lblVirtualDrives.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.lblVirtualDrives.Name = "lblVirtualDrives";
			this.lblVirtualDrives.Size = new System.Drawing.Size(102, 21);
			this.lblVirtualDrives.TabIndex = 0;
			this.lblVirtualDrives.Text = "Virtual drives";
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlFill);
			this.pnlMain.Controls.Add(this.pnlBottomSpacer);
			this.pnlMain.Controls.Add(this.pnlBottom);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Padding = new System.Windows.Forms.Padding(12, 12, 12, 0);
			this.pnlMain.Size = new System.Drawing.Size(624, 441);
			this.pnlMain.TabIndex = 0;
			// 
			// pnlFill
			// 
			this.pnlFill.Controls.Add(this.pnlVirtualDrives);
			this.pnlFill.Controls.Add(this.lblLineTips);
			this.pnlFill.Controls.Add(this.pnlTips);
			this.pnlFill.Controls.Add(this.pnlRecent);
			this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFill.Location = new System.Drawing.Point(12, 12);
			this.pnlFill.Name = "pnlFill";
			this.pnlFill.Size = new System.Drawing.Size(600, 367);
			this.pnlFill.TabIndex = 1;
			// 
			// lblLineTips
			// 
			this.lblLineTips.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblLineTips.Location = new System.Drawing.Point(0, 190);
			this.lblLineTips.Name = "lblLineTips";
			this.lblLineTips.Size = new System.Drawing.Size(600, 1);
			this.lblLineTips.TabIndex = 102;
			// 
			// pnlTips
			// 
			this.pnlTips.Controls.Add(this.ctlTipOfTheDay);
			this.pnlTips.Controls.Add(this.pnlLblTipOfTheDay);
			this.pnlTips.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTips.Location = new System.Drawing.Point(0, 108);
			this.pnlTips.Name = "pnlTips";
			this.pnlTips.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.pnlTips.Size = new System.Drawing.Size(600, 82);
			this.pnlTips.TabIndex = 2;
			// 
			// ctlTipOfTheDay
			// 
			this.ctlTipOfTheDay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlTipOfTheDay.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ctlTipOfTheDay.Location = new System.Drawing.Point(6, 24);
			this.ctlTipOfTheDay.Name = "ctlTipOfTheDay";
			this.ctlTipOfTheDay.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.ctlTipOfTheDay.Size = new System.Drawing.Size(594, 58);
			this.ctlTipOfTheDay.TabIndex = 0;
			// 
			// pnlLblTipOfTheDay
			// 
			this.pnlLblTipOfTheDay.Controls.Add(this.lblNextTipOfTheDay);
			this.pnlLblTipOfTheDay.Controls.Add(this.lblTipOfTheDay);
			this.pnlLblTipOfTheDay.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlLblTipOfTheDay.Location = new System.Drawing.Point(6, 0);
			this.pnlLblTipOfTheDay.Name = "pnlLblTipOfTheDay";
			this.pnlLblTipOfTheDay.Size = new System.Drawing.Size(594, 24);
			this.pnlLblTipOfTheDay.TabIndex = 1;
			// 
			// lblNextTipOfTheDay
			// 
			this.lblNextTipOfTheDay.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
			this.lblNextTipOfTheDay.AutoSize = true;
			this.lblNextTipOfTheDay.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblNextTipOfTheDay.LinkColor = System.Drawing.SystemColors.GrayText;
			this.lblNextTipOfTheDay.Location = new System.Drawing.Point(560, 0);
			this.lblNextTipOfTheDay.Name = "lblNextTipOfTheDay";
			this.lblNextTipOfTheDay.Padding = new System.Windows.Forms.Padding(0, 5, 3, 0);
			this.lblNextTipOfTheDay.Size = new System.Drawing.Size(34, 20);
			this.lblNextTipOfTheDay.TabIndex = 1;
			this.lblNextTipOfTheDay.TabStop = true;
			this.lblNextTipOfTheDay.Text = "Next";
			this.lblNextTipOfTheDay.VisitedLinkColor = System.Drawing.SystemColors.GrayText;
			this.lblNextTipOfTheDay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.NextTipOfTheDay);
			// 
			// lblTipOfTheDay
			// 
			this.lblTipOfTheDay.AutoSize = true;
			this.lblTipOfTheDay.Location = new System.Drawing.Point(2, 0);
			this.lblTipOfTheDay.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.lblTipOfTheDay.Name = "lblTipOfTheDay";
			this.lblTipOfTheDay.Size = new System.Drawing.Size(104, 21);
			this.lblTipOfTheDay.TabIndex = 0;
			this.lblTipOfTheDay.Text = "Tip of the day";
			// 
			// pnlRecent
			// 
			this.pnlRecent.Controls.Add(this.btnBookmarks);
			this.pnlRecent.Controls.Add(this.btnRecentEmailBoxes);
			this.pnlRecent.Controls.Add(this.btnRecentDocumentCollections);
			this.pnlRecent.Controls.Add(this.btnRecentProjects);
			this.pnlRecent.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlRecent.Location = new System.Drawing.Point(0, 0);
			this.pnlRecent.Name = "pnlRecent";
			this.pnlRecent.Size = new System.Drawing.Size(600, 108);
			this.pnlRecent.TabIndex = 0;
			// 
			// btnBookmarks
			// 
			this.btnBookmarks.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Bookmark32;
			this.btnBookmarks.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnBookmarks.IsLightweight = true;
			this.btnBookmarks.Location = new System.Drawing.Point(246, 6);
			this.btnBookmarks.Name = "btnBookmarks";
			this.btnBookmarks.Size = new System.Drawing.Size(74, 90);
			this.btnBookmarks.TabIndex = 3;
			this.btnBookmarks.Text = "Bookmarks";
			this.btnBookmarks.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnBookmarks.UseVisualStyleBackColor = false;
			this.btnBookmarks.Click += new System.EventHandler(this.ShowBookmarkList);
			// 
			// btnRecentEmailBoxes
			// 
			this.btnRecentEmailBoxes.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.EmailBoxRecent32;
			this.btnRecentEmailBoxes.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnRecentEmailBoxes.IsLightweight = true;
			this.btnRecentEmailBoxes.Location = new System.Drawing.Point(166, 6);
			this.btnRecentEmailBoxes.Name = "btnRecentEmailBoxes";
			this.btnRecentEmailBoxes.Size = new System.Drawing.Size(74, 90);
			this.btnRecentEmailBoxes.TabIndex = 2;
			this.btnRecentEmailBoxes.Text = "Recent\r\nemail\r\nboxes";
			this.btnRecentEmailBoxes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnRecentEmailBoxes.UseVisualStyleBackColor = false;
			this.btnRecentEmailBoxes.Click += new System.EventHandler(this.RecentEmailBoxes);
			// 
			// btnRecentDocumentCollections
			// 
			this.btnRecentDocumentCollections.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.DocumentCollectionRecent32;
			this.btnRecentDocumentCollections.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnRecentDocumentCollections.IsLightweight = true;
			this.btnRecentDocumentCollections.Location = new System.Drawing.Point(86, 6);
			this.btnRecentDocumentCollections.Name = "btnRecentDocumentCollections";
			this.btnRecentDocumentCollections.Size = new System.Drawing.Size(74, 90);
			this.btnRecentDocumentCollections.TabIndex = 1;
			this.btnRecentDocumentCollections.Text = "Recent\r\ndocument\r\ncollections";
			this.btnRecentDocumentCollections.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnRecentDocumentCollections.UseVisualStyleBackColor = false;
			this.btnRecentDocumentCollections.Click += new System.EventHandler(this.RecentDocumentCollections);
			// 
			// btnRecentProjects
			// 
			this.btnRecentProjects.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.ProjectRecent32;
			this.btnRecentProjects.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnRecentProjects.IsLightweight = true;
			this.btnRecentProjects.Location = new System.Drawing.Point(6, 6);
			this.btnRecentProjects.Name = "btnRecentProjects";
			this.btnRecentProjects.Size = new System.Drawing.Size(74, 90);
			this.btnRecentProjects.TabIndex = 0;
			this.btnRecentProjects.Text = "Recent\r\nprojects";
			this.btnRecentProjects.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnRecentProjects.UseVisualStyleBackColor = false;
			this.btnRecentProjects.Click += new System.EventHandler(this.RecentProjects);
			// 
			// pnlBottomSpacer
			// 
			this.pnlBottomSpacer.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottomSpacer.Location = new System.Drawing.Point(12, 379);
			this.pnlBottomSpacer.Name = "pnlBottomSpacer";
			this.pnlBottomSpacer.Size = new System.Drawing.Size(600, 6);
			this.pnlBottomSpacer.TabIndex = 100;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.lblVersion);
			this.pnlBottom.Controls.Add(this.chkShowPageOnStartup);
			this.pnlBottom.Controls.Add(this.pnlBottomRight);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(12, 385);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(600, 56);
			this.pnlBottom.TabIndex = 13;
			this.pnlBottom.Visible = false;
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblVersion.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblVersion.Location = new System.Drawing.Point(417, 0);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Padding = new System.Windows.Forms.Padding(0, 28, 12, 0);
			this.lblVersion.Size = new System.Drawing.Size(12, 43);
			this.lblVersion.TabIndex = 1;
			// 
			// pnlBottomRight
			// 
			this.pnlBottomRight.Controls.Add(this.lblLogo);
			this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlBottomRight.Location = new System.Drawing.Point(429, 0);
			this.pnlBottomRight.Name = "pnlBottomRight";
			this.pnlBottomRight.Size = new System.Drawing.Size(171, 56);
			this.pnlBottomRight.TabIndex = 12;
			// 
			// lblLogo
			// 
			this.lblLogo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLogo.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.TelriRexLogoWithText150x47;
			this.lblLogo.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.lblLogo.Location = new System.Drawing.Point(0, 0);
			this.lblLogo.Name = "lblLogo";
			this.lblLogo.Size = new System.Drawing.Size(171, 56);
			this.lblLogo.TabIndex = 2;
			// 
			// FormStartPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(624, 441);
			this.Controls.Add(this.pnlMain);
			this.Name = "FormStartPage";
			this.ShowIcon = false;
			this.Text = "Start page";
			((System.ComponentModel.ISupportInitialize)(this.bindVirtualDrives)).EndInit();
			this.pnlVirtualDrives.ResumeLayout(false);
			this.pnlGridVirtualDrives.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridVirtualDrives)).EndInit();
			this.pnlLblVirtualDrives.ResumeLayout(false);
			this.pnlLblVirtualDrives.PerformLayout();
			this.pnlMain.ResumeLayout(false);
			this.pnlFill.ResumeLayout(false);
			this.pnlTips.ResumeLayout(false);
			this.pnlLblTipOfTheDay.ResumeLayout(false);
			this.pnlLblTipOfTheDay.PerformLayout();
			this.pnlRecent.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottom.PerformLayout();
			this.pnlBottomRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
