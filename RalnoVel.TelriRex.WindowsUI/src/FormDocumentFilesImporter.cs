/*
 * A dialog form that lays out a grid of files with the values to be set for each one, alongside
 * editing, parsing, file-location and revision-property panels, a preview pane and a drop target
 * that accepts files or in-memory streams. The protected constructor builds and wires all
 * controls, columns, bindings and event handlers. The public constructor chains to it first, then
 * stores the target collection, category and received date together with any initial file paths or
 * streams. When one new document is being created, it also switches off the buttons that add,
 * delete or extract multiple files.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.Office;
using Dravidor.Business;
using Dravidor.Windows.Base;
using Keyoti.RapidSpell;

namespace RalnoVel.TelriRex.WindowsUI;

public partial class FormDocumentFilesImporter : FormBaseDialog, IHasPreviewHandler {
  #region "Private Fields: Grid Columns"
  /// <summary>
  /// Paths handed to the public constructor, stored as given; null when the caller passes none.
  /// </summary>
  string[] m_filePaths;
  /// <summary>
  /// In-memory files handed to the public constructor, stored as given; null when the caller passes
  /// none.
  /// </summary>
  FileNameMemoryStream[] m_fileNameMemoryStreams;

  /// <summary>
  /// Columns of grid; SetUpGridColumns runs before SetGrid and SetUpBindings, so these exist before
  /// the grid and its bindings are configured.
  /// </summary>
  DataGridViewCheckBoxColumn colSelected;
  DataGridViewImageFileTypeColumn colFileType;
  DataGridViewAutoFilterStringColumn colFileExtension;
  DataGridViewAutoFilterStringColumn colName;
  DataGridViewAutoFilterStringColumn colNumber;
  DataGridViewAutoFilterStringColumn colRevisionCode;
  DataGridViewAutoFilterStringColumn colTitle1;
  DataGridViewAutoFilterStringColumn colTitle2;
  DataGridViewAutoFilterStringColumn colTitle3;
  DataGridViewAutoFilterStringColumn colTitle4;
  DataGridViewAutoFilterStringColumn colDestinationFolder;
  DataGridViewAutoFilterStringColumn colAltRev;
  DataGridViewAutoFilterStringColumn colDescription;
  DataGridViewAutoFilterDateTimeColumn colDate;
  DataGridViewAutoFilterNullableDateTimeColumn colDateReceived;
  DataGridViewAutoFilterStringColumn colTransmittalNumber;
  DataGridViewAutoFilterStringColumn colStatus;
  DataGridViewAutoFilterStringColumn colComment;
  DataGridViewAutoFilterTagsValueItemColumn colTags;
  DataGridViewAutoFilterStringColumn colNotes;
  #endregion
  #region "Private Controls"
  SpltContainer spltGrid;
  Panel pnlTop;
  GridSelectable grid;
  Panel pnlTopLeft;
  BtnLightweight btnAddFiles;
  ToolTip toolTip;
  BtnLightweight btnDelete;
  CtlRadioButton ctlEditValues;
  CtlRadioButton ctlParseValues;
  Panel pnlTopRight;
  SearchBox searchBox;
  Panel pnlParseValues;
  Panel pnlDestinationFolder;
  CtlRadioButton ctlCopyToDestinationFolder;
  CtlFileFolderBrowser ctlDestinationFolder;
  TxtTextBox txtCurrentFolder;
  CtlRadioButton ctlLeaveFileInCurrentFolder;
  TxtTextBox txtTitle4;
  TxtTextBox txtTitle3;
  TxtTextBox txtTitle2;
  TxtTextBox txtTitle1;
  TxtTextBox txtRevisionCode;
  TxtTextBox txtNumber;
  Panel pnlRevisionCode;
  CtlRadioButton ctlIsNoRevisionCode;
  ChkCheckBox chkRequirePrecedingDigit;
  LblLabel lblPrefix;
  LblLabel lblSuffix;
  CtlRadioButton ctlUseRevisionFormat;
  CtlRadioButton ctlUsePrefixSuffix;
  Panel pnlNumberFormat;
  CtlRadioButton ctlUseNumberFormat;
  CtlRadioButton ctlDoNotUseNumberFormat;
  BindingSource bindObject;
  BindingSource bindFiles;
  ErrorProvider epObject;
  ErrorProvider epFiles;
  OpenFileDialog dlgOpen;
  CtlDocumentFormatEditor ctlNumberFormat;
  CtlDocumentFormatEditor ctlRevisionFormat;
  BtnDropDown btnMenuMore;
  ContextMenuStrip menuMore;
  ToolStripMenuItem menuImportDataFromSpreadsheet;
  ToolStripSeparator toolStripSeparator1;
  ToolStripMenuItem menuSearchAndReplaceNumber;
  ToolStripMenuItem menuTrimFromEndOfNumber;
  BtnLightweight btnCopyFileLocationSettings;
  BtnLightweight btnCopyTitle4;
  BtnLightweight btnCopyTitle3;
  BtnLightweight btnCopyTitle2;
  BtnLightweight btnCopyTitle1;
  LblHeadingMed lblFileLocation;
  Panel pnlParse;
  LblHeadingMed lblNumberHeading;
  LblHeadingMed lblRevisionCodeHeading;
  LblLabel lblNumber;
  LblLabel lblTitle4;
  LblLabel lblTitle3;
  LblLabel lblTitle2;
  LblLabel lblTitle1;
  LblLabel lblRevisionCode;
  LblLabel lblClickNumberFormat;
  LblLabel lblClickRevisionCodeFormat;
  SpltContainer spltMain;
  CtlPreviewHandler ctlPreviewHandler;
  CtlPreviewHandlerMenu ctlPreviewHandlerMenu;
  BtnLightweight btnCopyNumberSettings;
  BtnLightweight btnCopyRevisionCodeSettings;
  Panel pnlBorder;
  Panel pnlEditFill;
  LblHeadingMed lblTitles;
  Panel pnlTitles;
  CboComboBox cboParseTitles;
  LblLabel lblParseTitles;
  TxtTextBox txtSplitTitlesBy;
  LblLabel lblSplitTitlesBy;
  BtnLightweight btnCopyParseTitles;
  BtnLightweight btnCopySplitTitlesBy;
  BtnLightweight btnExtractArchive;
  BtnLightweight btnExtractPdfPages;
  BtnLightweight btnOpenFile;
  BtnLightweight btnOpenFileLocation;
  BtnLightweight btnRenameFile;
  CtlFilesDropTarget ctlFilesDropTarget;
  LnkLabel lnkShowAdvancedOptions;
  ChkCheckBox chkParseTitle1;
  ChkCheckBox chkParseTitle4;
  ChkCheckBox chkParseTitle3;
  ChkCheckBox chkParseTitle2;
  CtlRadioButton ctlMoveToDestinationFolder;
  LblHeadingMed lblRevisionProperties;
  Panel pnlRevisionProperties;
  Panel pnlShowAdvancedOptions;
  Panel pnlShowRevisionProperties;
  LnkLabel lnkShowRevisionProperties;
  LblLabel lblRevisionComment;
  TxtTextBox txtRevisionComment;
  LblLabel lblRevisionTransmittalNumber;
  TxtTextBox txtRevisionTransmittalNumber;
  LblLabel lblRevisionAlternativeCode;
  TxtTextBox txtRevisionAlternativeCode;
  LblLabel lblRevisionTags;
  CtlTagsEdit ctlRevisionTagsEdit;
  public ChkCheckBox chkRevisionDateReceived;
  public CtlDateTimePicker ctlRevisionDateReceived;
  CboRapidSpell cboRevisionStatus;
  DateTimePicker ctlRevisionDate;
  LblLabel lblDate;
  LblLabel lblStatus;
  TxtTextBox txtRevisionDescription;
  LblLabel lblDescription;
  LblLabel lblRevisionNotes;
  TxtTextBox txtRevisionNotes;
  BtnLightweight btnCopyRevisionComment;
  BtnLightweight btnCopyRevisionTransmittalNumber;
  BtnLightweight btnCopyRevisionAlternativeCode;
  BtnLightweight btnCopyRevisionTags;
  public BtnLightweight btnCopyRevisionDateReceived;
  BtnLightweight btnCopyRevisionNotes;
  BtnLightweight btnCopyRevisionDescription;
  BtnLightweight btnCopyRevisionDate;
  BtnLightweight btnCopyRevisionStatus;
  RapidSpellAsYouType rapidSpellAsYouType;
  TxtTextBox txtPrefix1;
  TxtTextBox txtPrefix4;
  TxtTextBox txtSuffix3;
  TxtTextBox txtPrefix3;
  TxtTextBox txtSuffix2;
  TxtTextBox txtPrefix2;
  TxtTextBox txtSuffix1;
  TxtTextBox txtSuffix4;
  #endregion
  #region "Public Properties"
  /// <summary>
  /// Set once by the public constructor; the private setters keep them read-only to other classes.
  /// </summary>
  public IDocumentCollection DocumentCollection { get; private set; }
  public string Category { get; private set; }
  public bool IsNewSingleDocument { get; private set; }

  /// <summary>Using a property for the sake of MVP prescription.</summary>
  public DocumentFilesImporter DocumentFilesImporter { get; private set; }

  /// <summary>
  /// Null when the caller supplies no received date.
  /// </summary>
  public DateTime? DateReceivedOrNull { get; private set; }
  #endregion
  #region "Private Fields"
  /// <summary>
  /// Field initializers run before any constructor body, so both are ready when
  /// SubscribeCopyValueEvents is called at the end of the protected constructor; the selector
  /// starts at None.
  /// </summary>
  Timer m_timerCopyValue = new Timer();
  ValueToCopy m_valueToCopy = ValueToCopy.None;
  IContainer components = null;
  #endregion

  /// <summary>
  /// Builds the UI with no collection attached; being protected, it is reached from outside only
  /// through the public constructor, which chains here first.
  /// </summary>
  protected FormDocumentFilesImporter() : base() {
    InitializeComponent();

    // Spell checking covers only the free-text inputs: titles, description, status, comment and
    // notes; number, revision code, prefix and suffix boxes are left out.
    rapidSpellAsYouType.AddTextComponents(
      txtTitle1, txtTitle2, txtTitle3, txtTitle4, txtRevisionDescription,
      cboRevisionStatus, txtRevisionComment, txtRevisionNotes);

    // Done for both date pickers before SetUpBindings runs further down.
    ControlExtensions.TryCreateControl(ctlRevisionDate);
    ControlExtensions.TryCreateControl(ctlRevisionDateReceived);

    // Label captions come from configured display names with a colon appended, so a display name
    // "Alt" shows as "Alt:".
    lblRevisionAlternativeCode.Text = $"{Configuration.Instance.DocumentRevisionAlternativeCodeDisplayNameValue}:";
    lblRevisionTransmittalNumber.Text = $"{Configuration.Instance.DocumentRevisionTransmittalNumberDisplayNameValue}:";
    lblRevisionComment.Text = $"{Configuration.Instance.DocumentRevisionCommentDisplayNameValue}:";

    // The folder browser reports through epFiles, not epObject.
    ctlDestinationFolder.ErrorProvider = epFiles;

    SetUpGridColumns();
    // First built for the multi-file case; the public constructor builds it again when
    // isNewSingleDocument is true.
    SetUpContextMenu(isNewSingleDocument: false);
    SetGrid(grid);
    SetUpBindings();

    // The parse-type combo is filled from the list that GetList returns on DontParse.
    cboParseTitles.DataSource = DocumentTitleParseType.DontParse.GetList();

    this.SizeChanged += OnSizeChanged;

    // Dropped items arrive by two routes, file paths or in-memory streams, each with its own
    // handler.
    ctlFilesDropTarget.FilesDropped += OnCtlFilesDropTargetFilesDropped;
    ctlFilesDropTarget.MemoryStreamsDropped += OnCtlFilesDropTargetMemoryStreamsDropped;

    SubscribeCopyValueEvents();
  }

  /// <summary>
  /// Chains to the protected constructor, so every control exists before any value below is applied
  /// to it.
  /// </summary>
  public FormDocumentFilesImporter(
    IDocumentCollection documentCollection, string category, bool isNewSingleDocument, DateTime? dateReceivedOrNull,
    string[] filePaths = null, FileNameMemoryStream[] fileNameMemoryStreams = null) : this() {

    // The caption set by InitializeComponent is used as a composite format string whose {0}
    // receives the collection's text; a caption without a placeholder stays unchanged.
    Text = string.Format(Text, documentCollection.ToString());
    DocumentCollection = documentCollection;
    Category = category;
    IsNewSingleDocument = isNewSingleDocument;
    DateReceivedOrNull = dateReceivedOrNull;

    // Only stored here; both may be null.
    m_filePaths = filePaths;
    m_fileNameMemoryStreams = fileNameMemoryStreams;
    // The destination-folder browser opens at the collection's folder.
    ctlDestinationFolder.SetInitialDirectory(documentCollection.FolderPath);

    // A single new document takes exactly one file. The buttons that add, delete or extract more
    // files are therefore disabled, and the context menu is rebuilt, replacing the multi-file
    // version built earlier.
    if (isNewSingleDocument) {
      btnAddFiles.Enabled = false;
      btnDelete.Enabled = false;
      btnExtractArchive.Enabled = false;
      btnExtractPdfPages.Enabled = false;
      SetUpContextMenu(isNewSingleDocument: true);
    }
  }
}
