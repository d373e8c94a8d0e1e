/*
 * Hosts the template edit control in a dockable edit dialog and keeps the base form's business
 * object and the control's template on the same instance. The constructor hands the template to
 * both. Showing the form is passed to the control first. Rebinding is done by the control, after
 * which the base form is resynced from the control's template.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using Csla;
using Csla.Core;

using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormOutIssueAdviceTemplateEdit :
        FormDockBaseEdit
    {
        #region Constructors

        protected FormOutIssueAdviceTemplateEdit()
        {
            InitializeComponent();
            base.ApplyVisible = true;
        }

        public FormOutIssueAdviceTemplateEdit(OutIssueAdviceTemplate outIssueAdviceTemplate) :
            this()
        {
            // Subscribing before the template is assigned means a change the control raises during
            // assignment still reaches this form.
            this.ctlOutIssueAdviceTemplateEdit.CurrentItemChanged += new EventHandler(this.OnCurrentItemChanged);
            this.SetOutIssueAdviceTemplate(outIssueAdviceTemplate);
        }

        #endregion

        public override string HelpKeyword { get { return "issue-advice-templates"; } }

        protected override void OnShown(EventArgs e)
        {
            this.ctlOutIssueAdviceTemplateEdit.OnShown();

            base.OnShown(e);
        }

        #region Private

        private void SetOutIssueAdviceTemplate(OutIssueAdviceTemplate instance)
        {
            this.BusinessObject = (IEditableBusinessObject)instance;
            this.ctlOutIssueAdviceTemplateEdit.OutIssueAdviceTemplate = instance;
        }

        #endregion Private

        #region Properties

        public OutIssueAdviceTemplate OutIssueAdviceTemplate
        {
            get { return this.ctlOutIssueAdviceTemplateEdit.OutIssueAdviceTemplate; }
        }
        #endregion

        protected override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            if (this.ctlOutIssueAdviceTemplateEdit.RebindUI(saveObject, rebind))
            {
                // Re-read from the control, so the base form tracks whatever instance the control
                // holds after its rebind.
                this.BusinessObject = (IEditableBusinessObject)this.OutIssueAdviceTemplate;
                base.OnCurrentItemChanged(this.bindObject, new EventArgs());
                return Task.FromResult(true);
            }
            // Both branches return an already completed task.
            return Task.FromResult(false);
        }
    }
}
