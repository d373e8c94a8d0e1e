/*
 * Modal dialog for choosing a report template: the OK button, Enter in the grid and a double-click
 * on a grid cell all set DialogResult to OK, which closes the dialog, while Cancel sets it to
 * Cancel.
 */
using System;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormReportTemplateSelect : FormReportTemplateBase
    {
        protected FormReportTemplateSelect()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Passes the template type and context to the base form, then builds the OK and Cancel
        /// buttons.
        /// </summary>
        public FormReportTemplateSelect(ReportTemplateType type, ReportContext context)
            : base(type, context)
        {
            this.InitializeComponent();
        }

        private void OK(object sender, EventArgs e)
        {
            this.OK();
        }

        private void OK()
        {
            this.DialogResult = DialogResult.OK;
        }

        protected override void OnGridEnterKeyUp()
        {
            OK();
        }

        protected override void OnGridCellMouseDoubleClick()
        {
            OK();
        }

        private void Cancel(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

    }
}
