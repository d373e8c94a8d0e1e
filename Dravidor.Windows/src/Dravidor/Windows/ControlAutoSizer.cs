/*
 * Lets a control size itself by briefly hosting it on one shared off-screen form, which is created
 * on first use and shown only around the AutoSizeToFit call. Afterwards the control is invisible
 * and has no parent.
 */
using System.Windows.Forms;

namespace Dravidor.Windows
{
    public static class ControlAutoSizer
    {
        private static Form s_form;

        public static void AutoSizeToFit<T>(T control) where T : Control, IAutoSizeToFit
        {
            control.Visible = true;

            if (s_form == null)
            {
                // The form sits at int.MaxValue so it stays off screen, and its 10000-pixel size
                // keeps it from limiting the control while it measures.
                s_form = new Form()
                {
                    StartPosition = FormStartPosition.Manual,
                    Location = new System.Drawing.Point(int.MaxValue, int.MaxValue),
                    Size = new System.Drawing.Size(10000, 10000),
                };
            }

            s_form.Controls.Add(control);
            s_form.Show();
            control.AutoSizeToFit();
            s_form.Hide();
            s_form.Controls.Remove(control);
            control.Visible = false;
        }
    }
}
