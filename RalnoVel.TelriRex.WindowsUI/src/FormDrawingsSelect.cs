/*
 * Shows a dialog that loads the drawings of either a project or a job, can pre-mark some of them
 * as selected, and binds them to a selectable grid through auto-filter columns and a search box.
 * The constructors only record the source and set up the grid columns. The drawings are loaded
 * later, in OnLoad. In single-select mode, double-clicking a data row with the left button
 * confirms the dialog. Selected exposes the binding list's current row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using RalnoVel.TelriRex.Business;


namespace RalnoVel.TelriRex.WindowsUI
{
  public class FormDrawingsSelect : FormBaseDialogSelect
  {
    Project m_project;
    Job m_job;
    DrawingList m_list;
    GridSelectable grid;
    SearchBox searchBox;
    Guid[] m_idsToSelect = null;
    System.ComponentModel.IContainer components = null;

    protected FormDrawingsSelect()
    {
      InitializeComponent();
    }

    public FormDrawingsSelect( Project project )
      : this( project, true )
    {
    }

    /// <summary>
    /// When allowMultiSelect is false, multi-select is disabled, the plural word in the title
    /// becomes singular, and a double-click confirms the dialog.
    /// </summary>
    public FormDrawingsSelect( Project project, bool allowMultiSelect )
      : this()
    {
      GridDrawing.AddColumnsAndSetDataSource( grid, bindList, true );
      m_project = project;
      
      if ( !allowMultiSelect )
      {
        grid.DisableMultiSelect();
        Text = Text.Replace( StringsScb.Drawings, StringsScb.Drawing );
        grid.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler( OK );
      }
    }

    public FormDrawingsSelect( Job job )
      : this()
    {
      GridDrawing.AddColumnsAndSetDataSource( grid, bindList );
      m_job = job;
    }

    public FormDrawingsSelect( Job job, Guid[] idsToSelect )
      : this( job )
    {
      // These ids are applied in OnLoad, after the job's drawings have loaded.
      m_idsToSelect = idsToSelect;
    }

    protected override void OnLoad( EventArgs e )
    {
      base.OnLoad( e );
      
      SetGrid( grid );

      try
      {
        // A project takes precedence, and a job is used only when no project was given.
        if ( m_project != null )
          m_list = DrawingList.GetList( m_project, false, false, true );
        else
          m_list = DrawingList.GetList( m_job, false, false, true );

        if ( m_idsToSelect != null )
        {
          // The dictionary gives quick lookups while scanning the loaded list, and ids that match
          // no drawing are ignored.
          var dic = new Dictionary<Guid, Guid>();
          foreach ( Guid id in m_idsToSelect )
            dic.Add( id, id );
          foreach ( DrawingInfo info in m_list )
            if ( dic.ContainsKey( info.Id ) )
              info.Selected = true;
        }
      }
      catch ( Exception exc )
      {
        // If loading fails, the form closes before any binding happens, so DrawingList may then
        // return null.
        UIHelper.ShowLoadFailedMessage( StringsCtb.DrawingList, exc );
        Close();
        return;
      }

      // The auto-filter result feeds the grid filter, which the search box then narrows into
      // bindList.
      IList<DrawingInfo> af = GridDrawing.BindAutoFilterColumns(grid, m_list);
      FilterableBindingList<DrawingInfo> filter = grid.CreateFilter<DrawingInfo>( af );

      CtUIHelper.BindDrawings(filter, bindList, grid, searchBox);
    }

    public override bool UseFormTextSuffix
    {
      get
      {
        return false;
      }
    }

    void OK( Object sender, DataGridViewCellMouseEventArgs e )
    {
      // A RowIndex of -1 is the header row, so only left-button double-clicks on data rows
      // confirm.
      if ( e.RowIndex == -1 || (e.Button != MouseButtons.Left) )
        return;

      OKAsync();
    }

    public DrawingList DrawingList
    {
      get
      {
        return m_list;
      }
    }

    public DrawingInfo Selected
    {
      get
      {
        // This is null when there is no current item.
        return bindList.Current as DrawingInfo;
      }
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing && components != null )
        components.Dispose();
      base.Dispose( disposing );
    }

    void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.grid = new Dravidor.Windows.GridSelectable();
      this.searchBox = new Dravidor.Windows.SearchBox();
      ( (System.ComponentModel.ISupportInitialize)( this.bindList ) ).BeginInit();
      this.pnlMain.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.grid ) ).BeginInit();
      this.SuspendLayout();
      // 
      // bindList
      // 
      this.bindList.DataSource = typeof( RalnoVel.TelriRex.Business.DrawingList );
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add( this.searchBox );
      this.pnlMain.Controls.Add( this.grid );
      this.pnlMain.Size = new System.Drawing.Size( 964, 646 );
      // 
      // pnlBottomBaseDialog
      // 
      this.pnlBottomBaseDialog.Location = new System.Drawing.Point( 0, 646 );
      this.pnlBottomBaseDialog.Size = new System.Drawing.Size( 964, 35 );
      // 
      // grid
      // 
      this.grid.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                  | System.Windows.Forms.AnchorStyles.Left )
                  | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.grid.DataPropertyName = "Selected";
      this.grid.Location = new System.Drawing.Point( 12, 38 );
      this.grid.MultiSelect = true;
      this.grid.Name = "grid";
      this.grid.Size = new System.Drawing.Size( 940, 603 );
      this.grid.TabIndex = 2;
      // 
      // searchBox
      // 
      this.searchBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.searchBox.BackColor = System.Drawing.Color.Transparent;
      this.searchBox.Font = new System.Drawing.Font( "Segoe UI", 9F );
      this.searchBox.Location = new System.Drawing.Point( 722, 12 );
      this.searchBox.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 0 );
      this.searchBox.MinimumSize = new System.Drawing.Size( 230, 23 );
      this.searchBox.Name = "searchBox";
      this.searchBox.Size = new System.Drawing.Size( 230, 23 );
      this.searchBox.TabIndex = 1;
      // 
      // FormDrawingsSelect
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
      this.ClientSize = new System.Drawing.Size( 964, 681 );
      this.MinimumSize = new System.Drawing.Size( 640, 480 );
      this.Name = "FormDrawingsSelect";
      this.Text = "Select Drawings";
      ( (System.ComponentModel.ISupportInitialize)( this.bindList ) ).EndInit();
      this.pnlMain.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)( this.grid ) ).EndInit();
      this.ResumeLayout( false );
    }
  }
}
