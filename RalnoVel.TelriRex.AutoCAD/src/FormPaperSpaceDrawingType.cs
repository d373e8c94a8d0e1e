using Dravidor.Windows;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// Asked when a border is added on a paper space layout of a drawing that is no model yet: Yes
    /// makes the drawing a new model whose layout this drawing is, No adds the drawing on its own,
    /// Cancel adds nothing.
    /// </summary>
    public class FormPaperSpaceDrawingType : FormMessage
    {
        public FormPaperSpaceDrawingType()
        {
            Caption = "Add Border";
            InstructionText = "This drawing is on a paper space layout.";
            MessageText = "Yes: create a new model for this file, with this layout as one of its drawings."
                + System.Environment.NewLine
                + "No: add the drawing without a model.";
            IsYesVisible = true;
            IsNoVisible = true;
            IsCancelVisible = true;
            SetAcceptButton(FormMessageStandardButton.Yes);
            SetIconInformation();
        }
    }
}
