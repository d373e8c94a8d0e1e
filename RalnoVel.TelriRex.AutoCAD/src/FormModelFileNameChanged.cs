using Dravidor.Windows;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// Asked when a model's drawing is saved under another file name: Yes moves the model to the
    /// new file (UpdateModel), No makes a new model for the new file, a copy of this one
    /// (CreateNewModel), Cancel does neither and the model stays with its file.
    /// </summary>
    public class FormModelFileNameChanged : FormMessage
    {
        public FormModelFileNameChanged(string modelFilePath, string newFilePath)
        {
            Caption = "Model";
            InstructionText = "The model's drawing is saved under another file name.";
            MessageText = "Model file: " + modelFilePath + System.Environment.NewLine
                + "New file: " + newFilePath + System.Environment.NewLine + System.Environment.NewLine
                + "Yes: the model moves to the new file." + System.Environment.NewLine
                + "No: a copy of the model is made for the new file.";
            IsYesVisible = true;
            IsNoVisible = true;
            IsCancelVisible = true;
            SetAcceptButton(FormMessageStandardButton.Yes);
            SetIconInformation();
        }

        public bool UpdateModel
        {
            get { return DialogResult == System.Windows.Forms.DialogResult.Yes; }
        }

        public bool CreateNewModel
        {
            get { return DialogResult == System.Windows.Forms.DialogResult.No; }
        }
    }
}
