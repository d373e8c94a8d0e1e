/*
 * Shows a dialog where the user picks roles from a grid. The role list loads asynchronously once
 * the form is shown. The constructor creates the controls and defines the grid columns, all bound
 * through bindList, so the grid already has its columns before any data arrives. After loading,
 * the requested ids are ticked and the list is bound with a name search. Callers read SelectedRole
 * for the current row, or SelectedRoleInfos for the ticked rows, which needs a finished load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading.Tasks;
using Csla;
using Csla.Core;
using Csla.Core.FieldManager;
using Csla.Rules;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Business.Csla;
using Dravidor.Windows.Csla;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
  /// <summary>
  /// Dialog for picking roles from a searchable grid, in single or multi select mode, with ticked
  /// rows read back from the loaded list.
  /// </summary>
  public class FormRoleSelect : FormBaseDialog
  {
    private DataGridViewCheckBoxColumn colSelected;
    private DataGridViewTextBoxColumn colName;
    private DataGridViewTextBoxColumn colNotes;
    private System.Windows.Forms.Panel pnlTop;
    private System.Windows.Forms.Panel pnlSearchBox;
    private Dravidor.Windows.SearchBox searchBox;
    private System.Windows.Forms.Panel pnlGrid;
    private Dravidor.Windows.GridSelectable grid;
    private BindingSource bindList;
    private System.Windows.Forms.ChkCheckBox chkSelectAll;

    /// <summary>
    /// Kept until the load runs; null means no row starts ticked.
    /// </summary>
    private Guid[] m_idsToSelect = null;

    /// <summary>
    /// Stays null until RoleList.GetListAsync returns in TryLoadRoleListAsync.
    /// </summary>
    private RoleList m_roleList = null;

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// InitializeComponent must run first, because the calls after it use the grid, bindList and
    /// chkSelectAll that it creates.
    /// </summary>
    protected FormRoleSelect()
    {
      InitializeComponent();
      this.SetGrid(grid);
      SetUpGridColumns();
      grid.SetChkSelectAll(chkSelectAll);
    }

    /// <summary>
    /// idsToSelect marks roles as ticked once the list loads; ids not found in the list are
    /// ignored.
    /// </summary>
    public FormRoleSelect(bool allowMultiSelect, Guid[] idsToSelect = null)
      : this()
    {
      // In single select mode a left double click on a data row confirms the dialog.
      if (!allowMultiSelect)
      {
        grid.DisableMultiSelect();
        grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
      }

      m_idsToSelect = idsToSelect;
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      grid.Focus();
#pragma warning disable CS4014
      // Not awaited so the form shows at once; load errors are handled inside the method, not by
      // the caller.
      TryLoadRoleListAsync();
#pragma warning restore CS4014
    }

    private async Task TryLoadRoleListAsync()
    {
      try
      {
        m_roleList = await RoleList.GetListAsync(null);

        // Ticks are set before binding so the grid shows them on first paint.
        if (m_idsToSelect != null)
        {
          foreach (var id in m_idsToSelect)
          {
            // Ids missing from the list give null and are skipped; a repeated id just sets
            // Selected to true again.
            RoleInfo? info = m_roleList.GetRoleInfo(id);
            if (info != null) info.Selected = true;
          }
        }

        bindList.BindUI(m_roleList, RoleInfo.NameProperty, grid, searchBox);
        grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
      }
      catch (Exception ex)
      {
        // If GetListAsync throws, m_roleList stays null and the grid keeps its columns but shows
        // no rows.
        UIHelper.ShowLoadFailedMessage(StringsCtb.Roles, ex);
      }
    }

    /// <summary>
    /// Null when the binding source has no current row.
    /// </summary>
    public RoleInfo? SelectedRole
    {
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:Avoid dead conditional code", Justification = "bindList.Current can be null")]
      get { return bindList.Current as RoleInfo; }
    }

    /// <summary>
    /// Throws if read before the role list has loaded or after a failed load, because m_roleList is
    /// still null then.
    /// </summary>
    public RoleInfo[] SelectedRoleInfos => m_roleList.GetSelectedItems();

    private void OnGridCellMouseDoubleClick(object? sender, DataGridViewCellMouseEventArgs e)
    {
      // Ignores other mouse buttons and clicks outside data rows, such as the header row.
      if (!e.IsMouseButtonLeftAndRowIndexData()) return;
      OKAsync();
    }

    private void SetUpGridColumns()
    {
      // Columns are added between BeginInit and EndInit, and auto generation is turned off so only
      // these columns appear.
      grid.BeginInit();

      colSelected = grid.AddSelectedColumn(SelectableReadOnlyBase<RoleInfo>.SelectedProperty);
      colName = grid.AddTextBoxColumn(RoleInfo.NameProperty);
      colNotes = grid.AddTextBoxColumn(RoleInfo.NotesProperty);

      grid.AddBlankFillColumn();

      grid.AutoGenerateColumns = false;
      grid.DataSource = bindList;

      grid.EndInit();
    }

    protected override void Dispose(bool disposing)
    {
      // bindList was created inside components, so disposing the container also releases the
      // binding source.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: a top panel with the select-all box on the left and a right-docked search
    /// box, above a fill-docked grid panel. Layout is suspended while the controls are set up and
    /// resumed at the end.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.pnlTop = new System.Windows.Forms.Panel();
      this.pnlSearchBox = new System.Windows.Forms.Panel();
      this.searchBox = new Dravidor.Windows.SearchBox();
      this.pnlGrid = new System.Windows.Forms.Panel();
      this.grid = new Dravidor.Windows.GridSelectable();
      this.bindList = new System.Windows.Forms.BindingSource(this.components);
      this.chkSelectAll = new System.Windows.Forms.ChkCheckBox();
      this.pnlMain.SuspendLayout();
      this.pnlTop.SuspendLayout();
      this.pnlSearchBox.SuspendLayout();
      this.pnlGrid.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.pnlGrid);
      this.pnlMain.Controls.Add(this.pnlTop);
      // 
      // pnlTop
      // 
      this.pnlTop.Controls.Add(this.chkSelectAll);
      this.pnlTop.Controls.Add(this.pnlSearchBox);
      this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTop.Location = new System.Drawing.Point(0, 0);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Size = new System.Drawing.Size(624, 38);
      this.pnlTop.TabIndex = 3;
      // 
      // pnlSearchBox
      // 
      this.pnlSearchBox.Controls.Add(this.searchBox);
      this.pnlSearchBox.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlSearchBox.Location = new System.Drawing.Point(382, 0);
      this.pnlSearchBox.Name = "pnlSearchBox";
      this.pnlSearchBox.Size = new System.Drawing.Size(242, 38);
      this.pnlSearchBox.TabIndex = 1;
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
      this.pnlGrid.Size = new System.Drawing.Size(624, 368);
      this.pnlGrid.TabIndex = 4;
      // 
      // grid
      // 
      this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.grid.DataPropertyName = "Selected";
      this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grid.Location = new System.Drawing.Point(12, 0);
      this.grid.MultiSelect = true;
      this.grid.Name = "grid";
      this.grid.Size = new System.Drawing.Size(600, 362);
      this.grid.SuppressEnterKey = true;
      this.grid.TabIndex = 0;
      // 
      // bindList
      // 
      this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.RoleInfo);
      // 
      // chkSelectAll
      // 
      this.chkSelectAll.AutoSize = true;
      this.chkSelectAll.FlatAppearance.BorderSize = 0;
      this.chkSelectAll.Location = new System.Drawing.Point(12, 14);
      this.chkSelectAll.Name = "chkSelectAll";
      this.chkSelectAll.Size = new System.Drawing.Size(80, 19);
      this.chkSelectAll.TabIndex = 0;
      this.chkSelectAll.Text = "(Select all)";
      this.chkSelectAll.UseVisualStyleBackColor = true;
      // 
      // FormRoleSelect
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(624, 441);
      this.MinimumSize = new System.Drawing.Size(480, 320);
      this.Name = "FormRoleSelect";
      this.Text = "Select Role";
      this.pnlMain.ResumeLayout(false);
      this.pnlTop.ResumeLayout(false);
      this.pnlTop.PerformLayout();
      this.pnlSearchBox.ResumeLayout(false);
      this.pnlGrid.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
