/*
 * Reuses a live issue-creation window for a project ID by restoring and focusing it. Otherwise it
 * loads that project's config, builds a new window, records it in the shared dictionary and shows
 * it.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public static class OutIssueManager
    {
        /// <summary>
        /// Maps project ID to its window; entries stay after the window closes and are dropped
        /// lazily when found disposed.
        /// </summary>
        private static Dictionary<Guid, FormOutIssueCreate> s_forms = new Dictionary<Guid, FormOutIssueCreate>();

        public static async System.Threading.Tasks.Task NewOutIssueAsync(Guid projectId)
        {
            FormOutIssueCreate form;
            lock (s_forms)
            {
                if (s_forms.TryGetValue(projectId, out form))
                {
                    // A closed form stays in the map but is disposed, so it is removed and a fresh
                    // one is built below.
                    if (form.IsDisposed)
                    {
                        s_forms.Remove(projectId);
                        form = null;
                    }
                }
            }
            if (form != null)
            {
                if (form.WindowState == FormWindowState.Minimized) form.WindowState = FormWindowState.Normal;
                form.Focus();
                return;
            }
            try
            {
                var project = await ProjectConfig.GetProjectConfigAsync(projectId);
                form = new FormOutIssueCreate(project);

                lock (s_forms)
                {
                    // Indexer assignment overwrites any existing entry instead of throwing on a
                    // duplicate key.
                    s_forms[projectId] = form;
                }

                // With the main window present, the form is centred on it and owned by it;
                // otherwise it is shown unowned.
                if (FormMain.InstanceExists)
                {
                    form.SetAsCentredFormManualStartPosition(FormMain.Instance);
                    form.Show(FormMain.Instance);
                }
                else
                    form.Show();
            }
            catch (Exception ex)
            {
                // Failures loading the config or building the form are shown to the user rather
                // than escaping the async call.
                FormMessage.ShowError(ex);
            }
        }
    }
}
