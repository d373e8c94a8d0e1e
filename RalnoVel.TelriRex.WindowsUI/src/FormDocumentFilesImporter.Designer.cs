using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.DocumentManagement;
using RalnoVel.TelriRex.Office;
using RalnoVel.TelriRex.Reports;
using Keyoti.RapidSpell;
using Dravidor.Business;
using Microsoft.WindowsAPICodePack.Shell;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using windows = System.Windows;
using System.Linq;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormDocumentFilesImporter : FormBaseDialog, IHasPreviewHandler
    {
        #region Methods (private)

        /// <summary>
        /// Panels docked to the top stack in reverse order of adding, so pnlDestinationFolder,
        /// added last, sits highest. Every SuspendLayout and BeginInit here must keep its matching
        /// ResumeLayout or EndInit at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pnlTop = new Panel();
            pnlTopRight = new Panel();
            ctlFilesDropTarget = new CtlFilesDropTarget();
            ctlPreviewHandlerMenu = new CtlPreviewHandlerMenu();
            ctlPreviewHandler = new CtlPreviewHandler();
            spltGrid = new SpltContainer();
            grid = new GridSelectable();
            btnMenuMore = new BtnDropDown();
            menuMore = new ContextMenuStrip(components);
            menuImportDataFromSpreadsheet = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            menuSearchAndReplaceNumber = new ToolStripMenuItem();
            menuTrimFromEndOfNumber = new ToolStripMenuItem();
            searchBox = new SearchBox();
            pnlTopLeft = new Panel();
            btnRenameFile = new BtnLightweight();
            btnOpenFile = new BtnLightweight();
            btnOpenFileLocation = new BtnLightweight();
            btnExtractPdfPages = new BtnLightweight();
            btnExtractArchive = new BtnLightweight();
            btnAddFiles = new BtnLightweight();
            btnDelete = new BtnLightweight();
            pnlParse = new Panel();
            lblTitle4 = new LblLabel();
            lblTitle3 = new LblLabel();
            lblTitle2 = new LblLabel();
            lblTitle1 = new LblLabel();
            lblRevisionCode = new LblLabel();
            lblNumber = new LblLabel();
            ctlParseValues = new CtlRadioButton();
            btnCopyTitle4 = new BtnLightweight();
            ctlEditValues = new CtlRadioButton();
            btnCopyTitle3 = new BtnLightweight();
            pnlParseValues = new Panel();
            pnlTitles = new Panel();
            chkParseTitle4 = new ChkCheckBox();
            chkParseTitle3 = new ChkCheckBox();
            chkParseTitle2 = new ChkCheckBox();
            chkParseTitle1 = new ChkCheckBox();
            btnCopySplitTitlesBy = new BtnLightweight();
            btnCopyParseTitles = new BtnLightweight();
            txtSplitTitlesBy = new TxtTextBox();
            lblSplitTitlesBy = new LblLabel();
            cboParseTitles = new CboComboBox();
            lblParseTitles = new LblLabel();
            lblTitles = new LblHeadingMed();
            pnlNumberFormat = new Panel();
            btnCopyNumberSettings = new BtnLightweight();
            lblClickNumberFormat = new LblLabel();
            lblNumberHeading = new LblHeadingMed();
            ctlNumberFormat = new CtlDocumentFormatEditor();
            ctlUseNumberFormat = new CtlRadioButton();
            ctlDoNotUseNumberFormat = new CtlRadioButton();
            pnlRevisionCode = new Panel();
            txtPrefix1 = new TxtTextBox();
            btnCopyRevisionCodeSettings = new BtnLightweight();
            lblClickRevisionCodeFormat = new LblLabel();
            lblRevisionCodeHeading = new LblHeadingMed();
            ctlRevisionFormat = new CtlDocumentFormatEditor();
            chkRequirePrecedingDigit = new ChkCheckBox();
            ctlUseRevisionFormat = new CtlRadioButton();
            lblPrefix = new LblLabel();
            ctlUsePrefixSuffix = new CtlRadioButton();
            ctlIsNoRevisionCode = new CtlRadioButton();
            lblSuffix = new LblLabel();
            btnCopyTitle2 = new BtnLightweight();
            txtNumber = new TxtTextBox();
            btnCopyTitle1 = new BtnLightweight();
            txtRevisionCode = new TxtTextBox();
            txtTitle4 = new TxtTextBox();
            txtTitle1 = new TxtTextBox();
            txtTitle2 = new TxtTextBox();
            txtTitle3 = new TxtTextBox();
            pnlDestinationFolder = new Panel();
            ctlMoveToDestinationFolder = new CtlRadioButton();
            lblFileLocation = new LblHeadingMed();
            btnCopyFileLocationSettings = new BtnLightweight();
            ctlDestinationFolder = new CtlFileFolderBrowser();
            epFiles = new ErrorProvider(components);
            txtCurrentFolder = new TxtTextBox();
            ctlLeaveFileInCurrentFolder = new CtlRadioButton();
            ctlCopyToDestinationFolder = new CtlRadioButton();
            lnkShowAdvancedOptions = new LnkLabel();
            toolTip = new ToolTip(components);
            btnCopyRevisionComment = new BtnLightweight();
            btnCopyRevisionTransmittalNumber = new BtnLightweight();
            btnCopyRevisionAlternativeCode = new BtnLightweight();
            btnCopyRevisionTags = new BtnLightweight();
            btnCopyRevisionDateReceived = new BtnLightweight();
            btnCopyRevisionNotes = new BtnLightweight();
            btnCopyRevisionDescription = new BtnLightweight();
            btnCopyRevisionDate = new BtnLightweight();
            btnCopyRevisionStatus = new BtnLightweight();
            epObject = new ErrorProvider(components);
            dlgOpen = new OpenFileDialog();
            spltMain = new SpltContainer();
            pnlBorder = new Panel();
            pnlEditFill = new Panel();
            pnlRevisionProperties = new Panel();
            lblRevisionNotes = new LblLabel();
            txtRevisionNotes = new TxtTextBox();
            lblRevisionComment = new LblLabel();
            txtRevisionComment = new TxtTextBox();
            lblRevisionTransmittalNumber = new LblLabel();
            txtRevisionTransmittalNumber = new TxtTextBox();
            lblRevisionAlternativeCode = new LblLabel();
            txtRevisionAlternativeCode = new TxtTextBox();
            lblRevisionTags = new LblLabel();
            ctlRevisionTagsEdit = new CtlTagsEdit();
            chkRevisionDateReceived = new ChkCheckBox();
            ctlRevisionDateReceived = new CtlDateTimePicker();
            cboRevisionStatus = new CboRapidSpell();
            ctlRevisionDate = new DateTimePicker();
            lblDate = new LblLabel();
            lblStatus = new LblLabel();
            txtRevisionDescription = new TxtTextBox();
            lblDescription = new LblLabel();
            lblRevisionProperties = new LblHeadingMed();
            pnlShowRevisionProperties = new Panel();
            lnkShowRevisionProperties = new LnkLabel();
            pnlShowAdvancedOptions = new Panel();
            rapidSpellAsYouType = new RapidSpellAsYouType(components);
            txtSuffix1 = new TxtTextBox();
            txtSuffix2 = new TxtTextBox();
            txtPrefix2 = new TxtTextBox();
            txtSuffix3 = new TxtTextBox();
            txtPrefix3 = new TxtTextBox();
            txtSuffix4 = new TxtTextBox();
            txtPrefix4 = new TxtTextBox();
            bindFiles = new BindingSource(components);
            bindObject = new BindingSource(components);
            pnlMain.SuspendLayout();
            pnlTop.SuspendLayout();
            pnlTopRight.SuspendLayout();
            ((ISupportInitialize) spltGrid).BeginInit();
            spltGrid.Panel1.SuspendLayout();
            spltGrid.Panel2.SuspendLayout();
            spltGrid.SuspendLayout();
            ((ISupportInitialize) grid).BeginInit();
            menuMore.SuspendLayout();
            pnlTopLeft.SuspendLayout();
            pnlParse.SuspendLayout();
            pnlParseValues.SuspendLayout();
            pnlTitles.SuspendLayout();
            pnlNumberFormat.SuspendLayout();
            pnlRevisionCode.SuspendLayout();
            pnlDestinationFolder.SuspendLayout();
            ((ISupportInitialize) epFiles).BeginInit();
            ((ISupportInitialize) epObject).BeginInit();
            ((ISupportInitialize) spltMain).BeginInit();
            spltMain.Panel1.SuspendLayout();
            spltMain.Panel2.SuspendLayout();
            spltMain.SuspendLayout();
            pnlBorder.SuspendLayout();
            pnlEditFill.SuspendLayout();
            pnlRevisionProperties.SuspendLayout();
            pnlShowRevisionProperties.SuspendLayout();
            pnlShowAdvancedOptions.SuspendLayout();
            ((ISupportInitialize) bindFiles).BeginInit();
            ((ISupportInitialize) bindObject).BeginInit();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(spltMain);
            pnlMain.Controls.Add(pnlTop);
            pnlMain.Padding = new Padding(0, 0, 0, 6);
            pnlMain.Size = new Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            pnlBottomBaseDialog.Location = new Point(0, 646);
            pnlBottomBaseDialog.Size = new Size(964, 35);
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(pnlTopRight);
            pnlTop.Controls.Add(pnlTopLeft);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Padding = new Padding(12, 12, 12, 3);
            pnlTop.Size = new Size(964, 38);
            pnlTop.TabIndex = 0;
            // 
            // pnlTopRight
            // 
            pnlTopRight.Controls.Add(ctlFilesDropTarget);
            pnlTopRight.Controls.Add(ctlPreviewHandlerMenu);
            pnlTopRight.Controls.Add(btnMenuMore);
            pnlTopRight.Controls.Add(searchBox);
            pnlTopRight.Dock = DockStyle.Right;
            pnlTopRight.Location = new Point(512, 12);
            pnlTopRight.Name = "pnlTopRight";
            pnlTopRight.Size = new Size(440, 23);
            pnlTopRight.TabIndex = 1;
            // 
            // ctlFilesDropTarget
            // 
            ctlFilesDropTarget.AutoSize = true;
            ctlFilesDropTarget.Dock = DockStyle.Right;
            ctlFilesDropTarget.Location = new Point(81, 0);
            ctlFilesDropTarget.MinimumSize = new Size(0, 23);
            ctlFilesDropTarget.Name = "ctlFilesDropTarget";
            ctlFilesDropTarget.Size = new Size(83, 23);
            ctlFilesDropTarget.TabIndex = 0;
            ctlFilesDropTarget.Text = "Drop files here";
            // 
            // ctlPreviewHandlerMenu
            // 
            ctlPreviewHandlerMenu.CtlPreviewHandler = ctlPreviewHandler;
            ctlPreviewHandlerMenu.Dock = DockStyle.Right;
            ctlPreviewHandlerMenu.Location = new Point(164, 0);
            ctlPreviewHandlerMenu.Name = "ctlPreviewHandlerMenu";
            ctlPreviewHandlerMenu.Size = new Size(23, 23);
            ctlPreviewHandlerMenu.SplitContainer = spltGrid;
            ctlPreviewHandlerMenu.TabIndex = 1;
            // 
            // ctlPreviewHandler
            // 
            ctlPreviewHandler.Dock = DockStyle.Fill;
            ctlPreviewHandler.Location = new Point(0, 0);
            ctlPreviewHandler.Name = "ctlPreviewHandler";
            ctlPreviewHandler.Size = new Size(340, 100);
            ctlPreviewHandler.TabIndex = 1;
            // 
            // spltGrid
            // 
            spltGrid.Dock = DockStyle.Fill;
            spltGrid.Location = new Point(12, 0);
            spltGrid.Name = "spltGrid";
            // 
            // spltGrid.Panel1
            // 
            spltGrid.Panel1.Controls.Add(grid);
            // 
            // spltGrid.Panel2
            // 
            spltGrid.Panel2.Controls.Add(ctlPreviewHandler);
            spltGrid.Size = new Size(940, 100);
            spltGrid.SplitterDistance = 596;
            spltGrid.TabIndex = 0;
            // 
            // grid
            // 
            grid.Dock = DockStyle.Fill;
            grid.Location = new Point(0, 0);
            grid.MultiSelect = true;
            grid.Name = "grid";
            grid.Size = new Size(596, 100);
            grid.TabIndex = 0;
            grid.CellMouseDoubleClick += OnCellMouseDoubleClick;
            // 
            // btnMenuMore
            // 
            btnMenuMore.Dock = DockStyle.Right;
            btnMenuMore.DropDownMenu = menuMore;
            btnMenuMore.DropDownMenuAlignRight = true;
            btnMenuMore.Image = Properties.Resources.Menu16;
            btnMenuMore.IsLightweight = true;
            btnMenuMore.Location = new Point(187, 0);
            btnMenuMore.Margin = new Padding(3, 0, 3, 3);
            btnMenuMore.Name = "btnMenuMore";
            btnMenuMore.Size = new Size(23, 23);
            btnMenuMore.TabIndex = 2;
            toolTip.SetToolTip(btnMenuMore, "Open menu");
            btnMenuMore.UseVisualStyleBackColor = false;
            // 
            // menuMore
            // 
            menuMore.Items.AddRange(new ToolStripItem[] { menuImportDataFromSpreadsheet, toolStripSeparator1, menuSearchAndReplaceNumber, menuTrimFromEndOfNumber });
            menuMore.Name = "menu";
            menuMore.Size = new Size(241, 76);
            // 
            // menuImportDataFromSpreadsheet
            // 
            menuImportDataFromSpreadsheet.Name = "menuImportDataFromSpreadsheet";
            menuImportDataFromSpreadsheet.Size = new Size(240, 22);
            menuImportDataFromSpreadsheet.Text = "Import data from spreadsheet...";
            menuImportDataFromSpreadsheet.Click += ImportDataFromCsv;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(237, 6);
            // 
            // menuSearchAndReplaceNumber
            // 
            menuSearchAndReplaceNumber.Name = "menuSearchAndReplaceNumber";
            menuSearchAndReplaceNumber.Size = new Size(240, 22);
            menuSearchAndReplaceNumber.Text = "Search and replace in number...";
            menuSearchAndReplaceNumber.Click += SearchAndReplaceNumber;
            // 
            // menuTrimFromEndOfNumber
            // 
            menuTrimFromEndOfNumber.Name = "menuTrimFromEndOfNumber";
            menuTrimFromEndOfNumber.Size = new Size(240, 22);
            menuTrimFromEndOfNumber.Text = "Trim from end of number...";
            menuTrimFromEndOfNumber.Click += TrimFromEndOfNumber;
            // 
            // searchBox
            // 
            searchBox.BackColor = SystemColors.ControlDark;
            searchBox.Dock = DockStyle.Right;
            searchBox.Location = new Point(210, 0);
            searchBox.MinimumSize = new Size(230, 23);
            searchBox.Name = "searchBox";
            searchBox.Size = new Size(230, 23);
            searchBox.TabIndex = 10;
            // 
            // pnlTopLeft
            // 
            pnlTopLeft.Controls.Add(btnRenameFile);
            pnlTopLeft.Controls.Add(btnOpenFile);
            pnlTopLeft.Controls.Add(btnOpenFileLocation);
            pnlTopLeft.Controls.Add(btnExtractPdfPages);
            pnlTopLeft.Controls.Add(btnExtractArchive);
            pnlTopLeft.Controls.Add(btnAddFiles);
            pnlTopLeft.Controls.Add(btnDelete);
            pnlTopLeft.Dock = DockStyle.Left;
            pnlTopLeft.Location = new Point(12, 12);
            pnlTopLeft.Name = "pnlTopLeft";
            pnlTopLeft.Size = new Size(191, 23);
            pnlTopLeft.TabIndex = 0;
            // 
            // btnRenameFile
            // 
            btnRenameFile.Image = Properties.Resources.Rename16;
            btnRenameFile.IsLightweight = true;
            btnRenameFile.Location = new Point(104, 0);
            btnRenameFile.Name = "btnRenameFile";
            btnRenameFile.Size = new Size(23, 23);
            btnRenameFile.TabIndex = 4;
            toolTip.SetToolTip(btnRenameFile, "Rename file... (F2)");
            btnRenameFile.Click += RenameFile;
            // 
            // btnOpenFile
            // 
            btnOpenFile.Image = Properties.Resources.Open16;
            btnOpenFile.IsLightweight = true;
            btnOpenFile.Location = new Point(52, 0);
            btnOpenFile.Margin = new Padding(3, 3, 0, 3);
            btnOpenFile.Name = "btnOpenFile";
            btnOpenFile.Size = new Size(23, 23);
            btnOpenFile.TabIndex = 2;
            toolTip.SetToolTip(btnOpenFile, "Open file");
            btnOpenFile.Click += OpenFile;
            // 
            // btnOpenFileLocation
            // 
            btnOpenFileLocation.Image = Properties.Resources.OpenFileLocation16;
            btnOpenFileLocation.IsLightweight = true;
            btnOpenFileLocation.Location = new Point(75, 0);
            btnOpenFileLocation.Margin = new Padding(0, 3, 3, 3);
            btnOpenFileLocation.Name = "btnOpenFileLocation";
            btnOpenFileLocation.Size = new Size(23, 23);
            btnOpenFileLocation.TabIndex = 3;
            toolTip.SetToolTip(btnOpenFileLocation, "Open file location");
            btnOpenFileLocation.Click += OpenFileLocation;
            // 
            // btnExtractPdfPages
            // 
            btnExtractPdfPages.Image = Properties.Resources.Pdf16;
            btnExtractPdfPages.IsLightweight = true;
            btnExtractPdfPages.Location = new Point(162, 0);
            btnExtractPdfPages.Name = "btnExtractPdfPages";
            btnExtractPdfPages.Size = new Size(23, 23);
            btnExtractPdfPages.TabIndex = 6;
            toolTip.SetToolTip(btnExtractPdfPages, "Extract PDF pages...");
            btnExtractPdfPages.Click += ExtractPdfPages;
            // 
            // btnExtractArchive
            // 
            btnExtractArchive.Image = Properties.Resources.Zip16;
            btnExtractArchive.IsLightweight = true;
            btnExtractArchive.Location = new Point(133, 0);
            btnExtractArchive.Name = "btnExtractArchive";
            btnExtractArchive.Size = new Size(23, 23);
            btnExtractArchive.TabIndex = 5;
            toolTip.SetToolTip(btnExtractArchive, "Extract archive...");
            btnExtractArchive.Click += ExtractArchive;
            // 
            // btnAddFiles
            // 
            btnAddFiles.Image = Properties.Resources.Plus16;
            btnAddFiles.IsLightweight = true;
            btnAddFiles.Location = new Point(0, 0);
            btnAddFiles.Margin = new Padding(3, 3, 0, 3);
            btnAddFiles.Name = "btnAddFiles";
            btnAddFiles.Size = new Size(23, 23);
            btnAddFiles.TabIndex = 0;
            toolTip.SetToolTip(btnAddFiles, "Add files to import");
            btnAddFiles.Click += AddFiles;
            // 
            // btnDelete
            // 
            btnDelete.Image = Properties.Resources.Delete16;
            btnDelete.IsLightweight = true;
            btnDelete.Location = new Point(23, 0);
            btnDelete.Margin = new Padding(0, 3, 3, 3);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(23, 23);
            btnDelete.TabIndex = 1;
            toolTip.SetToolTip(btnDelete, "Remove file from list");
            btnDelete.Click += Delete;
            // 
            // pnlParse
            // 
            pnlParse.Controls.Add(lblTitle4);
            pnlParse.Controls.Add(lblTitle3);
            pnlParse.Controls.Add(lblTitle2);
            pnlParse.Controls.Add(lblTitle1);
            pnlParse.Controls.Add(lblRevisionCode);
            pnlParse.Controls.Add(lblNumber);
            pnlParse.Controls.Add(ctlParseValues);
            pnlParse.Controls.Add(btnCopyTitle4);
            pnlParse.Controls.Add(ctlEditValues);
            pnlParse.Controls.Add(btnCopyTitle3);
            pnlParse.Controls.Add(pnlParseValues);
            pnlParse.Controls.Add(btnCopyTitle2);
            pnlParse.Controls.Add(txtNumber);
            pnlParse.Controls.Add(btnCopyTitle1);
            pnlParse.Controls.Add(txtRevisionCode);
            pnlParse.Controls.Add(txtTitle4);
            pnlParse.Controls.Add(txtTitle1);
            pnlParse.Controls.Add(txtTitle2);
            pnlParse.Controls.Add(txtTitle3);
            pnlParse.Dock = DockStyle.Top;
            pnlParse.Location = new Point(0, 171);
            pnlParse.Name = "pnlParse";
            pnlParse.Size = new Size(945, 902);
            pnlParse.TabIndex = 2;
            pnlParse.Visible = false;
            // 
            // lblTitle4
            // 
            lblTitle4.AutoSize = true;
            lblTitle4.Location = new Point(27, 876);
            lblTitle4.Name = "lblTitle4";
            lblTitle4.Size = new Size(41, 15);
            lblTitle4.TabIndex = 15;
            lblTitle4.Text = "Title 4:";
            // 
            // lblTitle3
            // 
            lblTitle3.AutoSize = true;
            lblTitle3.Location = new Point(27, 847);
            lblTitle3.Name = "lblTitle3";
            lblTitle3.Size = new Size(41, 15);
            lblTitle3.TabIndex = 12;
            lblTitle3.Text = "Title 3:";
            // 
            // lblTitle2
            // 
            lblTitle2.AutoSize = true;
            lblTitle2.Location = new Point(27, 818);
            lblTitle2.Name = "lblTitle2";
            lblTitle2.Size = new Size(41, 15);
            lblTitle2.TabIndex = 9;
            lblTitle2.Text = "Title 2:";
            // 
            // lblTitle1
            // 
            lblTitle1.AutoSize = true;
            lblTitle1.Location = new Point(27, 789);
            lblTitle1.Name = "lblTitle1";
            lblTitle1.Size = new Size(41, 15);
            lblTitle1.TabIndex = 6;
            lblTitle1.Text = "Title 1:";
            // 
            // lblRevisionCode
            // 
            lblRevisionCode.AutoSize = true;
            lblRevisionCode.Location = new Point(27, 760);
            lblRevisionCode.Name = "lblRevisionCode";
            lblRevisionCode.Size = new Size(83, 15);
            lblRevisionCode.TabIndex = 4;
            lblRevisionCode.Text = "Revision code:";
            // 
            // lblNumber
            // 
            lblNumber.AutoSize = true;
            lblNumber.Location = new Point(27, 731);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new Size(54, 15);
            lblNumber.TabIndex = 2;
            lblNumber.Text = "Number:";
            // 
            // ctlParseValues
            // 
            ctlParseValues.AutoSize = true;
            ctlParseValues.Checked = true;
            ctlParseValues.Font = new Font("Segoe UI", 12F);
            ctlParseValues.ForeColor = SystemColors.HotTrack;
            ctlParseValues.Location = new Point(12, 3);
            ctlParseValues.Name = "ctlParseValues";
            ctlParseValues.Size = new Size(219, 25);
            ctlParseValues.TabIndex = 0;
            ctlParseValues.TabStop = true;
            ctlParseValues.Text = "Parse values from file name";
            ctlParseValues.UseVisualStyleBackColor = true;
            // 
            // btnCopyTitle4
            // 
            btnCopyTitle4.Image = Properties.Resources.Copy16;
            btnCopyTitle4.IsLightweight = true;
            btnCopyTitle4.Location = new Point(640, 873);
            btnCopyTitle4.Margin = new Padding(0, 3, 16, 3);
            btnCopyTitle4.Name = "btnCopyTitle4";
            btnCopyTitle4.Size = new Size(23, 23);
            btnCopyTitle4.TabIndex = 17;
            toolTip.SetToolTip(btnCopyTitle4, "Copy Title 4 to selected files");
            btnCopyTitle4.Click += CopyTitle4;
            // 
            // ctlEditValues
            // 
            ctlEditValues.AutoSize = true;
            ctlEditValues.Font = new Font("Segoe UI", 12F);
            ctlEditValues.ForeColor = SystemColors.HotTrack;
            ctlEditValues.Location = new Point(12, 697);
            ctlEditValues.Name = "ctlEditValues";
            ctlEditValues.Size = new Size(170, 25);
            ctlEditValues.TabIndex = 1;
            ctlEditValues.Text = "Edit values manually";
            ctlEditValues.UseVisualStyleBackColor = true;
            // 
            // btnCopyTitle3
            // 
            btnCopyTitle3.Image = Properties.Resources.Copy16;
            btnCopyTitle3.IsLightweight = true;
            btnCopyTitle3.Location = new Point(640, 844);
            btnCopyTitle3.Margin = new Padding(0, 3, 16, 3);
            btnCopyTitle3.Name = "btnCopyTitle3";
            btnCopyTitle3.Size = new Size(23, 23);
            btnCopyTitle3.TabIndex = 14;
            toolTip.SetToolTip(btnCopyTitle3, "Copy Title 3 to selected files");
            btnCopyTitle3.Click += CopyTitle3;
            // 
            // pnlParseValues
            // 
            pnlParseValues.Controls.Add(pnlTitles);
            pnlParseValues.Controls.Add(pnlNumberFormat);
            pnlParseValues.Controls.Add(pnlRevisionCode);
            pnlParseValues.Location = new Point(0, 34);
            pnlParseValues.Name = "pnlParseValues";
            pnlParseValues.Size = new Size(921, 657);
            pnlParseValues.TabIndex = 2;
            // 
            // pnlTitles
            // 
            pnlTitles.Controls.Add(chkParseTitle4);
            pnlTitles.Controls.Add(chkParseTitle3);
            pnlTitles.Controls.Add(chkParseTitle2);
            pnlTitles.Controls.Add(chkParseTitle1);
            pnlTitles.Controls.Add(btnCopySplitTitlesBy);
            pnlTitles.Controls.Add(btnCopyParseTitles);
            pnlTitles.Controls.Add(txtSplitTitlesBy);
            pnlTitles.Controls.Add(lblSplitTitlesBy);
            pnlTitles.Controls.Add(cboParseTitles);
            pnlTitles.Controls.Add(lblParseTitles);
            pnlTitles.Controls.Add(lblTitles);
            pnlTitles.Location = new Point(0, 433);
            pnlTitles.Name = "pnlTitles";
            pnlTitles.Size = new Size(921, 224);
            pnlTitles.TabIndex = 2;
            // 
            // chkParseTitle4
            // 
            chkParseTitle4.AutoSize = true;
            chkParseTitle4.Location = new Point(30, 202);
            chkParseTitle4.Name = "chkParseTitle4";
            chkParseTitle4.Size = new Size(86, 19);
            chkParseTitle4.TabIndex = 9;
            chkParseTitle4.Text = "Parse title 4";
            chkParseTitle4.UseVisualStyleBackColor = true;
            // 
            // chkParseTitle3
            // 
            chkParseTitle3.AutoSize = true;
            chkParseTitle3.Location = new Point(30, 177);
            chkParseTitle3.Name = "chkParseTitle3";
            chkParseTitle3.Size = new Size(86, 19);
            chkParseTitle3.TabIndex = 8;
            chkParseTitle3.Text = "Parse title 3";
            chkParseTitle3.UseVisualStyleBackColor = true;
            // 
            // chkParseTitle2
            // 
            chkParseTitle2.AutoSize = true;
            chkParseTitle2.Location = new Point(30, 152);
            chkParseTitle2.Name = "chkParseTitle2";
            chkParseTitle2.Size = new Size(86, 19);
            chkParseTitle2.TabIndex = 7;
            chkParseTitle2.Text = "Parse title 2";
            chkParseTitle2.UseVisualStyleBackColor = true;
            // 
            // chkParseTitle1
            // 
            chkParseTitle1.AutoSize = true;
            chkParseTitle1.Location = new Point(30, 127);
            chkParseTitle1.Name = "chkParseTitle1";
            chkParseTitle1.Size = new Size(86, 19);
            chkParseTitle1.TabIndex = 6;
            chkParseTitle1.Text = "Parse title 1";
            chkParseTitle1.UseVisualStyleBackColor = true;
            // 
            // btnCopySplitTitlesBy
            // 
            btnCopySplitTitlesBy.Image = Properties.Resources.Copy16;
            btnCopySplitTitlesBy.IsLightweight = true;
            btnCopySplitTitlesBy.Location = new Point(340, 53);
            btnCopySplitTitlesBy.Margin = new Padding(0, 3, 16, 3);
            btnCopySplitTitlesBy.Name = "btnCopySplitTitlesBy";
            btnCopySplitTitlesBy.Size = new Size(23, 23);
            btnCopySplitTitlesBy.TabIndex = 5;
            btnCopySplitTitlesBy.TabStop = false;
            toolTip.SetToolTip(btnCopySplitTitlesBy, "Copy Split titles by to selected files");
            btnCopySplitTitlesBy.Click += CopySplitTitlesBy;
            // 
            // btnCopyParseTitles
            // 
            btnCopyParseTitles.Image = Properties.Resources.Copy16;
            btnCopyParseTitles.IsLightweight = true;
            btnCopyParseTitles.Location = new Point(470, 24);
            btnCopyParseTitles.Margin = new Padding(0, 3, 16, 3);
            btnCopyParseTitles.Name = "btnCopyParseTitles";
            btnCopyParseTitles.Size = new Size(23, 23);
            btnCopyParseTitles.TabIndex = 3;
            btnCopyParseTitles.TabStop = false;
            toolTip.SetToolTip(btnCopyParseTitles, "Copy Parse titles to selected files");
            btnCopyParseTitles.Click += CopyParseTitles;
            // 
            // txtSplitTitlesBy
            // 
            txtSplitTitlesBy.Font = new Font("Consolas", 9F);
            txtSplitTitlesBy.Location = new Point(240, 53);
            txtSplitTitlesBy.Margin = new Padding(3, 3, 0, 3);
            txtSplitTitlesBy.Multiline = true;
            txtSplitTitlesBy.Name = "txtSplitTitlesBy";
            txtSplitTitlesBy.ScrollBars = ScrollBars.Vertical;
            txtSplitTitlesBy.Size = new Size(100, 68);
            txtSplitTitlesBy.TabIndex = 4;
            txtSplitTitlesBy.Text = ",\r\n - ";
            // 
            // lblSplitTitlesBy
            // 
            lblSplitTitlesBy.AutoSize = true;
            lblSplitTitlesBy.Location = new Point(27, 55);
            lblSplitTitlesBy.Margin = new Padding(3, 6, 3, 0);
            lblSplitTitlesBy.Name = "lblSplitTitlesBy";
            lblSplitTitlesBy.Size = new Size(77, 15);
            lblSplitTitlesBy.TabIndex = 3;
            lblSplitTitlesBy.Text = "Split titles by:";
            // 
            // cboParseTitles
            // 
            cboParseTitles.DisplayMember = "Display";
            cboParseTitles.DropDownStyle = ComboBoxStyle.DropDownList;
            cboParseTitles.FormattingEnabled = true;
            cboParseTitles.Location = new Point(240, 24);
            cboParseTitles.Margin = new Padding(3, 3, 0, 3);
            cboParseTitles.Name = "cboParseTitles";
            cboParseTitles.Size = new Size(230, 23);
            cboParseTitles.TabIndex = 2;
            cboParseTitles.ValueMember = "Value";
            // 
            // lblParseTitles
            // 
            lblParseTitles.AutoSize = true;
            lblParseTitles.Location = new Point(27, 27);
            lblParseTitles.Margin = new Padding(3, 18, 3, 0);
            lblParseTitles.Name = "lblParseTitles";
            lblParseTitles.Size = new Size(66, 15);
            lblParseTitles.TabIndex = 1;
            lblParseTitles.Text = "Parse titles:";
            // 
            // lblTitles
            // 
            lblTitles.AutoSize = true;
            lblTitles.Location = new Point(26, 0);
            lblTitles.Name = "lblTitles";
            lblTitles.Size = new Size(46, 21);
            lblTitles.TabIndex = 0;
            lblTitles.Text = "Titles";
            // 
            // pnlNumberFormat
            // 
            pnlNumberFormat.Controls.Add(btnCopyNumberSettings);
            pnlNumberFormat.Controls.Add(lblClickNumberFormat);
            pnlNumberFormat.Controls.Add(lblNumberHeading);
            pnlNumberFormat.Controls.Add(ctlNumberFormat);
            pnlNumberFormat.Controls.Add(ctlUseNumberFormat);
            pnlNumberFormat.Controls.Add(ctlDoNotUseNumberFormat);
            pnlNumberFormat.Location = new Point(0, 0);
            pnlNumberFormat.Name = "pnlNumberFormat";
            pnlNumberFormat.Size = new Size(921, 131);
            pnlNumberFormat.TabIndex = 0;
            // 
            // btnCopyNumberSettings
            // 
            btnCopyNumberSettings.Image = Properties.Resources.Copy16;
            btnCopyNumberSettings.IsLightweight = true;
            btnCopyNumberSettings.Location = new Point(240, 0);
            btnCopyNumberSettings.Margin = new Padding(0, 3, 16, 3);
            btnCopyNumberSettings.Name = "btnCopyNumberSettings";
            btnCopyNumberSettings.Size = new Size(23, 23);
            btnCopyNumberSettings.TabIndex = 1;
            btnCopyNumberSettings.TabStop = false;
            toolTip.SetToolTip(btnCopyNumberSettings, "Copy number settings to selected files");
            btnCopyNumberSettings.Click += CopyNumberSettings;
            // 
            // lblClickNumberFormat
            // 
            lblClickNumberFormat.AutoSize = true;
            lblClickNumberFormat.ForeColor = SystemColors.GrayText;
            lblClickNumberFormat.Location = new Point(27, 81);
            lblClickNumberFormat.Name = "lblClickNumberFormat";
            lblClickNumberFormat.Size = new Size(183, 15);
            lblClickNumberFormat.TabIndex = 5;
            lblClickNumberFormat.Text = "Click the tiles to build the format.";
            // 
            // lblNumberHeading
            // 
            lblNumberHeading.AutoSize = true;
            lblNumberHeading.Location = new Point(26, 0);
            lblNumberHeading.Name = "lblNumberHeading";
            lblNumberHeading.Size = new Size(68, 21);
            lblNumberHeading.TabIndex = 0;
            lblNumberHeading.Text = "Number";
            // 
            // ctlNumberFormat
            // 
            ctlNumberFormat.Location = new Point(240, 49);
            ctlNumberFormat.Mode = CtlDocumentFormatEditor.ModeEnum.Number;
            ctlNumberFormat.Name = "ctlNumberFormat";
            ctlNumberFormat.Size = new Size(678, 79);
            ctlNumberFormat.TabIndex = 4;
            // 
            // ctlUseNumberFormat
            // 
            ctlUseNumberFormat.AutoSize = true;
            ctlUseNumberFormat.Location = new Point(30, 49);
            ctlUseNumberFormat.Name = "ctlUseNumberFormat";
            ctlUseNumberFormat.Size = new Size(131, 19);
            ctlUseNumberFormat.TabIndex = 3;
            ctlUseNumberFormat.Text = "Use number format:";
            ctlUseNumberFormat.UseVisualStyleBackColor = true;
            // 
            // ctlDoNotUseNumberFormat
            // 
            ctlDoNotUseNumberFormat.AutoSize = true;
            ctlDoNotUseNumberFormat.Checked = true;
            ctlDoNotUseNumberFormat.Location = new Point(30, 24);
            ctlDoNotUseNumberFormat.Name = "ctlDoNotUseNumberFormat";
            ctlDoNotUseNumberFormat.Size = new Size(206, 19);
            ctlDoNotUseNumberFormat.TabIndex = 2;
            ctlDoNotUseNumberFormat.TabStop = true;
            ctlDoNotUseNumberFormat.Text = "All characters before revision code";
            ctlDoNotUseNumberFormat.UseVisualStyleBackColor = true;
            // 
            // pnlRevisionCode
            // 
            pnlRevisionCode.Controls.Add(txtSuffix4);
            pnlRevisionCode.Controls.Add(txtPrefix4);
            pnlRevisionCode.Controls.Add(txtSuffix3);
            pnlRevisionCode.Controls.Add(txtPrefix3);
            pnlRevisionCode.Controls.Add(txtSuffix2);
            pnlRevisionCode.Controls.Add(txtPrefix2);
            pnlRevisionCode.Controls.Add(txtSuffix1);
            pnlRevisionCode.Controls.Add(txtPrefix1);
            pnlRevisionCode.Controls.Add(btnCopyRevisionCodeSettings);
            pnlRevisionCode.Controls.Add(lblClickRevisionCodeFormat);
            pnlRevisionCode.Controls.Add(lblRevisionCodeHeading);
            pnlRevisionCode.Controls.Add(ctlRevisionFormat);
            pnlRevisionCode.Controls.Add(chkRequirePrecedingDigit);
            pnlRevisionCode.Controls.Add(ctlUseRevisionFormat);
            pnlRevisionCode.Controls.Add(lblPrefix);
            pnlRevisionCode.Controls.Add(ctlUsePrefixSuffix);
            pnlRevisionCode.Controls.Add(ctlIsNoRevisionCode);
            pnlRevisionCode.Controls.Add(lblSuffix);
            pnlRevisionCode.Location = new Point(0, 137);
            pnlRevisionCode.Name = "pnlRevisionCode";
            pnlRevisionCode.Size = new Size(921, 290);
            pnlRevisionCode.TabIndex = 1;
            // 
            // txtPrefix1
            // 
            txtPrefix1.Font = new Font("Consolas", 9F);
            txtPrefix1.Location = new Point(240, 69);
            txtPrefix1.Name = "txtPrefix1";
            txtPrefix1.ScrollBars = ScrollBars.Vertical;
            txtPrefix1.Size = new Size(40, 22);
            txtPrefix1.TabIndex = 6;
            // 
            // btnCopyRevisionCodeSettings
            // 
            btnCopyRevisionCodeSettings.Image = Properties.Resources.Copy16;
            btnCopyRevisionCodeSettings.IsLightweight = true;
            btnCopyRevisionCodeSettings.Location = new Point(240, 0);
            btnCopyRevisionCodeSettings.Margin = new Padding(0, 3, 16, 3);
            btnCopyRevisionCodeSettings.Name = "btnCopyRevisionCodeSettings";
            btnCopyRevisionCodeSettings.Size = new Size(23, 23);
            btnCopyRevisionCodeSettings.TabIndex = 1;
            btnCopyRevisionCodeSettings.TabStop = false;
            toolTip.SetToolTip(btnCopyRevisionCodeSettings, "Copy revision code settings to selected files");
            btnCopyRevisionCodeSettings.Click += CopyRevisionCodeSettings;
            // 
            // lblClickRevisionCodeFormat
            // 
            lblClickRevisionCodeFormat.AutoSize = true;
            lblClickRevisionCodeFormat.ForeColor = SystemColors.GrayText;
            lblClickRevisionCodeFormat.Location = new Point(27, 238);
            lblClickRevisionCodeFormat.Name = "lblClickRevisionCodeFormat";
            lblClickRevisionCodeFormat.Size = new Size(183, 15);
            lblClickRevisionCodeFormat.TabIndex = 16;
            lblClickRevisionCodeFormat.Text = "Click the tiles to build the format.";
            // 
            // lblRevisionCodeHeading
            // 
            lblRevisionCodeHeading.AutoSize = true;
            lblRevisionCodeHeading.Location = new Point(26, 0);
            lblRevisionCodeHeading.Name = "lblRevisionCodeHeading";
            lblRevisionCodeHeading.Size = new Size(106, 21);
            lblRevisionCodeHeading.TabIndex = 0;
            lblRevisionCodeHeading.Text = "Revision code";
            // 
            // ctlRevisionFormat
            // 
            ctlRevisionFormat.Location = new Point(240, 206);
            ctlRevisionFormat.Mode = CtlDocumentFormatEditor.ModeEnum.Revision;
            ctlRevisionFormat.Name = "ctlRevisionFormat";
            ctlRevisionFormat.Size = new Size(678, 79);
            ctlRevisionFormat.TabIndex = 17;
            // 
            // chkRequirePrecedingDigit
            // 
            chkRequirePrecedingDigit.AutoSize = true;
            chkRequirePrecedingDigit.Location = new Point(48, 181);
            chkRequirePrecedingDigit.Name = "chkRequirePrecedingDigit";
            chkRequirePrecedingDigit.Size = new Size(149, 19);
            chkRequirePrecedingDigit.TabIndex = 14;
            chkRequirePrecedingDigit.Text = "Require preceding digit";
            toolTip.SetToolTip(chkRequirePrecedingDigit, "This option ensures that a number occurs\r\nimmediately before the revision code prefix.\r\n\r\nFor example, with a dash as the prefix,\r\n“123-A - Model” would be parsed as:\r\n\r\nNumber: 123\r\nRevision code: A");
            chkRequirePrecedingDigit.UseVisualStyleBackColor = true;
            // 
            // ctlUseRevisionFormat
            // 
            ctlUseRevisionFormat.AutoSize = true;
            ctlUseRevisionFormat.Location = new Point(30, 206);
            ctlUseRevisionFormat.Name = "ctlUseRevisionFormat";
            ctlUseRevisionFormat.Size = new Size(130, 19);
            ctlUseRevisionFormat.TabIndex = 15;
            ctlUseRevisionFormat.TabStop = true;
            ctlUseRevisionFormat.Text = "Use revision format:";
            ctlUseRevisionFormat.UseVisualStyleBackColor = true;
            // 
            // lblPrefix
            // 
            lblPrefix.AutoSize = true;
            lblPrefix.Location = new Point(237, 51);
            lblPrefix.Margin = new Padding(3, 18, 3, 0);
            lblPrefix.Name = "lblPrefix";
            lblPrefix.Size = new Size(40, 15);
            lblPrefix.TabIndex = 4;
            lblPrefix.Text = "Prefix:";
            // 
            // ctlUsePrefixSuffix
            // 
            ctlUsePrefixSuffix.AutoSize = true;
            ctlUsePrefixSuffix.Location = new Point(30, 49);
            ctlUsePrefixSuffix.Name = "ctlUsePrefixSuffix";
            ctlUsePrefixSuffix.Size = new Size(120, 19);
            ctlUsePrefixSuffix.TabIndex = 3;
            ctlUsePrefixSuffix.TabStop = true;
            ctlUsePrefixSuffix.Text = "Use prefix + suffix";
            ctlUsePrefixSuffix.UseVisualStyleBackColor = true;
            // 
            // ctlIsNoRevisionCode
            // 
            ctlIsNoRevisionCode.AutoSize = true;
            ctlIsNoRevisionCode.Location = new Point(30, 24);
            ctlIsNoRevisionCode.Name = "ctlIsNoRevisionCode";
            ctlIsNoRevisionCode.Size = new Size(114, 19);
            ctlIsNoRevisionCode.TabIndex = 2;
            ctlIsNoRevisionCode.TabStop = true;
            ctlIsNoRevisionCode.Text = "No revision code";
            ctlIsNoRevisionCode.UseVisualStyleBackColor = true;
            // 
            // lblSuffix
            // 
            lblSuffix.AutoSize = true;
            lblSuffix.Location = new Point(293, 51);
            lblSuffix.Margin = new Padding(3, 18, 3, 0);
            lblSuffix.Name = "lblSuffix";
            lblSuffix.Size = new Size(40, 15);
            lblSuffix.TabIndex = 5;
            lblSuffix.Text = "Suffix:";
            // 
            // btnCopyTitle2
            // 
            btnCopyTitle2.Image = Properties.Resources.Copy16;
            btnCopyTitle2.IsLightweight = true;
            btnCopyTitle2.Location = new Point(640, 815);
            btnCopyTitle2.Margin = new Padding(0, 3, 16, 3);
            btnCopyTitle2.Name = "btnCopyTitle2";
            btnCopyTitle2.Size = new Size(23, 23);
            btnCopyTitle2.TabIndex = 11;
            toolTip.SetToolTip(btnCopyTitle2, "Copy Title 2 to selected files");
            btnCopyTitle2.Click += CopyTitle2;
            // 
            // txtNumber
            // 
            txtNumber.Location = new Point(240, 728);
            txtNumber.Name = "txtNumber";
            txtNumber.Size = new Size(400, 23);
            txtNumber.TabIndex = 3;
            // 
            // btnCopyTitle1
            // 
            btnCopyTitle1.Image = Properties.Resources.Copy16;
            btnCopyTitle1.IsLightweight = true;
            btnCopyTitle1.Location = new Point(640, 786);
            btnCopyTitle1.Margin = new Padding(0, 3, 16, 3);
            btnCopyTitle1.Name = "btnCopyTitle1";
            btnCopyTitle1.Size = new Size(23, 23);
            btnCopyTitle1.TabIndex = 8;
            toolTip.SetToolTip(btnCopyTitle1, "Copy Title 1 to selected files");
            btnCopyTitle1.Click += CopyTitle1;
            // 
            // txtRevisionCode
            // 
            txtRevisionCode.Location = new Point(240, 757);
            txtRevisionCode.Name = "txtRevisionCode";
            txtRevisionCode.Size = new Size(230, 23);
            txtRevisionCode.TabIndex = 5;
            // 
            // txtTitle4
            // 
            epFiles.SetIconPadding(txtTitle4, 23);
            txtTitle4.Location = new Point(240, 873);
            txtTitle4.Name = "txtTitle4";
            txtTitle4.Size = new Size(400, 23);
            txtTitle4.TabIndex = 16;
            // 
            // txtTitle1
            // 
            epFiles.SetIconPadding(txtTitle1, 23);
            txtTitle1.Location = new Point(240, 786);
            txtTitle1.Name = "txtTitle1";
            txtTitle1.Size = new Size(400, 23);
            txtTitle1.TabIndex = 7;
            // 
            // txtTitle2
            // 
            epFiles.SetIconPadding(txtTitle2, 23);
            txtTitle2.Location = new Point(240, 815);
            txtTitle2.Name = "txtTitle2";
            txtTitle2.Size = new Size(400, 23);
            txtTitle2.TabIndex = 10;
            // 
            // txtTitle3
            // 
            epFiles.SetIconPadding(txtTitle3, 23);
            txtTitle3.Location = new Point(240, 844);
            txtTitle3.Name = "txtTitle3";
            txtTitle3.Size = new Size(400, 23);
            txtTitle3.TabIndex = 13;
            // 
            // pnlDestinationFolder
            // 
            pnlDestinationFolder.Controls.Add(ctlMoveToDestinationFolder);
            pnlDestinationFolder.Controls.Add(lblFileLocation);
            pnlDestinationFolder.Controls.Add(btnCopyFileLocationSettings);
            pnlDestinationFolder.Controls.Add(ctlDestinationFolder);
            pnlDestinationFolder.Controls.Add(txtCurrentFolder);
            pnlDestinationFolder.Controls.Add(ctlLeaveFileInCurrentFolder);
            pnlDestinationFolder.Controls.Add(ctlCopyToDestinationFolder);
            pnlDestinationFolder.Dock = DockStyle.Top;
            pnlDestinationFolder.Location = new Point(0, 0);
            pnlDestinationFolder.Name = "pnlDestinationFolder";
            pnlDestinationFolder.Size = new Size(945, 150);
            pnlDestinationFolder.TabIndex = 0;
            // 
            // ctlMoveToDestinationFolder
            // 
            ctlMoveToDestinationFolder.AutoSize = true;
            ctlMoveToDestinationFolder.Location = new Point(12, 117);
            ctlMoveToDestinationFolder.Name = "ctlMoveToDestinationFolder";
            ctlMoveToDestinationFolder.Size = new Size(187, 19);
            ctlMoveToDestinationFolder.TabIndex = 5;
            ctlMoveToDestinationFolder.Text = "Mo&ve file to destination folder:";
            ctlMoveToDestinationFolder.UseVisualStyleBackColor = true;
            // 
            // lblFileLocation
            // 
            lblFileLocation.AutoSize = true;
            lblFileLocation.Location = new Point(8, 8);
            lblFileLocation.Name = "lblFileLocation";
            lblFileLocation.Size = new Size(93, 21);
            lblFileLocation.TabIndex = 0;
            lblFileLocation.Text = "File location";
            // 
            // btnCopyFileLocationSettings
            // 
            btnCopyFileLocationSettings.Image = Properties.Resources.Copy16;
            btnCopyFileLocationSettings.IsLightweight = true;
            btnCopyFileLocationSettings.Location = new Point(240, 6);
            btnCopyFileLocationSettings.Margin = new Padding(0, 3, 16, 3);
            btnCopyFileLocationSettings.Name = "btnCopyFileLocationSettings";
            btnCopyFileLocationSettings.Size = new Size(23, 23);
            btnCopyFileLocationSettings.TabIndex = 1;
            btnCopyFileLocationSettings.TabStop = false;
            toolTip.SetToolTip(btnCopyFileLocationSettings, "Copy file location settings to selected files");
            btnCopyFileLocationSettings.Click += CopyFileLocationSettings;
            // 
            // ctlDestinationFolder
            // 
            ctlDestinationFolder.ErrorProvider = epFiles;
            ctlDestinationFolder.Location = new Point(240, 91);
            ctlDestinationFolder.Name = "ctlDestinationFolder";
            ctlDestinationFolder.Size = new Size(469, 53);
            ctlDestinationFolder.TabIndex = 6;
            ctlDestinationFolder.Type = CtlFileFolderBrowser.FileFolderBrowserType.Folder;
            // 
            // epFiles
            // 
            epFiles.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            epFiles.ContainerControl = this;
            epFiles.DataSource = bindFiles;
            // 
            // txtCurrentFolder
            // 
            txtCurrentFolder.Location = new Point(240, 32);
            txtCurrentFolder.Multiline = true;
            txtCurrentFolder.Name = "txtCurrentFolder";
            txtCurrentFolder.ReadOnly = true;
            txtCurrentFolder.Size = new Size(400, 53);
            txtCurrentFolder.TabIndex = 3;
            // 
            // ctlLeaveFileInCurrentFolder
            // 
            ctlLeaveFileInCurrentFolder.AutoSize = true;
            ctlLeaveFileInCurrentFolder.Checked = true;
            ctlLeaveFileInCurrentFolder.Location = new Point(12, 33);
            ctlLeaveFileInCurrentFolder.Name = "ctlLeaveFileInCurrentFolder";
            ctlLeaveFileInCurrentFolder.Size = new Size(165, 19);
            ctlLeaveFileInCurrentFolder.TabIndex = 2;
            ctlLeaveFileInCurrentFolder.TabStop = true;
            ctlLeaveFileInCurrentFolder.Text = "Leave file in current folder:";
            ctlLeaveFileInCurrentFolder.UseVisualStyleBackColor = true;
            // 
            // ctlCopyToDestinationFolder
            // 
            ctlCopyToDestinationFolder.AutoSize = true;
            ctlCopyToDestinationFolder.Location = new Point(12, 92);
            ctlCopyToDestinationFolder.Name = "ctlCopyToDestinationFolder";
            ctlCopyToDestinationFolder.Size = new Size(185, 19);
            ctlCopyToDestinationFolder.TabIndex = 4;
            ctlCopyToDestinationFolder.Text = "Co&py file to destination folder:";
            ctlCopyToDestinationFolder.UseVisualStyleBackColor = true;
            // 
            // lnkShowAdvancedOptions
            // 
            lnkShowAdvancedOptions.AutoSize = true;
            lnkShowAdvancedOptions.Location = new Point(9, 3);
            lnkShowAdvancedOptions.Name = "lnkShowAdvancedOptions";
            lnkShowAdvancedOptions.Size = new Size(175, 15);
            lnkShowAdvancedOptions.TabIndex = 7;
            lnkShowAdvancedOptions.TabStop = true;
            lnkShowAdvancedOptions.Text = "Show advanced parsing options";
            lnkShowAdvancedOptions.LinkClicked += ShowAdvancedOptions;
            // 
            // btnCopyRevisionComment
            // 
            btnCopyRevisionComment.Image = Properties.Resources.Copy16;
            btnCopyRevisionComment.IsLightweight = true;
            btnCopyRevisionComment.Location = new Point(470, 201);
            btnCopyRevisionComment.Margin = new Padding(0, 3, 16, 3);
            btnCopyRevisionComment.Name = "btnCopyRevisionComment";
            btnCopyRevisionComment.Size = new Size(23, 23);
            btnCopyRevisionComment.TabIndex = 21;
            toolTip.SetToolTip(btnCopyRevisionComment, "Copy Revision comment to selected documents");
            // 
            // btnCopyRevisionTransmittalNumber
            // 
            btnCopyRevisionTransmittalNumber.Image = Properties.Resources.Copy16;
            btnCopyRevisionTransmittalNumber.IsLightweight = true;
            btnCopyRevisionTransmittalNumber.Location = new Point(470, 143);
            btnCopyRevisionTransmittalNumber.Margin = new Padding(0, 3, 16, 3);
            btnCopyRevisionTransmittalNumber.Name = "btnCopyRevisionTransmittalNumber";
            btnCopyRevisionTransmittalNumber.Size = new Size(23, 23);
            btnCopyRevisionTransmittalNumber.TabIndex = 15;
            toolTip.SetToolTip(btnCopyRevisionTransmittalNumber, "Copy Revision transmittal number to selected documents");
            // 
            // btnCopyRevisionAlternativeCode
            // 
            btnCopyRevisionAlternativeCode.Image = Properties.Resources.Copy16;
            btnCopyRevisionAlternativeCode.IsLightweight = true;
            btnCopyRevisionAlternativeCode.Location = new Point(470, 27);
            btnCopyRevisionAlternativeCode.Margin = new Padding(0, 3, 16, 3);
            btnCopyRevisionAlternativeCode.Name = "btnCopyRevisionAlternativeCode";
            btnCopyRevisionAlternativeCode.Size = new Size(23, 23);
            btnCopyRevisionAlternativeCode.TabIndex = 3;
            toolTip.SetToolTip(btnCopyRevisionAlternativeCode, "Copy Revision alternative code to selected documents");
            // 
            // btnCopyRevisionTags
            // 
            btnCopyRevisionTags.Image = Properties.Resources.Copy16;
            btnCopyRevisionTags.IsLightweight = true;
            btnCopyRevisionTags.Location = new Point(640, 230);
            btnCopyRevisionTags.Margin = new Padding(0);
            btnCopyRevisionTags.Name = "btnCopyRevisionTags";
            btnCopyRevisionTags.Size = new Size(23, 23);
            btnCopyRevisionTags.TabIndex = 24;
            toolTip.SetToolTip(btnCopyRevisionTags, "Copy revision Tags to selected documents");
            // 
            // btnCopyRevisionDateReceived
            // 
            btnCopyRevisionDateReceived.Image = Properties.Resources.Copy16;
            btnCopyRevisionDateReceived.IsLightweight = true;
            btnCopyRevisionDateReceived.Location = new Point(470, 114);
            btnCopyRevisionDateReceived.Margin = new Padding(0, 3, 16, 3);
            btnCopyRevisionDateReceived.Name = "btnCopyRevisionDateReceived";
            btnCopyRevisionDateReceived.Size = new Size(23, 23);
            btnCopyRevisionDateReceived.TabIndex = 12;
            btnCopyRevisionDateReceived.TabStop = false;
            toolTip.SetToolTip(btnCopyRevisionDateReceived, "Copy Date received to selected documents");
            // 
            // btnCopyRevisionNotes
            // 
            btnCopyRevisionNotes.Image = Properties.Resources.Copy16;
            btnCopyRevisionNotes.IsLightweight = true;
            btnCopyRevisionNotes.Location = new Point(640, 324);
            btnCopyRevisionNotes.Margin = new Padding(0);
            btnCopyRevisionNotes.Name = "btnCopyRevisionNotes";
            btnCopyRevisionNotes.Size = new Size(23, 23);
            btnCopyRevisionNotes.TabIndex = 27;
            toolTip.SetToolTip(btnCopyRevisionNotes, "Copy revision Notes to selected documents");
            // 
            // btnCopyRevisionDescription
            // 
            btnCopyRevisionDescription.Image = Properties.Resources.Copy16;
            btnCopyRevisionDescription.IsLightweight = true;
            btnCopyRevisionDescription.Location = new Point(640, 56);
            btnCopyRevisionDescription.Margin = new Padding(0, 3, 16, 3);
            btnCopyRevisionDescription.Name = "btnCopyRevisionDescription";
            btnCopyRevisionDescription.Size = new Size(23, 23);
            btnCopyRevisionDescription.TabIndex = 6;
            toolTip.SetToolTip(btnCopyRevisionDescription, "Copy Description to selected documents");
            // 
            // btnCopyRevisionDate
            // 
            btnCopyRevisionDate.Image = Properties.Resources.Copy16;
            btnCopyRevisionDate.IsLightweight = true;
            btnCopyRevisionDate.Location = new Point(470, 85);
            btnCopyRevisionDate.Margin = new Padding(0, 3, 16, 3);
            btnCopyRevisionDate.Name = "btnCopyRevisionDate";
            btnCopyRevisionDate.Size = new Size(23, 23);
            btnCopyRevisionDate.TabIndex = 9;
            toolTip.SetToolTip(btnCopyRevisionDate, "Copy Date to selected documents");
            // 
            // btnCopyRevisionStatus
            // 
            btnCopyRevisionStatus.Image = Properties.Resources.Copy16;
            btnCopyRevisionStatus.IsLightweight = true;
            btnCopyRevisionStatus.Location = new Point(470, 172);
            btnCopyRevisionStatus.Margin = new Padding(0, 3, 16, 3);
            btnCopyRevisionStatus.Name = "btnCopyRevisionStatus";
            btnCopyRevisionStatus.Size = new Size(23, 23);
            btnCopyRevisionStatus.TabIndex = 18;
            toolTip.SetToolTip(btnCopyRevisionStatus, "Copy Status to selected documents");
            // 
            // epObject
            // 
            epObject.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            epObject.ContainerControl = this;
            // 
            // dlgOpen
            // 
            dlgOpen.Multiselect = true;
            // 
            // spltMain
            // 
            spltMain.Dock = DockStyle.Fill;
            spltMain.Location = new Point(0, 38);
            spltMain.Name = "spltMain";
            spltMain.Orientation = Orientation.Horizontal;
            // 
            // spltMain.Panel1
            // 
            spltMain.Panel1.Controls.Add(spltGrid);
            spltMain.Panel1.Padding = new Padding(12, 0, 12, 0);
            spltMain.Panel1MinSize = 100;
            // 
            // spltMain.Panel2
            // 
            spltMain.Panel2.Controls.Add(pnlBorder);
            spltMain.Panel2MinSize = 100;
            spltMain.Size = new Size(964, 602);
            spltMain.SplitterDistance = 100;
            spltMain.TabIndex = 1;
            spltMain.UseSettingsSplitContainer = true;
            // 
            // pnlBorder
            // 
            pnlBorder.BackColor = SystemColors.ControlDark;
            pnlBorder.Controls.Add(pnlEditFill);
            pnlBorder.Dock = DockStyle.Fill;
            pnlBorder.Location = new Point(0, 0);
            pnlBorder.Name = "pnlBorder";
            pnlBorder.Padding = new Padding(1);
            pnlBorder.Size = new Size(964, 498);
            pnlBorder.TabIndex = 0;
            // 
            // pnlEditFill
            // 
            pnlEditFill.AutoScroll = true;
            pnlEditFill.BackColor = SystemColors.Control;
            pnlEditFill.Controls.Add(pnlRevisionProperties);
            pnlEditFill.Controls.Add(pnlShowRevisionProperties);
            pnlEditFill.Controls.Add(pnlParse);
            pnlEditFill.Controls.Add(pnlShowAdvancedOptions);
            pnlEditFill.Controls.Add(pnlDestinationFolder);
            pnlEditFill.Dock = DockStyle.Fill;
            pnlEditFill.Location = new Point(1, 1);
            pnlEditFill.Name = "pnlEditFill";
            pnlEditFill.Size = new Size(962, 496);
            pnlEditFill.TabIndex = 2;
            // 
            // pnlRevisionProperties
            // 
            pnlRevisionProperties.Controls.Add(btnCopyRevisionComment);
            pnlRevisionProperties.Controls.Add(btnCopyRevisionTransmittalNumber);
            pnlRevisionProperties.Controls.Add(btnCopyRevisionAlternativeCode);
            pnlRevisionProperties.Controls.Add(btnCopyRevisionTags);
            pnlRevisionProperties.Controls.Add(btnCopyRevisionDateReceived);
            pnlRevisionProperties.Controls.Add(btnCopyRevisionNotes);
            pnlRevisionProperties.Controls.Add(btnCopyRevisionDescription);
            pnlRevisionProperties.Controls.Add(btnCopyRevisionDate);
            pnlRevisionProperties.Controls.Add(btnCopyRevisionStatus);
            pnlRevisionProperties.Controls.Add(lblRevisionNotes);
            pnlRevisionProperties.Controls.Add(txtRevisionNotes);
            pnlRevisionProperties.Controls.Add(lblRevisionComment);
            pnlRevisionProperties.Controls.Add(txtRevisionComment);
            pnlRevisionProperties.Controls.Add(lblRevisionTransmittalNumber);
            pnlRevisionProperties.Controls.Add(txtRevisionTransmittalNumber);
            pnlRevisionProperties.Controls.Add(lblRevisionAlternativeCode);
            pnlRevisionProperties.Controls.Add(txtRevisionAlternativeCode);
            pnlRevisionProperties.Controls.Add(lblRevisionTags);
            pnlRevisionProperties.Controls.Add(ctlRevisionTagsEdit);
            pnlRevisionProperties.Controls.Add(chkRevisionDateReceived);
            pnlRevisionProperties.Controls.Add(ctlRevisionDateReceived);
            pnlRevisionProperties.Controls.Add(cboRevisionStatus);
            pnlRevisionProperties.Controls.Add(ctlRevisionDate);
            pnlRevisionProperties.Controls.Add(lblDate);
            pnlRevisionProperties.Controls.Add(lblStatus);
            pnlRevisionProperties.Controls.Add(txtRevisionDescription);
            pnlRevisionProperties.Controls.Add(lblDescription);
            pnlRevisionProperties.Controls.Add(lblRevisionProperties);
            pnlRevisionProperties.Dock = DockStyle.Top;
            pnlRevisionProperties.Location = new Point(0, 1094);
            pnlRevisionProperties.Name = "pnlRevisionProperties";
            pnlRevisionProperties.Size = new Size(945, 385);
            pnlRevisionProperties.TabIndex = 4;
            pnlRevisionProperties.Visible = false;
            // 
            // lblRevisionNotes
            // 
            lblRevisionNotes.AutoSize = true;
            lblRevisionNotes.Location = new Point(9, 326);
            lblRevisionNotes.Name = "lblRevisionNotes";
            lblRevisionNotes.Size = new Size(41, 15);
            lblRevisionNotes.TabIndex = 25;
            lblRevisionNotes.Text = "Notes:";
            // 
            // txtRevisionNotes
            // 
            txtRevisionNotes.AcceptsReturn = true;
            txtRevisionNotes.Font = new Font("Consolas", 9F);
            txtRevisionNotes.Location = new Point(240, 324);
            txtRevisionNotes.Margin = new Padding(3, 3, 0, 3);
            txtRevisionNotes.Multiline = true;
            txtRevisionNotes.Name = "txtRevisionNotes";
            txtRevisionNotes.ScrollBars = ScrollBars.Vertical;
            txtRevisionNotes.Size = new Size(400, 55);
            txtRevisionNotes.TabIndex = 26;
            // 
            // lblRevisionComment
            // 
            lblRevisionComment.AutoSize = true;
            lblRevisionComment.Location = new Point(9, 204);
            lblRevisionComment.Name = "lblRevisionComment";
            lblRevisionComment.Size = new Size(64, 15);
            lblRevisionComment.TabIndex = 19;
            lblRevisionComment.Text = "Comment:";
            // 
            // txtRevisionComment
            // 
            txtRevisionComment.Location = new Point(240, 201);
            txtRevisionComment.Margin = new Padding(3, 3, 0, 3);
            txtRevisionComment.MaxLength = 50;
            txtRevisionComment.Name = "txtRevisionComment";
            txtRevisionComment.Size = new Size(230, 23);
            txtRevisionComment.TabIndex = 20;
            // 
            // lblRevisionTransmittalNumber
            // 
            lblRevisionTransmittalNumber.AutoSize = true;
            lblRevisionTransmittalNumber.Location = new Point(9, 146);
            lblRevisionTransmittalNumber.Name = "lblRevisionTransmittalNumber";
            lblRevisionTransmittalNumber.Size = new Size(113, 15);
            lblRevisionTransmittalNumber.TabIndex = 13;
            lblRevisionTransmittalNumber.Text = "Transmittal number:";
            // 
            // txtRevisionTransmittalNumber
            // 
            txtRevisionTransmittalNumber.Location = new Point(240, 143);
            txtRevisionTransmittalNumber.Margin = new Padding(3, 3, 0, 3);
            txtRevisionTransmittalNumber.MaxLength = 50;
            txtRevisionTransmittalNumber.Name = "txtRevisionTransmittalNumber";
            txtRevisionTransmittalNumber.Size = new Size(230, 23);
            txtRevisionTransmittalNumber.TabIndex = 14;
            // 
            // lblRevisionAlternativeCode
            // 
            lblRevisionAlternativeCode.AutoSize = true;
            lblRevisionAlternativeCode.Location = new Point(9, 30);
            lblRevisionAlternativeCode.Name = "lblRevisionAlternativeCode";
            lblRevisionAlternativeCode.Size = new Size(96, 15);
            lblRevisionAlternativeCode.TabIndex = 1;
            lblRevisionAlternativeCode.Text = "Alternative code:";
            // 
            // txtRevisionAlternativeCode
            // 
            txtRevisionAlternativeCode.Location = new Point(240, 27);
            txtRevisionAlternativeCode.Margin = new Padding(3, 3, 0, 3);
            txtRevisionAlternativeCode.MaxLength = 50;
            txtRevisionAlternativeCode.Name = "txtRevisionAlternativeCode";
            txtRevisionAlternativeCode.Size = new Size(230, 23);
            txtRevisionAlternativeCode.TabIndex = 2;
            // 
            // lblRevisionTags
            // 
            lblRevisionTags.AutoSize = true;
            lblRevisionTags.Location = new Point(9, 233);
            lblRevisionTags.Name = "lblRevisionTags";
            lblRevisionTags.Size = new Size(33, 15);
            lblRevisionTags.TabIndex = 22;
            lblRevisionTags.Text = "Tags:";
            // 
            // ctlRevisionTagsEdit
            // 
            ctlRevisionTagsEdit.Location = new Point(240, 230);
            ctlRevisionTagsEdit.Margin = new Padding(3, 3, 0, 3);
            ctlRevisionTagsEdit.Name = "ctlRevisionTagsEdit";
            ctlRevisionTagsEdit.Size = new Size(423, 88);
            ctlRevisionTagsEdit.TabIndex = 23;
            // 
            // chkRevisionDateReceived
            // 
            chkRevisionDateReceived.AutoSize = true;
            chkRevisionDateReceived.Location = new Point(12, 117);
            chkRevisionDateReceived.Name = "chkRevisionDateReceived";
            chkRevisionDateReceived.Size = new Size(100, 19);
            chkRevisionDateReceived.TabIndex = 10;
            chkRevisionDateReceived.Text = "Date received:";
            chkRevisionDateReceived.UseVisualStyleBackColor = true;
            // 
            // ctlRevisionDateReceived
            // 
            ctlRevisionDateReceived.Location = new Point(240, 114);
            ctlRevisionDateReceived.Margin = new Padding(3, 3, 0, 3);
            ctlRevisionDateReceived.Name = "ctlRevisionDateReceived";
            ctlRevisionDateReceived.Size = new Size(230, 23);
            ctlRevisionDateReceived.TabIndex = 11;
            // 
            // cboRevisionStatus
            // 
            cboRevisionStatus.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cboRevisionStatus.AutoCompleteSource = AutoCompleteSource.ListItems;
            cboRevisionStatus.FormattingEnabled = true;
            cboRevisionStatus.Location = new Point(240, 172);
            cboRevisionStatus.Margin = new Padding(3, 3, 0, 3);
            cboRevisionStatus.MaxLength = 255;
            cboRevisionStatus.Name = "cboRevisionStatus";
            cboRevisionStatus.Size = new Size(230, 23);
            cboRevisionStatus.TabIndex = 17;
            // 
            // ctlRevisionDate
            // 
            ctlRevisionDate.Location = new Point(240, 85);
            ctlRevisionDate.Name = "ctlRevisionDate";
            ctlRevisionDate.Size = new Size(230, 23);
            ctlRevisionDate.TabIndex = 8;
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.Location = new Point(9, 91);
            lblDate.Name = "lblDate";
            lblDate.Size = new Size(34, 15);
            lblDate.TabIndex = 7;
            lblDate.Text = "Date:";
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Location = new Point(9, 175);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(42, 15);
            lblStatus.TabIndex = 16;
            lblStatus.Text = "Status:";
            // 
            // txtRevisionDescription
            // 
            txtRevisionDescription.Location = new Point(240, 56);
            txtRevisionDescription.Margin = new Padding(3, 3, 0, 3);
            txtRevisionDescription.MaxLength = 255;
            txtRevisionDescription.Name = "txtRevisionDescription";
            txtRevisionDescription.Size = new Size(400, 23);
            txtRevisionDescription.TabIndex = 5;
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Location = new Point(9, 59);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(70, 15);
            lblDescription.TabIndex = 4;
            lblDescription.Text = "Description:";
            // 
            // lblRevisionProperties
            // 
            lblRevisionProperties.AutoSize = true;
            lblRevisionProperties.Location = new Point(8, 3);
            lblRevisionProperties.Name = "lblRevisionProperties";
            lblRevisionProperties.Size = new Size(144, 21);
            lblRevisionProperties.TabIndex = 0;
            lblRevisionProperties.Text = "Revision properties";
            // 
            // pnlShowRevisionProperties
            // 
            pnlShowRevisionProperties.Controls.Add(lnkShowRevisionProperties);
            pnlShowRevisionProperties.Dock = DockStyle.Top;
            pnlShowRevisionProperties.Location = new Point(0, 1073);
            pnlShowRevisionProperties.Name = "pnlShowRevisionProperties";
            pnlShowRevisionProperties.Size = new Size(945, 21);
            pnlShowRevisionProperties.TabIndex = 3;
            // 
            // lnkShowRevisionProperties
            // 
            lnkShowRevisionProperties.AutoSize = true;
            lnkShowRevisionProperties.Location = new Point(9, 3);
            lnkShowRevisionProperties.Name = "lnkShowRevisionProperties";
            lnkShowRevisionProperties.Size = new Size(136, 15);
            lnkShowRevisionProperties.TabIndex = 8;
            lnkShowRevisionProperties.TabStop = true;
            lnkShowRevisionProperties.Text = "Show revision properties";
            lnkShowRevisionProperties.LinkClicked += ShowRevisionProperties;
            // 
            // pnlShowAdvancedOptions
            // 
            pnlShowAdvancedOptions.Controls.Add(lnkShowAdvancedOptions);
            pnlShowAdvancedOptions.Dock = DockStyle.Top;
            pnlShowAdvancedOptions.Location = new Point(0, 150);
            pnlShowAdvancedOptions.Name = "pnlShowAdvancedOptions";
            pnlShowAdvancedOptions.Size = new Size(945, 21);
            pnlShowAdvancedOptions.TabIndex = 1;
            // 
            // rapidSpellAsYouType
            // 
            rapidSpellAsYouType.AddMenuText = "Add";
            rapidSpellAsYouType.AllowAnyCase = false;
            rapidSpellAsYouType.AllowMixedCase = false;
            rapidSpellAsYouType.AutoCorrectEnabled = false;
            rapidSpellAsYouType.CheckAsYouType = true;
            rapidSpellAsYouType.CheckCompoundWords = false;
            rapidSpellAsYouType.CheckDisabledTextBoxes = false;
            rapidSpellAsYouType.CheckReadOnlyTextBoxes = false;
            rapidSpellAsYouType.ConsiderationRange = 500;
            rapidSpellAsYouType.ContextMenuStripEnabled = true;
            rapidSpellAsYouType.DictFilePath = null;
            rapidSpellAsYouType.FindCapitalizedSuggestions = true;
            rapidSpellAsYouType.GUILanguage = LanguageType.English;
            rapidSpellAsYouType.IgnoreAllMenuText = "Ignore All";
            rapidSpellAsYouType.IgnoreCapitalizedWords = false;
            rapidSpellAsYouType.IgnoreIncorrectSentenceCapitalization = false;
            rapidSpellAsYouType.IgnoreInEnglishLowerCaseI = false;
            rapidSpellAsYouType.IgnoreMenuText = "Ignore";
            rapidSpellAsYouType.IgnoreURLsAndEmailAddresses = true;
            rapidSpellAsYouType.IgnoreWordsWithDigits = true;
            rapidSpellAsYouType.IgnoreXML = false;
            rapidSpellAsYouType.IncludeUserDictionaryInSuggestions = false;
            rapidSpellAsYouType.LanguageParser = LanguageType.English;
            rapidSpellAsYouType.LookIntoHyphenatedText = true;
            rapidSpellAsYouType.OptionsEnabled = true;
            rapidSpellAsYouType.OptionsFileName = "RapidSpell_UserSettings.xml";
            rapidSpellAsYouType.OptionsStorageLocation = Keyoti.RapidSpell.Options.UserOptions.StorageType.Roaming;
            rapidSpellAsYouType.RemoveDuplicateWordText = "Remove duplicate word";
            rapidSpellAsYouType.SeparateHyphenWords = false;
            rapidSpellAsYouType.ShowAddMenuOption = true;
            rapidSpellAsYouType.ShowCutCopyPasteMenuOnTextBoxBase = true;
            rapidSpellAsYouType.ShowSuggestionsContextMenu = true;
            rapidSpellAsYouType.ShowSuggestionsWhenTextIsSelected = false;
            rapidSpellAsYouType.SuggestionsMethod = SuggestionsMethodType.HashingSuggestions;
            rapidSpellAsYouType.SuggestSplitWords = true;
            rapidSpellAsYouType.TextBoxBase = null;
            rapidSpellAsYouType.TextComponent = null;
            rapidSpellAsYouType.UnderlineColor = Color.Red;
            rapidSpellAsYouType.UnderlineStyle = UnderlineStyle.Squiggle;
            rapidSpellAsYouType.UpdateAllTextBoxes = true;
            rapidSpellAsYouType.UserDictionaryFile = null;
            rapidSpellAsYouType.V2Parser = true;
            rapidSpellAsYouType.WarnDuplicates = true;
            // 
            // txtSuffix1
            // 
            txtSuffix1.Font = new Font("Consolas", 9F);
            txtSuffix1.Location = new Point(296, 69);
            txtSuffix1.Name = "txtSuffix1";
            txtSuffix1.ScrollBars = ScrollBars.Vertical;
            txtSuffix1.Size = new Size(40, 22);
            txtSuffix1.TabIndex = 7;
            // 
            // txtSuffix2
            // 
            txtSuffix2.Font = new Font("Consolas", 9F);
            txtSuffix2.Location = new Point(296, 97);
            txtSuffix2.Name = "txtSuffix2";
            txtSuffix2.ScrollBars = ScrollBars.Vertical;
            txtSuffix2.Size = new Size(40, 22);
            txtSuffix2.TabIndex = 9;
            // 
            // txtPrefix2
            // 
            txtPrefix2.Font = new Font("Consolas", 9F);
            txtPrefix2.Location = new Point(240, 97);
            txtPrefix2.Name = "txtPrefix2";
            txtPrefix2.ScrollBars = ScrollBars.Vertical;
            txtPrefix2.Size = new Size(40, 22);
            txtPrefix2.TabIndex = 8;
            // 
            // txtSuffix3
            // 
            txtSuffix3.Font = new Font("Consolas", 9F);
            txtSuffix3.Location = new Point(296, 125);
            txtSuffix3.Name = "txtSuffix3";
            txtSuffix3.ScrollBars = ScrollBars.Vertical;
            txtSuffix3.Size = new Size(40, 22);
            txtSuffix3.TabIndex = 11;
            // 
            // txtPrefix3
            // 
            txtPrefix3.Font = new Font("Consolas", 9F);
            txtPrefix3.Location = new Point(240, 125);
            txtPrefix3.Name = "txtPrefix3";
            txtPrefix3.ScrollBars = ScrollBars.Vertical;
            txtPrefix3.Size = new Size(40, 22);
            txtPrefix3.TabIndex = 10;
            // 
            // txtSuffix4
            // 
            txtSuffix4.Font = new Font("Consolas", 9F);
            txtSuffix4.Location = new Point(296, 153);
            txtSuffix4.Name = "txtSuffix4";
            txtSuffix4.ScrollBars = ScrollBars.Vertical;
            txtSuffix4.Size = new Size(40, 22);
            txtSuffix4.TabIndex = 13;
            // 
            // txtPrefix4
            // 
            txtPrefix4.Font = new Font("Consolas", 9F);
            txtPrefix4.Location = new Point(240, 153);
            txtPrefix4.Name = "txtPrefix4";
            txtPrefix4.ScrollBars = ScrollBars.Vertical;
            txtPrefix4.Size = new Size(40, 22);
            txtPrefix4.TabIndex = 12;
            // 
            // bindFiles
            // 
            bindFiles.DataSource = typeof(RalnoVel.TelriRex.DocumentManagement.DocumentFileToImport);
            // 
            // bindObject
            // 
            bindObject.DataSource = typeof(DocumentFilesImporter);
            // 
            // FormDocumentFilesImporter
            // 
            AcceptButton = null;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = null;
            ClientSize = new Size(964, 681);
            MinimumSize = new Size(980, 720);
            Name = "FormDocumentFilesImporter";
            Text = "Import Document Files to “{0}”";
            Controls.SetChildIndex(pnlBottomBaseDialog, 0);
            Controls.SetChildIndex(pnlMain, 0);
            pnlMain.ResumeLayout(false);
            pnlTop.ResumeLayout(false);
            pnlTopRight.ResumeLayout(false);
            pnlTopRight.PerformLayout();
            spltGrid.Panel1.ResumeLayout(false);
            spltGrid.Panel2.ResumeLayout(false);
            ((ISupportInitialize) spltGrid).EndInit();
            spltGrid.ResumeLayout(false);
            ((ISupportInitialize) grid).EndInit();
            menuMore.ResumeLayout(false);
            pnlTopLeft.ResumeLayout(false);
            pnlParse.ResumeLayout(false);
            pnlParse.PerformLayout();
            pnlParseValues.ResumeLayout(false);
            pnlTitles.ResumeLayout(false);
            pnlTitles.PerformLayout();
            pnlNumberFormat.ResumeLayout(false);
            pnlNumberFormat.PerformLayout();
            pnlRevisionCode.ResumeLayout(false);
            pnlRevisionCode.PerformLayout();
            pnlDestinationFolder.ResumeLayout(false);
            pnlDestinationFolder.PerformLayout();
            ((ISupportInitialize) epFiles).EndInit();
            ((ISupportInitialize) epObject).EndInit();
            spltMain.Panel1.ResumeLayout(false);
            spltMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize) spltMain).EndInit();
            spltMain.ResumeLayout(false);
            pnlBorder.ResumeLayout(false);
            pnlEditFill.ResumeLayout(false);
            pnlRevisionProperties.ResumeLayout(false);
            pnlRevisionProperties.PerformLayout();
            pnlShowRevisionProperties.ResumeLayout(false);
            pnlShowRevisionProperties.PerformLayout();
            pnlShowAdvancedOptions.ResumeLayout(false);
            pnlShowAdvancedOptions.PerformLayout();
            ((ISupportInitialize) bindFiles).EndInit();
            ((ISupportInitialize) bindObject).EndInit();
            ResumeLayout(false);
        }

        #endregion Methods (private)
    }
}
