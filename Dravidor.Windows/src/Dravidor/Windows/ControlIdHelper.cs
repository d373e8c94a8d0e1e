/*
 * Builds a dotted identifier from the owner type name, the parent user control's name when it adds
 * something, and the control's own Name. Returns null when no owner is found.
 */
using System;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    public static class ControlIdHelper
    {
        public static string GetId(Control control)
        {
            string thisControlName = control.Name;

            string controlOwnerTypeName = ControlOwnerHelper.GetOwnerTypeName(control);
            if (string.IsNullOrEmpty(controlOwnerTypeName))
                return null;

            var parentUserControl = control.GetParentUserControl();
            if (parentUserControl != null)
            {
                string userControlName = parentUserControl.Name;

                if (userControlName != string.Empty)
                {
                    // A user control named like the owner type is left out. Owner MainForm, user
                    // control footer and button ok give MainForm.footer.ok, but a user control
                    // called mainform gives MainForm.ok.
                    if (!userControlName.Equals(controlOwnerTypeName, StringComparison.CurrentCultureIgnoreCase))
                        thisControlName = userControlName + "." + thisControlName;
                }
            }

            string id = controlOwnerTypeName + "." + thisControlName;
            return id;
        }
    }
}
