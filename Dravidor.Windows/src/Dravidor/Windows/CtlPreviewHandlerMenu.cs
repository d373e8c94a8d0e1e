/*
 * Adds a drop-down menu that places a preview control (CtlPreviewHandler) on the right or bottom
 * pane of a SplitContainer, hides it, or moves it into a separate floating FormPreviewHandler.
 * Once the split container has a handle, a usable size and has been shown, the saved placement for
 * the control's Id is applied a single time. Only after that is the SplitterMoved handler attached
 * and previews allowed to load. Each menu action and each splitter move writes the current dock
 * and splitter distance back to the settings object. Previews are loaded through a timer, using
 * file names from the nearest parent that implements IHasPreviewHandler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Dravidor.Windows.Base;
using Dravidor.Business;

namespace Dravidor.Windows
{
    public class CtlPreviewHandlerMenu : UserControlBase
    {
	    /// <summary>
	    /// Floating window that holds the preview control while docked as Float; GetDock treats any
	    /// non-null value as Float, and OnFormClosing resets it to null.
	    /// </summary>
	    private FormPreviewHandler m_formPreviewHandler = null;
	    private IHasPreviewHandler m_iHasPreviewHandler = null;
	    private SplitContainer m_splitContainer = null;
	    /// <summary>
	    /// Set once InitialiseDock succeeds; until then HandlePreview does nothing.
	    /// </summary>
	    private bool m_dockInitialised = false;
	    private int m_initialSplitterDistance = -1;
	    /// <summary>
	    /// These three flags are set by the matching split container events, and InitialiseDock
	    /// runs only after all three have fired, in any order.
	    /// </summary>
	    private bool m_handleCreated = false;
	    private bool m_clientSizeChanged = false;
	    private bool m_visibleChanged = false;
	    /// <summary>
	    /// m_timer1 delays opening a preview by 475 ms; m_timer2 delays HandlePreview by 100 ms.
	    /// </summary>
	    private Timer m_timer1 = new System.Windows.Forms.Timer();
	    private Timer m_timer2 = new System.Windows.Forms.Timer();

#region Public Properties

	    public CtlPreviewHandler CtlPreviewHandler { get; set; }

#endregion

#region Init Components

	    private System.ComponentModel.IContainer components = null;

#region Infrastructure

	    public CtlPreviewHandlerMenu() 
	    {
		    InitializeComponent();
	    }
	
	    /// <summary>
	    /// Applies the saved placement at most once, and only when the control has been assigned
	    /// and the split container has a handle and a non-zero size.
	    /// </summary>
	    private void InitialiseDock()
	    {
		    if (DesignMode) return;
		    if (this.CtlPreviewHandler == null) return;
		    if (m_dockInitialised) return;
		    if (m_splitContainer.Width <= 0) return;
		    if (m_splitContainer.Height <= 0) return;
		    if (!m_splitContainer.IsHandleCreated) return;

		    try
		    {
			    var id = this.CtlPreviewHandler.Id;
			    if (id == null) return;

			    var rSettings = SettingsPreviewHandler.GetSettings
				    (this.GetTopLevelProductName(), id);

			    if (rSettings != null)
			    {
				    // The stored integer is cast to the enum; a value that matches no case leaves
				    // the split container as it is, but initialisation still completes.
				    PreviewHandlerDock placement = (PreviewHandlerDock) rSettings.Dock;
				    switch (placement)
				    {
					    case PreviewHandlerDock.Off:
						    m_splitContainer.Panel2Collapsed = true;
						    break;

					    case PreviewHandlerDock.Right:
						    m_splitContainer.Panel2Collapsed = false;
						    m_splitContainer.Orientation = Orientation.Vertical;
						    InitialiseSplitterDistance(rSettings.SplitterDistance);
						    break;

					    case PreviewHandlerDock.Bottom:
						    m_splitContainer.Panel2Collapsed = false;
						    m_splitContainer.Orientation = Orientation.Horizontal;
						    InitialiseSplitterDistance(rSettings.SplitterDistance);
						    break;

					    case PreviewHandlerDock.Float:
						    // The form is created but not shown; HandlePreview cannot show it yet
						    // because m_dockInitialised is still false here.
						    FloatWindow(showWindow: false);
						    this.menuFloatWindow.Checked = true;
						    break;
				    }
			    }

			    // The readiness handlers are removed only on success, so after an exception a
			    // later event can retry. SplitterMoved is attached after the distance is restored,
			    // so restoring it does not write settings back.
			    m_splitContainer.HandleCreated -= OnSplitContainerHandleCreated;
			    m_splitContainer.ClientSizeChanged -= OnSplitContainerClientSizeChanged;
			    m_splitContainer.VisibleChanged -= OnSplitContainerVisibleChanged;

			    m_splitContainer.SplitterMoved += new SplitterEventHandler(OnSplitterMoved);
			    m_dockInitialised = true;
		    }
		    catch (Exception ex)
		    {
			    // On failure m_dockInitialised stays false and previews remain disabled until a
			    // retry succeeds.
			    this.CtlPreviewHandler.Id.Dump();
			    ex.Dump();
		    }
	    }

	    private void InitialiseSplitterDistance(int splitterDistance)
	    {
		    // Only the first distance passed in is kept in m_initialSplitterDistance; later calls
		    // do not overwrite it.
		    if (m_initialSplitterDistance == -1) m_initialSplitterDistance =  splitterDistance;
		    m_splitContainer.TrySetSplitterDistance(splitterDistance);
	    }

	    /// <summary>
	    /// While Panel2 is collapsed the splitter position is not saved.
	    /// </summary>
	    private void OnSplitterMoved(object sender, SplitterEventArgs e)
	    {
		    if (m_splitContainer.Panel2Collapsed) return;
		    TryUpdateSettings();
	    }

#endregion

#region SplitContainer

	    public SplitContainer SplitContainer
	    {
		    get { return m_splitContainer; }
		    // Moves the three readiness event subscriptions from the old container to the new one,
		    // so only the current container can trigger initialisation.
		    set
		    {
			    // remove event handlers
			    if (m_splitContainer != null)
			    {
				    m_splitContainer.HandleCreated -= OnSplitContainerHandleCreated;
				    m_splitContainer.ClientSizeChanged -= OnSplitContainerClientSizeChanged;
				    m_splitContainer.VisibleChanged -= OnSplitContainerVisibleChanged;
			    }
			
			    // set field
			    m_splitContainer = value;

			    // add event handlers
			    if (m_splitContainer != null)
			    {
				    m_splitContainer.HandleCreated += OnSplitContainerHandleCreated;
				    m_splitContainer.ClientSizeChanged += OnSplitContainerClientSizeChanged;
				    m_splitContainer.VisibleChanged += OnSplitContainerVisibleChanged;
			    }
		    }
	    }

	    private bool ReadyToInitialise
	    {
		    get
		    {
			    if (!m_handleCreated) return false;
			    if (!m_clientSizeChanged) return false;
			    if (!m_visibleChanged) return false;
			    if (m_splitContainer == null) return false;
			    return true;
		    }
	    }

	    private void OnSplitContainerHandleCreated(object sender, EventArgs e)
	    {
		    m_handleCreated = true;
		    if (ReadyToInitialise) InitialiseDock();
	    }

	    private void OnSplitContainerClientSizeChanged(object sender, EventArgs e)
	    {
		    // Sizes of 50 px or less in either direction do not count as a usable size, e.g.
		    // 40×300 is ignored and 300×300 sets the flag.
		    if (m_splitContainer.Width <= 50) return;
		    if (m_splitContainer.Height <= 50) return;
		    m_clientSizeChanged = true;
		    if (ReadyToInitialise) InitialiseDock();
	    }

	    private void OnSplitContainerVisibleChanged(object sender, EventArgs e)
	    {
		    if (!m_splitContainer.Visible) return;
		    m_visibleChanged = true;
		    if (ReadyToInitialise) InitialiseDock();
	    }

#endregion
	
#region Menu

	    /// <summary>
	    /// Syncs the check marks to the split container before the menu shows; a collapsed Panel2
	    /// clears both.
	    /// </summary>
	    private void OnMenuOpening(object sender, CancelEventArgs e)
	    {
		    if (this.SplitContainer.Panel2Collapsed)
		    {
			    menuShowOnRight.Checked = false;
			    menuShowOnBottom.Checked = false;
		    }
		    else
		    {
			    menuShowOnRight.Checked = (this.SplitContainer.Orientation == Orientation.Vertical);
			    menuShowOnBottom.Checked = (this.SplitContainer.Orientation == Orientation.Horizontal);
		    }
	    }
	
	    /// <summary>
	    /// CheckOnClick has already toggled the item, so Checked is the new state: clicking a
	    /// checked item unchecks it and collapses Panel2. The floating form is closed first so the
	    /// control returns to Panel2; its closing handler saves Off, and the call at the end then
	    /// saves Right.
	    /// </summary>
	    private void ShowOnRight(object sender, EventArgs e)
	    {
		    CloseFormPreviewHandler();

		    var bWasHidden = this.SplitContainer.Panel2Collapsed;
 		    this.SplitContainer.Panel2Collapsed = !menuShowOnRight.Checked;
		    if (menuShowOnRight.Checked)
		    {
			    this.SplitContainer.Orientation = Orientation.Vertical;
			    menuShowOnBottom.Checked = false;
		    }

		    // A preview is loaded only when the pane was previously hidden, because a visible pane
		    // already shows one.
		    if (bWasHidden) HandlePreview();
		    TryUpdateSettings();
	    }

	    /// <summary>
	    /// Mirror of ShowOnRight using horizontal orientation.
	    /// </summary>
	    private void ShowOnBottom(object sender, EventArgs e)
	    {
		    CloseFormPreviewHandler();

		    var bWasHidden = this.SplitContainer.Panel2Collapsed;
		    this.SplitContainer.Panel2Collapsed = !menuShowOnBottom.Checked;
		    if (menuShowOnBottom.Checked)
		    {
			    this.SplitContainer.Orientation = Orientation.Horizontal;
			    menuShowOnRight.Checked = false;
		    }

		    if (bWasHidden) HandlePreview();
		    TryUpdateSettings();
	    }

	    /// <summary>
	    /// Menu click toggles floating: it closes an open form or creates a new one, then saves the
	    /// resulting dock.
	    /// </summary>
	    private void FloatWindow(object sender, EventArgs e)
	    {
		    FloatWindow(showWindow: true);
		    TryUpdateSettings();
	    }

	    /// <summary>
	    /// When a live form exists, closing it lets OnFormClosing move the control back. Otherwise
	    /// the control is located in Panel2, the pane is collapsed and emptied, and a new form is
	    /// built around the control.
	    /// </summary>
	    private void FloatWindow(bool showWindow = true)
	    {
		    if (m_formPreviewHandler != null && !m_formPreviewHandler.IsDisposed)
		    {
			    // form preview handler already floated so close it
			    m_formPreviewHandler.Close();
		    }
		    else
		    {
			    var ctlPreviewHandler = GetCtlPreviewHandler(this.SplitContainer.Panel2); 
			    // Nothing happens when Panel2 holds no CtlPreviewHandler, e.g. because it is
			    // already in a form.
			    if (ctlPreviewHandler == null) return;

			    var productName = this.GetTopLevelProductName();
 
			    var bWasHidden = this.SplitContainer.Panel2Collapsed;
			    menuShowOnRight.Checked = false;
			    menuShowOnBottom.Checked = false;
			    this.SplitContainer.Panel2Collapsed = true;
			    this.SplitContainer.Panel2.Controls.Clear();

			    m_formPreviewHandler = new FormPreviewHandler(productName, ctlPreviewHandler);

			    m_formPreviewHandler.FormClosing += OnFormClosing;

			    // A pane that was hidden had no preview loaded, so HandlePreview loads one, and
			    // that load shows the form; otherwise the form is shown at once when requested.
			    if (bWasHidden) HandlePreview();
			    else
			    {
				    if (showWindow) m_formPreviewHandler.Show();
			    }
		    }
	    }

	    private void RefreshPreview(object sender, EventArgs e)
	    {
		    HandlePreview();
	    }

#endregion

        /// <summary>
        /// Depth-first search that returns the first CtlPreviewHandler found at or below the
        /// control, or null.
        /// </summary>
        private CtlPreviewHandler GetCtlPreviewHandler(Control control)
        {
	        var ret = control as CtlPreviewHandler;
	        if (ret != null) return ret;

	        foreach (Control child in control.Controls)
	        {
		        ret = GetCtlPreviewHandler(child);
		        if (ret != null) return ret;
	        }
            return null;
        }
	
#region CloseFormPreviewHandler

	    /// <summary>
	    /// Returns the control to Panel2 before closing, so the form's closing handler finds it
	    /// already moved.
	    /// </summary>
	    private void CloseFormPreviewHandler()
	    {
	        if (m_formPreviewHandler == null) return;
	        if (m_formPreviewHandler.IsDisposed) return;

	        // move ctl preview handler from form back to split.Panel2 ...
		    MoveCtlPreviewHandlerFromFormToSplitContainer();

		    // ... then close the form
		    m_formPreviewHandler.Close();
	    }
	    /// <summary>
	    /// When the form closes, the control goes back to Panel2 but Panel2 stays collapsed, so the
	    /// dock saved here is Off.
	    /// </summary>
	    private void OnFormClosing(object sender, FormClosingEventArgs e)
	    {
		    if (this.IsDisposed) return;

		    // form is closing, so move ctl preview handler from form back to split.Panel2 ...
		    MoveCtlPreviewHandlerFromFormToSplitContainer();

		    m_formPreviewHandler = null;
		    this.menuFloatWindow.Checked = false;

		    TryUpdateSettings();
	    }

	    private void DisposeFormPreviewHandler()
	    {
		    // FormClosing is detached first so OnFormClosing does not run while this control is
		    // being disposed.
		    if (m_formPreviewHandler != null && !m_formPreviewHandler.IsDisposed)
		    {
			    m_formPreviewHandler.FormClosing -= OnFormClosing;
			    m_formPreviewHandler.Close();
			    m_formPreviewHandler.Dispose();
			    m_formPreviewHandler = null;
		    }
	    }
	    private void MoveCtlPreviewHandlerFromFormToSplitContainer()
	    {
		    if (m_formPreviewHandler == null) return;

		    var ctlPreviewHandler = m_formPreviewHandler.RemoveCtlPreviewHandler();
		    if (ctlPreviewHandler == null) return;

		    this.SplitContainer.Panel2.Controls.Add(ctlPreviewHandler);
	    }

#endregion

        /// <summary>
        /// Float is tested before Off because Panel2 is collapsed while the form is floating.
        /// </summary>
        public PreviewHandlerDock GetDock()
	    {
            if (this.SplitContainer == null) return PreviewHandlerDock.Unknown;
            else if (m_formPreviewHandler != null) return PreviewHandlerDock.Float;
            else if (this.SplitContainer.Panel2Collapsed) return PreviewHandlerDock.Off;
            else if (this.SplitContainer.Orientation == Orientation.Vertical) return PreviewHandlerDock.Right;
            else return PreviewHandlerDock.Bottom;
        }
	    /// <summary>
	    /// Copies the current dock and splitter distance into the settings object for the control's
	    /// Id; any exception, including a null CtlPreviewHandler, is dumped and swallowed.
	    /// </summary>
	    private void TryUpdateSettings()
	    {
		    try
		    {
			    var id = this.CtlPreviewHandler.Id;
			    if (id == null) return;

			    var rSettings = SettingsPreviewHandler.GetSettings
				    (this.GetTopLevelProductName(), id);
			    if (rSettings == null) return;

			    var dock = GetDock();
			    rSettings.Dock = (int) dock;
			    
			    rSettings.SplitterDistance = m_splitContainer.SplitterDistance;
		    }
		    catch (Exception ex)
		    {
			    ex.Dump();
		    }
	    }

#endregion

	    /// <summary>
	    /// The preview counts as visible when Panel2 is shown or a floating form exists.
	    /// </summary>
	    private bool IsCtlPreviewHandlerVisible =>  !this.SplitContainer.Panel2Collapsed || (m_formPreviewHandler != null);
		    
	    public void HandlePreview() { HandlePreview(forceReload: false); }
	    /// <summary>
	    /// With no names, or only null or empty names, the preview is unloaded. If the first name
	    /// matches the loaded file (current culture, ignoring case) and no reload is forced, only
	    /// the floating form is shown. Otherwise the preview is unloaded and the open is delayed.
	    /// </summary>
	    public void HandlePreview(bool forceReload)
	    {
		    if (!m_dockInitialised) return;
		    if (!IsCtlPreviewHandlerVisible) return;

		    GetIHasPreviewHandler();
		    if (m_iHasPreviewHandler == null) return;
		    
		    var fileNames = GetFileNames();
		    if (fileNames == null || fileNames.Length == 0)
		    {
			    this.CtlPreviewHandler.UnloadPreviewHandler();
		    }
		    else
		    {
			    var fileName = fileNames[0];

			    // An empty first name still goes on to load when any later name is non-empty, e.g.
			    // {"", "a.txt"}.
			    if (String.IsNullOrEmpty(fileName))
			    {
				    var bNonEmptyName = false;
				    for (var i = 1; i < fileNames.Length; i++)
				    {
					    var fileNameN = fileNames[i];
					    if (String.IsNullOrEmpty(fileNameN)) continue;

					    bNonEmptyName = true;
					    break;
				    }

				    if (!bNonEmptyName)
				    {
					    this.CtlPreviewHandler.UnloadPreviewHandler();
					    return;
				    }
			    }

				    if (!forceReload)
				    {
					    // already opened?
					    if (fileName != null && fileName.Equals(this.CtlPreviewHandler.FileName, StringComparison.CurrentCultureIgnoreCase))
					    {
						    if (m_formPreviewHandler != null) m_formPreviewHandler.Show();
						    return;
					    }
				    }
				    this.CtlPreviewHandler.UnloadPreviewHandler();

				    // open preview handler after a fractinal delay
				    m_timer1.Stop();
				    m_timer1.Tick -= OnDelayedHandlePreview;
				    m_timer1.Tick += OnDelayedHandlePreview;
				    m_timer1.Interval = 475;
				    m_timer1.Start();
			    }
	    }
	    /// <summary>
	    /// The file names are fetched again at tick time, and visibility is checked again because
	    /// the pane may have been hidden during the delay.
	    /// </summary>
	    private void OnDelayedHandlePreview(object sender, EventArgs e)
	    {
		    m_timer1.Stop();
		    if (!IsCtlPreviewHandlerVisible) return;

		    var fileNames = GetFileNames();
		    this.CtlPreviewHandler.Open(fileNames);
			
		    if (m_formPreviewHandler != null && !m_formPreviewHandler.IsDisposed) m_formPreviewHandler.Show();
	    }

	    /// <summary>
	    /// Debounces calls: each call restarts the 100 ms timer, so a burst of calls ends in one
	    /// HandlePreview.
	    /// </summary>
	    public void HandlePreviewAfterShortDelay()
	    {
		    m_timer2.Stop();
		    m_timer2.Tick -= HandlePreviewAfterShortDelay;
		    m_timer2.Tick += HandlePreviewAfterShortDelay;
		    m_timer2.Interval = 100;
		    m_timer2.Start();
	    }
	    private void HandlePreviewAfterShortDelay(object sender, EventArgs e)
	    {
		    m_timer2.Stop();
		    HandlePreview(forceReload: false);
	    }

	    private string[] GetFileNames()
	    {
		    return m_iHasPreviewHandler.GetFileNames(this.CtlPreviewHandler);
	    }

	    /// <summary>
	    /// A found provider is cached; a null result is not, so the search runs again on each call
	    /// until a provider is found.
	    /// </summary>
	    private IHasPreviewHandler GetIHasPreviewHandler()
	    {
		    if (m_iHasPreviewHandler == null)  m_iHasPreviewHandler = GetIHasPreviewHandler(this.Parent);
		    return m_iHasPreviewHandler;
	    }
	    /// <summary>
	    /// Walks up the Parent chain from the given control and returns the first ancestor
	    /// implementing IHasPreviewHandler, or null at the top.
	    /// </summary>
	    private static IHasPreviewHandler GetIHasPreviewHandler(Control control)
	    {
		    if (control == null) return null;
		    var c = control as IHasPreviewHandler;
		    if (c != null) return c;
		    return GetIHasPreviewHandler(control.Parent);
	    }

	    protected override void Dispose(bool disposing)
	    {
		    if( disposing && (components != null) ) components.Dispose();
		    base.Dispose(disposing);

		    // The floating form is closed and disposed after the base disposal, with its closing
		    // handler detached.
		    DisposeFormPreviewHandler();
	    }

	    #region Component Designer generated code
	    // Required method for Designer support - do not modify
	    // the contents of this method with the code editor.
	    private void InitializeComponent() 
	    {
			    this.components = new System.ComponentModel.Container();
			    this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
			    this.menuShowOnRight = new System.Windows.Forms.ToolStripMenuItem();
			    this.menuShowOnBottom = new System.Windows.Forms.ToolStripMenuItem();
			    this.menuFloatWindow = new System.Windows.Forms.ToolStripMenuItem();
			    this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			    this.menuRefreshPreview = new System.Windows.Forms.ToolStripMenuItem();
			    this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			    this.btn = new System.Windows.Forms.BtnDropDown();
			    this.menu.SuspendLayout();
			    this.SuspendLayout();
			    // 
			    // menu
			    // 
			    this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
						    this.menuShowOnRight,
						    this.menuShowOnBottom,
						    this.menuFloatWindow,
						    this.toolStripSeparator1,
						    this.menuRefreshPreview});
			    this.menu.Name = "menu";
			    this.menu.Size = new System.Drawing.Size(205, 98);
			    this.menu.Opening += new System.ComponentModel.CancelEventHandler(this.OnMenuOpening);
			    // 
			    // menuShowOnRight
			    // 
			    this.menuShowOnRight.CheckOnClick = true;
			    this.menuShowOnRight.Image = global::Dravidor.Windows.Properties.Resources.PaneRight16;
			    this.menuShowOnRight.Name = "menuShowOnRight";
			    this.menuShowOnRight.Size = new System.Drawing.Size(204, 22);
			    this.menuShowOnRight.Text = "Preview pane on right";
			    this.menuShowOnRight.Click += new System.EventHandler(this.ShowOnRight);
			    // 
			    // menuShowOnBottom
			    // 
			    this.menuShowOnBottom.CheckOnClick = true;
			    this.menuShowOnBottom.Image = global::Dravidor.Windows.Properties.Resources.PaneBottom16;
			    this.menuShowOnBottom.Name = "menuShowOnBottom";
			    this.menuShowOnBottom.Size = new System.Drawing.Size(204, 22);
			    this.menuShowOnBottom.Text = "Preview pane on bottom";
			    this.menuShowOnBottom.Click += new System.EventHandler(this.ShowOnBottom);
			    // 
			    // menuFloatWindow
			    // 
			    this.menuFloatWindow.CheckOnClick = true;
			    this.menuFloatWindow.Image = global::Dravidor.Windows.Properties.Resources.FloatWindow16;
			    this.menuFloatWindow.Name = "menuFloatWindow";
			    this.menuFloatWindow.Size = new System.Drawing.Size(204, 22);
			    this.menuFloatWindow.Text = "Float preview window";
			    this.menuFloatWindow.Click += new System.EventHandler(this.FloatWindow);
			    // 
			    // toolStripSeparator1
			    // 
			    this.toolStripSeparator1.Name = "toolStripSeparator1";
			    this.toolStripSeparator1.Size = new System.Drawing.Size(201, 6);
			    // 
			    // menuRefreshPreview
			    // 
			    this.menuRefreshPreview.Image = global::Dravidor.Windows.Properties.Resources.Refresh16;
			    this.menuRefreshPreview.Name = "menuRefreshPreview";
			    this.menuRefreshPreview.Size = new System.Drawing.Size(204, 22);
			    this.menuRefreshPreview.Text = "Refresh preview";
			    this.menuRefreshPreview.Click += new System.EventHandler(this.RefreshPreview);
			    // 
			    // btn
			    // 
			    this.btn.Dock = System.Windows.Forms.DockStyle.Fill;
			    this.btn.DropDownMenu = this.menu;
			    this.btn.DropDownMenuAlignRight = true;
			    this.btn.Image = global::Dravidor.Windows.Properties.Resources.Preview16;
			    this.btn.IsLightweight = true;
			    this.btn.Location = new System.Drawing.Point(0, 0);
			    this.btn.Name = "btn";
			    this.btn.Size = new System.Drawing.Size(23, 23);
			    this.btn.TabIndex = 0;
			    this.toolTip.SetToolTip(this.btn, "Preview...");
			    this.btn.UseVisualStyleBackColor = true;
			    // 
			    // CtlPreviewHandlerMenu
			    // 
			    this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			    this.Controls.Add(this.btn);
			    this.Name = "CtlPreviewHandlerMenu";
			    this.Size = new System.Drawing.Size(23, 23);
			    this.menu.ResumeLayout(false);
			    this.ResumeLayout(false);

	    }
	    #endregion


	    private System.Windows.Forms.BtnDropDown btn;
	    private System.Windows.Forms.ToolTip toolTip;
	    private System.Windows.Forms.ContextMenuStrip menu;
	    private System.Windows.Forms.ToolStripMenuItem menuShowOnRight;
	    private System.Windows.Forms.ToolStripMenuItem menuShowOnBottom;
	    private System.Windows.Forms.ToolStripMenuItem menuFloatWindow;
	    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
	    private System.Windows.Forms.ToolStripMenuItem menuRefreshPreview;
    }
}
