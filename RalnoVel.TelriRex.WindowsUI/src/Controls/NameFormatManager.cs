/*
 * Replaces the text box's selection with the value, or inserts it at the caret when nothing is
 * selected, then leaves the caret just after it.
 */
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI.Controls
{
    public static class NameFormatManager
    {
        public static void NameFormatInsert(TextBox textBox, string value)
        {
            int start = textBox.SelectionStart;
            int end = start + textBox.SelectionLength;
            string text = textBox.Text;

            textBox.Text = text.Substring(0, start) + value + text.Substring(end);
            textBox.Focus();
            // Example: "ab" with caret at 1 and value "<X>" becomes "a<X>b" with caret at 4.
            textBox.SelectionStart = start + value.Length;
            textBox.SelectionLength = 0;
        }
    }
}
