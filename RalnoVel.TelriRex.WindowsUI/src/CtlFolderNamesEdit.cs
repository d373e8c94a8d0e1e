using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Edits a list of folder names (FolderNames), as the folders that document import leaves out.
    /// </summary>
    public class CtlFolderNamesEdit : CtlValuesEdit
    {
        public CtlFolderNamesEdit()
        {
            SetUp(typeof(FolderName), FolderName.ValueProperty, "folder");
            Name = "CtlFolderNamesEdit";
        }
    }
}
