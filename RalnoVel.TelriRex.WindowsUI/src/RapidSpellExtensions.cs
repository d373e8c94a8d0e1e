/*
 * Registers each given control with a RapidSpell as-you-type checker, after first passing the
 * checker to LoadHelper.LoadRapidSpell; TextBoxBase controls and AYTComboBox controls each go to
 * their own add method, and any other control is skipped without error.
 */
using Keyoti.RapidSpell;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public static class RapidSpellExtensions
    {
        public static void AddTextComponents(this RapidSpellAsYouType rapidSpellAsYouType, params Control[] controls)
        {
            LoadHelper.LoadRapidSpell(rapidSpellAsYouType);
            foreach (Control control in controls)
            {
                // A TextBoxBase match continues at once, so the combo box check only runs for
                // controls that are not text boxes.
                TextBoxBase textBox = control as TextBoxBase;
                if(textBox != null)
                {
                    rapidSpellAsYouType.AddTextBoxBase(textBox);
                    continue;
                }
                AYTComboBox comboBox = control as AYTComboBox;
                if (comboBox != null)
                {
                    rapidSpellAsYouType.AddTextComponent(comboBox);
                    continue;
                }
            }
        }
    }
}
