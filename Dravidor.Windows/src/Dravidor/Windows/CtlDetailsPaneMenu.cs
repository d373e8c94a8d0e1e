/*
 * Drop-down button control that places a details panel on the right or bottom of a SplitContainer,
 * collapses it, or moves it into a floating FormDetailsPane. It stores that choice and the
 * splitter distance in SettingsDetailsPane, keyed by the top-level product name and the panel's
 * Id. Assigning SplitContainer hooks its handle-created, client-size and visible events. Once all
 * three have fired, InitialiseDock applies the saved settings once, unhooks them and starts
 * listening for splitter moves. Menu clicks, splitter moves and closing the floating form all end
 * in TryUpdateSettings, which writes the current layout back.
 */
using Dravidor.Windows.Base;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    public partial class CtlDetailsPaneMenu : UserControlBase
    {
        /// <summary>
        /// Holds the floating form while the panel is floated; OnFormClosing and
        /// DisposeFormDetailsPane set it back to null.
        /// </summary>
        private FormDetailsPane m_formDetailsPane = null;
        private SplitContainer m_splitContainer = null;
        private bool m_dockInitialised = false;
        /// <summary>
        /// First splitter distance read from settings; -1 means none has been recorded yet.
        /// </summary>
        private int m_initialSplitterDistance = -1;

        private bool m_handleCreated = false;
        /// <summary>
        /// Each flag is set the first time its SplitContainer event fires, and all three are needed
        /// by ReadyToInitialise.
        /// </summary>
        private bool m_clientSizeChanged = false;
        private bool m_visibleChanged = false;

        public PnlDetailsPane PnlDetailsPane { get; set; }

        public CtlDetailsPaneMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every early return leaves m_dockInitialised false and the events still hooked, so the
        /// next SplitContainer event tries again.
        /// </summary>
        private void InitialiseDock()
        {
            if (DesignMode) return;
            if (this.PnlDetailsPane == null) return;
            if (m_dockInitialised == true) return;

            //https://connect.microsoft.com/VisualStudio/feedback/details/528590/splitcontainer-method-throws-an-except
            if (m_splitContainer.Width <= 0) return;
            if (m_splitContainer.Height <= 0) return;
            if (m_splitContainer.IsHandleCreated == false) return;

            try
            {
                string id = this.PnlDetailsPane.Id;
                if (id == null) return;

                var settings = SettingsDetailsPane.GetSettings(this.GetTopLevelProductName(), id);

                if (settings != null)
                {
                    // The stored int is cast straight to the enum; a value matching no case leaves
                    // the designed layout unchanged, but initialisation still completes.
                    DetailsPaneDock dock = (DetailsPaneDock)settings.Dock;

                    switch(dock)
                    {
                        case DetailsPaneDock.Unknown: break;
                        case DetailsPaneDock.Off:
                            {
                                m_splitContainer.Panel2Collapsed = true;
                            } break;

                        case DetailsPaneDock.Right:
                            {
                                btn.Image = menuShowOnRight.Image;
                                m_splitContainer.Panel2Collapsed = false;
                                m_splitContainer.Orientation = Orientation.Vertical;
                                InitialiseSplitterDistance(settings.SplitterDistance);
                            } break;

                        case DetailsPaneDock.Bottom:
                            {
                                btn.Image = menuShowOnBottom.Image;
                                m_splitContainer.Panel2Collapsed = false;
                                m_splitContainer.Orientation = Orientation.Horizontal;
                                InitialiseSplitterDistance(settings.SplitterDistance);
                            } break;

                        case DetailsPaneDock.Float:
                            {
                                // CheckOnClick only updates the mark on a user click, so the Float
                                // item is checked here by hand.
                                FloatWindow(true);
                                menuFloatWindow.Checked = true;
                            } break;
                    }
                }

                // Restore happens once: the startup events are detached, and SplitterMoved is
                // attached only after restoring so the restore itself does not write settings.
                m_splitContainer.HandleCreated -= OnSplitContainerHandleCreated;
                m_splitContainer.ClientSizeChanged -= OnSplitContainerClientSizeChanged;
                m_splitContainer.VisibleChanged -= OnSplitContainerVisibleChanged;
                m_splitContainer.SplitterMoved += OnSplitterMoved;

                m_dockInitialised = true;
            }
            catch (Exception ex)
            {
                // On failure m_dockInitialised stays false, so a later container event retries the
                // restore.
                this.PnlDetailsPane.Id.Dump();
                ex.Dump();
            }
        }
        /// <summary>
        /// Only the first distance applied is remembered; later calls still set the splitter
        /// through TrySetSplitterDistance.
        /// </summary>
        private void InitialiseSplitterDistance(int splitterDistance)
        {
            if (m_initialSplitterDistance == -1)
                m_initialSplitterDistance = splitterDistance;
            m_splitContainer.TrySetSplitterDistance(splitterDistance);
        }
        private void OnSplitterMoved(object sender, SplitterEventArgs e)
        {
            // Splitter moves while Panel2 is collapsed are not saved.
            if (m_splitContainer.Panel2Collapsed == true) return;
            TryUpdateSettings();
        }

        public SplitContainer SplitContainer
        {
            get 
            {
                return m_splitContainer; 
            }
            // Detaches from the previous container before attaching to the new one, so handlers
            // neither fire twice nor stay on an old container.
            set 
            {
                if (m_splitContainer != null)
                {
                    m_splitContainer.HandleCreated -= OnSplitContainerHandleCreated;
                    m_splitContainer.ClientSizeChanged -= OnSplitContainerClientSizeChanged;
                    m_splitContainer.VisibleChanged -= OnSplitContainerVisibleChanged;
                }

                m_splitContainer = value;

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
                if (m_handleCreated == false) return false;
                if (m_clientSizeChanged == false) return false;
                if (m_visibleChanged == false) return false;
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
            m_clientSizeChanged = true;
            if (ReadyToInitialise) InitialiseDock();
        }
        private void OnSplitContainerVisibleChanged(object sender, EventArgs e)
        {
            // Only a change to visible counts toward readiness.
            if (m_splitContainer.Visible == false) return;
            m_visibleChanged = true;
            if (ReadyToInitialise) InitialiseDock();
        }
        /// <summary>
        /// Check marks are rebuilt from the real layout each time the menu opens. A collapsed
        /// Panel2, which includes the floating case, clears both dock items.
        /// </summary>
        private void OnMenuOpening(object sender, CancelEventArgs e)
        {
            if (SplitContainer.Panel2Collapsed == true)
            {
                menuShowOnRight.Checked = false;
                menuShowOnBottom.Checked = false;
            }
            else
            {
                menuShowOnRight.Checked = SplitContainer.Orientation == Orientation.Vertical;
                menuShowOnBottom.Checked = SplitContainer.Orientation == Orientation.Horizontal;
            }
        }
        /// <summary>
        /// CheckOnClick has already flipped the item before Click, so Checked is the new state.
        /// Checking docks the panel vertically and unchecks Bottom; unchecking collapses Panel2.
        /// Any floating form is closed first, which moves the panel back into Panel2.
        /// </summary>
        private void ShowOnRight(object sender, EventArgs e)
        {
            //https://connect.microsoft.com/VisualStudio/feedback/details/528590/splitcontainer-method-throws-an-except

            CloseFormDetailsPane();
            bool value = SplitContainer.Panel2Collapsed;
            SplitContainer.Panel2Collapsed = !menuShowOnRight.Checked; //Workaround required to avoid ArgumentOutOfRangeException
            if (menuShowOnRight.Checked == true)
            {
                SplitContainer.Orientation = Orientation.Vertical;            
                menuShowOnBottom.Checked = false;
            }            

            if (menuShowOnRight.Checked == true)
                btn.Image = menuShowOnRight.Image;

            TryUpdateSettings();
        }
        /// <summary>
        /// Mirror of ShowOnRight for a horizontal split: checking docks at the bottom and unchecks
        /// Right; unchecking collapses Panel2.
        /// </summary>
        private void ShowOnBottom(object sender, EventArgs e)
        {
            CloseFormDetailsPane();
            bool value = SplitContainer.Panel2Collapsed;
            SplitContainer.Panel2Collapsed = !menuShowOnBottom.Checked; //Workaround required to avoid ArgumentOutOfRangeException
            if (menuShowOnBottom.Checked == true)
            {
                SplitContainer.Orientation = Orientation.Horizontal;          
                menuShowOnRight.Checked = false;
            }
            if (menuShowOnBottom.Checked == true)
                btn.Image = menuShowOnBottom.Image;

            TryUpdateSettings();
        }
        private void FloatWindow(object sender, EventArgs e)
        {
            FloatWindow(true);
            TryUpdateSettings();
        }
        /// <summary>
        /// Acts as a toggle. If a live form exists, closing it lets OnFormClosing move the panel
        /// back; otherwise the PnlDetailsPane is taken out of Panel2 into a new form.
        /// </summary>
        private void FloatWindow(bool showWindow = true)
        {
            if (m_formDetailsPane != null && !m_formDetailsPane.IsDisposed)
            {
                m_formDetailsPane.Close();
                return;
            }

            var q = GetDetailsPane(SplitContainer.Panel2.Controls);
            if (q == null) return;

            string productName = this.GetTopLevelProductName();

            bool value = SplitContainer.Panel2Collapsed;
            menuShowOnRight.Checked = false;
            menuShowOnBottom.Checked = false;
            // Panel2 is collapsed and all of its controls are cleared before the panel is given to
            // the form.
            SplitContainer.Panel2Collapsed = true;
            SplitContainer.Panel2.Controls.Clear();

            m_formDetailsPane = new FormDetailsPane(productName, q);
            m_formDetailsPane.FormClosing += OnFormClosing;
            if(showWindow) m_formDetailsPane.Show();
        }
        /// <summary>
        /// Looks only at direct children and returns the first PnlDetailsPane, or null.
        /// </summary>
        private PnlDetailsPane GetDetailsPane(Control.ControlCollection controls)
        {
            foreach (var ctl in controls)
            {
                var ctlTest = ctl as PnlDetailsPane;
                if (ctlTest != null) return ctlTest;
            }
            return null;
        }
        private void CloseFormDetailsPane()
        {
            if (m_formDetailsPane == null) return;
            if (m_formDetailsPane.IsDisposed) return;
            // The panel is returned to Panel2 before Close, then OnFormClosing runs the same move,
            // clears the field and saves.
            MoveCtlDetailsPaneFromFormToSplitContainer();
            m_formDetailsPane.Close();
        }
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Once this control is disposed, a closing floating form no longer touches the split
            // container or settings.
            if (IsDisposed) return;
            MoveCtlDetailsPaneFromFormToSplitContainer();
            // Cleared before saving, so GetDock stops reporting Float. Panel2 remains collapsed
            // from FloatWindow, so the saved dock becomes Off unless a dock item is chosen.
            m_formDetailsPane = null;
            menuFloatWindow.Checked = false;
            TryUpdateSettings();
        }
        private void DisposeFormDetailsPane()
        {
            if (m_formDetailsPane != null && !m_formDetailsPane.IsDisposed)
            {
                // Unsubscribing first keeps Close from running OnFormClosing's move-back and save
                // during disposal.
                m_formDetailsPane.FormClosing -= OnFormClosing;
                m_formDetailsPane.Close();
                m_formDetailsPane.Dispose();
                m_formDetailsPane = null;
            }
        }
        private void MoveCtlDetailsPaneFromFormToSplitContainer()
        {
            if (m_formDetailsPane == null) return;
            var ctlDetailsPane = m_formDetailsPane.RemoveDetailsPane();
            if (ctlDetailsPane == null) return;
            SplitContainer.Panel2.Controls.Add(ctlDetailsPane);
        }

        /// <summary>
        /// Float is tested before Off because floating also collapses Panel2. A floated panel would
        /// otherwise be saved as Off.
        /// </summary>
        private DetailsPaneDock GetDock()
        {
            if (SplitContainer == null) return DetailsPaneDock.Unknown;
            if (m_formDetailsPane != null) return DetailsPaneDock.Float;
            if (SplitContainer.Panel2Collapsed == true) return DetailsPaneDock.Off;
            if (SplitContainer.Orientation == Orientation.Vertical) return DetailsPaneDock.Right;
            return DetailsPaneDock.Bottom;
        }
        /// <summary>
        /// Updates the settings object in place; any exception, including a null PnlDetailsPane, is
        /// passed to Dump and swallowed so the UI action still completes.
        /// </summary>
        private void TryUpdateSettings()
        {
            try
            {
                string id = this.PnlDetailsPane.Id;
                if (id == null) return;

                var settings = SettingsDetailsPane.GetSettings(this.GetTopLevelProductName(), id);
                if (settings == null) return;

                var dock = GetDock();
                settings.Dock = (int)dock;
                settings.SplitterDistance = m_splitContainer.SplitterDistance;
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // The floating form is a separate top-level window outside components, so it is closed
            // and disposed explicitly here.
            DisposeFormDetailsPane();
        }
    }
}
