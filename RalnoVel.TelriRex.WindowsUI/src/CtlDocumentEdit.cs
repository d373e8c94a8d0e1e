/*
 * Builds and wires a Windows Forms user control for editing Document items held in a Documents
 * collection, showing them in grids and editors bound through several BindingSource objects. The
 * constructor runs first and does everything that needs only the created controls: it registers
 * text controls for as-you-type spell checking, labels three revision fields from configuration,
 * moves one button into the category editor, and attaches handlers for category, tag, note and
 * revision edits. OnLoad then does the grid, binding and menu setup a single time, guarded by
 * m_isLoaded. Only after that setup does it subscribe to the binding sources' change events, and
 * four of those sources share one OnCurrentItemChanged handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Csla;

using Keyoti.RapidSpell;

using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.Reports;

namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class CtlDocumentEdit : UserControlBaseOnObjectXyz, IHasPreviewHandler, IOpenShortcut, ICtlDocumentEdit
	{
		private FilterableBindingList<Document> m_filterIsRemoved = null;
		private FilterableBindingList<Document> m_oldFilterSearchBox = null;
		private FilterableBindingList<Document> m_filterSearchBox = null;
		private FilterableBindingList<Document>[] m_filters = null;
		private Documents m_documents;
		private Document m_document;
		/// <summary>
		/// Holds the column that the constructor adds to the main grid through
		/// GridDocument.AddColHasBrokenRules, so the control can reach that column later without
		/// searching the grid.
		/// </summary>
		private DataGridViewColumn colHasBrokenRules = null;
		/// <summary>
		/// Filled once in the constructor from lblCount.Text before any code can change the label,
		/// so the designer-set text stays available here.
		/// </summary>
		private string m_lblCountText = null;
		/// <summary>
		/// Guards OnLoad so its setup and event subscriptions happen once per instance, even if
		/// OnLoad is raised again.
		/// </summary>
		private bool m_isLoaded = false;
		private Image m_blankIco = null;
		private Image m_errorIco = null;
		/// <summary>
		/// Created by a field initializer, which runs before the constructor body and so before
		/// InitializeComponent.
		/// </summary>
		private CtlDocumentProperties m_ctlDocumentProperties = new CtlDocumentProperties();
		private bool m_showInTransmittals = false;
		private bool m_showOutIssueHistory = false;
		private System.Windows.Forms.Timer m_timerCopyPropertyType = new System.Windows.Forms.Timer();
		/// <summary>
		/// default() of an enum is its zero value, so this field starts as whichever member equals
		/// zero.
		/// </summary>
		private RalnoVel.TelriRex.Business.DocumentPropertyTypeEnum m_propertyTypeToCopy = default(RalnoVel.TelriRex.Business.DocumentPropertyTypeEnum);
		private System.Windows.Forms.Timer m_timerCopyValue = new System.Windows.Forms.Timer();
		private ValueToCopy m_valueToCopy = ValueToCopy.None;
		private bool m_raiseCurrentItemChangedEvents = true;
		private System.Windows.Forms.Timer m_timerBindRevisionsPosition = new System.Windows.Forms.Timer();
		private bool m_isGridColumnsSetUp = false;
		private DataGridViewAutoFilterStringColumn colHasNewRevisionToSort = null;
		private IContainer components = null;
		private RalnoVel.TelriRex.Business.DocumentCollectionType m_documentCollectionType;
		private DataGridViewTextBoxColumn colReRev;
		private DataGridViewTextBoxColumn colReAltRev;
		private DataGridViewTextBoxColumn colReDescription;
		private DataGridViewTextBoxColumn colReDate;
		private DataGridViewTextBoxColumn colReDateReceived;
		private DataGridViewTextBoxColumn colReTransmittalNumber;
		private DataGridViewTextBoxColumn colReStatus;
		private DataGridViewTextBoxColumn colReComment;
		private DataGridViewTextBoxColumn colReFileName;
		private DataGridViewTextBoxColumn colReTags;
		private DataGridViewTextBoxColumn colReNotes;
		private DataGridViewTextBoxColumn colInNumber;
		private DataGridViewTextBoxColumn colInDateReceived;
		private DataGridViewTextBoxColumn colRfCode;
		private DataGridViewTextBoxColumn colRfFileName;
		private DataGridViewCheckBoxColumn colRfReviewRequired;
		private DataGridViewTextBoxColumn colIoRevisionCode;
		private DataGridViewLinkColumn colIoIssueNumber;
		private DataGridViewTextBoxColumn colIoDate;
		private DataGridViewTextBoxColumn colIoIssueSubject;
		private DataGridViewTextBoxColumn colIoRecipients;
		private DataGridViewTextBoxColumn colIoReceiptsConfirmed;
		private DataGridViewTextBoxColumn colIoReceiptsOutstanding;
		private DataGridViewTextBoxColumn colIoTransmittalNumber;
		private DataGridViewTextBoxColumn colIoItemFileName;
		internal BindingSource bindObject;
		private RapidSpellAsYouType rapidSpellAsYouType;
		private ErrorWarningInformationProvider ewiObject;
		private ErrorWarningInformationProvider ewiRelatedFiles;
		private ErrorWarningInformationProvider ewiRevisions;
		private Dravidor.Windows.SearchBox searchBox;
		private Dravidor.Windows.CtlPreviewHandler ctlPreviewHandlerDocument;
		private Dravidor.Windows.CtlPreviewHandler ctlPreviewHandlerRelatedFile;
		private Dravidor.Windows.CtlPreviewHandlerMenu ctlPreviewHandlerMenuDocument;
		private Dravidor.Windows.CtlPreviewHandlerMenu ctlPreviewHandlerMenuRelatedFile;
		private Dravidor.Windows.CtlTagsEdit ctlRevisionTagsEdit;
		private Dravidor.Windows.CtlTextBoxMultilineEdit ctlRevisionNotesEdit;
		private Dravidor.Windows.CtlVirtualFolderEdit ctlCategory;
		private Dravidor.Windows.Grid grid;
		private Dravidor.Windows.Grid gridInTransmittals;
		private Dravidor.Windows.Grid gridOutIssueHistory;
		private Dravidor.Windows.Grid gridRelatedFiles;
		private Dravidor.Windows.Grid gridRevisions;
		private BindingSource bindInTransmittals;
		private BindingSource bindOutIssueHistory;
		private BindingSource bindRelatedFiles;
		private BindingSource bindRevisions;
		private BtnDropDown btnMenuMore;
		private BtnLightweight btnAddRelatedFile;
		private BtnLightweight btnAddRevision;
		private BtnLightweight btnAutoSortDocumentRevisions;
		private BtnLightweight btnAutoSortDocumentsRevisions;
		private BtnLightweight btnBrowseFileName;
		private BtnLightweight btnBrowseRelatedFileName;
		private BtnLightweight btnCopyCategory;
		private BtnLightweight btnCopyNumber;
		private BtnLightweight btnCopyRevisionCode;
		private BtnLightweight btnCopyRevisionDate;
		private BtnLightweight btnCopyRevisionDescription;
		private BtnLightweight btnCopyRevisionNotes;
		private BtnLightweight btnCopyRevisionStatus;
		private BtnLightweight btnCopyRevisionTags;
		private BtnLightweight btnCopyTitle1;
		private BtnLightweight btnCopyTitle2;
		private BtnLightweight btnCopyTitle3;
		private BtnLightweight btnCopyTitle4;
		private BtnLightweight btnCreatePdfBinder;
		private BtnLightweight btnDeleteRelatedFile;
		private BtnLightweight btnDeleteRevision;
		private BtnLightweight btnEditInTransmittal;
		private BtnLightweight btnEditTitle4;
		private BtnLightweight btnEditTitles1To4;
		private BtnLightweight btnEditTitles2To4;
		private BtnLightweight btnEditTitles3To4;
		private BtnLightweight btnMoveDown;
		private BtnLightweight btnMoveRevisionFile;
		private BtnLightweight btnMoveUp;
		private BtnLightweight btnOpenDocument;
		private BtnLightweight btnOpenFileLocationDocument;
		private BtnLightweight btnOpenFileLocationRevision;
		private BtnLightweight btnOpenRelatedFile;
		private BtnLightweight btnOpenRelatedFileLocation;
		private BtnLightweight btnOpenRevision;
		private BtnLightweight btnPasteTitle4;
		private BtnLightweight btnPasteTitles1To4;
		private BtnLightweight btnPasteTitles2To4;
		private BtnLightweight btnPasteTitles3To4;
		private BtnLightweight btnPrintDocument;
		private BtnLightweight btnPrintRelatedFile;
		private BtnLightweight btnPrintRevision;
		private CboComboBox cboRelatedFileCode;
		private CboRapidSpell cboRevisionStatus;
		private CboRapidSpell cboTitle1;
		private CboRapidSpell cboTitle2;
		private CboRapidSpell cboTitle3;
		private CboRapidSpell cboTitle4;
		private ChkCheckBox chkIsReviewRequired;
		private ContextMenuStrip menuMore;
		private ContextMenuStrip menuPrint;
		private DateTimePicker ctlRevisionDate;
		private LblLabel lblCategory;
		private LblLabel lblCollection;
		private LblLabel lblCount;
		private LblLabel lblDate;
		private LblLabel lblDescription;
		private LblLabel lblFileName;
		private LblLabel lblId;
		private LblLabel lblInTransmittals;
		private LblLabel lblNumber;
		private LblLabel lblOwner;
		private LblLabel lblOwnerType;
		private LblLabel lblRelatedFileCode;
		private LblLabel lblRelatedFileName;
		private LblLabel lblRevisionCode;
		private LblLabel lblRevisionNotes;
		private LblLabel lblRevisionTags;
		private LblLabel lblStatus;
		private LblLabel lblTitle1;
		private LblLabel lblTitle2;
		private LblLabel lblTitle3;
		private LblLabel lblTitle4;
		private LblLabel lblViewIcon;
		private LblLabel txtCollection;
		private LblLabel txtOwner;
		private LblLabel txtOwnerType;
		private OpenFileDialog dlgOpen;
		private Panel pnlCategory;
		private Panel pnlDocument;
		private Panel pnlEdit;
		private Panel pnlHeader;
		private Panel pnlInTransmittalsEdit;
		private Panel pnlInTransmittalsLabel;
		private Panel pnlNumber;
		private Panel pnlOperators;
		private Panel pnlOutIssues;
		private Panel pnlRelatedFilesButtons;
		private Panel pnlRelatedFilesGrid;
		private Panel pnlRevisionButtons;
		private Panel pnlRevisionEdit;
		private Panel pnlRevisionInTransmittals;
		private Panel pnlRevisionsGrid;
		private Panel pnlSearchBox;
		private Panel pnlTitle1;
		private Panel pnlTitle2;
		private Panel pnlTitle3;
		private Panel pnlTitle4;
		private Panel pnlTitles;
		private Panel pnlTop;
		private Panel pnlTopRight;
		private SpltContainer split;
		private SpltContainer splitDocumentPreview;
		private SpltContainer splitRelatedFilesGrid;
		private SpltContainer splitRelatedFilesPreview;
		private SpltContainer splitRevisionsGrid;
		private TabControl tabs;
		private TabPage tabDocument;
		private TabPage tabOperators;
		private TabPage tabOutIssues;
		private TabPage tabRelatedFiles;
		private TabPage tabRevisions;
		private TabPage tabTagsNotes;
		private ToolStripMenuItem menuCopyRelativeFolderToCategory;
		private ToolStripMenuItem menuCreatePdfBinderAndPrint;
		private ToolStripMenuItem menuImportDataFromSpreadsheet;
		private ToolStripMenuItem menuQuickPrint;
		private ToolStripMenuItem menuScanForRelativePath;
		private ToolStripMenuItem menuSearchAndReplaceNumber;
		private ToolStripMenuItem menuTrimFromEndOfNumber;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolTip toolTip;
		private TxtTextBox txtId;
		private TxtTextBox txtNumber;
		private TxtTextBox txtRelatedFileName;
		private TxtTextBox txtRevisionCode;
		private TxtTextBox txtRevisionDescription;
		private TxtTextBox txtRevisionFileName;
		private TxtTextBox txtRevisionNotes;
		public BtnLightweight btnCopyRevisionDateReceived;
		public ChkCheckBox chkRevisionDateReceived;
		public CtlDateTimePicker ctlRevisionDateReceived;
		public FlowLayoutPanel pnlTopFlow;
		private Panel pnlGrid;
		private BtnLightweight btnCopyRelativeDocumentCollectionFolderToCategory;
		private BtnLightweight btnSelectDocumentClass;
		private TxtTextBox txtDocumentClassName;
		private LblLabel lblClass;
		private CtlTagsNotesEdit ctlTagsNotesEdit;
		private Panel pnlShowInTransmittals;
		private LnkLabel lnkShowInTransmittals;
		private BtnLightweight btnCopyDocumentClassId;
		private TabPage tabRevisionScheme;
		private CtlDocumentRevisionCodeSchemeEdit ctlRevisionCodeScheme;
		private LblLabel lblRevisionAlternativeCode;
		private BtnLightweight btnCopyRevisionAlternativeCode;
		private TxtTextBox txtRevisionAlternativeCode;
		private LblLabel lblRevisionTransmittalNumber;
		private BtnLightweight btnCopyRevisionTransmittalNumber;
		private TxtTextBox txtRevisionTransmittalNumber;
		private LblLabel lblRevisionComment;
		private BtnLightweight btnCopyRevisionComment;
		private TxtTextBox txtRevisionComment;

		#region CONSTRUCTORS

        /// <summary>
        /// Runs the designer setup first and then does all wiring that needs only the created
        /// controls; anything that depends on bound data waits for OnLoad.
        /// </summary>
        public CtlDocumentEdit() : base()
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//Add any initialization after the InitializeComponent() call
			this.rapidSpellAsYouType.AddTextComponents(
				new Control[] { this.cboTitle1, this.cboTitle2, this.cboTitle3, this.cboTitle4, 
				this.txtNotes, this.txtRevisionDescription, this.cboRevisionStatus, this.txtRevisionComment, this.txtRevisionNotes });

			// Each of these three labels takes its text from a configured display name plus a
			// colon, so a configured name of "Comment" shows as "Comment:".
			this.lblRevisionAlternativeCode.Text = Configuration.Instance.DocumentRevisionAlternativeCodeDisplayNameValue + ":";
			this.lblRevisionTransmittalNumber.Text = Configuration.Instance.DocumentRevisionTransmittalNumberDisplayNameValue + ":";
			this.lblRevisionComment.Text = Configuration.Instance.DocumentRevisionCommentDisplayNameValue + ":";

			// Captured here, before anything else touches the label, so later changes to
			// lblCount.Text cannot lose the designer's text.
			m_lblCountText = this.lblCount.Text;
			// Collapsing Panel1 hides it and lets Panel2 fill the whole split container.
			this.split.Panel1Collapsed = true;

			// Moves the button out of the preview split panel and into the category editor's
			// button panel. A control has only one parent, so removing it first keeps both
			// collections consistent.
			this.splitDocumentPreview.Panel1.Controls.Remove(this.btnCopyRelativeDocumentCollectionFolderToCategory);
			this.ctlCategory.pnlButtons.Controls.Add(this.btnCopyRelativeDocumentCollectionFolderToCategory);
			// BringToFront sets the button's z-order, and with DockStyle.Top that order decides
			// where it sits among the other top-docked buttons in the panel.
			this.btnCopyRelativeDocumentCollectionFolderToCategory.BringToFront();
			this.btnCopyRelativeDocumentCollectionFolderToCategory.Dock = DockStyle.Top;

			// The category editor reports commits and folder inserts, deletes and renames through
			// these four events.
			this.ctlCategory.ValueCommitted += OnCategoryValueCommitted;
			this.ctlCategory.FolderInserted += OnCategoryFolderInserted;
			this.ctlCategory.FolderDeleted += OnCategoryFolderDeleted;
			this.ctlCategory.FolderRenamed += OnCategoryFolderRenamed;

            // Makes the tag and note copy buttons visible; their Click handlers are attached a few
            // lines below.
            this.btnCopyTags.Visible = true;
            this.btnCopyNotes.Visible = true;

			// Document-level tag and note edits go to these handlers. The revision editors further
			// down get their own set, so each level's edits are reported separately.
			this.ctlTagsEdit.TagAdded += OnTagAdded;
			this.ctlTagsEdit.TagEdited += OnTagEdited;
			this.ctlTagsEdit.TagRemoved += OnTagRemoved;
			this.ctlTagsEdit.TagMovedUp += OnTagMovedUp;
			this.ctlTagsEdit.TagMovedDown += OnTagMovedDown;
			this.btnCopyTags.Click += CopyTags;
			this.btnCopyNotes.Click += CopyNotes;
			this.txtNotes.KeyUp += OnNotesKeyUp;

			// Key-up on these three revision text boxes is handled separately from the spell-check
			// registration above, which covers only txtRevisionComment of the three.
			this.txtRevisionAlternativeCode.KeyUp += OnRevisionAlternativeCodeKeyUp;
			this.txtRevisionTransmittalNumber.KeyUp += OnRevisionTransmittalNumberKeyUp;
			this.txtRevisionComment.KeyUp += OnRevisionCommentKeyUp;
			this.ctlRevisionTagsEdit.TagAdded += OnRevisionTagAdded;
			this.ctlRevisionTagsEdit.TagEdited += OnRevisionTagEdited;
			this.ctlRevisionTagsEdit.TagRemoved += OnRevisionTagRemoved;
			this.ctlRevisionTagsEdit.TagMovedUp += OnRevisionTagMovedUp;
			this.ctlRevisionTagsEdit.TagMovedDown += OnRevisionTagMovedDown;

			// Shows the revision code scheme's copy buttons, gives them tooltips, then subscribes
			// to the scheme's events.
			this.SetRevisionCodeSchemeCopyButtonsVisible(true);
			this.SetRevisionCodeSchemeCopyButtonToolTips();
			this.SubscribeRevisionCodeSchemeEvents();

			// The class-id tooltip uses the lower-cased friendly name, while the tags and notes
			// tooltips below keep the original casing. A name like "Class Id" would appear as
			// "class id".
			SetCopyButtonToolTip(this.toolTip, this.btnCopyDocumentClassId, Document.DocumentClassIdProperty.FriendlyName.ToLower());

			SetCopyButtonToolTip(this.toolTip, this.ctlTagsNotesEdit.btnCopyTags, Document.TagsProperty.FriendlyName);
			SetCopyButtonToolTip(this.toolTip, this.ctlTagsNotesEdit.btnCopyNotes, Document.NotesProperty.FriendlyName);

			// Adds the broken-rules column to the main grid at construction time and keeps a
			// reference to it in colHasBrokenRules.
			this.colHasBrokenRules = GridDocument.AddColHasBrokenRules(this.grid);
        }
		#endregion

		#region FORM EVENTS

		/// <summary>
		/// base.OnLoad runs before the guard, so the Load event is raised every time, while the
		/// setup below runs only once.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Without this check a second load would attach every handler again, and each change
			// would then reach its handler twice.
			if (m_isLoaded) return;
			// These setup calls run before any handler below is attached, so binding changes they
			// cause do not reach OnCurrentChanged or the other change handlers.
			SetUpGridColumns();
			SetUpBindings();
			SetUpContextMenu();
			this.CreateMenuInTransmittals();
			this.CreateMenuOutIssueHistory();
			this.CreateTabsImageList();
			// bindObject gets both a current-position handler and the shared item-changed handler.
			this.bindObject.CurrentChanged += OnCurrentChanged;
			this.bindObject.CurrentItemChanged += OnCurrentItemChanged;
			// OnCurrentItemChanged is shared by bindObject, bindRevisions, bindRevisionCodeScheme
			// and bindRelatedFiles, so it receives item changes from all four sources.
			this.bindRevisions.CurrentItemChanged += OnCurrentItemChanged;
			this.bindRevisions.CurrentChanged += OnBindRevisionsCurrentChanged;
			this.bindRevisionCodeScheme.CurrentItemChanged += OnCurrentItemChanged;
			this.bindRelatedFiles.CurrentItemChanged += OnCurrentItemChanged;
			this.bindRelatedFiles.CurrentChanged += OnBindRelatedFilesCurrentChanged;
			// Mono raises no CurrentChanged when the revision's new list leaves no current item.
			this.bindRelatedFiles.ListChanged += (sender, e) => { if (e.ListChangedType == ListChangedType.Reset) OnBindRelatedFilesCurrentChanged(sender, e); };
			// Set only after all setup has finished. If any call above throws, the flag stays
			// false and a later OnLoad runs the setup again.
			m_isLoaded = true;
		}

		#endregion FORM EVENTS
	}
}
