using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Edits a list of file extensions (FileExtensions), as the configuration's preview handler
    /// associations and the file types that document import takes.
    /// </summary>
    public class CtlFileExtensionsEdit : CtlValuesEdit
    {
        public CtlFileExtensionsEdit()
        {
            SetUp(typeof(FileExtension), FileExtension.ValueProperty, "file extension");
            Name = "CtlFileExtensionsEdit";
        }
    }
}
