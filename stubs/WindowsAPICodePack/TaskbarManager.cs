// Stand-in for Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager (Windows 7 taskbar API).
// There is no Windows taskbar here; the application id is kept for whoever reads it back.
namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        private static readonly TaskbarManager s_instance = new TaskbarManager();

        private TaskbarManager() { }

        public static TaskbarManager Instance => s_instance;

        /// <summary>
        /// The id the taskbar groups the program's windows by.
        /// </summary>
        public string ApplicationId { get; set; }
    }
}
