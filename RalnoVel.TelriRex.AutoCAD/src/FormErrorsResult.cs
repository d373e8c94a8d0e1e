/*
 * A read-only, non-wrapping multiline text box in the base dialog shows the text of Errors once
 * the form loads, with only a close button left.
 */
using System;
using System.Windows.Forms;
using Dravidor.Cooperative.Business;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// Lists the errors of a command done on several drawings, each under the drawing it is about,
    /// once the command has finished. The caller fills Errors and sets the title.
    /// </summary>
    public class FormErrorsResult : FormBaseDialog
    {
        private TextBox txtErrors;

        public FormErrorsResult()
        {
            InitializeComponent();
            SetCancelTextToCloseAndHideOKApply();
        }

        public Errors Errors { get; } = new Errors();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // CRLF is first turned into LF so that existing CRLF pairs do not become CR CR LF; a
            // multiline TextBox needs CRLF to break lines. Select(0, 0) leaves the caret at the
            // start with nothing selected.
            txtErrors.Text = Errors.ToString().Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            txtErrors.Select(0, 0);
        }

        private void InitializeComponent()
        {
            this.txtErrors = new TextBox();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtErrors);
            this.pnlMain.Padding = new Padding(12, 12, 12, 6);
            // 
            // txtErrors
            // 
            this.txtErrors.Dock = DockStyle.Fill;
            this.txtErrors.Multiline = true;
            this.txtErrors.Name = "txtErrors";
            this.txtErrors.ReadOnly = true;
            this.txtErrors.ScrollBars = ScrollBars.Both;
            this.txtErrors.TabIndex = 0;
            this.txtErrors.WordWrap = false;
            // 
            // FormErrorsResult
            // 
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.MinimumSize = new System.Drawing.Size(400, 250);
            this.Name = "FormErrorsResult";
            this.Text = "Errors";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
