/*
 * Two job pickers. FormJobSelect loads a project's jobs once it is shown and returns one job
 * through Selected, chosen with OK or with a left double-click on a row. FormJobsSelect is given a
 * ready JobList and shows it through a filtered view with a Selected tick column, so several jobs
 * can be chosen. It can also show one extra checkbox, whose state the caller reads from
 * IsOptionChecked. When shown, it sizes itself to the grid and to that checkbox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
  public class FormJobSelect : Dravidor.Windows.Csla.FormBaseDialogSelect
  {
    /// <summary>
    /// The project whose jobs OnShown loads. Only the public constructor sets it.
    /// </summary>
    private Guid m_projectId;
    private DataGridViewTextBoxColumn colNumber;
    private DataGridViewTextBoxColumn colName;
    private DataGridViewTextBoxColumn colInternalName;
    private Grid grid;
    private IContainer components = null;

    /// <summary>
    /// Columns are added after InitializeComponent has created the grid. SetGrid then hands that
    /// grid to the base dialog.
    /// </summary>
    protected FormJobSelect()
    {
      this.InitializeComponent();
      this.SetUpGridColumns();
      this.SetGrid(this.grid);
    }

    public FormJobSelect(Guid projectId)
      : this()
    {
      this.m_projectId = projectId;
    }

    protected override async void OnShown(EventArgs e)
    {
      base.OnShown(e);
      // Skips data loading in the designer.
      if (this.DesignMode)
        return;
      // BeforeLoading and AfterLoading are called as a pair with the same argument.
      this.BeforeLoading(true);
      try
      {
        // On a load failure the error is shown and the dialog closes. AfterLoading still runs in
        // the finally block.
        this.BindUI<JobInfo>(await JobList.GetListAsync(this.m_projectId));
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(ex);
        this.Close();
      }
      finally
      {
        this.AfterLoading(true);
      }
    }

    /// <summary>
    /// Rows are first sorted and filtered by job number.
    /// </summary>
    protected override Csla.Core.IPropertyInfo DefaultSortAndFilterProperty
    {
      get
      {
        return JobInfo.NumberProperty;
      }
    }

    public JobInfo Selected
    {
      get
      {
        // Null when there is no current row.
        return this.bindList.Current as JobInfo;
      }
    }

    private void OnGridCellMouseDoubleClick(
      object sender,
      DataGridViewCellMouseEventArgs e)
    {
      // Ignores other buttons and header or non-data rows, so only a left double-click on a job
      // confirms.
      if (!e.IsMouseButtonLeftAndRowIndexData())
        return;
      // OKAsync is started without being awaited, so this handler returns at once.
      this.OKAsync();
    }

    private void SetUpGridColumns()
    {
      ((ISupportInitialize) this.grid).BeginInit();
      // Each column binds one JobInfo property, and the order of these calls sets the column
      // order, with number leftmost.
      this.colNumber = this.grid.AddTextBoxColumn(JobInfo.NumberProperty, true, null, null);
      this.colName = this.grid.AddTextBoxColumn(JobInfo.NameProperty, true, null, null);
      this.colInternalName = this.grid.AddTextBoxColumn(JobInfo.InternalNameProperty, true, null, null);
      // Only the three columns added above are shown.
      this.grid.AutoGenerateColumns = false;
      this.grid.DataSource = this.bindList;
      ((ISupportInitialize) this.grid).EndInit();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.grid = new Grid();
      ((ISupportInitialize) this.bindList).BeginInit();
      this.pnlMain.SuspendLayout();
      ((ISupportInitialize) this.grid).BeginInit();
      this.SuspendLayout();
      this.pnlMain.Controls.Add(this.grid);
      this.pnlMain.Padding = new Padding(12, 12, 12, 6);
      this.pnlMain.Size = new Size(624, 406);
      this.pnlBottomBaseDialog.Location = new Point(0, 406);
      this.pnlBottomBaseDialog.Size = new Size(624, 35);
      this.grid.Dock = DockStyle.Fill;
      this.grid.Location = new Point(12, 12);
      this.grid.Name = "grid";
      this.grid.Size = new Size(600, 388);
      this.grid.TabIndex = 0;
      this.grid.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.OnGridCellMouseDoubleClick);
      this.AutoScaleDimensions = new SizeF(7f, 15f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(624, 441);
      this.Name = "FormJobSelect";
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Select Job";
      ((ISupportInitialize) this.bindList).EndInit();
      this.pnlMain.ResumeLayout(false);
      ((ISupportInitialize) this.grid).EndInit();
      this.ResumeLayout(false);
    }
  }
}

namespace RalnoVel.TelriRex.WindowsUI
{
  public class FormJobsSelect : FormBaseDialogLightweight
  {
    private BindingSource bindList;
    private GridSelectable grid;
    private ChkCheckBox chkOption;
    private DataGridViewCheckBoxColumn colSelected;
    private DataGridViewTextBoxColumn numberDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn internalNameDataGridViewTextBoxColumn;
    private Panel pnlOption;
    private IContainer components = null;

    protected FormJobsSelect()
    {
      this.InitializeComponent();
      this.SubscribeLostFocusCompletely();
    }

    /// <summary>
    /// JobList keeps the list exactly as passed, while the grid shows only the filtered view built
    /// over it.
    /// </summary>
    public FormJobsSelect(JobList jobList)
      : this()
    {
      this.JobList = jobList;
      // The grid shows a filtered view over the given list, not the list itself.
      this.bindList.DataSource = this.grid.CreateFilter<JobInfo>(jobList);
    }

    public FormJobsSelect(JobList jobList, string optionText, bool isOptionChecked)
      : this(jobList)
    {
      // With null or empty text the option panel stays hidden and isOptionChecked is ignored, so
      // IsOptionChecked keeps the checkbox default.
      if (string.IsNullOrEmpty(optionText))
        return;
      this.chkOption.Checked = isOptionChecked;
      this.chkOption.Text = optionText;
      this.pnlOption.Visible = true;
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      // The form is sized to fit the grid, with the width of the bottom buttons passed in. One
      // extra row height is then added.
      int widthByCustomControls = this.GetOKCancelApplyWidth(true);
      this.AutoSizeToFitGrid(this.grid, widthByCustomControls, true);
      this.Height = this.Height + this.grid.RowTemplate.Height;
      // A child reports Visible false while its hidden parent panel is hidden, so this passes only
      // when option text was given.
      if (!this.chkOption.Visible)
        return;
      // Width that keeps the checkbox's left margin on its right too. For example, X = 6 and width
      // 71 give 83. The form only ever grows to this; it never shrinks.
      int requiredWidth = (this.chkOption.Location.X * 2) + this.chkOption.Width;
      if (this.Width >= requiredWidth)
        return;
      this.Width = requiredWidth;
    }

    /// <summary>
    /// Set once in the constructor to the caller's own list.
    /// </summary>
    public JobList JobList { get; private set; }

    public bool IsOptionChecked
    {
      get
      {
        return this.chkOption.Checked;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// chkOption sits in pnlOption, which is docked at the bottom and hidden until option text is
    /// given. The SetChildIndex calls leave pnlMain in front, then pnlOption, then the bottom bar,
    /// so the bar docks first and pnlOption sits just above it.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      this.bindList = new BindingSource(this.components);
      this.grid = new GridSelectable();
      this.colSelected = new DataGridViewCheckBoxColumn();
      this.numberDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
      this.nameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
      this.internalNameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
      this.chkOption = new ChkCheckBox();
      this.pnlOption = new Panel();
      this.pnlMain.SuspendLayout();
      ((ISupportInitialize) this.bindList).BeginInit();
      ((ISupportInitialize) this.grid).BeginInit();
      this.pnlOption.SuspendLayout();
      this.SuspendLayout();
      this.pnlMain.Controls.Add(this.grid);
      this.pnlMain.Padding = new Padding(6);
      this.pnlMain.Size = new Size(638, 424);
      this.pnlBottomBaseDialog.Location = new Point(0, 449);
      this.pnlBottomBaseDialog.Size = new Size(638, 29);
      this.bindList.DataSource = typeof (JobList);
      this.grid.AutoGenerateColumns = false;
      this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.grid.ColumnHeadersVisible = false;
      this.grid.Columns.AddRange(new DataGridViewColumn[4]{ this.colSelected, this.numberDataGridViewTextBoxColumn, this.nameDataGridViewTextBoxColumn, this.internalNameDataGridViewTextBoxColumn });
      this.grid.DataPropertyName = "Selected";
      this.grid.DataSource = this.bindList;
      this.grid.Dock = DockStyle.Fill;
      this.grid.Location = new Point(6, 6);
      this.grid.MultiSelect = true;
      this.grid.Name = "grid";
      this.grid.Size = new Size(626, 412);
      this.grid.SuppressEnterKey = true;
      this.grid.TabIndex = 1;
      this.colSelected.DataPropertyName = "Selected";
      this.colSelected.Name = "colSelected";
      this.colSelected.ReadOnly = true;
      this.colSelected.ToolTipText = "Click for more options";
      this.colSelected.Width = 40;
      this.numberDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      this.numberDataGridViewTextBoxColumn.DataPropertyName = "Number";
      this.numberDataGridViewTextBoxColumn.HeaderText = "Number";
      this.numberDataGridViewTextBoxColumn.Name = "numberDataGridViewTextBoxColumn";
      this.numberDataGridViewTextBoxColumn.ReadOnly = true;
      this.numberDataGridViewTextBoxColumn.Width = 5;
      this.nameDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
      this.nameDataGridViewTextBoxColumn.HeaderText = "Name";
      this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
      this.nameDataGridViewTextBoxColumn.ReadOnly = true;
      this.nameDataGridViewTextBoxColumn.Width = 5;
      this.internalNameDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      this.internalNameDataGridViewTextBoxColumn.DataPropertyName = "InternalName";
      this.internalNameDataGridViewTextBoxColumn.HeaderText = "InternalName";
      this.internalNameDataGridViewTextBoxColumn.Name = "internalNameDataGridViewTextBoxColumn";
      this.internalNameDataGridViewTextBoxColumn.ReadOnly = true;
      this.internalNameDataGridViewTextBoxColumn.Width = 5;
      this.chkOption.AutoSize = true;
      this.chkOption.Location = new Point(6, 0);
      this.chkOption.Name = "chkOption";
      this.chkOption.Size = new Size(71, 19);
      this.chkOption.TabIndex = 0;
      this.chkOption.Text = "(Option)";
      this.chkOption.UseVisualStyleBackColor = true;
      this.pnlOption.Controls.Add(this.chkOption);
      this.pnlOption.Dock = DockStyle.Bottom;
      this.pnlOption.Location = new Point(0, 424);
      this.pnlOption.Name = "pnlOption";
      this.pnlOption.Size = new Size(638, 25);
      this.pnlOption.TabIndex = 1;
      this.pnlOption.Visible = false;
      this.AutoScaleDimensions = new SizeF(7f, 15f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(638, 478);
      this.Controls.Add(this.pnlOption);
      this.Name = "FormJobsSelect";
      this.OKOnEnterKeyUp = true;
      this.Controls.SetChildIndex(this.pnlBottomBaseDialog, 0);
      this.Controls.SetChildIndex(this.pnlOption, 0);
      this.Controls.SetChildIndex(this.pnlMain, 0);
      this.pnlMain.ResumeLayout(false);
      ((ISupportInitialize) this.bindList).EndInit();
      ((ISupportInitialize) this.grid).EndInit();
      this.pnlOption.ResumeLayout(false);
      this.pnlOption.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
