using Autodesk.AutoCAD.EditorInput;
using System.Windows.Forms;

namespace Dravidor.AutoCAD
{
    // This static class contains extension methods for the Editor.
    public static class EditorExtensions
    {
        // Extension method to write a formatted message to the AutoCAD command line.
        static public void WriteLine(this Editor editor, string message, params object[] args)
        {
            try
            {
                // A format error is shown in a message box instead of being thrown to the caller.
                string s = string.Format(message, args) + System.Environment.NewLine;
                editor.WriteMessage(s);
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Extension method to write a newline character to the AutoCAD command line.
        static public void WriteLine(this Editor editor)
        {
            try
            {
                // Any exception here is swallowed.
                editor.WriteMessage(System.Environment.NewLine);
            }
            catch { }
        }

        // Extension method to write multiple newline characters to the AutoCAD command line.
        static public void WriteLine(this Editor editor, int number)
        {
            // A zero or negative number writes nothing.
            for (int i = 0; i < number; i++)
                editor.WriteLine();
        }

        // Extension method to write a formatted message to the AutoCAD command line, preceded by a newline character.
        static public void WriteNewLine(this Editor editor, string message, params object[] args)
        {
            try
            {
                string s = System.Environment.NewLine + string.Format(message, args);
                editor.WriteMessage(s);
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
