using System;
using System.Windows.Forms;
using Dravidor.Windows.Base;
using Dravidor.Business;

namespace Dravidor.Windows
{
    /// <summary>
    /// CtlShowTree is a convenience control for form-programmer who wants to show a checkbox connected to scMain splitter separating treeview from box.
    /// </summary>
    public partial class CtlShowTree : UserControlBase
    {
        #region Properties

        private SplitContainer splt = null;

        public SplitContainer SplitContainer
        {
            get
            {
                return this.splt;
            }
            set
            {
                this.splt = value;

                // Setting null leaves the check box as it is, and later clicks then change only
                // the box.
                if (value != null)
                {
                    // The handler is detached while the box takes the splitter's current state, so
                    // attaching a splitter never collapses or expands its panel.
                    chkShowTree.CheckedChanged -= OnShowTreeCheckedChanged;
                    chkShowTree.Checked = !value.Panel1Collapsed;
                    chkShowTree.CheckedChanged += OnShowTreeCheckedChanged;
                }
            }
        }

        #endregion

        #region Constructor

        public CtlShowTree()
        {
            InitializeComponent();
        }

        #endregion

        #region Load settings (checkbox can throw exceptions during OnLoad)

        protected override void OnLoad(EventArgs e)
        {
            // A value loaded here raises CheckedChanged, which already applies it to the splitter
            // if one is attached.
            base.OnLoad(e);

            // Try to load isChecked value from database - only fetch, don't save - don't call any DBs inside checkchanged event!!!
            SettingsCheckBox.TryLoadIsChecked(this.chkShowTree);
        }

        #endregion

        #region Events

        private void OnShowTreeCheckedChanged(object sender, EventArgs e)
        {
            if (this.SplitContainer == null) return;
            // Checked means Panel1, the tree side, is shown.
            this.SplitContainer.Panel1Collapsed = !chkShowTree.Checked;
        }

        #endregion
    }
}
