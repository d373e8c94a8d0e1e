/*
 * A strip of buttons that stands in for a TabControl's tab headers. For each ordinary page
 * SetUpControls builds a CtlTabButton, and for each TabPageGroupName page a label or check box
 * heading, with all of them docked in page order. Checking a button selects its page, and
 * selecting a page checks its button. Events from the tab control keep button texts and page back
 * colours current. Adding or removing pages only invalidates the strip. OnPaint then compares the
 * page list with m_radioButtons and m_groupControls and calls SetUpControls to rebuild everything
 * when they differ. ExtraControls are docked after the page controls on each rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    public class TabControlPageSelector : ContainerControl
    {

        /// <summary>
        /// Vertical docks every control to Top so they stack downwards. Horizontal docks them to
        /// Left so they form a row.
        /// </summary>
        public enum OrientationEnum { Vertical, Horizontal }

        public TabControlPageSelector()
        {
            // Double buffering reduces flicker during the frequent rebuilds and invalidations.
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            this.ExtraControls = new List<Control>();
        }

        public List<Control> ExtraControls { get; private set; }

        [DefaultValue(OrientationEnum.Vertical)]
        public OrientationEnum Orientation { get; set; }
        private DockStyle DockForOrientation { get { return Orientation == OrientationEnum.Vertical ? DockStyle.Top : DockStyle.Left; } }


        #region Properties

        private int m_radioButtonPaddingLeft = 0;

        [DefaultValue(0)]
        public int RadioButtonPaddingLeft
        {
            get { return m_radioButtonPaddingLeft; }
            // The new padding applies at once to existing buttons. Group headings pick up the
            // value (plus 2) only at the next SetUpControls.
            set
            {
                if (m_radioButtonPaddingLeft == value) return;
                m_radioButtonPaddingLeft = value;
                Padding padding = new Padding(value, 0, 0, 0);
                foreach (var kvp in m_radioButtons) kvp.Value.Padding = padding;
            }
        }

        #endregion

        #region Events

        TabControl tabs;

        public TabControl TabControl
        {
            get { return tabs; }
            // Handlers are removed from the old tab control before the new one is stored. The
            // setter does not build buttons itself: the next paint sees the mismatch and calls
            // SetUpControls.
            set
            {
                if (tabs == value) return;
                UnsubscribeTabControlEvents();

                tabs = value;
                if (tabs == null) return;
                this.tabs.Multiline = true;
                SubscribeTabControlEvents();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Subscribes again once the handle exists. SubscribeTabControlEvents unsubscribes
            // first, so handlers are not attached twice.
            SubscribeTabControlEvents();
            SetTabsBackColour();
        }

        public void UnsubscribeTabControlEvents()
        {
            if (tabs == null) return;
            if (tabs.Parent != null) tabs.Parent.BackColorChanged -= OnTabsParentBackColorChanged;
            this.tabs.ParentChanged -= OnTabsParentChanged;

            this.tabs.ControlAdded -= OnTabControlControlAdded;
            this.tabs.ControlRemoved -= OnTabControlControlRemoved;
            this.tabs.SelectedIndexChanged -= OnTabControlSelectedIndexChanged;

        }

        public void SubscribeTabControlEvents()
        {
            if (tabs == null) return;
            UnsubscribeTabControlEvents();

            if (tabs.Parent != null)
            {
                // Removing before adding leaves exactly one subscription even if the handler was
                // already attached.
                tabs.Parent.BackColorChanged -= OnTabsParentBackColorChanged;
                tabs.Parent.BackColorChanged += OnTabsParentBackColorChanged;
            }

            this.tabs.ParentChanged += OnTabsParentChanged;
            this.tabs.ControlAdded += OnTabControlControlAdded;
            this.tabs.ControlRemoved += OnTabControlControlRemoved;
            this.tabs.SelectedIndexChanged += OnTabControlSelectedIndexChanged;
        }

        /// <summary>
        /// When the tab control moves to another parent, its pages take the new parent's colour and
        /// the new parent's colour changes are followed.
        /// </summary>
        private void OnTabsParentChanged(object sender, EventArgs e)
        {
            if (tabs.Parent == null) return;
            SetTabsBackColour();
            tabs.Parent.BackColorChanged -= OnTabsParentBackColorChanged;
            tabs.Parent.BackColorChanged += OnTabsParentBackColorChanged;
        }

        private void OnTabsParentBackColorChanged(object sender, EventArgs e)
        {
            if (tabs == null) return;
            SetTabsBackColour();
        }

        /// <summary>
        /// Every page takes the back colour of the tab control's parent. Pages that already match
        /// are left alone, so they raise no change event.
        /// </summary>
        private void SetTabsBackColour()
        {
            if (IsDesignMode) return;
            if (tabs == null) return;
            var parent = tabs.Parent;
            if (parent == null) return;
            Color backColor = parent.BackColor;
            foreach (TabPage tab in tabs.TabPages)
            {
                if (tab.BackColor != backColor)
                    tab.BackColor = backColor;
            }
        }

        void OnTabControlControlAdded(object sender, ControlEventArgs e)
        {
            // A newly added page is coloured at once. The Invalidate lets OnPaint find the page
            // without a button and rebuild.
            SetTabsBackColour();
            this.Invalidate();
        }

        void OnTabControlControlRemoved(object sender, ControlEventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Checking the button raises OnCheckedChanged, which assigns the same SelectedTab again.
        /// When the page has no button (a group heading, or not built yet), the Invalidate gives
        /// OnPaint a chance to rebuild.
        /// </summary>
        void OnTabControlSelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabs == null) return;
            RadioButton rb;
            if (tabs.SelectedTab != null && m_radioButtons.TryGetValue(tabs.SelectedTab, out rb))
                rb.Checked = true;
            else
                this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // In horizontal mode a one-pixel line is drawn across the bottom, inside the padding,
            // in a slightly darker back colour.
            if (this.Orientation == OrientationEnum.Horizontal)
            {
                Graphics g = e.Graphics;
                Rectangle crect = this.ClientRectangle;
                Pen pen = new Pen(this.BackColor.Darken(3));
                int left = crect.Left + this.Padding.Left;
                int right = crect.Right - this.Padding.Right;
                int y = crect.Bottom - this.Padding.Bottom - 1;
                g.DrawLine(pen, left, y, right, y);
            }

            if (tabs == null) return;
            bool retrySetUpControls = false;
            // One page that is no longer in the tab control is enough: its entry is removed and
            // the loop stops, because the rebuild redoes every entry anyway.
            foreach (TabPage tp in m_radioButtons.Keys.ToArray())
            {
                if (!tabs.TabPages.Contains(tp))
                {
                    m_radioButtons.Remove(tp);
                    retrySetUpControls = true;
                    break;
                }
            }
            foreach (TabPage tp in m_groupControls.Keys.ToArray())
            {
                if (!tabs.TabPages.Contains(tp))
                {
                    m_groupControls.Remove(tp);
                    retrySetUpControls = true;
                    break;
                }
            }
            if (!retrySetUpControls)
            {
                // Checks the other direction: any group page without a heading, or ordinary page
                // without a button, also means the controls must be rebuilt.
                foreach (TabPage tp in tabs.TabPages)
                {
                    if (tp is TabPageGroupName)
                    {
                        if (!m_groupControls.ContainsKey(tp))
                        {
                            retrySetUpControls = true;
                            break;
                        }
                    }
                    else
                    {
                        if (!m_radioButtons.ContainsKey(tp))
                        {
                            retrySetUpControls = true;
                            break;
                        }
                    }
                }
            }
            // SetUpControls ends with Invalidate, so another paint follows. It finds the lists
            // matching and stops there.
            if (retrySetUpControls) SetUpControls();
        }

        #endregion

        #region SetUpControls

        Dictionary<TabPage, RadioButton> m_radioButtons = new Dictionary<TabPage, RadioButton>();
        Dictionary<TabPage, Control> m_groupControls = new Dictionary<TabPage, Control>();

        /// <summary>
        /// Rebuilds the strip from scratch. It detaches the old button handlers, clears both lists
        /// and the child controls, then creates one control per page in page order. Drawing and
        /// layout stay suspended throughout, so the strip is laid out once at the end.
        /// </summary>
        public void SetUpControls()
        {
            this.SuspendDrawing();
            this.SuspendLayout();

            foreach (var kvp in m_radioButtons)
            {
                TabPage tabPage = kvp.Key;
                RadioButton rb = kvp.Value;
                tabPage.TextChanged -= OnTabTextChanged;
                rb.CheckedChanged -= OnCheckedChanged;
            }
            m_radioButtons.Clear();
            m_groupControls.Clear();

            this.Controls.Clear();
            // With no tab control or no pages the strip stays empty, and the ExtraControls are not
            // added back either.
            if (tabs == null || tabs.TabCount == 0)
            {
                this.ResumeLayout();
                this.ResumeDrawing();
                return;
            }

            Padding padding = new Padding(m_radioButtonPaddingLeft, 0, 0, 0);
            foreach (TabPage tabPage in tabs.TabPages)
            {
                
                TabPageGroupName tabPageGroupName = tabPage as TabPageGroupName;

                if (tabPageGroupName != null)
                {
                    tabPage.TextChanged += OnTabTextChanged;
                    Control cmp;
                    // A check box heading reuses the page's own CheckBox instance, so its checked
                    // state survives rebuilds. A label heading is created new each time.
                    if (tabPageGroupName.IsCheckBox)
                    {
                        var chk = tabPageGroupName.CheckBox;
                        chk.AutoEllipsis = true;
                        cmp = chk;
                    }
                    else
                    {
                        var lbl = new LblLabel();
                        lbl.AutoEllipsis = true;
                        cmp = lbl;
                    }
                    cmp.AutoSize = true;
                    cmp.Dock = DockForOrientation;
                    cmp.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 7.0f, FontStyle.Bold);
                    cmp.ForeColor = SystemColors.GrayText;
                    cmp.Text = tabPageGroupName.Text;
                    // Headings sit 2 pixels further in than the buttons, with 9 pixels above and 3
                    // below to separate groups.
                    cmp.Padding = new Padding(m_radioButtonPaddingLeft + 2, 9, 0, 3);
                    m_groupControls[tabPage] = cmp;
                    this.Controls.Add(cmp);
                    // Docked controls are laid out from the back of the z-order forwards, so
                    // bringing each new control to the front keeps the pages in their tab order
                    // along the strip.
                    cmp.BringToFront();
                }
                else
                {
                    CtlTabButton tabButton = NewTabButton();
                    // The initial checked state mirrors the current selection, so exactly the
                    // selected page's button starts checked.
                    tabButton.Checked = tabs.SelectedTab == tabPage;
                    tabButton.Dock = DockForOrientation;
                    tabButton.Padding = padding;
                    tabButton.Text = FormatTabText(tabPage);
                    if (tabs.ImageList != null)
                    {
                        // An ImageIndex of -1 means no image. Only ImageIndex is used here, not
                        // ImageKey.
                        if (tabPage.ImageIndex >= 0)
                            tabButton.Image = tabs.ImageList.Images[tabPage.ImageIndex];
                    }
                    tabPage.TextChanged += OnTabTextChanged;
                    tabButton.CheckedChanged += OnCheckedChanged;

                    m_radioButtons[tabPage] = tabButton;
                    this.Controls.Add(tabButton);
                    tabButton.BringToFront();
                }
            }

            // Each extra control is removed if present and added again, so it docks after every
            // page control.
            foreach (var control in this.ExtraControls)
            {
                if (this.Controls.Contains(control)) this.Controls.Remove(control);
                control.Dock = DockForOrientation;
                this.Controls.Add(control);
                control.BringToFront();
            }

            this.ResumeLayout();
            this.ResumeDrawing();
            this.Invalidate();
        }

        private CtlTabButton NewTabButton()
        {
            if (Orientation == OrientationEnum.Horizontal)
                return CtlTabButton.NewHorizontalTabButton(this.BackColor);
            else
                return CtlTabButton.NewVerticalTabButton();
        }

        /// <summary>
        /// Only the button becoming checked matters. The auto-uncheck of the previously checked
        /// sibling also raises this event and is ignored here.
        /// </summary>
        private void OnCheckedChanged(object sender, EventArgs e)
        {

            RadioButton tabButton = sender as RadioButton;
            if (tabButton == null) return;
            if (!tabButton.Checked) return;
            foreach (var kvp in m_radioButtons)
            {
                TabPage tabPage = kvp.Key;
                // The SelectedIndexChanged this causes sets Checked on a button that is already
                // checked, so no further CheckedChanged follows and there is no loop.
                if (kvp.Value == tabButton) tabs.SelectedTab = tabPage;
            }
        }

        /// <summary>
        /// Updates the matching heading or button text in place, without a rebuild.
        /// </summary>
        private void OnTabTextChanged(object sender, EventArgs e)
        {
            TabPage tabPage = sender as TabPage;
            if (tabPage == null) return;
            if (tabPage is TabPageGroupName)
            {
                Control cmp;
                if (m_groupControls.TryGetValue(tabPage, out cmp))
                    cmp.Text = FormatTabText(tabPage);
            }
            else
            {
                RadioButton tabButton;
                if (m_radioButtons.TryGetValue(tabPage, out tabButton))
                    tabButton.Text = FormatTabText(tabPage);
            }
        }

        /// <summary>
        /// Ordinary tab buttons get a leading space, so "General" becomes " General". Group heading
        /// text is left unchanged.
        /// </summary>
        private string FormatTabText(TabPage tab)
        {
            string text = tab.Text;
            if (!(tab is TabPageGroupName)) text = " " + text;
            return text;
        }
        #endregion

        #region DesignMode
        /// <summary>
        /// Same three design-mode checks as the property in SpltContainer. While it is true,
        /// SetTabsBackColour leaves page colours untouched.
        /// </summary>
        protected bool IsDesignMode
        {
            get
            {
                if (this.DesignMode) return true;
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return true;
                if (this.IsDesignerHosted) return true;
                return false;
            }
        }

        /// <summary>
        /// Walks up the parent chain looking for any site in design mode.
        /// </summary>
        protected bool IsDesignerHosted
        {
            get
            {
                for (Control c = this; c != null; c = c.Parent)
                {
                    if (c.Site != null && c.Site.DesignMode) return true;
                }
                return false;
            }
        }
        #endregion
    }

}
