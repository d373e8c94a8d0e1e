/*
 * A modal dialog that loads the related-file reviews of one document collection, shows them in a
 * filterable grid and lets the user set each row's review flag before saving or cancelling. The
 * static ShowDialog builds the form with the collection id, and OnLoad fetches the data, assigns
 * it to Collection, fills the count label and calls BindUI. BindUI opens an edit level and binds
 * the collection through bindObject with the search box. RebindUIAsync unbinds, then applies and
 * saves or cancels the edits, and rebinds only when asked and successful. Two buttons open the
 * current row's related file or its document file.
 */
using System;
using Csla;
using Csla.Windows;
using Dravidor.Windows.Csla;
using RalnoVel.TelriRex.DocumentManagement;
using System.Windows.Forms;
using System.Collections.Generic;
using Dravidor.Windows;
using Csla.Rules;
using System.Threading.Tasks;
using Dravidor.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
  /// <summary>
  /// Prompt user when file needs to be reviewed for document
  /// </summary>
  public class FormDocumentRelatedFileReviews : FormBaseEditCollection
  {
    // Fields
    private Guid m_documentCollectionId;
    /// <summary>
    /// Holds the collection fetched in OnLoad; it is read only there, while later code reaches the
    /// data through Collection.
    /// </summary>
    private DocumentRelatedFileReviews m_instance;
    private Dravidor.Windows.GridSelectable grid;
    private LblLabel lblCount;
    private Panel pnlSearchBox;
    private SearchBox searchBox;
    private Panel pnlGrid;
    private BtnButton btnOpenDocument;
    private BtnButton btnOpenRelatedFile;
    private DataGridViewCheckBoxColumn colIsReviewRequired;
    private DataGridViewTextBoxColumn colCategory;
    private DataGridViewTextBoxColumn colCode;
    private DataGridViewTextBoxColumn colFilePath;
    private DataGridViewTextBoxColumn colNumber;
    private DataGridViewTextBoxColumn colAlternativeNumber;
    private DataGridViewTextBoxColumn colRevisionCode;
    private DataGridViewTextBoxColumn colTitle1;
    private DataGridViewTextBoxColumn colTitle2;
    private DataGridViewTextBoxColumn colTitle3;
    private DataGridViewTextBoxColumn colTitle4;
    private DataGridViewTextBoxColumn colRevisionDescription;
    private DataGridViewTextBoxColumn colRevisionDate;
    private DataGridViewTextBoxColumn colRevisionStatus;
    private DataGridViewTextBoxColumn colRevisionFilePath;
    private Panel pnlButtonsRelatedFiles;
    /// <summary>
    /// Replaced on every BindUI call with the list that bindObject returns, and the filter and sort
    /// handlers are attached to each new list.
    /// </summary>
    private FilterableBindingList<DocumentRelatedFileReview> m_filtered = null;
    private FilterableBindingList<DocumentRelatedFileReview> m_oldFiltered = null;
    private System.ComponentModel.IContainer components = null;


    /// <summary>
    /// Initializes a new instance of the <see cref="FormDocumentRelatedFileReviews" /> class.
    /// </summary>
    protected FormDocumentRelatedFileReviews()
    {
      // Must come first: grid and the other controls passed to the calls below are created here
      // and are null before it runs.
      InitializeComponent();

      HidePnlButtonsNewDelete();

      SetGrid(grid);

      // The review flag column is the one the grid treats as its selection column.
      grid.SetSelectedColumn(colIsReviewRequired);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FormDocumentRelatedFileReviews" /> class.
    /// </summary>
    public FormDocumentRelatedFileReviews(Guid documentCollectionId)
      : this()
    {
      // Only the id is stored; the fetch waits until OnLoad, so constructing the form never
      // touches the data layer.
      m_documentCollectionId = documentCollectionId;
    }

    public override string HelpKeyword
    {
      get { return "review-related-files"; }
    }

    public static System.Windows.Forms.DialogResult ShowDialog(Guid documentCollectionId)
    {
      // The form is shown modally and the caller receives only the dialog result.
      FormDocumentRelatedFileReviews form = new FormDocumentRelatedFileReviews(documentCollectionId);

      return form.ShowDialog();
    }

    // Methods
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      try
      {
        // If loading fails the error is shown and the form closes before Collection is set, so
        // BindUI never runs without data.
        m_instance = DocumentRelatedFileReviews.GetDocumentRelatedFileReviews(m_documentCollectionId);
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(ex);

        Close();

        return;
      }

      Collection = m_instance;

      // lblCount.Text holds a "{0}" pattern from the designer; formatting it a second time would
      // find no placeholder, so this must run once per form.
      lblCount.Text = string.Format(lblCount.Text, m_instance.Count);

      // BindUI reads DocumentRelatedFileReviews, which casts Collection, so Collection must be
      // assigned before this call.
      BindUI();
    }

    #region Form/Data Integration Methods
    // Properties
    /// <summary>
    /// Gets or sets the DocumentRelatedFileReviews object to bind the Windows form to.
    /// </summary>
    /// <value>
    /// The <see cref="DocumentRelatedFileReviews" /> collection object that contains the data being edited on the Windows Form.
    /// </value>
    public DocumentRelatedFileReviews DocumentRelatedFileReviews
    {
      // A direct cast, so a Collection of another type throws here rather than returning null.
      get { return (DocumentRelatedFileReviews)Collection; }
    }

    private DocumentRelatedFileReview Current
    {
      // Returns null when there is no current item or it is not a review, and both open handlers
      // check for that.
      get { return bindObject.Current as DocumentRelatedFileReview; }
    }

    protected override void BindUI()
    {
      var dataSource = DocumentRelatedFileReviews;

      // BeginEdit opens an edit level that RebindUIAsync closes with ApplyEdit on save or
      // CancelEdit on cancel.
      dataSource.BeginEdit();

      // The returned filtered list is what the grid shows, so row order and visibility follow the
      // search box and sort, not the collection order.
      m_filtered = bindObject.BindUI<DocumentRelatedFileReview>(dataSource, DocumentRelatedFileReview.CategoryProperty, grid, searchBox);

      // Filter and sort changes share one handler, so both commit pending edits the same way.
      m_filtered.FilterChanging += new EventHandler(OnFilterOrSortChanging);
      m_filtered.SortChanging += new EventHandler(OnFilterOrSortChanging);
    }

    /// <summary>
    /// Pending cell edits are committed before the filter or sort changes, so a changed review flag
    /// is not lost when its row moves or is hidden.
    /// </summary>
    private void OnFilterOrSortChanging(object sender, EventArgs e)
    {
      bindObject.EndEdit();
    }

    /// <summary>
    /// Virtual hooks used by RebindUIAsync, so a derived form can change how list events and resets
    /// are handled.
    /// </summary>
    protected virtual void DisableListChangedEvents()
    {
      bindObject.RaiseListChangedEvents = false;
    }

    protected virtual void EnableListChangedEvents()
    {
      bindObject.RaiseListChangedEvents = true;
    }

    protected virtual void ResetBindingSources()
    {
      bindObject.ResetBindings(false);
    }

    protected async override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
    {
      // Stays false unless the save succeeds or the cancel runs, and it becomes the method's
      // result.
      bool completed = false;

      // List changed events stay off while unbinding, saving and rebinding, so the grid does not
      // redraw against a half-replaced collection.
      DisableListChangedEvents();

      try
      {
        // Only when rebinding is the current filtered list kept; a plain save or cancel passes
        // null, so nothing of the old filter or sort is held.
        m_oldFiltered = rebind ? bindObject.DataSource as FilterableBindingList<DocumentRelatedFileReview> : null;

        // The grid is unbound before ApplyEdit or CancelEdit, so the edit level is closed while
        // nothing is bound to the collection.
        bindObject.Unbind(saveObject);

        if (saveObject)
        {
          // ApplyEdit commits the edit level opened by BeginEdit in BindUI before saving.
          Collection.ApplyEdit();

          try
          {
            // The cast collection is taken before the save, and the saved result then replaces
            // Collection.
            var DocumentRelatedFileReviews = this.DocumentRelatedFileReviews;

            // SaveAsync returns a new object, so Collection must be reassigned; the old one is not
            // used after this.
            Collection = await DocumentRelatedFileReviews.SaveAsync();

            completed = true;
          }
          catch (Exception ex)
          {
            // A failed save is reported here and completed stays false, so the method returns
            // false and skips the rebind.
            FormMessage.ShowError(ex);
          }
        }
        else
        {
          // CancelEdit rolls back every change made since BeginEdit in BindUI, including the
          // review flags.
          Collection.CancelEdit();

          completed = true;
        }
      }
      finally
      {
        // BindUI runs again only when rebinding and the save or cancel completed; after a failed
        // save the form stays unbound rather than binding a collection in an unknown state.
        if (rebind & completed) BindUI();

        // List changed events are turned back on before the reset, or ResetBindings would refresh
        // nothing; this runs in finally, so a thrown save cannot leave them off.
        EnableListChangedEvents();

        // The reset runs only after a fresh BindUI, so it refreshes the grid against the new list.
        if (rebind & completed) ResetBindingSources();
      }

      return completed;
    }
    #endregion

    private void OpenRelatedFile(object sender, EventArgs e)
    {
      var current = Current;

      // With no current row the button does nothing; ProcessHelper.TryOpen is given the related
      // file path, while OpenDocument gives the revision file path.
      if (current == null) return;

      ProcessHelper.TryOpen(current.FilePath);
    }

    private void OpenDocument(object sender, EventArgs e)
    {
      var current = Current;

      if (current == null) return;

      ProcessHelper.TryOpen(current.RevisionFilePath);
    }

    protected override void Dispose(bool disposing)
    {
      // Components are disposed only when disposing is true, the explicit Dispose path, before the
      // base form cleans up its own members.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: columns are not generated, so the grid shows only the listed ones; every
    /// column but the review flag is read-only, making it the sole editable cell; and lblCount
    /// starts as the pattern "Items: {0}" that OnLoad formats with the count, e.g. 12 rows gives
    /// "Items: 12".
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.grid = new Dravidor.Windows.GridSelectable();
      this.colIsReviewRequired = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.colCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colAlternativeNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colRevisionCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colTitle1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colTitle2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colTitle3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colTitle4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colRevisionDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colRevisionDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colRevisionStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colRevisionFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.lblCount = new System.Windows.Forms.LblLabel();
      this.btnOpenDocument = new System.Windows.Forms.BtnButton();
      this.btnOpenRelatedFile = new System.Windows.Forms.BtnButton();
      this.pnlSearchBox = new System.Windows.Forms.Panel();
      this.searchBox = new Dravidor.Windows.SearchBox();
      this.pnlGrid = new System.Windows.Forms.Panel();
      this.pnlButtonsRelatedFiles = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
      this.pnlButtons1.SuspendLayout();
      this.pnlMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
      this.pnlSearchBox.SuspendLayout();
      this.pnlGrid.SuspendLayout();
      this.pnlButtonsRelatedFiles.SuspendLayout();
      this.SuspendLayout();
      // 
      // bindObject
      // 
      this.bindObject.DataSource = typeof(RalnoVel.TelriRex.DocumentManagement.DocumentRelatedFileReview);
      // 
      // pnlButtons1
      // 
      this.pnlButtons1.Controls.Add(this.pnlButtonsRelatedFiles);
      this.pnlButtons1.Controls.Add(this.pnlSearchBox);
      this.pnlButtons1.Size = new System.Drawing.Size(784, 38);
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.pnlGrid);
      this.pnlMain.Size = new System.Drawing.Size(784, 526);
      this.pnlMain.Controls.SetChildIndex(this.pnlGrid, 0);
      // 
      // pnlBottomBaseDialog
      // 
      this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
      this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
      // 
      // grid
      // 
      this.grid.AutoGenerateColumns = false;
      this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIsReviewRequired,
            this.colCategory,
            this.colCode,
            this.colFilePath,
            this.colNumber,
            this.colAlternativeNumber,
            this.colRevisionCode,
            this.colTitle1,
            this.colTitle2,
            this.colTitle3,
            this.colTitle4,
            this.colRevisionDescription,
            this.colRevisionDate,
            this.colRevisionStatus,
            this.colRevisionFilePath});
      this.grid.DataPropertyName = "Selected";
      this.grid.DataSource = this.bindObject;
      this.grid.DisplaySelectedColumnIcon = false;
      this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grid.Location = new System.Drawing.Point(12, 0);
      this.grid.MultiSelect = true;
      this.grid.Name = "grid";
      this.grid.ReadOnly = false;
      this.grid.Size = new System.Drawing.Size(760, 482);
      this.grid.TabIndex = 0;
      // 
      // colIsReviewRequired
      // 
      this.colIsReviewRequired.DataPropertyName = "IsReviewRequired";
      this.colIsReviewRequired.HeaderText = "Review required";
      this.colIsReviewRequired.Name = "colIsReviewRequired";
      this.colIsReviewRequired.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.colIsReviewRequired.Width = 116;
      // 
      // colCategory
      // 
      this.colCategory.DataPropertyName = "Category";
      this.colCategory.HeaderText = "Category";
      this.colCategory.Name = "colCategory";
      this.colCategory.ReadOnly = true;
      this.colCategory.Width = 80;
      // 
      // colCode
      // 
      this.colCode.DataPropertyName = "Code";
      this.colCode.HeaderText = "Related file code";
      this.colCode.Name = "colCode";
      this.colCode.ReadOnly = true;
      this.colCode.Width = 119;
      // 
      // colFilePath
      // 
      this.colFilePath.DataPropertyName = "FilePath";
      this.colFilePath.HeaderText = "Related file name";
      this.colFilePath.Name = "colFilePath";
      this.colFilePath.ReadOnly = true;
      this.colFilePath.Width = 123;
      // 
      // colNumber
      // 
      this.colNumber.DataPropertyName = "Number";
      this.colNumber.HeaderText = "Number";
      this.colNumber.Name = "colNumber";
      this.colNumber.ReadOnly = true;
      this.colNumber.Width = 76;
      // 
      // colAlternativeNumber
      // 
      this.colAlternativeNumber.DataPropertyName = "AlternativeNumber";
      this.colAlternativeNumber.HeaderText = "Alt #";
      this.colAlternativeNumber.Name = "colAlternativeNumber";
      this.colAlternativeNumber.ReadOnly = true;
      this.colAlternativeNumber.ToolTipText = "Alternative number";
      // 
      // colRevisionCode
      // 
      this.colRevisionCode.DataPropertyName = "RevisionCode";
      this.colRevisionCode.HeaderText = "Rev";
      this.colRevisionCode.Name = "colRevisionCode";
      this.colRevisionCode.ReadOnly = true;
      this.colRevisionCode.Width = 51;
      // 
      // colTitle1
      // 
      this.colTitle1.DataPropertyName = "Title1";
      this.colTitle1.HeaderText = "Title 1";
      this.colTitle1.Name = "colTitle1";
      this.colTitle1.ReadOnly = true;
      this.colTitle1.Width = 64;
      // 
      // colTitle2
      // 
      this.colTitle2.DataPropertyName = "Title2";
      this.colTitle2.HeaderText = "Title 2";
      this.colTitle2.Name = "colTitle2";
      this.colTitle2.ReadOnly = true;
      this.colTitle2.Width = 64;
      // 
      // colTitle3
      // 
      this.colTitle3.DataPropertyName = "Title3";
      this.colTitle3.HeaderText = "Title 3";
      this.colTitle3.Name = "colTitle3";
      this.colTitle3.ReadOnly = true;
      this.colTitle3.Width = 64;
      // 
      // colTitle4
      // 
      this.colTitle4.DataPropertyName = "Title4";
      this.colTitle4.HeaderText = "Title 4";
      this.colTitle4.Name = "colTitle4";
      this.colTitle4.ReadOnly = true;
      this.colTitle4.Width = 64;
      // 
      // colRevisionDescription
      // 
      this.colRevisionDescription.DataPropertyName = "RevisionDescription";
      this.colRevisionDescription.HeaderText = "Description";
      this.colRevisionDescription.Name = "colRevisionDescription";
      this.colRevisionDescription.ReadOnly = true;
      this.colRevisionDescription.Width = 92;
      // 
      // colRevisionDate
      // 
      this.colRevisionDate.DataPropertyName = "RevisionDate";
      this.colRevisionDate.HeaderText = "Date";
      this.colRevisionDate.Name = "colRevisionDate";
      this.colRevisionDate.ReadOnly = true;
      this.colRevisionDate.Width = 56;
      // 
      // colRevisionStatus
      // 
      this.colRevisionStatus.DataPropertyName = "RevisionStatus";
      this.colRevisionStatus.HeaderText = "Status";
      this.colRevisionStatus.Name = "colRevisionStatus";
      this.colRevisionStatus.ReadOnly = true;
      this.colRevisionStatus.Width = 64;
      // 
      // colRevisionFilePath
      // 
      this.colRevisionFilePath.DataPropertyName = "RevisionFilePath";
      this.colRevisionFilePath.HeaderText = "Document file name";
      this.colRevisionFilePath.Name = "colRevisionFilePath";
      this.colRevisionFilePath.ReadOnly = true;
      this.colRevisionFilePath.Width = 140;
      // 
      // lblCount
      // 
      this.lblCount.AutoSize = true;
      this.lblCount.ForeColor = System.Drawing.SystemColors.GrayText;
      this.lblCount.Location = new System.Drawing.Point(9, 4);
      this.lblCount.Name = "lblCount";
      this.lblCount.Size = new System.Drawing.Size(56, 15);
      this.lblCount.TabIndex = 104;
      this.lblCount.Text = "Items: {0}";
      // 
      // btnOpenDocument
      // 
      this.btnOpenDocument.Location = new System.Drawing.Point(138, 12);
      this.btnOpenDocument.Name = "btnOpenDocument";
      this.btnOpenDocument.Size = new System.Drawing.Size(120, 23);
      this.btnOpenDocument.TabIndex = 1;
      this.btnOpenDocument.Text = "Open document";
      this.btnOpenDocument.UseVisualStyleBackColor = true;
      this.btnOpenDocument.Click += new System.EventHandler(this.OpenDocument);
      // 
      // btnOpenRelatedFile
      // 
      this.btnOpenRelatedFile.Location = new System.Drawing.Point(12, 12);
      this.btnOpenRelatedFile.Name = "btnOpenRelatedFile";
      this.btnOpenRelatedFile.Size = new System.Drawing.Size(120, 23);
      this.btnOpenRelatedFile.TabIndex = 0;
      this.btnOpenRelatedFile.Text = "Open related file";
      this.btnOpenRelatedFile.UseVisualStyleBackColor = true;
      this.btnOpenRelatedFile.Click += new System.EventHandler(this.OpenRelatedFile);
      // 
      // pnlSearchBox
      // 
      this.pnlSearchBox.Controls.Add(this.searchBox);
      this.pnlSearchBox.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlSearchBox.Location = new System.Drawing.Point(542, 0);
      this.pnlSearchBox.Name = "pnlSearchBox";
      this.pnlSearchBox.Size = new System.Drawing.Size(242, 38);
      this.pnlSearchBox.TabIndex = 10;
      // 
      // searchBox
      // 
      this.searchBox.BackColor = System.Drawing.Color.Transparent;
      this.searchBox.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.searchBox.Location = new System.Drawing.Point(0, 12);
      this.searchBox.MinimumSize = new System.Drawing.Size(230, 23);
      this.searchBox.Name = "searchBox";
      this.searchBox.Size = new System.Drawing.Size(230, 23);
      this.searchBox.TabIndex = 0;
      // 
      // pnlGrid
      // 
      this.pnlGrid.Controls.Add(this.grid);
      this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlGrid.Location = new System.Drawing.Point(0, 38);
      this.pnlGrid.Name = "pnlGrid";
      this.pnlGrid.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
      this.pnlGrid.Size = new System.Drawing.Size(784, 488);
      this.pnlGrid.TabIndex = 1;
      // 
      // pnlButtonsRelatedFiles
      // 
      this.pnlButtonsRelatedFiles.Controls.Add(this.btnOpenDocument);
      this.pnlButtonsRelatedFiles.Controls.Add(this.btnOpenRelatedFile);
      this.pnlButtonsRelatedFiles.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnlButtonsRelatedFiles.Location = new System.Drawing.Point(162, 0);
      this.pnlButtonsRelatedFiles.Name = "pnlButtonsRelatedFiles";
      this.pnlButtonsRelatedFiles.Size = new System.Drawing.Size(270, 38);
      this.pnlButtonsRelatedFiles.TabIndex = 11;
      // 
      // FormDocumentRelatedFileReviews
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(784, 561);
      this.Name = "FormDocumentRelatedFileReviews";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Review Related Files";
      ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
      this.pnlButtons1.ResumeLayout(false);
      this.pnlMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
      this.pnlSearchBox.ResumeLayout(false);
      this.pnlGrid.ResumeLayout(false);
      this.pnlButtonsRelatedFiles.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
