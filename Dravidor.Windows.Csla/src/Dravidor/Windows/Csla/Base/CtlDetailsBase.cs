/*
 * A WinForms base control that shows one item's properties in a details pane bound through
 * bindObject. When an attached BindList changes its current row, a 222 ms timer restarts. When the
 * timer fires, either the list's current item is passed to the virtual ShowDetails(object) or the
 * nearest ancestor implementing IHasDetailsPane is notified. ShowDetails<T> stores the item, runs
 * the BeforeShowDetails, SetControlText and AfterShowDetails hooks around rebinding bindObject,
 * and shows the control only for a non-null item. The protected Add overloads forward to one
 * lazily created DetailsPaneHelper and always pass bindObject. Resizing caps the width of
 * auto-ellipsis labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Csla.Core;
using Dravidor.Business;
using Dravidor.Windows.Base;

namespace Dravidor.Windows.Csla.Base
{
    public partial class CtlDetailsBase : UserControlBase
    {
        private BindingSource bindList = null;
        private DetailsPaneHelper m_detailsPaneHelper = null;
        /// <summary>
        /// Windows Forms timer, so ticks arrive on the UI thread; RestartTimer and
        /// OnDelayedShowDetails share it to debounce selection changes.
        /// </summary>
        private System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();

        public CtlDetailsBase()
        {
            InitializeComponent();
            // Hidden until ShowDetails<T> receives a non-null item.
            Visible = false;
        }

        /// <summary>
        /// Set by ShowDetails&lt;T&gt; before any hook runs, so the hooks and Id can read the item
        /// being shown.
        /// </summary>
        protected object Item { get; set; }

        /// <summary>
        /// Guid.Empty when Item is null or does not implement IHasId.
        /// </summary>
        protected Guid Id
        {
            get
            {
                var entity = Item as IHasId;
                return entity != null ? entity.Id : Guid.Empty;
            }
        }

        /// <summary>
        /// A non-null list raises its current-item changes through OnBindListCurrentChanged, which
        /// delays the details update instead of showing it at once.
        /// </summary>
        [DefaultValue(null)]
        public BindingSource BindList
        {
            get { return bindList; }
            set
            {
                bindList = value;
                if (value != null)
                    value.CurrentChanged += OnBindListCurrentChanged;
            }
        }

        private void OnBindListCurrentChanged(object sender, EventArgs e)
        {
            RestartTimer();
        }

        /// <summary>
        /// Created on first access with TxtX 197 and SetPanelHeight0IfTextEmpty false, and every
        /// Add overload reuses this one instance.
        /// </summary>
        protected DetailsPaneHelper DetailsPaneHelper
        {
            get
            {
                if (m_detailsPaneHelper == null)
                {
                    m_detailsPaneHelper = new DetailsPaneHelper()
                                    {
                                        TxtX = 197,
                                        SetPanelHeight0IfTextEmpty = false
                                    };
                }
                return m_detailsPaneHelper;
            }
        }

        /// <summary>
        /// Empty hook for derived classes.
        /// </summary>
        protected virtual void SetUpDetailsPane()
        {
        }

        protected Panel AddHeadingTny(Panel pnl, string text, int yLocation = 6)
        {
            return DetailsPaneHelper.AddHeadingTny(pnl, text, yLocation);
        }

        protected Panel AddHeadingMed(Panel pnl, string text, int yLocation = 6)
        {
            return DetailsPaneHelper.AddHeadingMed(pnl, text, yLocation);
        }

        /// <summary>
        /// Each Add overload passes bindObject, so the created controls bind to whatever data
        /// source ShowDetails&lt;T&gt; sets later.
        /// </summary>
        protected Panel Add(Panel pnl, IPropertyInfo textProperty, int yLocation)
        {
            return DetailsPaneHelper.Add(pnl, bindObject, textProperty, yLocation);
        }

        protected Panel Add(Panel pnl, IPropertyInfo textProperty, bool multiline = false, int yLocation = 0)
        {
            return DetailsPaneHelper.Add(pnl, bindObject, textProperty, multiline, yLocation);
        }

        protected Panel Add(Panel pnl, IPropertyInfo textProperty, string labelText, int yLocation = 0)
        {
            return DetailsPaneHelper.Add(pnl, bindObject, textProperty, labelText, yLocation);
        }

        protected Panel Add(Panel pnl, IPropertyInfo textProperty, bool multiline, string labelText, int yLocation = 0)
        {
            return DetailsPaneHelper.Add(pnl, bindObject, textProperty, multiline, labelText, yLocation);
        }

        protected Panel AddLblToggle(Panel pnl, IPropertyInfo textProperty, int yLocation, BoolDisplay textDisplay = BoolDisplay.Yes)
        {
            return DetailsPaneHelper.AddLblToggle(pnl, bindObject, textProperty, yLocation, textDisplay);
        }

        protected Panel AddLblToggle(Panel pnl, IPropertyInfo textProperty, string labelText = null, int yLocation = 0, BoolDisplay textDisplay = BoolDisplay.Yes)
        {
            return DetailsPaneHelper.AddLblToggle(pnl, bindObject, textProperty, labelText, yLocation, textDisplay);
        }

        protected Panel Add(Panel pnl, IPropertyInfo textProperty, LinkType linkType, int yLocation = 0)
        {
            return DetailsPaneHelper.Add(pnl, bindObject, textProperty, linkType, yLocation);
        }

        protected Panel Add(Panel pnl, IPropertyInfo textProperty, string labelText, LinkType linkType, int yLocation = 0)
        {
            return DetailsPaneHelper.Add(pnl, bindObject, textProperty, labelText, linkType, yLocation);
        }

        protected Panel Add(Panel pnl, IPropertyInfo textProperty, LinkLabelLinkClickedEventHandler onLinkClicked, int yLocation = 0)
        {
            return DetailsPaneHelper.Add(pnl, bindObject, textProperty, onLinkClicked, yLocation);
        }

        protected Panel Add(Panel pnl, IPropertyInfo textProperty, string labelText, LinkLabelLinkClickedEventHandler onLinkClicked, int yLocation = 0)
        {
            return DetailsPaneHelper.Add(pnl, bindObject, textProperty, labelText, onLinkClicked, yLocation);
        }

        protected Panel Add(Panel pnl, IPropertyInfo textProperty, string labelText, LinkType linkType, LinkLabelLinkClickedEventHandler onLinkClicked, int yLocation = 0)
        {
            return DetailsPaneHelper.Add(pnl, bindObject, textProperty, labelText, linkType, onLinkClicked, yLocation);
        }



        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);

            // In the designer the child layout is left untouched.
            if (IsDesignMode)
                return;

            SetMaximumSize(Controls);
        }

        /// <summary>
        /// Recurses into every Panel. Only labels with AutoEllipsis are capped, to this control's
        /// Width minus the label's X within its parent, with height unchanged. For example, Width
        /// 480 and X 197 give a maximum width of 283.
        /// </summary>
        private void SetMaximumSize(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                Panel panel = control as Panel;
                if (panel != null)
                    SetMaximumSize(panel.Controls);
                else
                {
                    Label label = control as Label;
                    if (label != null)
                    {
                        if (label.AutoEllipsis)
                            control.MaximumSize = new Size(Width - control.Location.X, control.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Empty virtual that the timer path calls with the current list item; derived classes
        /// override it to show that item.
        /// </summary>
        protected virtual void ShowDetails(object item)
        {
        }

        public void ShowDetails<T>(T item)
        {
            Item = item;
            // Runs before any text or binding change, so overrides can suspend layout first.
            BeforeShowDetails();
            try
            {
                SetControlText<T>(item);

                // A null item binds the type instead, so bound controls keep T's property shape
                // while holding no item.
                if (item != null)
                    bindObject.DataSource = item;
                else
                    bindObject.DataSource = typeof(T);
                // Refreshes bound values only; false means the property schema is not re-read.
                bindObject.ResetBindings(false);
            }
            finally
            {
                // In finally so that visibility and AfterShowDetails run even if text setting or
                // binding throws, which keeps suspend/resume pairs in derived hooks balanced.
                Visible = item != null;
                AfterShowDetails();
            }
        }

        protected virtual void BeforeShowDetails()
        {
        }

        protected virtual void AfterShowDetails()
        {
        }

        protected virtual void SetControlText<T>(T item)
        {
        }

        /// <summary>
        /// Each call pushes the pending update 222 ms past the latest selection, so rapid
        /// navigation produces one update for the row finally chosen.
        /// </summary>
        public void RestartTimer()
        {
            m_timer.Stop();
            // increase interval between selections of rows, which makes details updates slower, so that at the end of two scrolling to display rows once done details updated with the final row. If user navigates to a row and stops (waiting for it to finish displaying data, then details will be updated after the interval to view a bit of the details. Then once details are rendered - which couldn't happen if not for the interval - any navigation triggers the interval again.
            m_timer.Interval = 222;
            // Removing before adding keeps exactly one Tick subscription however often this runs.
            m_timer.Tick -= OnDelayedShowDetails;
            m_timer.Tick += OnDelayedShowDetails;
            m_timer.Start();
        }

        private void OnDelayedShowDetails(object sender, EventArgs e)
        {
            // Stopped first so each restart yields a single update.
            m_timer.Stop();
            if (BindList != null)
            {
                // The argument is typed object, so C# overload resolution picks the non-generic
                // ShowDetails(object) over ShowDetails<T>.
                ShowDetails(BindList.Current);
            } else
            {
                // Without a list, the nearest ancestor implementing IHasDetailsPane decides what
                // to show.
                var iHas = GetIHasDetailsPane(this);
                if (iHas != null)
                    iHas.OnDelayedShowDetails();
            }
        }

        /// <summary>
        /// Checks the control itself first, then each parent, and returns null past the top of the
        /// chain.
        /// </summary>
        private IHasDetailsPane GetIHasDetailsPane(Control control)
        {
            if (control == null)
                return null;
            var iHas = control as IHasDetailsPane;
            if (iHas != null)
                return iHas;
            return GetIHasDetailsPane(control.Parent);
        }
    }
}
