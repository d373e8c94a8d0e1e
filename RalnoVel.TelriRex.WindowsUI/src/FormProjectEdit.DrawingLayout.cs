namespace RalnoVel.TelriRex.WindowsUI
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using RalnoVel.TelriRex.Business;
  using Dravidor.Business;
  using Dravidor.Business.Csla;
  using Dravidor.Windows;
  using Dravidor.Windows.Csla;

  /// <summary>
  /// Form for editing projects
  /// </summary>
  public partial class FormProjectEdit : FormDockBaseEdit
  {
    /// <summary>
    /// Initialize innermost content - to permit isolation of designer generated methods from hand coded methods
    /// </summary>
    private void InitializeComponentPart2()
    {
      // 
      // pnlDrawingTitles4
      // 
      this.pnlDrawingTitles4.Size = new Size(424, 153);
      this.pnlDrawingTitles4.TabIndex = 11;
      // 
      // gridDrawingTitles4
      // 
      this.gridDrawingTitles4.AllowUserToDeleteRows = true;
      this.gridDrawingTitles4.Dock = DockStyle.Fill;
      this.gridDrawingTitles4.Location = new Point(6, 0);
      this.gridDrawingTitles4.MultiSelect = true;
      this.gridDrawingTitles4.Name = "gridDrawingTitles4";
      this.gridDrawingTitles4.ReadOnly = false;
      this.gridDrawingTitles4.RowHeadersVisible = true;
      this.gridDrawingTitles4.Size = new Size(412, 153);
      this.gridDrawingTitles4.TabIndex = 0;
      // 
      // pnlDrawingTitles2Top
      // 
      this.pnlDrawingTitles2Top.Controls.Add(this.btnSortDrawingTitles4);
      this.pnlDrawingTitles2Top.Controls.Add(this.lnkCopyStandardDrawingTitles4);
      this.pnlDrawingTitles2Top.Controls.Add(this.btnMoveDownDrawingTitle4);
      this.pnlDrawingTitles2Top.Controls.Add(this.btnMoveUpDrawingTitle4);
      this.pnlDrawingTitles2Top.Controls.Add(this.btnDeleteDrawingTitle4);
      this.pnlDrawingTitles2Top.Controls.Add(this.btnAddDrawingTitle4);
      this.pnlDrawingTitles2Top.Dock = DockStyle.Top;
      this.pnlDrawingTitles2Top.Location = new Point(0, 1);
      this.pnlDrawingTitles2Top.Name = "pnlDrawingTitles2Top";
      this.pnlDrawingTitles2Top.Size = new Size(424, 26);
      this.pnlDrawingTitles2Top.TabIndex = 10;
      //
      // btnSortDrawingTitles4
      // 
      this.btnSortDrawingTitles4.Image = Properties.Resources.SortAscending16;
      this.btnSortDrawingTitles4.IsLightweight = true;
      this.btnSortDrawingTitles4.Location = new Point(104, 0);
      this.btnSortDrawingTitles4.Margin = new Padding(0, 3, 3, 3);
      this.btnSortDrawingTitles4.Name = "btnSortDrawingTitles4";
      this.btnSortDrawingTitles4.Size = new Size(23, 23);
      this.btnSortDrawingTitles4.TabIndex = 4;
      this.toolTip.SetToolTip(this.btnSortDrawingTitles4, "Sort A to Z");
      this.btnSortDrawingTitles4.Click += new EventHandler(this.SortDrawingTitles4);
      // 
      // lnkCopyStandardDrawingTitles4
      // 
      this.lnkCopyStandardDrawingTitles4.AutoSize = true;
      this.lnkCopyStandardDrawingTitles4.Location = new Point(133, 4);
      this.lnkCopyStandardDrawingTitles4.Margin = new Padding(3);
      this.lnkCopyStandardDrawingTitles4.Name = "lnkCopyStandardDrawingTitles4";
      this.lnkCopyStandardDrawingTitles4.Size = new Size(167, 15);
      this.lnkCopyStandardDrawingTitles4.TabIndex = 5;
      this.lnkCopyStandardDrawingTitles4.TabStop = true;
      this.lnkCopyStandardDrawingTitles4.Text = "Copy standard drawing titles...";
      this.lnkCopyStandardDrawingTitles4.LinkClicked += new LinkLabelLinkClickedEventHandler(this.CopyStandardDrawingTitles4);
      // 
      // btnMoveDownDrawingTitle4
      // 
      this.btnMoveDownDrawingTitle4.Image = Properties.Resources.ArrowDown16;
      this.btnMoveDownDrawingTitle4.IsLightweight = true;
      this.btnMoveDownDrawingTitle4.Location = new Point(81, 0);
      this.btnMoveDownDrawingTitle4.Margin = new Padding(0, 3, 0, 0);
      this.btnMoveDownDrawingTitle4.Name = "btnMoveDownDrawingTitle4";
      this.btnMoveDownDrawingTitle4.Size = new Size(23, 23);
      this.btnMoveDownDrawingTitle4.TabIndex = 3;
      this.toolTip.SetToolTip(this.btnMoveDownDrawingTitle4, "Move down");
      this.btnMoveDownDrawingTitle4.Click += new EventHandler(this.MoveDownDrawingTitle4);
      // 
      // btnMoveUpDrawingTitle4
      // 
      this.btnMoveUpDrawingTitle4.Image = Properties.Resources.ArrowUp16;
      this.btnMoveUpDrawingTitle4.IsLightweight = true;
      this.btnMoveUpDrawingTitle4.Location = new Point(58, 0);
      this.btnMoveUpDrawingTitle4.Margin = new Padding(3, 3, 0, 0);
      this.btnMoveUpDrawingTitle4.Name = "btnMoveUpDrawingTitle4";
      this.btnMoveUpDrawingTitle4.Size = new Size(23, 23);
      this.btnMoveUpDrawingTitle4.TabIndex = 2;
      this.toolTip.SetToolTip(this.btnMoveUpDrawingTitle4, "Move up");
      this.btnMoveUpDrawingTitle4.Click += new EventHandler(this.MoveUpDrawingTitle4);
      // 
      // btnDeleteDrawingTitle4
      // 
      this.btnDeleteDrawingTitle4.Image = Properties.Resources.Delete16;
      this.btnDeleteDrawingTitle4.IsLightweight = true;
      this.btnDeleteDrawingTitle4.Location = new Point(29, 0);
      this.btnDeleteDrawingTitle4.Margin = new Padding(0, 3, 3, 0);
      this.btnDeleteDrawingTitle4.Name = "btnDeleteDrawingTitle4";
      this.btnDeleteDrawingTitle4.Size = new Size(23, 23);
      this.btnDeleteDrawingTitle4.TabIndex = 1;
      this.toolTip.SetToolTip(this.btnDeleteDrawingTitle4, "Delete");
      this.btnDeleteDrawingTitle4.Click += new EventHandler(this.DeleteDrawingTitle4);
      // 
      // btnAddDrawingTitle4
      // 
      this.btnAddDrawingTitle4.Image = Properties.Resources.Plus16;
      this.btnAddDrawingTitle4.IsLightweight = true;
      this.btnAddDrawingTitle4.Location = new Point(6, 0);
      this.btnAddDrawingTitle4.Margin = new Padding(3, 3, 0, 0);
      this.btnAddDrawingTitle4.Name = "btnAddDrawingTitle4";
      this.btnAddDrawingTitle4.Size = new Size(23, 23);
      this.btnAddDrawingTitle4.TabIndex = 0;
      this.toolTip.SetToolTip(this.btnAddDrawingTitle4, "Add new");
      this.btnAddDrawingTitle4.Click += new EventHandler(this.AddDrawingTitle4);
      // 
      // tabDrawingTypes
      // 
      this.tabDrawingTypes.AutoScroll = true;
      this.tabDrawingTypes.AutoScrollMinSize = new Size(0, 546);
      this.tabDrawingTypes.Controls.Add(this.pnlDrawingTypes);
      this.tabDrawingTypes.Location = new Point(4, 64);
      this.tabDrawingTypes.Name = "tabDrawingTypes";
      this.tabDrawingTypes.Padding = new Padding(0, 6, 6, 0);
      this.tabDrawingTypes.Size = new Size(430, 332);
      this.tabDrawingTypes.TabIndex = 4;
      this.tabDrawingTypes.Text = "Drawing types";
      // 
      // pnlDrawingTypes
      // 
      this.pnlDrawingTypes.Controls.Add(this.ctlDrawingTypesEdit);
      this.pnlDrawingTypes.Dock = DockStyle.Fill;
      this.pnlDrawingTypes.Location = new Point(0, 6);
      this.pnlDrawingTypes.Name = "pnlDrawingTypes";
      this.pnlDrawingTypes.Size = new Size(407, 540);
      this.pnlDrawingTypes.TabIndex = 0;
      //
      // ctlDrawingTypesEdit
      // 
      this.ctlDrawingTypesEdit.Dock = DockStyle.Fill;
      this.ctlDrawingTypesEdit.ISortOrderList = null;
      this.ctlDrawingTypesEdit.Location = new Point(0, 0);
      this.ctlDrawingTypesEdit.MinimumSize = new Size(0, 540);
      this.ctlDrawingTypesEdit.Name = "ctlDrawingTypesEdit";
      this.ctlDrawingTypesEdit.Size = new Size(407, 540);
      this.ctlDrawingTypesEdit.Sorted = null;
      this.ctlDrawingTypesEdit.TabIndex = 0;
      // 
      // tabDrawingRevision
      // 
      this.tabDrawingRevision.AutoScroll = true;
      this.tabDrawingRevision.Controls.Add(this.pnlDrawingRevision);
      this.tabDrawingRevision.Location = new Point(4, 44);
      this.tabDrawingRevision.Name = "tabDrawingRevision";
      this.tabDrawingRevision.Padding = new Padding(0, 6, 6, 0);
      this.tabDrawingRevision.Size = new Size(770, 592);
      this.tabDrawingRevision.TabIndex = 5;
      this.tabDrawingRevision.Text = "Drawings + revisions";
      // 
      // pnlDrawingRevision
      // 
      this.pnlDrawingRevision.Controls.Add(this.lblOtherOptions);
      this.pnlDrawingRevision.Controls.Add(this.lblConstructionRevPrefixEg);
      this.pnlDrawingRevision.Controls.Add(this.pnlConstructionNumeric);
      this.pnlDrawingRevision.Controls.Add(this.lblConstructionRevPrefix);
      this.pnlDrawingRevision.Controls.Add(this.txtConstructionRevPrefix);
      this.pnlDrawingRevision.Controls.Add(this.lblHeadingMed1);
      this.pnlDrawingRevision.Controls.Add(this.cboConstructionRevisionCodeType);
      this.pnlDrawingRevision.Controls.Add(this.lblConstructionRevisionCodeType);
      this.pnlDrawingRevision.Controls.Add(this.lblApprovalRevPrefixEg);
      this.pnlDrawingRevision.Controls.Add(this.pnlApprovalNumeric);
      this.pnlDrawingRevision.Controls.Add(this.lblApprovalRevPrefix);
      this.pnlDrawingRevision.Controls.Add(this.txtApprovalRevPrefix);
      this.pnlDrawingRevision.Controls.Add(this.lblHeadingMed2);
      this.pnlDrawingRevision.Controls.Add(this.cboApprovalRevisionCodeType);
      this.pnlDrawingRevision.Controls.Add(this.lblApprovalRevisionCodeType);
      this.pnlDrawingRevision.Controls.Add(this.lblHeadingMed3);
      this.pnlDrawingRevision.Controls.Add(this.lblHeadingMed4);
      this.pnlDrawingRevision.Controls.Add(this.cboPreliminaryRevisionCodeType);
      this.pnlDrawingRevision.Controls.Add(this.lblPreliminaryRevisionCodeType);
      this.pnlDrawingRevision.Controls.Add(this.cboForTenderRevisionCodeType);
      this.pnlDrawingRevision.Controls.Add(this.lblForTenderRevisionCodeType);
      this.pnlDrawingRevision.Controls.Add(this.lblRevisionOptions);
      this.pnlDrawingRevision.Controls.Add(this.chkConstructionRevsDisplayForTender);
      this.pnlDrawingRevision.Controls.Add(this.chkConstructionRevsDisplayForApproval);
      this.pnlDrawingRevision.Controls.Add(this.lblForConstructionRevs);
      this.pnlDrawingRevision.Controls.Add(this.chkConstructionRevsDisplayPreliminary);
      this.pnlDrawingRevision.Controls.Add(this.lblSingleLetterRevisionCodePrefix);
      this.pnlDrawingRevision.Controls.Add(this.txtSingleLetterRevisionCodePrefix);
      this.pnlDrawingRevision.Controls.Add(this.lblRevisionCodeEg);
      this.pnlDrawingRevision.Controls.Add(this.lblRevisionCode);
      this.pnlDrawingRevision.Controls.Add(this.cboRevisionCodeSuffix);
      this.pnlDrawingRevision.Controls.Add(this.cboRevisionCodePrefix);
      this.pnlDrawingRevision.Controls.Add(this.lblRevisionCodeSuffix);
      this.pnlDrawingRevision.Controls.Add(this.lblRevisionCodePrefix);
      this.pnlDrawingRevision.Controls.Add(this.lblAlternativeCodeSeed);
      this.pnlDrawingRevision.Controls.Add(this.txtAlternativeRevisionCodeSeed);
      this.pnlDrawingRevision.Controls.Add(this.txtStaticRedundantRevisionCode);
      this.pnlDrawingRevision.Controls.Add(this.chkIsStaticRedundantRevisionCode);
      this.pnlDrawingRevision.Controls.Add(this.txtStaticAsBuiltRevisionCode);
      this.pnlDrawingRevision.Controls.Add(this.lblStaticRevisionCodes);
      this.pnlDrawingRevision.Controls.Add(this.chkIsStaticAsBuiltRevisionCode);
      this.pnlDrawingRevision.Controls.Add(this.pnlAsBuiltRevisions);
      this.pnlDrawingRevision.Controls.Add(this.ctlDrawingPlotNameFormat);
      this.pnlDrawingRevision.Controls.Add(this.ctlDrawingNameFormat);
      this.pnlDrawingRevision.Controls.Add(this.lblRevisionLettersToOmit);
      this.pnlDrawingRevision.Controls.Add(this.txtRevisionLettersToOmit);
      this.pnlDrawingRevision.Controls.Add(this.lblWorkInProgressChar);
      this.pnlDrawingRevision.Controls.Add(this.lblCheckApprovedChar);
      this.pnlDrawingRevision.Controls.Add(this.txtWorkInProgressChar);
      this.pnlDrawingRevision.Controls.Add(this.txtCheckApprovedChar);
      this.pnlDrawingRevision.Controls.Add(this.txtCheckPrintChar);
      this.pnlDrawingRevision.Controls.Add(this.lblCheckPrintChar);
      this.pnlDrawingRevision.Location = new Point(0, 6);
      this.pnlDrawingRevision.Name = "pnlDrawingRevision";
      this.pnlDrawingRevision.Size = new Size(593, 1099);
      this.pnlDrawingRevision.TabIndex = 0;
      // 
      // lblOtherOptions
      // 
      this.lblOtherOptions.AutoSize = true;
      this.lblOtherOptions.Location = new Point(2, 709);
      this.lblOtherOptions.Margin = new Padding(3, 12, 0, 0);
      this.lblOtherOptions.Name = "lblOtherOptions";
      this.lblOtherOptions.Size = new Size(106, 21);
      this.lblOtherOptions.TabIndex = 35;
      this.lblOtherOptions.Text = "Other options";
      // 
      // lblConstructionRevPrefixEg
      // 
      this.lblConstructionRevPrefixEg.AutoSize = true;
      this.lblConstructionRevPrefixEg.ForeColor = SystemColors.GrayText;
      this.lblConstructionRevPrefixEg.Location = new Point(216, 598);
      this.lblConstructionRevPrefixEg.Name = "lblConstructionRevPrefixEg";
      this.lblConstructionRevPrefixEg.Size = new Size(26, 15);
      this.lblConstructionRevPrefixEg.TabIndex = 33;
      this.lblConstructionRevPrefixEg.Text = "e.g.";
      // 
      // pnlConstructionNumeric
      // 
      this.pnlConstructionNumeric.Controls.Add(this.ctlConstructionRevStartAtOne);
      this.pnlConstructionNumeric.Controls.Add(this.ctlConstructionRevStartAtZero);
      this.pnlConstructionNumeric.Controls.Add(this.lblConstructionRevStartAt);
      this.pnlConstructionNumeric.Controls.Add(this.lblConstructionNumericRevisions);
      this.pnlConstructionNumeric.Controls.Add(this.cboConstructionRevMinDigits);
      this.pnlConstructionNumeric.Controls.Add(this.lblConstructionRevMinDigits);
      this.pnlConstructionNumeric.Location = new Point(0, 624);
      this.pnlConstructionNumeric.Name = "pnlConstructionNumeric";
      this.pnlConstructionNumeric.Size = new Size(500, 70);
      this.pnlConstructionNumeric.TabIndex = 34;
      // 
      // ctlConstructionRevStartAtOne
      // 
      this.ctlConstructionRevStartAtOne.Appearance = Appearance.Button;
      this.ctlConstructionRevStartAtOne.BackColor = SystemColors.Control;
      this.ctlConstructionRevStartAtOne.IsLightweight = false;
      this.ctlConstructionRevStartAtOne.Location = new Point(175, 18);
      this.ctlConstructionRevStartAtOne.Name = "ctlConstructionRevStartAtOne";
      this.ctlConstructionRevStartAtOne.Size = new Size(25, 23);
      this.ctlConstructionRevStartAtOne.TabIndex = 3;
      this.ctlConstructionRevStartAtOne.Text = "1";
      this.ctlConstructionRevStartAtOne.TextAlign = ContentAlignment.MiddleCenter;
      this.ctlConstructionRevStartAtOne.UseVisualStyleBackColor = false;
      // 
      // ctlConstructionRevStartAtZero
      // 
      this.ctlConstructionRevStartAtZero.Appearance = Appearance.Button;
      this.ctlConstructionRevStartAtZero.BackColor = SystemColors.Control;
      this.ctlConstructionRevStartAtZero.Checked = true;
      this.ctlConstructionRevStartAtZero.IsLightweight = false;
      this.ctlConstructionRevStartAtZero.Location = new Point(150, 18);
      this.ctlConstructionRevStartAtZero.Name = "ctlConstructionRevStartAtZero";
      this.ctlConstructionRevStartAtZero.Size = new Size(25, 23);
      this.ctlConstructionRevStartAtZero.TabIndex = 2;
      this.ctlConstructionRevStartAtZero.TabStop = true;
      this.ctlConstructionRevStartAtZero.Text = "0";
      this.ctlConstructionRevStartAtZero.TextAlign = ContentAlignment.MiddleCenter;
      this.ctlConstructionRevStartAtZero.UseVisualStyleBackColor = false;
      // 
      // lblConstructionRevStartAt
      // 
      this.lblConstructionRevStartAt.AutoSize = true;
      this.lblConstructionRevStartAt.Location = new Point(3, 21);
      this.lblConstructionRevStartAt.Name = "lblConstructionRevStartAt";
      this.lblConstructionRevStartAt.Size = new Size(47, 15);
      this.lblConstructionRevStartAt.TabIndex = 1;
      this.lblConstructionRevStartAt.Text = "Start at:";
      this.toolTip.SetToolTip(this.lblConstructionRevStartAt, "Numeric revisions minimum digits");
      // 
      // lblConstructionNumericRevisions
      // 
      this.lblConstructionNumericRevisions.AutoSize = true;
      this.lblConstructionNumericRevisions.Location = new Point(3, 0);
      this.lblConstructionNumericRevisions.Name = "lblConstructionNumericRevisions";
      this.lblConstructionNumericRevisions.Size = new Size(102, 15);
      this.lblConstructionNumericRevisions.TabIndex = 0;
      this.lblConstructionNumericRevisions.Text = "Numeric revisions";
      // 
      // cboConstructionRevMinDigits
      // 
      this.cboConstructionRevMinDigits.DisplayMember = "Display";
      this.cboConstructionRevMinDigits.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cboConstructionRevMinDigits.FormattingEnabled = true;
      this.cboConstructionRevMinDigits.Location = new Point(150, 47);
      this.cboConstructionRevMinDigits.Name = "cboConstructionRevMinDigits";
      this.cboConstructionRevMinDigits.Size = new Size(50, 23);
      this.cboConstructionRevMinDigits.TabIndex = 5;
      this.toolTip.SetToolTip(this.cboConstructionRevMinDigits, "For construction numeric revisions minimum digits");
      this.cboConstructionRevMinDigits.ValueMember = "Value";
      // 
      // lblConstructionRevMinDigits
      // 
      this.lblConstructionRevMinDigits.AutoSize = true;
      this.lblConstructionRevMinDigits.Location = new Point(3, 50);
      this.lblConstructionRevMinDigits.Name = "lblConstructionRevMinDigits";
      this.lblConstructionRevMinDigits.Size = new Size(95, 15);
      this.lblConstructionRevMinDigits.TabIndex = 4;
      this.lblConstructionRevMinDigits.Text = "Minimum digits:";
      this.toolTip.SetToolTip(this.lblConstructionRevMinDigits, "For construction numeric revisions minimum digits");
      // 
      // lblConstructionRevPrefix
      // 
      this.lblConstructionRevPrefix.AutoSize = true;
      this.lblConstructionRevPrefix.Location = new Point(3, 598);
      this.lblConstructionRevPrefix.Name = "lblConstructionRevPrefix";
      this.lblConstructionRevPrefix.Size = new Size(39, 15);
      this.lblConstructionRevPrefix.TabIndex = 31;
      this.lblConstructionRevPrefix.Text = "Prefix:";
      // 
      // txtConstructionRevPrefix
      // 
      this.txtConstructionRevPrefix.Location = new Point(150, 595);
      this.txtConstructionRevPrefix.MaxLength = 4;
      this.txtConstructionRevPrefix.Name = "txtConstructionRevPrefix";
      this.txtConstructionRevPrefix.Size = new Size(50, 23);
      this.txtConstructionRevPrefix.TabIndex = 32;
      // 
      // lblHeadingMed1
      // 
      this.lblHeadingMed1.AutoSize = true;
      this.lblHeadingMed1.Location = new Point(2, 542);
      this.lblHeadingMed1.Margin = new Padding(3, 12, 0, 0);
      this.lblHeadingMed1.Name = "lblHeadingMed1";
      this.lblHeadingMed1.Size = new Size(123, 21);
      this.lblHeadingMed1.TabIndex = 28;
      this.lblHeadingMed1.Text = "For construction";
      //
      // cboConstructionRevisionCodeType
      // 
      this.cboConstructionRevisionCodeType.DisplayMember = "Display";
      this.cboConstructionRevisionCodeType.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cboConstructionRevisionCodeType.FormattingEnabled = true;
      this.cboConstructionRevisionCodeType.Location = new Point(150, 566);
      this.cboConstructionRevisionCodeType.Name = "cboConstructionRevisionCodeType";
      this.cboConstructionRevisionCodeType.Size = new Size(230, 23);
      this.cboConstructionRevisionCodeType.TabIndex = 30;
      this.toolTip.SetToolTip(this.cboConstructionRevisionCodeType, "For construction revision code type");
      this.cboConstructionRevisionCodeType.ValueMember = "Value";
      // 
      // lblConstructionRevisionCodeType
      // 
      this.lblConstructionRevisionCodeType.AutoSize = true;
      this.lblConstructionRevisionCodeType.Location = new Point(3, 569);
      this.lblConstructionRevisionCodeType.Name = "lblConstructionRevisionCodeType";
      this.lblConstructionRevisionCodeType.Size = new Size(109, 15);
      this.lblConstructionRevisionCodeType.TabIndex = 29;
      this.lblConstructionRevisionCodeType.Text = "Revision code type:";
      this.toolTip.SetToolTip(this.lblConstructionRevisionCodeType, "For construction revision code type");
      // 
      // lblApprovalRevPrefixEg
      // 
      this.lblApprovalRevPrefixEg.AutoSize = true;
      this.lblApprovalRevPrefixEg.ForeColor = SystemColors.GrayText;
      this.lblApprovalRevPrefixEg.Location = new Point(216, 431);
      this.lblApprovalRevPrefixEg.Name = "lblApprovalRevPrefixEg";
      this.lblApprovalRevPrefixEg.Size = new Size(26, 15);
      this.lblApprovalRevPrefixEg.TabIndex = 26;
      this.lblApprovalRevPrefixEg.Text = "e.g.";
      // 
      // pnlApprovalNumeric
      // 
      this.pnlApprovalNumeric.Controls.Add(this.ctlApprovalRevStartAtOne);
      this.pnlApprovalNumeric.Controls.Add(this.ctlApprovalRevStartAtZero);
      this.pnlApprovalNumeric.Controls.Add(this.lblApprovalRevStartAt);
      this.pnlApprovalNumeric.Controls.Add(this.lblApprovalNumericRevisions);
      this.pnlApprovalNumeric.Controls.Add(this.cboApprovalRevMinDigits);
      this.pnlApprovalNumeric.Controls.Add(this.lblApprovalRevMinDigits);
      this.pnlApprovalNumeric.Location = new Point(0, 457);
      this.pnlApprovalNumeric.Name = "pnlApprovalNumeric";
      this.pnlApprovalNumeric.Size = new Size(500, 70);
      this.pnlApprovalNumeric.TabIndex = 27;
      // 
      // ctlApprovalRevStartAtOne
      // 
      this.ctlApprovalRevStartAtOne.Appearance = Appearance.Button;
      this.ctlApprovalRevStartAtOne.BackColor = SystemColors.Control;
      this.ctlApprovalRevStartAtOne.IsLightweight = false;
      this.ctlApprovalRevStartAtOne.Location = new Point(175, 18);
      this.ctlApprovalRevStartAtOne.Name = "ctlApprovalRevStartAtOne";
      this.ctlApprovalRevStartAtOne.Size = new Size(25, 23);
      this.ctlApprovalRevStartAtOne.TabIndex = 3;
      this.ctlApprovalRevStartAtOne.Text = "1";
      this.ctlApprovalRevStartAtOne.TextAlign = ContentAlignment.MiddleCenter;
      this.ctlApprovalRevStartAtOne.UseVisualStyleBackColor = false;
      // 
      // ctlApprovalRevStartAtZero
      // 
      this.ctlApprovalRevStartAtZero.Appearance = Appearance.Button;
      this.ctlApprovalRevStartAtZero.BackColor = SystemColors.Control;
      this.ctlApprovalRevStartAtZero.Checked = true;
      this.ctlApprovalRevStartAtZero.IsLightweight = false;
      this.ctlApprovalRevStartAtZero.Location = new Point(150, 18);
      this.ctlApprovalRevStartAtZero.Name = "ctlApprovalRevStartAtZero";
      this.ctlApprovalRevStartAtZero.Size = new Size(25, 23);
      this.ctlApprovalRevStartAtZero.TabIndex = 2;
      this.ctlApprovalRevStartAtZero.TabStop = true;
      this.ctlApprovalRevStartAtZero.Text = "0";
      this.ctlApprovalRevStartAtZero.TextAlign = ContentAlignment.MiddleCenter;
      this.ctlApprovalRevStartAtZero.UseVisualStyleBackColor = false;
      // 
      // lblApprovalRevStartAt
      // 
      this.lblApprovalRevStartAt.AutoSize = true;
      this.lblApprovalRevStartAt.Location = new Point(3, 21);
      this.lblApprovalRevStartAt.Name = "lblApprovalRevStartAt";
      this.lblApprovalRevStartAt.Size = new Size(47, 15);
      this.lblApprovalRevStartAt.TabIndex = 1;
      this.lblApprovalRevStartAt.Text = "Start at:";
      // 
      // lblApprovalNumericRevisions
      // 
      this.lblApprovalNumericRevisions.AutoSize = true;
      this.lblApprovalNumericRevisions.Location = new Point(3, 0);
      this.lblApprovalNumericRevisions.Name = "lblApprovalNumericRevisions";
      this.lblApprovalNumericRevisions.Size = new Size(102, 15);
      this.lblApprovalNumericRevisions.TabIndex = 0;
      this.lblApprovalNumericRevisions.Text = "Numeric revisions";
      // 
      // cboApprovalRevMinDigits
      // 
      this.cboApprovalRevMinDigits.DisplayMember = "Display";
      this.cboApprovalRevMinDigits.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cboApprovalRevMinDigits.FormattingEnabled = true;
      this.cboApprovalRevMinDigits.Location = new Point(150, 47);
      this.cboApprovalRevMinDigits.Name = "cboApprovalRevMinDigits";
      this.cboApprovalRevMinDigits.Size = new Size(50, 23);
      this.cboApprovalRevMinDigits.TabIndex = 5;
      this.toolTip.SetToolTip(this.cboApprovalRevMinDigits, "For approval numeric revisions minimum digits");
      this.cboApprovalRevMinDigits.ValueMember = "Value";
      // 
      // lblApprovalRevMinDigits
      // 
      this.lblApprovalRevMinDigits.AutoSize = true;
      this.lblApprovalRevMinDigits.Location = new Point(3, 50);
      this.lblApprovalRevMinDigits.Name = "lblApprovalRevMinDigits";
      this.lblApprovalRevMinDigits.Size = new Size(95, 15);
      this.lblApprovalRevMinDigits.TabIndex = 4;
      this.lblApprovalRevMinDigits.Text = "Minimum digits:";
      this.toolTip.SetToolTip(this.lblApprovalRevMinDigits, "For approval numeric revisions minimum digits");
      // 
      // lblApprovalRevPrefix
      // 
      this.lblApprovalRevPrefix.AutoSize = true;
      this.lblApprovalRevPrefix.Location = new Point(3, 431);
      this.lblApprovalRevPrefix.Name = "lblApprovalRevPrefix";
      this.lblApprovalRevPrefix.Size = new Size(39, 15);
      this.lblApprovalRevPrefix.TabIndex = 24;
      this.lblApprovalRevPrefix.Text = "Prefix:";
      // 
      // txtApprovalRevPrefix
      // 
      this.txtApprovalRevPrefix.Location = new Point(150, 428);
      this.txtApprovalRevPrefix.MaxLength = 4;
      this.txtApprovalRevPrefix.Name = "txtApprovalRevPrefix";
      this.txtApprovalRevPrefix.Size = new Size(50, 23);
      this.txtApprovalRevPrefix.TabIndex = 25;
      // 
      // lblHeadingMed2
      // 
      this.lblHeadingMed2.AutoSize = true;
      this.lblHeadingMed2.Location = new Point(2, 375);
      this.lblHeadingMed2.Margin = new Padding(3, 12, 0, 0);
      this.lblHeadingMed2.Name = "lblHeadingMed2";
      this.lblHeadingMed2.Size = new Size(98, 21);
      this.lblHeadingMed2.TabIndex = 21;
      this.lblHeadingMed2.Text = "For approval";
      //
      // cboApprovalRevisionCodeType
      // 
      this.cboApprovalRevisionCodeType.DisplayMember = "Display";
      this.cboApprovalRevisionCodeType.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cboApprovalRevisionCodeType.FormattingEnabled = true;
      this.cboApprovalRevisionCodeType.Location = new Point(150, 399);
      this.cboApprovalRevisionCodeType.Name = "cboApprovalRevisionCodeType";
      this.cboApprovalRevisionCodeType.Size = new Size(230, 23);
      this.cboApprovalRevisionCodeType.TabIndex = 23;
      this.toolTip.SetToolTip(this.cboApprovalRevisionCodeType, "For approval revision code type");
      this.cboApprovalRevisionCodeType.ValueMember = "Value";
      // 
      // lblApprovalRevisionCodeType
      // 
      this.lblApprovalRevisionCodeType.AutoSize = true;
      this.lblApprovalRevisionCodeType.Location = new Point(3, 402);
      this.lblApprovalRevisionCodeType.Name = "lblApprovalRevisionCodeType";
      this.lblApprovalRevisionCodeType.Size = new Size(109, 15);
      this.lblApprovalRevisionCodeType.TabIndex = 22;
      this.lblApprovalRevisionCodeType.Text = "Revision code type:";
      this.toolTip.SetToolTip(this.lblApprovalRevisionCodeType, "For approval revision code type");
      // 
      // lblHeadingMed3
      // 
      this.lblHeadingMed3.AutoSize = true;
      this.lblHeadingMed3.Location = new Point(2, 313);
      this.lblHeadingMed3.Margin = new Padding(3, 12, 0, 0);
      this.lblHeadingMed3.Name = "lblHeadingMed3";
      this.lblHeadingMed3.Size = new Size(82, 21);
      this.lblHeadingMed3.TabIndex = 18;
      this.lblHeadingMed3.Text = "For tender";
      // 
      // lblHeadingMed4
      // 
      this.lblHeadingMed4.AutoSize = true;
      this.lblHeadingMed4.Location = new Point(2, 251);
      this.lblHeadingMed4.Margin = new Padding(3, 12, 0, 0);
      this.lblHeadingMed4.Name = "lblHeadingMed4";
      this.lblHeadingMed4.Size = new Size(90, 21);
      this.lblHeadingMed4.TabIndex = 15;
      this.lblHeadingMed4.Text = "Preliminary";
      //
      // cboPreliminaryRevisionCodeType
      // 
      this.cboPreliminaryRevisionCodeType.DisplayMember = "Display";
      this.cboPreliminaryRevisionCodeType.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cboPreliminaryRevisionCodeType.FormattingEnabled = true;
      this.cboPreliminaryRevisionCodeType.Location = new Point(150, 275);
      this.cboPreliminaryRevisionCodeType.Name = "cboPreliminaryRevisionCodeType";
      this.cboPreliminaryRevisionCodeType.Size = new Size(230, 23);
      this.cboPreliminaryRevisionCodeType.TabIndex = 17;
      this.toolTip.SetToolTip(this.cboPreliminaryRevisionCodeType, "Preliminary revision code type");
      this.cboPreliminaryRevisionCodeType.ValueMember = "Value";
      // 
      // lblPreliminaryRevisionCodeType
      // 
      this.lblPreliminaryRevisionCodeType.AutoSize = true;
      this.lblPreliminaryRevisionCodeType.Location = new Point(3, 278);
      this.lblPreliminaryRevisionCodeType.Name = "lblPreliminaryRevisionCodeType";
      this.lblPreliminaryRevisionCodeType.Size = new Size(109, 15);
      this.lblPreliminaryRevisionCodeType.TabIndex = 16;
      this.lblPreliminaryRevisionCodeType.Text = "Revision code type:";
      this.toolTip.SetToolTip(this.lblPreliminaryRevisionCodeType, "Preliminary revision code type");
      // 
      // cboForTenderRevisionCodeType
      // 
      this.cboForTenderRevisionCodeType.DisplayMember = "Display";
      this.cboForTenderRevisionCodeType.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cboForTenderRevisionCodeType.FormattingEnabled = true;
      this.cboForTenderRevisionCodeType.Location = new Point(150, 337);
      this.cboForTenderRevisionCodeType.Name = "cboForTenderRevisionCodeType";
      this.cboForTenderRevisionCodeType.Size = new Size(230, 23);
      this.cboForTenderRevisionCodeType.TabIndex = 20;
      this.toolTip.SetToolTip(this.cboForTenderRevisionCodeType, "For tender revision code type");
      this.cboForTenderRevisionCodeType.ValueMember = "Value";
      // 
      // lblForTenderRevisionCodeType
      // 
      this.lblForTenderRevisionCodeType.AutoSize = true;
      this.lblForTenderRevisionCodeType.Location = new Point(3, 340);
      this.lblForTenderRevisionCodeType.Name = "lblForTenderRevisionCodeType";
      this.lblForTenderRevisionCodeType.Size = new Size(109, 15);
      this.lblForTenderRevisionCodeType.TabIndex = 19;
      this.lblForTenderRevisionCodeType.Text = "Revision code type:";
      this.toolTip.SetToolTip(this.lblForTenderRevisionCodeType, "For tender revision code type");
      // 
      // lblRevisionOptions
      // 
      this.lblRevisionOptions.AutoSize = true;
      this.lblRevisionOptions.Location = new Point(0, 73);
      this.lblRevisionOptions.Margin = new Padding(3, 12, 3, 0);
      this.lblRevisionOptions.Name = "lblRevisionOptions";
      this.lblRevisionOptions.Size = new Size(176, 32);
      this.lblRevisionOptions.TabIndex = 2;
      this.lblRevisionOptions.Text = "Revision options";
      // 
      // chkConstructionRevsDisplayForTender
      // 
      this.chkConstructionRevsDisplayForTender.AutoSize = true;
      this.chkConstructionRevsDisplayForTender.Location = new Point(6, 994);
      this.chkConstructionRevsDisplayForTender.Name = "chkConstructionRevsDisplayForTender";
      this.chkConstructionRevsDisplayForTender.Size = new Size(80, 19);
      this.chkConstructionRevsDisplayForTender.TabIndex = 50;
      this.chkConstructionRevsDisplayForTender.Text = "For &tender";
      this.chkConstructionRevsDisplayForTender.UseVisualStyleBackColor = true;
      // 
      // chkConstructionRevsDisplayForApproval
      // 
      this.chkConstructionRevsDisplayForApproval.AutoSize = true;
      this.chkConstructionRevsDisplayForApproval.Location = new Point(6, 969);
      this.chkConstructionRevsDisplayForApproval.Name = "chkConstructionRevsDisplayForApproval";
      this.chkConstructionRevsDisplayForApproval.Size = new Size(92, 19);
      this.chkConstructionRevsDisplayForApproval.TabIndex = 49;
      this.chkConstructionRevsDisplayForApproval.Text = "&For approval";
      this.chkConstructionRevsDisplayForApproval.UseVisualStyleBackColor = true;
      // 
      // lblForConstructionRevs
      // 
      this.lblForConstructionRevs.AutoSize = true;
      this.lblForConstructionRevs.Location = new Point(3, 926);
      this.lblForConstructionRevs.Name = "lblForConstructionRevs";
      this.lblForConstructionRevs.Size = new Size(335, 15);
      this.lblForConstructionRevs.TabIndex = 47;
      this.lblForConstructionRevs.Text = "For construction revisions display public issue history lines for:";
      // 
      // chkConstructionRevsDisplayPreliminary
      // 
      this.chkConstructionRevsDisplayPreliminary.AutoSize = true;
      this.chkConstructionRevsDisplayPreliminary.Location = new Point(6, 944);
      this.chkConstructionRevsDisplayPreliminary.Name = "chkConstructionRevsDisplayPreliminary";
      this.chkConstructionRevsDisplayPreliminary.Size = new Size(86, 19);
      this.chkConstructionRevsDisplayPreliminary.TabIndex = 48;
      this.chkConstructionRevsDisplayPreliminary.Text = "&Preliminary";
      this.chkConstructionRevsDisplayPreliminary.UseVisualStyleBackColor = true;
      // 
      // lblSingleLetterRevisionCodePrefix
      // 
      this.lblSingleLetterRevisionCodePrefix.AutoSize = true;
      this.lblSingleLetterRevisionCodePrefix.Location = new Point(3, 765);
      this.lblSingleLetterRevisionCodePrefix.Name = "lblSingleLetterRevisionCodePrefix";
      this.lblSingleLetterRevisionCodePrefix.Size = new Size(106, 15);
      this.lblSingleLetterRevisionCodePrefix.TabIndex = 38;
      this.lblSingleLetterRevisionCodePrefix.Text = "Single-letter prefix:";
      // 
      // txtSingleLetterRevisionCodePrefix
      // 
      this.txtSingleLetterRevisionCodePrefix.Location = new Point(150, 762);
      this.txtSingleLetterRevisionCodePrefix.MaxLength = 4;
      this.txtSingleLetterRevisionCodePrefix.Name = "txtSingleLetterRevisionCodePrefix";
      this.txtSingleLetterRevisionCodePrefix.Size = new Size(50, 23);
      this.txtSingleLetterRevisionCodePrefix.TabIndex = 39;
      // 
      // lblRevisionCodeEg
      // 
      this.lblRevisionCodeEg.AutoSize = true;
      this.lblRevisionCodeEg.ForeColor = SystemColors.GrayText;
      this.lblRevisionCodeEg.Location = new Point(282, 129);
      this.lblRevisionCodeEg.Name = "lblRevisionCodeEg";
      this.lblRevisionCodeEg.Size = new Size(45, 15);
      this.lblRevisionCodeEg.TabIndex = 8;
      this.lblRevisionCodeEg.Text = "e.g. [A]";
      // 
      // lblRevisionCode
      // 
      this.lblRevisionCode.AutoSize = true;
      this.lblRevisionCode.Location = new Point(3, 129);
      this.lblRevisionCode.Name = "lblRevisionCode";
      this.lblRevisionCode.Size = new Size(83, 15);
      this.lblRevisionCode.TabIndex = 3;
      this.lblRevisionCode.Text = "Revision code:";
      // 
      // cboRevisionCodeSuffix
      // 
      this.cboRevisionCodeSuffix.FormattingEnabled = true;
      this.cboRevisionCodeSuffix.Items.AddRange(new object[]
        {
          "]",
          ")"
      });
      this.cboRevisionCodeSuffix.Location = new Point(216, 126);
      this.cboRevisionCodeSuffix.MaxLength = 5;
      this.cboRevisionCodeSuffix.Name = "cboRevisionCodeSuffix";
      this.cboRevisionCodeSuffix.Size = new Size(50, 23);
      this.cboRevisionCodeSuffix.TabIndex = 7;
      // 
      // cboRevisionCodePrefix
      // 
      this.cboRevisionCodePrefix.FormattingEnabled = true;
      this.cboRevisionCodePrefix.Items.AddRange(new object[]
       {
          "[",
          "(",
          "_"
       });
      this.cboRevisionCodePrefix.Location = new Point(150, 126);
      this.cboRevisionCodePrefix.MaxLength = 5;
      this.cboRevisionCodePrefix.Name = "cboRevisionCodePrefix";
      this.cboRevisionCodePrefix.Size = new Size(50, 23);
      this.cboRevisionCodePrefix.TabIndex = 5;
      // 
      // lblRevisionCodeSuffix
      // 
      this.lblRevisionCodeSuffix.AutoSize = true;
      this.lblRevisionCodeSuffix.Location = new Point(213, 108);
      this.lblRevisionCodeSuffix.Name = "lblRevisionCodeSuffix";
      this.lblRevisionCodeSuffix.Size = new Size(39, 15);
      this.lblRevisionCodeSuffix.TabIndex = 6;
      this.lblRevisionCodeSuffix.Text = "Suffix:";
      // 
      // lblRevisionCodePrefix
      // 
      this.lblRevisionCodePrefix.AutoSize = true;
      this.lblRevisionCodePrefix.Location = new Point(147, 108);
      this.lblRevisionCodePrefix.Name = "lblRevisionCodePrefix";
      this.lblRevisionCodePrefix.Size = new Size(39, 15);
      this.lblRevisionCodePrefix.TabIndex = 4;
      this.lblRevisionCodePrefix.Text = "Prefix:";
      // 
      // lblAlternativeCodeSeed
      // 
      this.lblAlternativeCodeSeed.AutoSize = true;
      this.lblAlternativeCodeSeed.Location = new Point(3, 888);
      this.lblAlternativeCodeSeed.Name = "lblAlternativeCodeSeed";
      this.lblAlternativeCodeSeed.Size = new Size(123, 15);
      this.lblAlternativeCodeSeed.TabIndex = 45;
      this.lblAlternativeCodeSeed.Text = "Alternative code seed:";
      // 
      // txtAlternativeRevisionCodeSeed
      // 
      this.txtAlternativeRevisionCodeSeed.Location = new Point(150, 885);
      this.txtAlternativeRevisionCodeSeed.Margin = new Padding(3, 12, 3, 3);
      this.txtAlternativeRevisionCodeSeed.MaxLength = 20;
      this.txtAlternativeRevisionCodeSeed.Name = "txtAlternativeRevisionCodeSeed";
      this.txtAlternativeRevisionCodeSeed.Size = new Size(230, 23);
      this.txtAlternativeRevisionCodeSeed.TabIndex = 46;
      // 
      // txtStaticRedundantRevisionCode
      // 
      this.txtStaticRedundantRevisionCode.Location = new Point(150, 847);
      this.txtStaticRedundantRevisionCode.MaxLength = 4;
      this.txtStaticRedundantRevisionCode.Name = "txtStaticRedundantRevisionCode";
      this.txtStaticRedundantRevisionCode.Size = new Size(50, 23);
      this.txtStaticRedundantRevisionCode.TabIndex = 44;
      // 
      // chkIsStaticRedundantRevisionCode
      // 
      this.chkIsStaticRedundantRevisionCode.AutoSize = true;
      this.chkIsStaticRedundantRevisionCode.Location = new Point(6, 849);
      this.chkIsStaticRedundantRevisionCode.Name = "chkIsStaticRedundantRevisionCode";
      this.chkIsStaticRedundantRevisionCode.Size = new Size(87, 19);
      this.chkIsStaticRedundantRevisionCode.TabIndex = 43;
      this.chkIsStaticRedundantRevisionCode.Text = "&Redundant:";
      this.chkIsStaticRedundantRevisionCode.UseVisualStyleBackColor = true;
      // 
      // txtStaticAsBuiltRevisionCode
      // 
      this.txtStaticAsBuiltRevisionCode.Location = new Point(150, 818);
      this.txtStaticAsBuiltRevisionCode.MaxLength = 4;
      this.txtStaticAsBuiltRevisionCode.Name = "txtStaticAsBuiltRevisionCode";
      this.txtStaticAsBuiltRevisionCode.Size = new Size(50, 23);
      this.txtStaticAsBuiltRevisionCode.TabIndex = 42;
      // 
      // lblStaticRevisionCodes
      // 
      this.lblStaticRevisionCodes.AutoSize = true;
      this.lblStaticRevisionCodes.Location = new Point(3, 800);
      this.lblStaticRevisionCodes.Margin = new Padding(3, 12, 3, 0);
      this.lblStaticRevisionCodes.Name = "lblStaticRevisionCodes";
      this.lblStaticRevisionCodes.Size = new Size(117, 15);
      this.lblStaticRevisionCodes.TabIndex = 40;
      this.lblStaticRevisionCodes.Text = "Static revision codes:";
      // 
      // chkIsStaticAsBuiltRevisionCode
      // 
      this.chkIsStaticAsBuiltRevisionCode.AutoSize = true;
      this.chkIsStaticAsBuiltRevisionCode.Location = new Point(6, 820);
      this.chkIsStaticAsBuiltRevisionCode.Name = "chkIsStaticAsBuiltRevisionCode";
      this.chkIsStaticAsBuiltRevisionCode.Size = new Size(69, 19);
      this.chkIsStaticAsBuiltRevisionCode.TabIndex = 41;
      this.chkIsStaticAsBuiltRevisionCode.Text = "As &built:";
      this.chkIsStaticAsBuiltRevisionCode.UseVisualStyleBackColor = true;
      // 
      // pnlAsBuiltRevisions
      // 
      this.pnlAsBuiltRevisions.Controls.Add(this.lblAsBuiltRevisions);
      this.pnlAsBuiltRevisions.Controls.Add(this.ctlDisplayAllPublicIssueHistoryLines);
      this.pnlAsBuiltRevisions.Controls.Add(this.ctlAsBuiltRevsDisplayAsBuiltOnly);
      this.pnlAsBuiltRevisions.Location = new Point(0, 1028);
      this.pnlAsBuiltRevisions.Margin = new Padding(3, 12, 3, 3);
      this.pnlAsBuiltRevisions.Name = "pnlAsBuiltRevisions";
      this.pnlAsBuiltRevisions.Size = new Size(500, 68);
      this.pnlAsBuiltRevisions.TabIndex = 51;
      // 
      // lblAsBuiltRevisions
      // 
      this.lblAsBuiltRevisions.AutoSize = true;
      this.lblAsBuiltRevisions.Location = new Point(3, 3);
      this.lblAsBuiltRevisions.Name = "lblAsBuiltRevisions";
      this.lblAsBuiltRevisions.Size = new Size(99, 15);
      this.lblAsBuiltRevisions.TabIndex = 0;
      this.lblAsBuiltRevisions.Text = "As built revisions:";
      // 
      // ctlDisplayAllPublicIssueHistoryLines
      // 
      this.ctlDisplayAllPublicIssueHistoryLines.AutoSize = true;
      this.ctlDisplayAllPublicIssueHistoryLines.Checked = true;
      this.ctlDisplayAllPublicIssueHistoryLines.Location = new Point(6, 21);
      this.ctlDisplayAllPublicIssueHistoryLines.Name = "ctlDisplayAllPublicIssueHistoryLines";
      this.ctlDisplayAllPublicIssueHistoryLines.Size = new Size(209, 19);
      this.ctlDisplayAllPublicIssueHistoryLines.TabIndex = 1;
      this.ctlDisplayAllPublicIssueHistoryLines.TabStop = true;
      this.ctlDisplayAllPublicIssueHistoryLines.Text = "Display all public issue history lines";
      // 
      // ctlAsBuiltRevsDisplayAsBuiltOnly
      // 
      this.ctlAsBuiltRevsDisplayAsBuiltOnly.AutoSize = true;
      this.ctlAsBuiltRevsDisplayAsBuiltOnly.Location = new Point(6, 46);
      this.ctlAsBuiltRevsDisplayAsBuiltOnly.Name = "ctlAsBuiltRevsDisplayAsBuiltOnly";
      this.ctlAsBuiltRevsDisplayAsBuiltOnly.Size = new Size(174, 19);
      this.ctlAsBuiltRevsDisplayAsBuiltOnly.TabIndex = 2;
      this.ctlAsBuiltRevsDisplayAsBuiltOnly.Text = "Display as built revision only";
      this.ctlAsBuiltRevsDisplayAsBuiltOnly.UseVisualStyleBackColor = true;
      // 
      // ctlDrawingPlotNameFormat
      // 
      this.ctlDrawingPlotNameFormat.Location = new Point(0, 35);
      this.ctlDrawingPlotNameFormat.Name = "ctlDrawingPlotNameFormat";
      this.ctlDrawingPlotNameFormat.NameFormat = "";
      this.ctlDrawingPlotNameFormat.Size = new Size(590, 23);
      this.ctlDrawingPlotNameFormat.TabIndex = 1;
      // 
      // ctlDrawingNameFormat
      // 
      this.ctlDrawingNameFormat.Location = new Point(0, 6);
      this.ctlDrawingNameFormat.Name = "ctlDrawingNameFormat";
      this.ctlDrawingNameFormat.NameFormat = "";
      this.ctlDrawingNameFormat.Size = new Size(590, 23);
      this.ctlDrawingNameFormat.TabIndex = 0;
      // 
      // lblRevisionLettersToOmit
      // 
      this.lblRevisionLettersToOmit.AutoSize = true;
      this.lblRevisionLettersToOmit.Location = new Point(3, 736);
      this.lblRevisionLettersToOmit.Name = "lblRevisionLettersToOmit";
      this.lblRevisionLettersToOmit.Size = new Size(131, 15);
      this.lblRevisionLettersToOmit.TabIndex = 36;
      this.lblRevisionLettersToOmit.Text = "Revision letters to omit:";
      // 
      // txtRevisionLettersToOmit
      // 
      this.txtRevisionLettersToOmit.Location = new Point(150, 733);
      this.txtRevisionLettersToOmit.MaxLength = 25;
      this.txtRevisionLettersToOmit.Name = "txtRevisionLettersToOmit";
      this.txtRevisionLettersToOmit.Size = new Size(230, 23);
      this.txtRevisionLettersToOmit.TabIndex = 37;
      // 
      // lblWorkInProgressChar
      // 
      this.lblWorkInProgressChar.AutoSize = true;
      this.lblWorkInProgressChar.Location = new Point(3, 158);
      this.lblWorkInProgressChar.Name = "lblWorkInProgressChar";
      this.lblWorkInProgressChar.Size = new Size(99, 15);
      this.lblWorkInProgressChar.TabIndex = 9;
      this.lblWorkInProgressChar.Text = "Work in progress:";
      // 
      // lblCheckApprovedChar
      // 
      this.lblCheckApprovedChar.AutoSize = true;
      this.lblCheckApprovedChar.Location = new Point(3, 216);
      this.lblCheckApprovedChar.Name = "lblCheckApprovedChar";
      this.lblCheckApprovedChar.Size = new Size(96, 15);
      this.lblCheckApprovedChar.TabIndex = 13;
      this.lblCheckApprovedChar.Text = "Check approved:";
    }
  }
}
