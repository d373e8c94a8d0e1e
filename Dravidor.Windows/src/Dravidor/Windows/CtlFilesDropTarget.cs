/*
 * Shows a label that accepts dragged files, highlights itself while a drag hovers over it, and
 * raises one of two events when something is dropped. OnDragEnter accepts the drag when there are
 * file paths, or, if there is no path list at all, when a file group descriptor is present. On
 * accepting, it saves the current text colour, switches to the highlight colour and sets the flag
 * that makes PaintBorder draw a dashed frame. OnDragDrop prefers file paths and raises
 * FilesDropped when there are any; otherwise it reads in-memory streams and raises
 * MemoryStreamsDropped. Both a drop and a leave end in OnDragFinished, which restores the saved
 * colour and repaints.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Dravidor.Business;

namespace Dravidor.Windows
{
  public class CtlFilesDropTarget : LblLabel
  {
    #region Events

    public event EventHandler<FilesDroppedEventArgs> FilesDropped;
    public event EventHandler<MemoryStreamsDroppedEventArgs> MemoryStreamsDropped;

    #endregion

    #region Fields

    /// <summary>
    /// Colour to restore after a drag. OnDragEnter sets it and OnDragFinished reads it.
    /// </summary>
    Color m_foreColour = SystemColors.GrayText;
    /// <summary>
    /// True from an accepted DragEnter until the drag ends, and selects the dashed border in
    /// PaintBorder.
    /// </summary>
    bool m_isDragEntered = false;

    #endregion

    #region Constructors

    public CtlFilesDropTarget()
    {
      AllowDrop = true;
      AutoSize = false;
      ForeColor = SystemColors.GrayText;
      Text = "Drop files here";
      TextAlign = ContentAlignment.MiddleCenter;
    }

    #endregion

    #region Overrides

    protected override void OnDragEnter( DragEventArgs e )
    {
      base.OnDragEnter( e );

      // A null result falls back to the descriptor test, but an empty array rejects the drag even
      // if a descriptor is present.
      string[] filePaths = e.GetFilePaths();
      if( filePaths == null )
      {
        if( !e.HasFileGroupDescriptor() )
          return;
      }
      else
      {
        if( filePaths.Length == 0 )
          return;
      }

      // The early returns above leave Effect, the flag and the colours untouched.
      e.Effect = DragDropEffects.Link;
      m_isDragEntered = true;
      // Saved before the change, so a ForeColor set by the user comes back afterwards rather than
      // always GrayText.
      m_foreColour = ForeColor;
      ForeColor = SystemColors.Highlight;
      this.Invalidate();
    }

    protected override void OnDragLeave( EventArgs e )
    {
      base.OnDragLeave( e );
      OnDragFinished();
    }

    protected override void OnDragDrop( DragEventArgs e )
    {
      base.OnDragDrop( e );
      m_isDragEntered = false;

      string[] filePaths = e.GetFilePaths();
      if( filePaths != null )
      {
        if( filePaths.Length > 0 )
        {
          if( FilesDropped != null )
            FilesDropped( this, new FilesDroppedEventArgs( filePaths ) );

          // Returning here skips the memory-stream branch, so at most one of the two events fires
          // per drop.
          OnDragFinished();
          return;
        }
      }

      // Reached only when the path list is null or empty.
      FileNameMemoryStream[] memoryFiles = DragDropDataObject.TryGetFileNameMemoryStreams( e.Data );
      if( memoryFiles != null )
      {
        if( memoryFiles.Length > 0 )
        {
          if( MemoryStreamsDropped != null )
            MemoryStreamsDropped( this, new MemoryStreamsDroppedEventArgs( memoryFiles ) );
        }
      }

      // Runs whether or not an event was raised, so the highlight always ends with the drop.
      OnDragFinished();
    }

    private void OnDragFinished()
    {
      m_isDragEntered = false;
      ForeColor = m_foreColour;
      this.Invalidate();
    }

    protected override void OnPaint( PaintEventArgs pe )
    {
      base.OnPaint( pe );

      Graphics g = pe.Graphics;
      this.PaintBorder( g );
    }

    #endregion

    #region Get/Set

    [DefaultValue( false )]
    public bool AlwaysPaintBorder { get; set; }

    #endregion

    #region Support

    protected void PaintBorder( Graphics g )
    {
      // Without AlwaysPaintBorder, a frame appears only during an accepted drag.
      if( !this.AlwaysPaintBorder && !m_isDragEntered )
        return;

      Size controlSize = this.Size;
      // DrawRectangle covers width plus one pixels, so for a 100x30 control the rectangle
      // 0,0,99,29 ends on the last visible column and row.
      Rectangle r = new Rectangle(
        0, 0,
        controlSize.Width - 1, controlSize.Height - 1 );

      Pen p = new Pen( this.ForeColor, 1 );
      // While dragging, the frame is dashed in the current ForeColor, which is the highlight
      // colour; otherwise it is solid ControlDark.
      if( m_isDragEntered )
      {
        p = new Pen( this.ForeColor, 1 );
        p.DashStyle = DashStyle.Dash;
      }
      else
        p = new Pen( SystemColors.ControlDark, 1 );

      g.DrawRectangle( p, r );
    }

    #endregion

    #region Hide LblLabel properties

    /// <summary>
    /// These overrides only add DefaultValue attributes matching the constructor, so the designer
    /// does not treat those values as changes.
    /// </summary>
    [DefaultValue( true )]
    public override bool AllowDrop
    {
      get { return base.AllowDrop; }
      set { base.AllowDrop = value; }
    }

    [DefaultValue( typeof( System.Drawing.Color ), "GrayText" )]
    public override Color ForeColor
    {
      get { return base.ForeColor; }
      set { base.ForeColor = value; }
    }

    [DefaultValue( typeof( ContentAlignment ), "MiddleCenter" )]
    public override ContentAlignment TextAlign
    {
      get { return base.TextAlign; }
      set { base.TextAlign = value; }
    }

    #endregion
  }

  public class FilesDroppedEventArgs : EventArgs
  {
    public string[] FilePaths { get; private set; }

    public FilesDroppedEventArgs( string[] filePaths )
    {
      this.FilePaths = filePaths;
    }
  }

  public class MemoryStreamsDroppedEventArgs : EventArgs
  {
    public FileNameMemoryStream[] FileNameMemoryStreams { get; private set; }

    public MemoryStreamsDroppedEventArgs( FileNameMemoryStream[] fileNameMemoryStreams )
    {
      this.FileNameMemoryStreams = fileNameMemoryStreams;
    }
  }
}
