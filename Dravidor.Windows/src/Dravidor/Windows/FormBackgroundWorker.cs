using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    /// <summary>
    /// Runs a BackgroundWorker while showing its progress (the worker's ReportProgress
    /// percentage and, as text, its user state), with Cancel when the worker supports it. An
    /// exception the worker reports as its user state (a part of the work that failed) is shown
    /// when the work ends. It closes with OK when the work succeeded (after showing
    /// successMessage, if any), Cancel when it was cancelled, and Abort after showing the error.
    /// </summary>
    public class FormBackgroundWorker : FormProgressBar
    {
        private readonly BackgroundWorker m_worker;
        private readonly object m_argument;
        private readonly string m_successMessage;
        private readonly string m_errorText;
        private readonly string m_errorCaption;
        private readonly BtnButton btnCancel;
        private bool m_isStarted;
        private readonly List<Exception> m_reportedErrors = new List<Exception>();

        public FormBackgroundWorker(BackgroundWorker worker, string text, object argument = null, string successMessage = null, string errorText = null, string errorCaption = null)
            : base(text, ProgressBarStyle.Marquee)
        {
            m_worker = worker;
            m_argument = argument;
            m_successMessage = successMessage;
            m_errorText = errorText;
            m_errorCaption = errorCaption;
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += OnProgressChanged;
            worker.RunWorkerCompleted += OnRunWorkerCompleted;

            btnCancel = new BtnButton { Text = StringsWin.Cancel, Dock = DockStyle.Bottom, Height = 23, Visible = worker.WorkerSupportsCancellation };
            btnCancel.Click += (s, e) => { btnCancel.Enabled = false; m_worker.CancelAsync(); };
            Controls.Add(btnCancel);
            if (btnCancel.Visible) ClientSize = new Size(ClientSize.Width, ClientSize.Height + btnCancel.Height + 6);
        }

        public object Result { get; private set; }

        public Exception Error { get; private set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (m_isStarted) return;
            m_isStarted = true;
            m_worker.RunWorkerAsync(m_argument);
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage > 0) SetPercentCompleted(e.ProgressPercentage);
            if (e.UserState is string text) Message = text;
            else if (e.UserState is Exception error) m_reportedErrors.Add(error);
        }

        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_worker.ProgressChanged -= OnProgressChanged;
            m_worker.RunWorkerCompleted -= OnRunWorkerCompleted;
            if (m_reportedErrors.Count > 0) Hide();
            foreach (var reportedError in m_reportedErrors)
                FormMessage.ShowError(m_errorText, m_errorCaption, reportedError);
            if (e.Error != null)
            {
                Error = e.Error;
                Hide();
                FormMessage.ShowError(m_errorText, m_errorCaption, e.Error);
                DialogResult = DialogResult.Abort;
            }
            else if (e.Cancelled)
                DialogResult = DialogResult.Cancel;
            else
            {
                Result = e.Result;
                if (!string.IsNullOrEmpty(m_successMessage))
                {
                    Hide();
                    FormMessage.ShowInformation(m_successMessage);
                }
                DialogResult = DialogResult.OK;
            }
            if (!Modal) Close();
        }
    }
}
