/*
 * Extends the rev-up dialog with an optional "save new group" choice. On load the group-name combo
 * is filled with the job's drawing groups; ticking the checkbox creates a DrawingGroup for the job
 * and binds it, so the combo text edits its Name. Unticking unbinds it and clears the text. The
 * group must be valid only while the box is ticked.
 */
using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Csla;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.AutoCAD
{
    public partial class FormRevUpBaseDrawingGroup : FormRevUpBase
    {
        /// <summary>
        /// Never set back to null here, so ticking again rebinds the same object.
        /// </summary>
        protected DrawingGroup m_group;

        #region Destructor, Constructor, NewItem Pair

        protected FormRevUpBaseDrawingGroup()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        #endregion

        #region Methods

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                bindGroupList.DataSource = await DrawingGroupList.GetListByJobAsync(m_job.Id);
                // Clears the text so no listed group looks selected after the list is bound.
                cboGroupName.Text = String.Empty;
            }
            catch (Exception ex)
            {
                // Load errors are only dumped, leaving the combo list empty.
                ex.Dump();
            }
        }

        protected override bool IsValid
        {
            get
            {
                return base.IsValid && (SaveNewGroup == false || m_group.IsValid);
            }
        }

        public bool SaveNewGroup
        {
            get
            {
                return chkSaveNewGroup.Checked;
            }
        }

        public string NewGroupName
        {
            get
            {
                // Trimmed name, e.g. " A1 " gives "A1"; empty when unticked.
                return SaveNewGroup ? m_group.Name.Trim() : string.Empty;
            }
        }

        protected void BindGroup()
        {
            bindGroup.DataSource = m_group;
            bindGroup.RaiseListChangedEvents = true;
        }

        #endregion

        #region UI Event Handlers
        private void OnSaveNewGroupCheckedChanged(object sender, EventArgs e)
        {
            // Assignment, not comparison: it enables the combo to match the checkbox, then
            // branches on that value.
            if (cboGroupName.Enabled = chkSaveNewGroup.Checked)
            {
                OnSaveNewGroupChecked();
            }
            else
            {
                OnSaveNewGroupUnchecked();
            }
        }

        private void OnSaveNewGroupChecked()
        {
            if (m_group == null) m_group = DrawingGroup.NewDrawingGroup(m_job);
            BindGroup();
        }

        private void OnSaveNewGroupUnchecked()
        {
            // List-changed events stay off while the source reverts to the type, then
            // ResetBindings refreshes the bound controls once.
            bindGroup.RaiseListChangedEvents = false;
            bindGroup.Unbind(true);
            bindGroup.DataSource = typeof (DrawingGroup);
            bindGroup.RaiseListChangedEvents = true;
            bindGroup.ResetBindings(false);
            cboGroupName.Text = String.Empty;
        }
        #endregion
    }
}
