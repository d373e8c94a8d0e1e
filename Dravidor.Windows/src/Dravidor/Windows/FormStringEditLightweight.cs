/*
 * A one-line text editor on a form 160 pixels wide. The form opens with its text selected, and the
 * form itself reads Enter and Escape to end the edit. StartPosition is Manual, so the caller sets
 * where the form appears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
    /// <summary>
    /// A one-line text editor laid over the thing it edits: Enter closes it with OK, Escape or
    /// clicking elsewhere with Cancel. Value is the text.
    /// </summary>
    public class FormStringEditLightweight : FormBaseLightweight
    {
        private readonly TxtTextBox txtValue;

        public FormStringEditLightweight() : this(null) { }

        public FormStringEditLightweight(string value)
        {
            // A null value becomes an empty string, so Value never starts as null.
            txtValue = new TxtTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, Text = value ?? string.Empty };
            Padding = new Padding(3);
            StartPosition = FormStartPosition.Manual;
            // The height is the text box's preferred height plus the top and bottom padding. For
            // example, a preferred height of 20 gives a client height of 26.
            ClientSize = new Size(160, txtValue.PreferredHeight + Padding.Vertical);
            Controls.Add(txtValue);
            // KeyPreview lets the form's OnKeyDown see Enter and Escape before the text box
            // handles them.
            KeyPreview = true;
            SubscribeLostFocusCompletely();
        }

        public string Value
        {
            get => txtValue.Text;
            set => txtValue.Text = value;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            txtValue.Focus();
            // Focusing and selecting all on show means the first keystroke replaces the whole
            // text.
            txtValue.SelectAll();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key press keeps Enter from reaching the text box.
                e.SuppressKeyPress = true;
                DialogResult = DialogResult.OK;
                // Setting DialogResult closes a form shown with ShowDialog. A form shown without
                // ShowDialog has to be closed explicitly.
                if (!Modal) Close();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                Cancel();
            }
        }
    }
}
