// Stand-in for Keyoti.RapidSpell.AYTComboBox: a ComboBox the as-you-type checker can check.
using System.Windows.Forms;

namespace Keyoti.RapidSpell
{
    public class AYTComboBox : ComboBox, ISpellCheckableTextComponent
    {
        /// <summary>
        /// A combo box always shows its selection only while focused.
        /// </summary>
        public bool HideSelection
        {
            get => true;
            set { }
        }

        /// <summary>
        /// A drop-down list cannot be typed in.
        /// </summary>
        public bool ReadOnly => DropDownStyle == ComboBoxStyle.DropDownList;

        public void ScrollToCaret() { }
    }
}
