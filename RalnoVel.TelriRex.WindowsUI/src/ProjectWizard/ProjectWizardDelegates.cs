/*
 * Parameterless callback types that signal a job folder was created or standard folders were
 * copied.
 */
namespace RalnoVel.TelriRex.WindowsUI.ProjectWizard
{
    public delegate void OnJobFolderCreated();
    public delegate void OnJobStandardFolderCopied();
}
