/*
 * Shows a progress window that turns an item index out of a fixed total into a percentage. The
 * constructor stores the total and shows the window without activating it, 20 pixels right of and
 * below the top-left corner of the process's main window, then keeps it on top. Dispose closes the
 * form once before base disposal.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Dravidor.Business;
using Microsoft.WindowsAPICodePack.Shell;

namespace Dravidor.Windows
{
  public class FormAutoProgressBar : FormProgressBar, IDisposable
  {
    #region Construction/Destruction

    public FormAutoProgressBar( string message, int totalCount )
      : base( message, ProgressBarStyle.Blocks )
    {
      m_totalCount = totalCount;
      this.SubscribeMouseEvents( this );

      // Only the left and top of this window's rectangle are used, for positioning.
      IntPtr progressBarBarHwnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
      int left, top, right, bottom;
      WindowTools.GetWindowRect( progressBarBarHwnd, out left, out top, out right, out bottom );
      WindowTools.ShowInactive( this, left + 20, top + 20 );
      this.TopMost = true;
    }

    protected override void Dispose( bool disposing )
    {
      // The flag makes repeated Dispose calls no-ops instead of closing and disposing again.
      if( m_isDisposed )
        return;
      m_isDisposed = true;

      this.Close();
      base.Dispose( disposing );
    }

    #endregion

    #region Methods

    public void SetBarIndex( int index )
    {
      double percentCompleted = 0;
      // A total of zero or less leaves 0% rather than dividing by zero. For example, index 3 of 8
      // gives 37.5, which Convert.ToInt32 rounds to 38.
      if( m_totalCount > 0 )
        percentCompleted = ( double )index / ( double )m_totalCount * 100.0;
      this.SetPercentCompleted( Convert.ToInt32( percentCompleted ) );
    }

    protected bool m_isDisposed = false;

    #endregion

    #region Private fields

    private int m_totalCount = 0;

    #endregion
  }
}
