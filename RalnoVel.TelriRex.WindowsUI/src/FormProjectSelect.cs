/*
 * Dialog for picking projects from an embedded project list control. When shown, it binds the list
 * asynchronously between BeforeLoading and AfterLoading, then exposes the selection through
 * properties that read from that control. In single-select mode, a left double-click on a data row
 * confirms the dialog.
 */
using RalnoVel.TelriRex.Business;
using System;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
  public partial class FormProjectSelect : Dravidor.Windows.Base.FormBaseDialog
  {
    protected FormProjectSelect() : base()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Passing false limits the grid to one row and makes a double-click confirm. Passing true
    /// keeps the grid's own settings and adds no handler.
    /// </summary>
    public FormProjectSelect(bool allowMultiSelect) : this()
    {
      if (allowMultiSelect == false)
      {
        ctlProjectList.grid.MultiSelect = false;
        ctlProjectList.grid.CellMouseDoubleClick += this.OnGridCellMouseDoubleClick;
      }
    }

    protected override async void OnShown(EventArgs e)
    {
      base.OnShown(e);
      this.BeforeLoading(true);
      try
      {
        await this.ctlProjectList.BindUIAsync();
      }
      finally
      {
        this.AfterLoading(true);
      }
    }

    protected override void SetIcon()
    {
      base.SetIcon(Properties.Resources.Project16);
    }

    public ProjectList ProjectList
    { 
      get { return ctlProjectList.ProjectList; }
    }

    public ProjectInfo SelectedProject
    {
      get { return ctlProjectList.SelectedProject; }
    }

    public ProjectInfo[] SelectedProjects
    {
      get { return this.ctlProjectList.ProjectList.GetSelectedItems(); }
    }

    private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      // Row index -1 is the column header, so header clicks and non-left buttons are ignored.
      if (e.RowIndex == -1
        || e.Button != MouseButtons.Left)
        return;
      this.OKAsync();
    }
  }
}
