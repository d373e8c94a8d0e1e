/*
 * Shows a dialog where the user picks an email box and enters a category, folder, tags and notes
 * for filing email, or an import mode when importing. The constructors choose between the filing
 * and import layouts, and the import layout can be locked to one fixed box. OnShown loads the
 * categories and tags for a fixed box, then loads both box lists at once through LoadAll. When the
 * selection changes in the active list, the folder updates at once; categories and tags update
 * after a debounce timer. Tags are fetched on a BackgroundWorker and cached per box id. The public
 * properties read the controls live, GetEmailFilerOptions bundles them, and a static field carries
 * the confirmed import mode to the next instance.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// pnlMain and pnlBottomBaseDialog are used throughout but are not declared in this class, so
	/// they are inherited from FormBaseDialog.
	/// </summary>
	public class FormEmailAdd : FormBaseDialog
	{
		private Panel pnlTop;
		private LblHeadingLrg lblSelectEmailBox;
		private Panel pnlRadioButtons;
		private CtlRadioButtonLightweight ctlAll;
		private CtlRadioButtonLightweight ctlRecent;
		private Panel pnlEdit;
		private Panel pnlAll;
		private Panel pnlRecent;
		private CtlEmailBoxList ctlEmailBoxListAll;
		private CtlEmailBoxList ctlEmailBoxListRecent;
		private TxtTextBox txtNotes;
		private CtlTagsEdit ctlTagsEdit;
		private LblLabel lblTags;
		private LblLabel lblCategory;
		private LblLabel lblNotes;
		private ChkCheckBox chkDeleteAfterFiling;
		private Panel pnlImportOptions;
		private LblLabel lblImportOptions;
		private CtlRadioButton ctlLeaveInFolder;
		private CtlRadioButton ctlMoveToDestinationFolder;
		private CtlRadioButton ctlCopyToDestinationFolder;
		private ContextMenuStrip menuConnectTo;
		private BtnButton btnConnectToDatabase;
		private Panel pnlTopRight;
		private CtlFileFolderBrowser ctlFolder;
		private LblLabel lblFolder;
		private ChkCheckBox chkCreateCategorySubfolders;
		private CtlTextBoxMultilineEdit ctlTextBoxMultilineEdit1;
		private ToolTip toolTip;
		private CtlVirtualFolderEdit ctlCategory;
		private IContainer components = null;

		/// <summary>
		/// Static, so the last confirmed import mode is offered again the next time this dialog is
		/// opened in the same process.
		/// </summary>
		private static EmailImportMode s_importMode = EmailImportMode.MoveToEmailBoxFolder;
		/// <summary>
		/// The sender and recipients are handed to the recent list in LoadAll, which uses them to
		/// choose which boxes count as recent; they are set only by the filing constructor.
		/// </summary>
		private string m_fromAddress = null;
		private string[] m_toAddresses = null;
		/// <summary>
		/// When true, the recent list is never loaded, the selection radio buttons are hidden and
		/// the database button is not shown.
		/// </summary>
		private bool m_importing = false;
		/// <summary>
		/// A non-null box overrides any list selection in Selected and makes OnShown load its
		/// categories and tags before the lists.
		/// </summary>
		private EmailBox m_emailBox = null;
		/// <summary>
		/// Debounce timer; its Tag holds the list whose selection started it, so the delayed
		/// handler knows which list to read.
		/// </summary>
		private Timer m_timer = new Timer();
		/// <summary>
		/// Only successful tag loads are stored here, keyed by box id.
		/// </summary>
		private Dictionary<Guid, string[]> m_tagsDictionary = new Dictionary<Guid, string[]>();
		/// <summary>
		/// The worker for the latest uncached tag request; each new request replaces it.
		/// </summary>
		private BackgroundWorker m_loader = null;

		/// <summary>
		/// Pairs the tags with the id the worker queried, so the completion handler caches them
		/// under that box even if the selection has moved on.
		/// </summary>
		private class EmailBoxIdTags
		{
			public Guid Id { get; private set; }
			public string[] Tags { get; private set; }

			public EmailBoxIdTags(Guid id, string[] tags)
			{
				this.Id = id;
				this.Tags = tags;
			}
		}

		/// <summary>
		/// Shared setup that every public constructor runs through this(). The recent list loses
		/// its edit, reload and menu buttons and becomes selection only, while the full list keeps
		/// New, Edit and Reload. SetUpEmailBoxLists runs last, so the designer default (Recent
		/// checked) leaves pnlRecent filling the space.
		/// </summary>
		protected FormEmailAdd()
		{
			this.InitializeComponent();
			this.ctlEmailBoxListRecent.btnNew.Visible = false;
			this.ctlEmailBoxListRecent.btnEdit.Visible = false;
			this.ctlEmailBoxListRecent.btnDelete.Visible = false;
			this.ctlEmailBoxListRecent.lblSpacer1.Visible = false;
			this.ctlEmailBoxListRecent.btnReload.Visible = false;
			this.ctlEmailBoxListRecent.lblSpacer2.Visible = false;
			this.ctlEmailBoxListRecent.btnShowEmailList.Visible = false;
			this.ctlEmailBoxListRecent.btnMenuMore.Visible = false;
			this.ctlEmailBoxListAll.btnDelete.Visible = false;
			this.ctlEmailBoxListAll.btnShowEmailList.Visible = false;
			this.ctlEmailBoxListAll.btnMenuMore.Visible = false;
			// Both lists raise CurrentChanged, and each handler forwards it only while its own
			// radio button is checked.
			this.ctlEmailBoxListRecent.bindList.CurrentChanged += this.OnRecentCurrentChanged;
			this.ctlEmailBoxListAll.bindList.CurrentChanged += this.OnAllCurrentChanged;

			// Binds the tag editor to an empty item so Tags can be read even if the user never
			// edits it.
			TagsValueItem x = new TagsValueItem(string.Empty);
			this.ctlTagsEdit.BindUI(x, null);

			SetUpEmailBoxLists();
		}

		/// <summary>
		/// Filing constructor: importing stays false, so the designer layout with both lists and
		/// the delete option is kept.
		/// </summary>
		public FormEmailAdd(string fromAddress, string[] toAddresses) : this()
		{
			m_fromAddress = fromAddress;
			m_toAddresses = toAddresses;
		}

		public FormEmailAdd(bool importing, EmailBox emailBox = null) : this()
		{
			m_importing = importing;
			m_emailBox = emailBox;

			// Everything below applies only to importing; the filing constructor keeps the
			// designer layout.
			if (!importing) return;

			pnlRadioButtons.Visible = false;
			pnlRecent.Visible = false;
			pnlImportOptions.Visible = true;
			chkDeleteAfterFiling.Visible = false;

			// With a fixed box, the whole selection area is hidden and the folder comes straight
			// from the box.
			if (emailBox != null)
			{
				ctlFolder.linkValue.Text = emailBox.FolderPath;
				lblSelectEmailBox.Visible = false;
				pnlTop.Height = 9;
				pnlAll.Visible = false;
				pnlEdit.Dock = DockStyle.Top;
				pnlImportOptions.Dock = DockStyle.Top;
				// Docked controls are laid out in reverse z-order, so sending pnlEdit and then
				// pnlTop to the back stacks pnlTop first, pnlEdit below it, and the import options
				// last.
				pnlEdit.SendToBack();
				pnlTop.SendToBack();

				// Shrink the dialog by the height pnlMain no longer fills. With the designer sizes
				// (pnlMain 646, pnlTop now 9, pnlEdit 304, pnlImportOptions 96) delta is 646 - 9 -
				// 304 - 96 = 237, so the form loses 237 pixels of height.
				int delta = pnlMain.Height - pnlTop.Height - pnlEdit.Height - pnlImportOptions.Height;
				if (delta > 0)
				{
					// The minimum height must be cleared first, because Size cannot go below
					// MinimumSize and the designer minimum height is 720.
					this.MinimumSize = new Size(this.MinimumSize.Width, 0);
					this.Size = new Size(this.MinimumSize.Width, this.Size.Height - delta);
					// Pinning both the minimum and maximum to the new size, plus the fixed border,
					// stops the user from resizing the dialog back into empty space.
					this.MinimumSize = this.Size;
					this.MaximumSize = this.Size;
					this.FormBorderStyle = FormBorderStyle.FixedDialog;
				}
			}
			else
			{
				// Without a fixed box, importing shows only the full list, because the recent
				// panel is hidden.
				ctlAll.Checked = true;
			}

			// Applied only on the import path. A filing dialog keeps the designer default (Move),
			// yet OKAsync still stores whatever is checked.
			this.ImportMode = s_importMode;

			this.Text = StringsCtw.ImportEmailCaption;
		}

		public FormEmailAdd(bool importing, EmailBox emailBox, bool enforceMoveToEmailBoxFolder) : this(importing, emailBox)
		{
			if (enforceMoveToEmailBoxFolder)
			{
				this.ImportMode = EmailImportMode.MoveToEmailBoxFolder;
				// The mode is forced to Move and the options are hidden; confirming will also
				// store Move as the remembered mode.
				this.pnlImportOptions.Visible = false;
			}
		}

		/// <summary>
		/// The explicit mode replaces the remembered one that the chained constructor just set.
		/// </summary>
		public FormEmailAdd(bool importing, EmailBox emailBox, EmailImportMode importMode) : this(importing, emailBox)
		{
			this.ImportMode = importMode;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Switching databases is only offered when filing, not importing.
			this.btnConnectToDatabase.Visible = !m_importing;
		}

		/// <summary>
		/// The dialog is forced to the top first. The list load is started without awaiting it, so
		/// the dialog stays responsive while the grids fill.
		/// </summary>
		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			this.EnsureTopMost();

			if (m_emailBox != null)
			{
				// Categories are awaited before the tags load starts, and both run before the list
				// loading begins.
				await this.TryLoadCategoriesAsync(m_emailBox);
				TryLoadTags(m_emailBox.Id);
			}

			// Fire and forget; LoadAll handles its own UI state via BeforeLoading and
			// AfterLoading.
			var ignored = this.LoadAll();
		}

		/// <summary>
		/// Also called again after a database switch. BeforeLoading and AfterLoading bracket the
		/// time both grids are loading, and each list's OnShown runs only after all data has
		/// arrived.
		/// </summary>
		private async Task LoadAll()
		{
			this.BeforeLoading(true);

			Task taskRecent = null;
			if (!m_importing)
			{
				ctlEmailBoxListRecent.FromAddress = m_fromAddress;
				ctlEmailBoxListRecent.ToAddresses = m_toAddresses;
				taskRecent = ctlEmailBoxListRecent.BindUIAsync(true);
			}
			// Both lists start loading before either is awaited, so they load concurrently.
			Task taskAll = ctlEmailBoxListAll.BindUIAsync(true);

			// taskRecent is null when importing, so the same condition guards the await.
			if (!m_importing) await taskRecent;
			await taskAll;

			this.AfterLoading(true);

			if (!m_importing)
			{
				ctlEmailBoxListRecent.OnShown();
				// With no recent boxes for this sender, switch to the full list so the user is not
				// left with an empty grid.
				if (ctlEmailBoxListRecent.bindList.Count == 0) ctlAll.Checked = true;
			}
			ctlEmailBoxListAll.OnShown();
		}

		protected override void SetIcon()
		{
			base.SetIcon(Resources.EmailBox16);
		}

		/// <summary>
		/// Categories come from the stored emails first; if that fails, the box taxonomy paths are
		/// used. Errors are dumped, never thrown, so the dialog stays usable.
		/// </summary>
		private async Task TryLoadCategoriesAsync(EmailBox emailBox)
		{
			try
			{
				string[] categories = await EmailBox.GetAllCategoriesAsync(emailBox.Id);
				ctlCategory.SetVirtualFolders(categories);
				return;
			}
			catch (Exception e)
			{
				e.Dump();
			}

			try
			{
				string[] categories = IHasTaxonomyExtensions.GetTaxonomyPaths(emailBox.Taxonomy);
				ctlCategory.SetVirtualFolders(categories);
			}
			catch (Exception e)
			{
				e.Dump();
			}
		}

		private void OnEmailBoxListCheckedChanged(object sender, EventArgs e)
		{
			var rbtn = sender as RadioButton;
			// CheckedChanged fires for the button being unchecked as well, so only the newly
			// checked one does any work.
			if (rbtn == null || !rbtn.Checked) return;

			this.SetUpEmailBoxLists();

			if (rbtn == ctlRecent) OnEmailBoxListCurrentChanged(ctlEmailBoxListRecent);
			else OnEmailBoxListCurrentChanged(ctlEmailBoxListAll);
		}

		/// <summary>
		/// Both panels are first reset to hidden and docked Top, so only the checked one ends up
		/// filling the space; if neither button is checked, both stay hidden. Suspending layout
		/// avoids drawing the intermediate states.
		/// </summary>
		private void SetUpEmailBoxLists()
		{
			if (this.DesignMode) return;

			this.SuspendLayout();

			pnlRecent.Visible = false;
			pnlAll.Visible = false;
			pnlRecent.Dock = DockStyle.Top;
			pnlAll.Dock = DockStyle.Top;

			if (ctlRecent.Checked)
			{
				pnlRecent.Dock = DockStyle.Fill;
				pnlRecent.Visible = true;
			}
			else if (ctlAll.Checked)
			{
				pnlAll.Dock = DockStyle.Fill;
				pnlAll.Visible = true;
			}

			this.ResumeLayout();
		}

		private void OnRecentCurrentChanged(object sender, EventArgs e)
		{
			if (!ctlRecent.Checked) return;
			OnEmailBoxListCurrentChanged(ctlEmailBoxListRecent);
		}

		private void OnAllCurrentChanged(object sender, EventArgs e)
		{
			if (!ctlAll.Checked) return;
			OnEmailBoxListCurrentChanged(ctlEmailBoxListAll);
		}

		/// <summary>
		/// The folder link changes at once, while the slower category and tag refresh waits for the
		/// timer.
		/// </summary>
		private void OnEmailBoxListCurrentChanged(CtlEmailBoxList ctlEmailBoxList)
		{
			ctlEmailBoxList.OnShown();

			// Stop before the null check, so a pending load for an earlier selection does not fire
			// after the selection is cleared.
			m_timer.Stop();
			var emailBoxInfo = ctlEmailBoxList.SelectedEmailBoxInfo;
			if (emailBoxInfo == null) return;
			ctlFolder.linkValue.Text = emailBoxInfo.FolderPath;

			// Removing the handler before adding it keeps exactly one subscription, however many
			// selection changes arrive.
			m_timer.Tick -= this.OnDelayedEmailBoxListCurrentChanged;
			m_timer.Tick += this.OnDelayedEmailBoxListCurrentChanged;
			// Debounce: each selection change restarts the timer, so categories and tags load only
			// once the selection has been still for 475 ms.
			m_timer.Interval = 475;
			m_timer.Tag = ctlEmailBoxList;
			m_timer.Start();
		}

		/// <summary>
		/// Stopping first makes each settled selection load only once. The selection is read again
		/// because it may have been cleared since the timer started. Categories here come only from
		/// the box taxonomy, not from the stored-email query used for a fixed box.
		/// </summary>
		private void OnDelayedEmailBoxListCurrentChanged(object sender, EventArgs e)
		{
			m_timer.Stop();

			CtlEmailBoxList ctlEmailBoxList = (CtlEmailBoxList)m_timer.Tag;
			var emailBoxInfo = ctlEmailBoxList.SelectedEmailBoxInfo;
			if (emailBoxInfo == null) return;

			string[] x = IHasTaxonomyExtensions.GetTaxonomyPaths(emailBoxInfo.Taxonomy);
			ctlCategory.SetVirtualFolders(x);

			this.TryLoadTags(emailBoxInfo.Id);
		}

		/// <summary>
		/// With a cached entry, the combo updates synchronously; otherwise a new worker replaces
		/// any running one.
		/// </summary>
		private void TryLoadTags(Guid emailBoxId)
		{
			string[] tags;
			// Tags are cached per email box id for the life of the dialog, so reselecting a box
			// shows them without a background query.
			if (m_tagsDictionary.TryGetValue(emailBoxId, out tags))
			{
				ctlTagsEdit.cboTags.SuspendBindingsAndSetDataSource(tags);
			}
			else
			{
				// CancelAsync only requests cancellation, so the old worker may still finish its
				// query; its result is simply no longer delivered here.
				if (m_loader != null)
				{
					m_loader.CancelAsync();
					// Detaching the completion handler keeps a superseded worker from overwriting
					// the tag list of the box selected since.
					m_loader.RunWorkerCompleted -= this.OnLoadTagsCompleted;
				}

				m_loader = new BackgroundWorker();
				m_loader.WorkerSupportsCancellation = true;
				m_loader.DoWork += this.TryLoadTagsAsync;
				m_loader.RunWorkerCompleted += this.OnLoadTagsCompleted;
				m_loader.RunWorkerAsync(emailBoxId);
			}
		}

		/// <summary>
		/// Runs on the worker thread, so it touches no controls; Email.GetTags is a blocking call.
		/// </summary>
		private void TryLoadTagsAsync(object sender, DoWorkEventArgs e)
		{
			Guid emailBoxId = (Guid)e.Argument;
			string[] tags = Email.GetTags(emailBoxId);

			if (!e.Cancel) e.Result = new EmailBoxIdTags(emailBoxId, tags);
		}

		private void OnLoadTagsCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// After an error the combo is reset to an empty list and nothing is cached, so the
			// next selection of that box queries again.
			if (e.Cancelled) return;

			var tags = new string[] { };

			if (e.Error == null)
			{
				var pair = (EmailBoxIdTags)e.Result;
				tags = pair.Tags;
				m_tagsDictionary[pair.Id] = tags;
			}

			ctlTagsEdit.cboTags.SuspendBindingsAndSetDataSource(tags);
		}

		/// <summary>
		/// Runs before base.OKAsync, so the mode is saved even if the base confirmation does
		/// something further.
		/// </summary>
		protected override Task OKAsync()
		{
			// The remembered mode is saved only when the user confirms, not on cancel.
			s_importMode = this.ImportMode;

			return base.OKAsync();
		}

		/// <summary>
		/// The list is consulted only while its radio button is checked, so a leftover selection in
		/// the hidden list is ignored.
		/// </summary>
		public IEmailBox Selected
		{
			get
			{
				// A box fixed by the constructor always wins over any list selection.
				if (m_emailBox != null) return m_emailBox;

				if (ctlRecent.Checked)
				{
					EmailBoxInfo eb = ctlEmailBoxListRecent.SelectedEmailBoxInfo;
					if (eb != null) return eb;
				}

				if (ctlAll.Checked)
				{
					EmailBoxInfo eb = ctlEmailBoxListAll.SelectedEmailBoxInfo;
					if (eb != null) return eb;
				}

				// Null when the active list has no selection.
				return null;
			}
		}

		/// <summary>
		/// These read the controls on each access, so they reflect the current state of the dialog
		/// rather than a snapshot.
		/// </summary>
		public string Category { get { return ctlCategory.Value; } }
		public string FolderPath { get { return ctlFolder.linkValue.Text; } }
		public bool CreateCategorySubfolders { get { return chkCreateCategorySubfolders.Checked; } }
		/// <summary>
		/// Returns the tag editor's single string, bound in the constructor to a TagsValueItem that
		/// starts empty.
		/// </summary>
		public string Tags { get { return ctlTagsEdit.IHasTags.Tags; } }
		public string Notes { get { return txtNotes.Text; } }

		public bool DeleteAfterFiling
		{
			get { return chkDeleteAfterFiling.Checked; }
			set { chkDeleteAfterFiling.Checked = value; }
		}

		/// <summary>
		/// The getter checks Move first, then Copy, and returns Leave in all other cases.
		/// </summary>
		public EmailImportMode ImportMode
		{
			get
			{
				if (ctlMoveToDestinationFolder.Checked) return EmailImportMode.MoveToEmailBoxFolder;
				else if (ctlCopyToDestinationFolder.Checked) return EmailImportMode.CopyToEmailBoxFolder;
				// LeaveInFolder is also returned when no option is checked.
				return EmailImportMode.LeaveInOriginalLocation;
			}
			set
			{
				// Values outside these three leave the current choice unchanged.
				switch (value)
				{
					case EmailImportMode.LeaveInOriginalLocation:
						ctlLeaveInFolder.Checked = true;
						break;
					case EmailImportMode.MoveToEmailBoxFolder:
						ctlMoveToDestinationFolder.Checked = true;
						break;
					case EmailImportMode.CopyToEmailBoxFolder:
						ctlCopyToDestinationFolder.Checked = true;
						break;
				}
			}
		}

		/// <summary>
		/// The filer mode is always Default; every other value is read from this dialog's
		/// properties at call time.
		/// </summary>
		public EmailFilerOptions GetEmailFilerOptions()
		{
			var x = new EmailFilerOptions(this.Selected, this.Category, this.FolderPath, this.CreateCategorySubfolders, this.Tags, this.Notes, this.DeleteAfterFiling, EmailFilerMode.Default, this.ImportMode);
			return x;
		}

		/// <summary>
		/// If the connection dialog returns false, the lists stay as they are; otherwise both lists
		/// are reloaded from the new connection.
		/// </summary>
		private async void ConnectToDatabase(object sender, EventArgs e)
		{
			if (!CtUIHelper.SelectConnectionStringAndConnectToDatabase(false, true)) return;

			// After reconnecting, both lists are reloaded from the new database.
			await this.LoadAll();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The order of adds to pnlMain sets the dock order. The last-added panels dock first:
		/// pnlImportOptions at the very bottom with pnlEdit above it, then pnlTop, the radio
		/// buttons and the two list panels from the top down. The import options start hidden,
		/// Recent and Move start checked, and the minimum size of 980 by 720 is what the fixed-box
		/// constructor clears.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.pnlTop = new Panel();
			this.pnlTopRight = new Panel();
			this.btnConnectToDatabase = new BtnButton();
			this.lblSelectEmailBox = new LblHeadingLrg();
			this.pnlRadioButtons = new Panel();
			this.ctlAll = new CtlRadioButtonLightweight();
			this.ctlRecent = new CtlRadioButtonLightweight();
			this.chkDeleteAfterFiling = new ChkCheckBox();
			this.pnlRecent = new Panel();
			this.ctlEmailBoxListRecent = new CtlEmailBoxList();
			this.pnlAll = new Panel();
			this.ctlEmailBoxListAll = new CtlEmailBoxList();
			this.pnlEdit = new Panel();
			this.ctlCategory = new CtlVirtualFolderEdit();
			this.ctlTextBoxMultilineEdit1 = new CtlTextBoxMultilineEdit();
			this.txtNotes = new TxtTextBox();
			this.chkCreateCategorySubfolders = new ChkCheckBox();
			this.ctlFolder = new CtlFileFolderBrowser();
			this.lblFolder = new LblLabel();
			this.ctlTagsEdit = new CtlTagsEdit();
			this.lblNotes = new LblLabel();
			this.lblCategory = new LblLabel();
			this.lblTags = new LblLabel();
			this.pnlImportOptions = new Panel();
			this.ctlCopyToDestinationFolder = new CtlRadioButton();
			this.lblImportOptions = new LblLabel();
			this.ctlLeaveInFolder = new CtlRadioButton();
			this.ctlMoveToDestinationFolder = new CtlRadioButton();
			this.menuConnectTo = new ContextMenuStrip(this.components);
			this.toolTip = new ToolTip(this.components);
			this.pnlMain.SuspendLayout();
			this.pnlBottomBaseDialog.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlTopRight.SuspendLayout();
			this.pnlRadioButtons.SuspendLayout();
			this.pnlRecent.SuspendLayout();
			this.pnlAll.SuspendLayout();
			this.pnlEdit.SuspendLayout();
			this.pnlImportOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlAll);
			this.pnlMain.Controls.Add(this.pnlRecent);
			this.pnlMain.Controls.Add(this.pnlRadioButtons);
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Controls.Add(this.pnlEdit);
			this.pnlMain.Controls.Add(this.pnlImportOptions);
			this.pnlMain.Size = new Size(964, 646);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Controls.Add(this.chkDeleteAfterFiling);
			this.pnlBottomBaseDialog.Location = new Point(0, 646);
			this.pnlBottomBaseDialog.Size = new Size(964, 35);
			this.pnlBottomBaseDialog.Controls.SetChildIndex(this.chkDeleteAfterFiling, 0);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.pnlTopRight);
			this.pnlTop.Controls.Add(this.lblSelectEmailBox);
			this.pnlTop.Dock = DockStyle.Top;
			this.pnlTop.Location = new Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new Size(964, 47);
			this.pnlTop.TabIndex = 0;
			// 
			// pnlTopRight
			// 
			this.pnlTopRight.Controls.Add(this.btnConnectToDatabase);
			this.pnlTopRight.Dock = DockStyle.Right;
			this.pnlTopRight.Location = new Point(722, 0);
			this.pnlTopRight.Name = "pnlTopRight";
			this.pnlTopRight.Padding = new Padding(0, 12, 12, 12);
			this.pnlTopRight.Size = new Size(242, 47);
			this.pnlTopRight.TabIndex = 100;
			// 
			// btnConnectToDatabase
			// 
			this.btnConnectToDatabase.AutoSize = true;
			this.btnConnectToDatabase.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.btnConnectToDatabase.Dock = DockStyle.Right;
			this.btnConnectToDatabase.ForeColor = SystemColors.HotTrack;
			this.btnConnectToDatabase.Image = Resources.Database16;
			this.btnConnectToDatabase.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnConnectToDatabase.IsLightweight = true;
			this.btnConnectToDatabase.Location = new Point(79, 12);
			this.btnConnectToDatabase.Name = "btnConnectToDatabase";
			this.btnConnectToDatabase.Size = new Size(151, 23);
			this.btnConnectToDatabase.TabIndex = 0;
			this.btnConnectToDatabase.Text = "Connect to database...";
			this.btnConnectToDatabase.TextAlign = ContentAlignment.MiddleLeft;
			this.btnConnectToDatabase.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnConnectToDatabase.Click += this.ConnectToDatabase;
			// 
			// lblSelectEmailBox
			// 
			this.lblSelectEmailBox.AutoSize = true;
			this.lblSelectEmailBox.Location = new Point(8, 9);
			this.lblSelectEmailBox.Name = "lblSelectEmailBox";
			this.lblSelectEmailBox.Size = new Size(178, 32);
			this.lblSelectEmailBox.TabIndex = 0;
			this.lblSelectEmailBox.Text = "Select email box";
			// 
			// pnlRadioButtons
			// 
			this.pnlRadioButtons.Controls.Add(this.ctlAll);
			this.pnlRadioButtons.Controls.Add(this.ctlRecent);
			this.pnlRadioButtons.Dock = DockStyle.Top;
			this.pnlRadioButtons.Location = new Point(0, 47);
			this.pnlRadioButtons.Name = "pnlRadioButtons";
			this.pnlRadioButtons.Size = new Size(964, 41);
			this.pnlRadioButtons.TabIndex = 1;
			// 
			// ctlAll
			// 
			this.ctlAll.Appearance = Appearance.Button;
			this.ctlAll.Font = new Font("Segoe UI", 12F);
			this.ctlAll.ForeColor = SystemColors.HotTrack;
			this.ctlAll.Location = new Point(168, 6);
			this.ctlAll.Name = "ctlAll";
			this.ctlAll.Size = new Size(150, 31);
			this.ctlAll.TabIndex = 1;
			this.ctlAll.TabStop = true;
			this.ctlAll.Text = "All email boxes";
			this.ctlAll.TextAlign = ContentAlignment.MiddleCenter;
			this.ctlAll.UseVisualStyleBackColor = true;
			this.ctlAll.CheckedChanged += this.OnEmailBoxListCheckedChanged;
			// 
			// ctlRecent
			// 
			this.ctlRecent.Appearance = Appearance.Button;
			this.ctlRecent.Checked = true;
			this.ctlRecent.Font = new Font("Segoe UI", 12F);
			this.ctlRecent.ForeColor = SystemColors.HotTrack;
			this.ctlRecent.Location = new Point(12, 6);
			this.ctlRecent.Name = "ctlRecent";
			this.ctlRecent.Size = new Size(150, 31);
			this.ctlRecent.TabIndex = 0;
			this.ctlRecent.TabStop = true;
			this.ctlRecent.Text = "Recent by sender";
			this.ctlRecent.TextAlign = ContentAlignment.MiddleCenter;
			this.ctlRecent.UseVisualStyleBackColor = true;
			this.ctlRecent.CheckedChanged += this.OnEmailBoxListCheckedChanged;
			// 
			// chkDeleteAfterFiling
			// 
			this.chkDeleteAfterFiling.AutoSize = true;
			this.chkDeleteAfterFiling.Location = new Point(12, 3);
			this.chkDeleteAfterFiling.Name = "chkDeleteAfterFiling";
			this.chkDeleteAfterFiling.Size = new Size(215, 19);
			this.chkDeleteAfterFiling.TabIndex = 0;
			this.chkDeleteAfterFiling.Text = "&Delete Outlook mail item after filing";
			this.chkDeleteAfterFiling.UseVisualStyleBackColor = true;
			// 
			// pnlRecent
			// 
			this.pnlRecent.Controls.Add(this.ctlEmailBoxListRecent);
			this.pnlRecent.Dock = DockStyle.Top;
			this.pnlRecent.Location = new Point(0, 88);
			this.pnlRecent.Name = "pnlRecent";
			this.pnlRecent.Padding = new Padding(6, 0, 6, 0);
			this.pnlRecent.Size = new Size(964, 76);
			this.pnlRecent.TabIndex = 2;
			// 
			// ctlEmailBoxListRecent
			// 
			this.ctlEmailBoxListRecent.Dock = DockStyle.Fill;
			this.ctlEmailBoxListRecent.FromAddress = null;
			this.ctlEmailBoxListRecent.IsGridFooterVisible = false;
			this.ctlEmailBoxListRecent.LoadTaxonomy = true;
			this.ctlEmailBoxListRecent.Location = new Point(6, 0);
			this.ctlEmailBoxListRecent.Name = "ctlEmailBoxListRecent";
			this.ctlEmailBoxListRecent.Size = new Size(952, 76);
			this.ctlEmailBoxListRecent.TabIndex = 0;
			this.ctlEmailBoxListRecent.ToAddresses = null;
			// 
			// pnlAll
			// 
			this.pnlAll.Controls.Add(this.ctlEmailBoxListAll);
			this.pnlAll.Dock = DockStyle.Top;
			this.pnlAll.Location = new Point(0, 164);
			this.pnlAll.Name = "pnlAll";
			this.pnlAll.Padding = new Padding(6, 0, 6, 0);
			this.pnlAll.Size = new Size(964, 76);
			this.pnlAll.TabIndex = 2;
			// 
			// ctlEmailBoxListAll
			// 
			this.ctlEmailBoxListAll.Dock = DockStyle.Fill;
			this.ctlEmailBoxListAll.FromAddress = null;
			this.ctlEmailBoxListAll.IsGridFooterVisible = false;
			this.ctlEmailBoxListAll.LoadTaxonomy = true;
			this.ctlEmailBoxListAll.Location = new Point(6, 0);
			this.ctlEmailBoxListAll.Name = "ctlEmailBoxListAll";
			this.ctlEmailBoxListAll.Size = new Size(952, 76);
			this.ctlEmailBoxListAll.TabIndex = 0;
			this.ctlEmailBoxListAll.ToAddresses = null;
			// 
			// pnlEdit
			// 
			this.pnlEdit.Controls.Add(this.ctlCategory);
			this.pnlEdit.Controls.Add(this.ctlTextBoxMultilineEdit1);
			this.pnlEdit.Controls.Add(this.chkCreateCategorySubfolders);
			this.pnlEdit.Controls.Add(this.ctlFolder);
			this.pnlEdit.Controls.Add(this.lblFolder);
			this.pnlEdit.Controls.Add(this.txtNotes);
			this.pnlEdit.Controls.Add(this.ctlTagsEdit);
			this.pnlEdit.Controls.Add(this.lblNotes);
			this.pnlEdit.Controls.Add(this.lblCategory);
			this.pnlEdit.Controls.Add(this.lblTags);
			this.pnlEdit.Dock = DockStyle.Bottom;
			this.pnlEdit.Location = new Point(0, 246);
			this.pnlEdit.Name = "pnlEdit";
			this.pnlEdit.Size = new Size(964, 304);
			this.pnlEdit.TabIndex = 3;
			// 
			// ctlCategory
			// 
			this.ctlCategory.Location = new Point(12, 21);
			this.ctlCategory.Name = "ctlCategory";
			this.ctlCategory.Size = new Size(439, 77);
			this.ctlCategory.TabIndex = 1;
			this.ctlCategory.Value = "";
			// 
			// ctlTextBoxMultilineEdit1
			// 
			this.ctlTextBoxMultilineEdit1.Location = new Point(882, 224);
			this.ctlTextBoxMultilineEdit1.Margin = new Padding(0, 3, 3, 3);
			this.ctlTextBoxMultilineEdit1.Name = "ctlTextBoxMultilineEdit1";
			this.ctlTextBoxMultilineEdit1.Size = new Size(23, 23);
			this.ctlTextBoxMultilineEdit1.TabIndex = 9;
			this.ctlTextBoxMultilineEdit1.TextBox = this.txtNotes;
			// 
			// txtNotes
			// 
			this.txtNotes.Font = new Font("Consolas", 9F);
			this.txtNotes.Location = new Point(482, 224);
			this.txtNotes.Margin = new Padding(3, 3, 0, 3);
			this.txtNotes.Multiline = true;
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.ScrollBars = ScrollBars.Vertical;
			this.txtNotes.Size = new Size(400, 77);
			this.txtNotes.TabIndex = 8;
			// 
			// chkCreateCategorySubfolders
			// 
			this.chkCreateCategorySubfolders.AutoSize = true;
			this.chkCreateCategorySubfolders.Location = new Point(12, 181);
			this.chkCreateCategorySubfolders.Name = "chkCreateCategorySubfolders";
			this.chkCreateCategorySubfolders.Size = new Size(244, 19);
			this.chkCreateCategorySubfolders.TabIndex = 4;
			this.chkCreateCategorySubfolders.Text = "Automatically create Category subfolders";
			this.toolTip.SetToolTip(this.chkCreateCategorySubfolders, "Use this option to put the email file in a relative path\r\ninside the selected Folder that matches the Category");
			this.chkCreateCategorySubfolders.UseVisualStyleBackColor = true;
			// 
			// ctlFolder
			// 
			this.ctlFolder.Location = new Point(12, 122);
			this.ctlFolder.Margin = new Padding(3, 3, 0, 3);
			this.ctlFolder.Name = "ctlFolder";
			this.ctlFolder.Size = new Size(439, 53);
			this.ctlFolder.TabIndex = 3;
			this.ctlFolder.Type = CtlFileFolderBrowser.FileFolderBrowserType.Folder;
			// 
			// lblFolder
			// 
			this.lblFolder.AutoSize = true;
			this.lblFolder.Location = new Point(9, 104);
			this.lblFolder.Margin = new Padding(3, 3, 3, 0);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new Size(43, 15);
			this.lblFolder.TabIndex = 2;
			this.lblFolder.Text = "Folder:";
			// 
			// ctlTagsEdit
			// 
			this.ctlTagsEdit.Location = new Point(12, 224);
			this.ctlTagsEdit.Name = "ctlTagsEdit";
			this.ctlTagsEdit.Size = new Size(423, 77);
			this.ctlTagsEdit.TabIndex = 6;
			// 
			// lblNotes
			// 
			this.lblNotes.AutoSize = true;
			this.lblNotes.Location = new Point(479, 206);
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.Size = new Size(41, 15);
			this.lblNotes.TabIndex = 7;
			this.lblNotes.Text = "Notes:";
			// 
			// lblCategory
			// 
			this.lblCategory.AutoSize = true;
			this.lblCategory.Location = new Point(9, 3);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new Size(58, 15);
			this.lblCategory.TabIndex = 0;
			this.lblCategory.Text = "Category:";
			// 
			// lblTags
			// 
			this.lblTags.AutoSize = true;
			this.lblTags.Location = new Point(9, 206);
			this.lblTags.Name = "lblTags";
			this.lblTags.Size = new Size(34, 15);
			this.lblTags.TabIndex = 5;
			this.lblTags.Text = "Tags:";
			// 
			// pnlImportOptions
			// 
			this.pnlImportOptions.Controls.Add(this.ctlCopyToDestinationFolder);
			this.pnlImportOptions.Controls.Add(this.lblImportOptions);
			this.pnlImportOptions.Controls.Add(this.ctlLeaveInFolder);
			this.pnlImportOptions.Controls.Add(this.ctlMoveToDestinationFolder);
			this.pnlImportOptions.Dock = DockStyle.Bottom;
			this.pnlImportOptions.Location = new Point(0, 550);
			this.pnlImportOptions.Name = "pnlImportOptions";
			this.pnlImportOptions.Size = new Size(964, 96);
			this.pnlImportOptions.TabIndex = 5;
			this.pnlImportOptions.Visible = false;
			// 
			// ctlCopyToDestinationFolder
			// 
			this.ctlCopyToDestinationFolder.AutoSize = true;
			this.ctlCopyToDestinationFolder.Location = new Point(12, 71);
			this.ctlCopyToDestinationFolder.Name = "ctlCopyToDestinationFolder";
			this.ctlCopyToDestinationFolder.Size = new Size(202, 19);
			this.ctlCopyToDestinationFolder.TabIndex = 3;
			this.ctlCopyToDestinationFolder.Text = "Copy file to the destination folder";
			this.ctlCopyToDestinationFolder.UseVisualStyleBackColor = true;
			// 
			// lblImportOptions
			// 
			this.lblImportOptions.AutoSize = true;
			this.lblImportOptions.Location = new Point(9, 3);
			this.lblImportOptions.Name = "lblImportOptions";
			this.lblImportOptions.Size = new Size(99, 15);
			this.lblImportOptions.TabIndex = 0;
			this.lblImportOptions.Text = "Import file mode:";
			// 
			// ctlLeaveInFolder
			// 
			this.ctlLeaveInFolder.AutoSize = true;
			this.ctlLeaveInFolder.Location = new Point(12, 21);
			this.ctlLeaveInFolder.Name = "ctlLeaveInFolder";
			this.ctlLeaveInFolder.Size = new Size(164, 19);
			this.ctlLeaveInFolder.TabIndex = 1;
			this.ctlLeaveInFolder.TabStop = true;
			this.ctlLeaveInFolder.Text = "Leave file in original folder";
			this.ctlLeaveInFolder.UseVisualStyleBackColor = true;
			// 
			// ctlMoveToDestinationFolder
			// 
			this.ctlMoveToDestinationFolder.AutoSize = true;
			this.ctlMoveToDestinationFolder.Checked = true;
			this.ctlMoveToDestinationFolder.Location = new Point(12, 46);
			this.ctlMoveToDestinationFolder.Name = "ctlMoveToDestinationFolder";
			this.ctlMoveToDestinationFolder.Size = new Size(204, 19);
			this.ctlMoveToDestinationFolder.TabIndex = 2;
			this.ctlMoveToDestinationFolder.TabStop = true;
			this.ctlMoveToDestinationFolder.Text = "Move file to the destination folder";
			this.ctlMoveToDestinationFolder.UseVisualStyleBackColor = true;
			// 
			// menuConnectTo
			// 
			this.menuConnectTo.MinimumSize = new Size(360, 0);
			this.menuConnectTo.Name = "menuConnectTo";
			this.menuConnectTo.Size = new Size(360, 4);
			// 
			// FormEmailAdd
			// 
			this.AcceptButton = null;
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = null;
			this.ClientSize = new Size(964, 681);
			this.MinimumSize = new Size(980, 720);
			this.Name = "FormEmailAdd";
			this.Text = "File Email";
			this.Controls.SetChildIndex(this.pnlBottomBaseDialog, 0);
			this.Controls.SetChildIndex(this.pnlMain, 0);
			this.pnlMain.ResumeLayout(false);
			this.pnlBottomBaseDialog.ResumeLayout(false);
			this.pnlBottomBaseDialog.PerformLayout();
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.pnlTopRight.ResumeLayout(false);
			this.pnlTopRight.PerformLayout();
			this.pnlRadioButtons.ResumeLayout(false);
			this.pnlRecent.ResumeLayout(false);
			this.pnlAll.ResumeLayout(false);
			this.pnlEdit.ResumeLayout(false);
			this.pnlEdit.PerformLayout();
			this.pnlImportOptions.ResumeLayout(false);
			this.pnlImportOptions.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
