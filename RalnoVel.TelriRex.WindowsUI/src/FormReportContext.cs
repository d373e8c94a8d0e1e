/*
 * Dialog where the user picks a report context in a grid and sees that context's own
 * item-selection control below it. The public constructor builds one control per context up front,
 * keyed by context; each change of the grid's current row swaps the matching control, or the "(No
 * options)" placeholder, into pnlSelectables, which holds at most one child. Callers read the
 * result through ReportContext and CreateSeparateReports.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dravidor.Windows;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormReportContext : FormBaseDialog
    {
        protected FormReportContext()
        {
            this.InitializeComponent();
            // Starts the host panel empty, so the change handler can treat its first child as the
            // one being replaced.
            this.pnlSelectables.Controls.Remove(this.pnlSelectablesPlaceholder);
        }

        public FormReportContext(ReportContexts reportContexts)
            : this()
        {
            m_reportContexts = reportContexts;
            // Must run before the data source is set, because binding raises CurrentChanged and
            // its handler indexes m_contextControls, which throws for a missing key.
            this.CreateControls();
            bindReportContexts.DataSource = reportContexts;
        }

        public override string HelpKeyword => "create-issue-create-reports-to-send";

        private void CreateControls()
        {
            foreach (ReportContext reportContext in m_reportContexts)
            {
                ISelectables selectables = reportContext.SelectableItems;
                if (selectables is null || selectables.Count == 0)
                {
                    // A null entry marks a context whose items are null or empty and makes the
                    // handler show the placeholder; a context listed twice makes Add throw.
                    m_contextControls.Add(reportContext, null);
                }
                else
                {
                    CtlReportContextSelectables ctlSelectables = new CtlReportContextSelectables();
                    ctlSelectables.BindUI(reportContext.Name, selectables);

                    m_contextControls.Add(reportContext, ctlSelectables);
                }
            }
        }

        /// <summary>
        /// Null when the list is empty or no row is current.
        /// </summary>
        public ReportContext ReportContext => bindReportContexts.Current as ReportContext;

        public bool CreateSeparateReports => chkCreateSeparateReports.Checked;

        private void OnBindReportContextsCurrentChanged(object sender, System.EventArgs e)
        {
            pnlSelectables.SuspendLayout();

            ReportContext reportContext = this.ReportContext;

            Control.ControlCollection collection = pnlSelectables.Controls;
            Control oldControl = null;

            if (collection.Count > 0) oldControl = collection[0];

            if (reportContext != null)
            {
                CtlReportContextSelectables ctlSelectables = m_contextControls[reportContext];
                if (ctlSelectables is null)
                    collection.Add(pnlSelectablesPlaceholder);
                else
                {
                    // Kept hidden while it is added, docked and brought to front, so it appears
                    // only once laid out.
                    ctlSelectables.Visible = false;
                    collection.Add(ctlSelectables);
                    ctlSelectables.Dock = DockStyle.Fill;
                    ctlSelectables.BringToFront();
                    ctlSelectables.Visible = true;

                    ctlSelectables.OnShown();
                }
            }

            // Removed only after the new control is in place; with no current context the panel is
            // left empty.
            pnlSelectables.Controls.Remove(oldControl);

            pnlSelectables.ResumeLayout();
        }
    }
}
