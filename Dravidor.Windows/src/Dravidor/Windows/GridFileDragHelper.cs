/*
 * Adds right-button dragging of file paths out of a DataGridView. The constructor hooks the grid's
 * mouse events, and the helper lives on through those handlers. A right press on a row records a
 * box of the system drag size centred on the pointer. Moving with the right button held outside
 * that box starts a FileDrop drag of the selected items' paths, or of only the current item when
 * it is not among them. Mouse up, or a press with another button, clears the box, and a middle
 * click only makes the clicked cell current.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using Dravidor.Business;


namespace Dravidor.Windows
{
  public class GridFileDragHelper
  {
    #region Public

    public DataGridView Grid { get; set; }

    /// <summary>
    /// The event subscriptions keep the new helper reachable as long as the grid, so the instance
    /// need not be stored.
    /// </summary>
    public static void SetUp( DataGridView grid )
    {
      new GridFileDragHelper( grid );
    }

    #endregion

    #region Constructors

    public GridFileDragHelper( DataGridView grid )
    {
      this.Grid = grid;

      this.Grid.CellMouseDown += new DataGridViewCellMouseEventHandler( OnGridCellMouseDown );
      this.Grid.MouseMove += new MouseEventHandler( OnGridMouseMove );
      this.Grid.MouseUp += new MouseEventHandler( OnGridMouseUp );
    }

    #endregion

    #region Properties

    private IHasFilePath CurrentItem
    {
      get
      {
        // Only a BindingSource data source yields a current item; any other source gives null.
        BindingSource bindingSource_ = this.Grid.DataSource as BindingSource;
        if( bindingSource_ != null )
          return bindingSource_.Current as IHasFilePath;
        return null;
      }
    }

    #endregion

    #region Events

    void OnGridCellMouseDown( object sender, DataGridViewCellMouseEventArgs e )
    {
      // Negative row or column indices are header cells, which the middle-button branch skips.
      if( e.Button == MouseButtons.Middle && e.RowIndex >= 0 && e.ColumnIndex >= 0 )
      {
        this.Grid.CurrentCell = this.Grid.Rows[ e.RowIndex ].Cells[ e.ColumnIndex ];
      }
      else if( e.Button == MouseButtons.Right && e.RowIndex >= 0 )
      {
        // A row outside the selection becomes current, so it is the one dragged.
        if( e.ColumnIndex >= 0 && !this.Grid.Rows[ e.RowIndex ].Selected )
          this.Grid.CurrentCell = this.Grid.Rows[ e.RowIndex ].Cells[ e.ColumnIndex ];
        // For example, a drag size of 4x4 pressed at (50,20) gives a box from (48,18), 4 wide and
        // 4 high, that the pointer must leave before a drag starts.
        Size dragSize = SystemInformation.DragSize;
        m_dragBoxFromMouseDown = new Rectangle( new Point( e.X - ( dragSize.Width / 2 ), e.Y - ( dragSize.Height / 2 ) ), dragSize );
      }
      else
        m_dragBoxFromMouseDown = Rectangle.Empty;
    }

    void OnGridMouseMove( object sender, MouseEventArgs e )
    {
      if( e.Button == MouseButtons.Right )
      {
        // An empty box means no right press on a row is pending, so moving alone never starts a
        // drag.
        if( m_dragBoxFromMouseDown != Rectangle.Empty && !m_dragBoxFromMouseDown.Contains( e.X, e.Y ) )
        {
          IHasFilePath[] selectedRows = this.GetSelectedItems();
          IHasFilePath currentItem = this.CurrentItem;
          // Dragging a row outside the selection carries that row alone, not the whole selection.
          if( !selectedRows.Contains( currentItem ) )
            selectedRows = new IHasFilePath[] { currentItem };
          string[] filePaths = selectedRows.GetFilePaths();

          DataObject dataObject = new DataObject( DataFormats.FileDrop, filePaths );

          // Only Copy is offered, so a drop target cannot move the files through this drag.
          this.Grid.DoDragDrop( dataObject, DragDropEffects.Copy );
        }
      }
    }

    void OnGridMouseUp( object sender, MouseEventArgs e )
    {
      m_dragBoxFromMouseDown = Rectangle.Empty;
    }

    #endregion

    #region Support

    private IHasFilePath[] GetSelectedItems()
    {
      return this.Grid.GetSelectedDataBoundItems<IHasFilePath>( true );
    }

    #endregion

    #region Private fields

    /// <summary>
    /// The area around a right press that the pointer may move within before a drag starts; Empty
    /// means no drag is pending.
    /// </summary>
    Rectangle m_dragBoxFromMouseDown;

    #endregion
  }
}
