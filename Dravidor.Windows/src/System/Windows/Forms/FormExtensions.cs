/*
 * Extension helpers for Windows Forms. They size and place forms relative to an owner or to the
 * screen the form is on, pull a form back inside a screen's working area, raise a form to the
 * front, and toggle its direct child controls. They also drive the status, spinner, ellipsis
 * animation and grid loading state of forms that implement IHasCtlStatus, IHasEllipsisAnimator or
 * IHasGrid. To find a screen, the helpers take a point of the form (using RestoreBounds when it is
 * maximized) and pick the first screen whose bounds contain it, otherwise another point or the
 * primary screen. BeforeProcess and AfterProcess undo each other's changes, so they are called in
 * pairs around a piece of work.
 */
using Dravidor.Windows;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace System.Windows.Forms;

public static class FormExtensions
{
    /// <summary>
    /// Takes the window handle as an int; ShowInactiveTopMost passes form.Handle.ToInt32().
    /// </summary>
    [DllImport("user32.dll")]
    private static extern bool SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

    [DllImport("user32.dll", EntryPoint = "ShowWindow")]
    private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    /// <summary>
    /// Win32 show command that displays the window without activating it.
    /// </summary>
    private const int SW_SHOWNOACTIVATE = 4;

    /// <summary>
    /// Insert-after value that places the window above all non-topmost windows.
    /// </summary>
    private const int HWND_TOPMOST = -1;
    /// <summary>
    /// Flag that keeps SetWindowPos from activating the window.
    /// </summary>
    private const uint SWP_NOACTIVATE = 0x0010;

    public static Size GetSmallerDialogSize(this Form form)
    {
        return GetSmallerDialogSize(form.Size);
    }

    public static Size GetSmallerDialogSize(Size size)
    {
        // Shrinks by 40 pixels in each dimension with no lower limit; a 1000x700 owner gives
        // 960x660.
        return new Size(size.Width - 40, size.Height - 40);
    }

    public static void SetAsCentredSmallerDialog(this Form form, Form owner)
    {
        // The form is centred over its parent by Windows Forms when shown, so no location is set
        // here.
        form.StartPosition = FormStartPosition.CenterParent;
        form.Size = GetSmallerDialogSize(owner);
    }

    public static void SetAsCentredFormManualStartPosition(this Form form, Form? owner, bool setSize = false)
    {
        // Manual start position makes Windows Forms keep the Location set below.
        form.StartPosition = FormStartPosition.Manual;
        if (owner != null)
        {
            if (setSize) form.Size = GetSmallerDialogSize(owner);
            // The size is applied first, so centring uses the new size. For an owner at (100,50)
            // sized 800x600 and a form sized 400x300, the location is (300,200).
            form.Location = new Point(owner.Location.X + (owner.Width - form.Width) / 2, owner.Location.Y + (owner.Height - form.Height) / 2);
        }

        // A position off every screen, or past a working area's edge, is corrected here.
        form.CheckIsOnAnyScreen();
    }

    public static Point GetCentrePoint(this Form form)
    {
        Point frmLocation = form.Location;
        // When maximized, the restored location is used, but the width and height added below are
        // still the form's current ones.
        if (form.WindowState == FormWindowState.Maximized) frmLocation = form.RestoreBounds.Location;

        // For a location of (100,100) and a size of 800x600, the point is (500,400).
        Point centrePoint = new(frmLocation.X + form.Width / 2, frmLocation.Y + form.Height / 2);

        return centrePoint;
    }

    /// <summary>
    /// This and the next three helpers mirror GetCentrePoint but return the midpoint of the top,
    /// left, right or bottom edge. CheckIsWithinScreenWorkingArea tries them in turn when the
    /// centre is on no screen.
    /// </summary>
    private static Point GetTopCentrePoint(this Form form)
    {
        Point frmLocation = form.Location;
        if (form.WindowState == FormWindowState.Maximized) frmLocation = form.RestoreBounds.Location;

        Point centrePoint = new(frmLocation.X + form.Width / 2, frmLocation.Y);

        return centrePoint;
    }

    private static Point GetMiddleLeftPoint(this Form form)
    {
        Point frmLocation = form.Location;
        if (form.WindowState == FormWindowState.Maximized) frmLocation = form.RestoreBounds.Location;

        Point centrePoint = new(frmLocation.X, frmLocation.Y + form.Height / 2);

        return centrePoint;
    }

    private static Point GetMiddleRightPoint(this Form form)
    {
        Point frmLocation = form.Location;
        if (form.WindowState == FormWindowState.Maximized) frmLocation = form.RestoreBounds.Location;

        Point centrePoint = new(frmLocation.X + form.Width, frmLocation.Y + form.Height / 2);

        return centrePoint;
    }

    private static Point GetBottomCentrePoint(this Form form)
    {
        Point frmLocation = form.Location;
        if (form.WindowState == FormWindowState.Maximized) frmLocation = form.RestoreBounds.Location;

        Point centrePoint = new Point(frmLocation.X + form.Width / 2, frmLocation.Y + form.Height);

        return centrePoint;
    }

    public static void SizeToFitScreen(this Form form, int maxWidth = 0, int maxHeight = 0)
    {
        // The screen is chosen by the form's centre, so a form spanning two monitors is fitted to
        // the one holding more than half its width.
        Point centrePoint = form.GetCentrePoint();

        foreach (Screen screen in Screen.AllScreens)
        {
            if (screen.Bounds.Contains(centrePoint))
            {
                form.SizeToFitScreen(screen, maxWidth, maxHeight);
                return;
            }
        }

        // Reached when the centre lies on no screen.
        form.SizeToFitScreen(Screen.PrimaryScreen, maxWidth, maxHeight);
    }

    private static void SizeToFitScreen(this Form form, Screen screen, int maxWidth = 0, int maxHeight = 0)
    {
        Rectangle scrWorkingArea = screen.WorkingArea;
        // The 100-pixel margin becomes 50 on each side once the form is centred. A 1920x1040
        // working area at (0,0) gives 1820x940 at (50,50).
        int width = scrWorkingArea.Width - 100, height = scrWorkingArea.Height - 100;

        // A limit of zero or less means no limit, and a limit only ever shrinks the size. With
        // maxWidth 1200 on that screen, the width is 1200 and x is (1920-1200)/2 = 360.
        if (maxWidth > 0 && width > maxWidth) width = maxWidth;
        if (maxHeight > 0 && height > maxHeight) height = maxHeight;

        form.Size = new Size(width, height);

        // The form's size is read back after assignment, so a size the form adjusted, for instance
        // to its MinimumSize, is still centred correctly.
        int x = scrWorkingArea.X + (scrWorkingArea.Width - form.Width) / 2, y = scrWorkingArea.Y + (scrWorkingArea.Height - form.Height) / 2;

        form.Location = new Point(x, y);

    }

    public static void CentreOnScreen(this Form form)
    {
        Point centrePoint = form.GetCentrePoint();

        foreach (Screen screen in Screen.AllScreens)
        {
            if (screen.Bounds.Contains(centrePoint))
            {
                form.CentreOnScreen(screen);
                return;
            }
        }

        form.CentreOnScreen(Screen.PrimaryScreen);
    }

    private static void CentreOnScreen(this Form form, Screen screen)
    {
        // The restored size is used for a maximized form, so its normal window is what gets
        // centred.
        int width = form.Width;
        int height = form.Height;

        if (form.WindowState == FormWindowState.Maximized)
        {
            var rect = form.RestoreBounds;
            width = rect.Width;
            height = rect.Height;
        }

        var scrWorkingArea = screen.WorkingArea;
        // For a working area at (1920,0) sized 1920x1040 and a form sized 800x600, the location is
        // (2480,220).
        int x = scrWorkingArea.X + (scrWorkingArea.Width - width) / 2, y = scrWorkingArea.Y + (scrWorkingArea.Height - height) / 2;

        var p = new Point(x, y);

        form.Location = p;


        if (form.WindowState == FormWindowState.Maximized)
        {
            Rectangle rect = form.RestoreBounds;
            rect.Location = p;
        }
    }

    public static void CheckIsWithinScreenWorkingArea(this Form form)
    {
        // Points are tried from the centre outward: centre, top edge, bottom edge, left edge,
        // right edge. The first point that lies on a screen decides which working area the form is
        // checked against.
        var centrePoint = form.GetCentrePoint();

        foreach (Screen screen in Screen.AllScreens)
        {
            if (screen.Bounds.Contains(centrePoint))
            {
                form.CheckIsWithinScreenWorkingArea(screen);
                return;
            }
        }

        //No screen containing centre point, centre form according to top centre point


        centrePoint = form.GetTopCentrePoint();

        foreach (Screen screen in Screen.AllScreens)
        {
            if (screen.Bounds.Contains(centrePoint))
            {
                form.CheckIsWithinScreenWorkingArea(screen);
                return;
            }
        }

        //No screen containing top centre point, centre form according to bottom centre point

        centrePoint = form.GetBottomCentrePoint();

        foreach (Screen screen in Screen.AllScreens)
        {
            if (screen.Bounds.Contains(centrePoint))
            {
                form.CheckIsWithinScreenWorkingArea(screen);
                return;
            }
        }

        //No screen containing bottom centre point, centre form according to middle left point

        centrePoint = form.GetMiddleLeftPoint();

        foreach (Screen screen in Screen.AllScreens)
        {
            if (screen.Bounds.Contains(centrePoint))
            {
                form.CheckIsWithinScreenWorkingArea(screen);
                return;
            }
        }

        //No screen containing middle left point, centre form according to middle right point

        centrePoint = form.GetMiddleRightPoint();

        foreach (Screen screen in Screen.AllScreens)
        {
            if (screen.Bounds.Contains(centrePoint))
            {
                form.CheckIsWithinScreenWorkingArea(screen);
                return;
            }
        }

        // None of the five points is on any screen. CentreOnScreen checks the centre again, finds
        // no screen, and so centres the form on the primary screen.
        form.CentreOnScreen();
    }

    /// <summary>
    /// Only overflow past the right and bottom edges of the working area is corrected; the position
    /// is kept when the form sticks out past the left or top edge.
    /// </summary>
    private static void CheckIsWithinScreenWorkingArea(this Form form, Screen screen)
    {
        var scrWorkingArea = screen.WorkingArea;

        var frmLocation = form.Location;
        int x = frmLocation.X, y = frmLocation.Y;
        int width = form.Width;
        int height = form.Height;

        if (form.WindowState == FormWindowState.Maximized)
        {
            var rect = form.RestoreBounds;
            x = rect.X;
            y = rect.Y;
            width = rect.Width;
            height = rect.Height;
        }

        int scrWorkingAreaWidth = scrWorkingArea.Width;
        int scrWorkingAreaHeight = scrWorkingArea.Height;

        // xOut is how far the form's right edge passes the working area's right edge. With the
        // area at X=0, width 1920, and a form at x=1500 with width 600, xOut is 180 and x becomes
        // 1320.
        int xOut = x + width - scrWorkingArea.X - scrWorkingAreaWidth;
        int yOut = y + height - scrWorkingArea.Y - scrWorkingAreaHeight;

        bool formLocationChanged = false;
        // A form as wide as the area or wider cannot fit, so it is aligned with the area's left
        // edge instead of being shifted.
        if (xOut > 0)
        {
            formLocationChanged = true;
            if (scrWorkingAreaWidth > width) x -= xOut; //form frmLocation is adjusted by the x number of pixels needed
            else x = scrWorkingArea.Location.X;
        }

        // The same rule applies vertically; a form too tall for the area is aligned with its top.
        if (yOut > 0)
        {
            formLocationChanged = true;
            if (scrWorkingAreaHeight > height) y -= yOut; //form frmLocation is adjusted by the y number of pixels needed
            else y = scrWorkingArea.Location.Y;
        }

        if (formLocationChanged) form.Location = new Point(x, y);
    }

    /// <summary>
    /// Check whether it is on some screen.
    /// If not centre it on current screen
    /// </summary>
    public static void CheckIsOnAnyScreen(this Form form)
    {
        // Only the centre point is tried before falling back to centring, unlike the five-point
        // search in CheckIsWithinScreenWorkingArea.
        var centrePoint = form.GetCentrePoint();

        foreach (var screen in Screen.AllScreens)
        {
            if (screen.Bounds.Contains(centrePoint))
            {
                form.CheckIsWithinScreenWorkingArea(screen);
                return;
            }
        }

        form.CentreOnScreen();
    }

    public static Screen? GetScreen(this Form form)
    {
        // Tries the centre first, then the top-left corner. Unlike the other helpers there is no
        // primary-screen fallback, so null means neither point is on a screen.
        Point centrePoint = form.GetCentrePoint();

        Point frmLocation = form.Location;
        if (form.WindowState == FormWindowState.Maximized) frmLocation = form.RestoreBounds.Location;

        Screen[] screens = Screen.AllScreens;
        foreach (Screen screen in screens)
        {
            if (screen.Bounds.Contains(centrePoint)) return screen;
        }

        foreach (Screen screen in screens)
        {
            if (screen.Bounds.Contains(frmLocation)) return screen;
        }

        return null;
    }

    public static void EnsureTopMost(this Form form)
    {
        // Setting TopMost true and then false lifts the form above other windows and leaves it a
        // normal window; a form that was TopMost before ends up not TopMost.
        form.TopMost = true;
        form.Focus();
        form.BringToFront();
        form.TopMost = false;
    }

    public static async Task EnsureTopMostAsync(this Form form, int millisecondsDelay = 100)
    {
        // When called from the UI thread, the await resumes there, so the form is touched on its
        // own thread after the delay.
        await Task.Delay(millisecondsDelay);
        form.TopMost = true;
        form.Focus();
        form.BringToFront();
        form.TopMost = false;
    }

    public static void DisableFirstGenerationControls(this UserControl ctl)
    {
        // Only direct children are changed; controls nested inside them show the parent's disabled
        // state through Windows Forms' Enabled inheritance.
        foreach (Control ctl1 in ctl.Controls) ctl1.Enabled = false;
    }

    public static void EnableFirstGenerationControls(this UserControl ctl)
    {
        foreach (Control ctl1 in ctl.Controls) ctl1.Enabled = true;
    }

    public static void DisableFirstGenerationControls(this Form form)
    {
        foreach (Control ctl in form.Controls) ctl.Enabled = false;
    }
    public static void EnableFirstGenerationControls(this Form form)
    {
        foreach (Control ctl in form.Controls) ctl.Enabled = true;
    }

    public static void BeforeLoading(this Form form, bool disableFirstGenerationControls = true)
    {
        // Shows the shared loading text as the status.
        form.BeforeProcess(StringsWin.Loading, disableFirstGenerationControls);
    }

    public static void BeforeProcess(this Form form, string status, bool disableFirstGenerationControls = true)
    {
        // Each step is optional: form interfaces that are not implemented, or that return null
        // members, are skipped.
        if (disableFirstGenerationControls) form.DisableFirstGenerationControls();

        if (form is IHasCtlStatus hasStatus)
        {
            if (hasStatus.CtlStatus != null) hasStatus.CtlStatus.SetStatusAndShowProgressSpinner(status, true);
        }

        if (form is IHasEllipsisAnimator hasEllipsisAnimator) hasEllipsisAnimator.CreateEllipsisAnimator(null);

        if (form is IHasGrid hasGrid)
        {
            if (hasGrid.Grid != null) hasGrid.Grid.IsLoading = true;
        }
    }

    public static void AfterLoading(this Form form, bool enableFirstGenerationControls = true)
    {
        // A null status makes AfterProcess clear the status line rather than show a message.
        form.AfterProcess(null, enableFirstGenerationControls);
    }

    public static void AfterProcess(this Form form, string? statusToShowAndTimeOut = null, bool enableFirstGenerationControls = true)
    {
        if (enableFirstGenerationControls) form.EnableFirstGenerationControls();

        if (form is IHasCtlStatus hasStatus)
        {
            if (hasStatus.CtlStatus != null)
            {
                // A non-empty status is shown and times out; null or empty clears the status at
                // once. Both branches hide the spinner.
                if (!string.IsNullOrEmpty(statusToShowAndTimeOut)) hasStatus.CtlStatus.SetStatusAndTimeOutAndHideProgressSpinner(statusToShowAndTimeOut!);
                else hasStatus.CtlStatus.ClearStatusAndHideProgressSpinner();
            }
        }

        if (form is IHasEllipsisAnimator hasEllipsisAnimator) hasEllipsisAnimator.DisposeEllipsisAnimator();

        if (form is IHasGrid hasGrid)
        {
            if (hasGrid.Grid != null) hasGrid.Grid.IsLoading = false;
        }
    }

    public static void SetStatusAndShowProgressSpinner(this Form form, string status)
    {
        if (form is IHasCtlStatus hasStatus)
        {
            if (hasStatus.CtlStatus != null) hasStatus.CtlStatus.SetStatusAndShowProgressSpinner(status, true);
        }
    }

    /// <summary>
    /// Same status handling as AfterProcess, without touching controls, animator or grid.
    /// </summary>
    public static void SetStatusAndTimeOutAndHideProgressSpinner(this Form form, string? statusToShowAndTimeOut)
    {
        if (form is IHasCtlStatus hasStatus)
        {
            if (hasStatus.CtlStatus != null)
            {
                if (!string.IsNullOrEmpty(statusToShowAndTimeOut)) hasStatus.CtlStatus.SetStatusAndTimeOutAndHideProgressSpinner(statusToShowAndTimeOut!);
                else hasStatus.CtlStatus.ClearStatusAndHideProgressSpinner();
            }
        }
    }

    public static void ClearStatusAndHideProgressSpinner(this Form form)
    {
        if (form is IHasCtlStatus hasStatus)
        {
            if (hasStatus.CtlStatus != null) hasStatus.CtlStatus.ClearStatusAndHideProgressSpinner();
        }
    }

    public static void BeforeRebindUI(this Form form, bool saveObject)
    {
        // Unlike BeforeProcess, controls are always disabled here; there is no flag to skip it.
        form.DisableFirstGenerationControls();
        if (form is IHasCtlStatus hasStatus)
        {
            if (hasStatus.CtlStatus != null) hasStatus.CtlStatus.BeforeRebindUI(saveObject);
        }
    }

    public static void AfterRebindUI(this Form form, bool saveObject, bool success)
    {
        form.EnableFirstGenerationControls();
        if (form is IHasCtlStatus hasStatus)
        {
            if (hasStatus.CtlStatus != null) hasStatus.CtlStatus.AfterRebindUI(saveObject, success);
        }
    }

    public static void ShowInactiveTopMost(this Form form)
    {
        // Reading Handle creates the window if it does not exist yet. The form is shown without
        // activation and then made topmost at its current bounds, again without activation.
        ShowWindow(form.Handle, SW_SHOWNOACTIVATE);
        SetWindowPos(form.Handle.ToInt32(), HWND_TOPMOST, form.Left, form.Top, form.Width, form.Height, SWP_NOACTIVATE);
    }
}
