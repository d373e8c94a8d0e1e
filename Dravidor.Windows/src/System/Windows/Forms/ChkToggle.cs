using System.ComponentModel;
using System.Drawing;
using Dravidor.Business;

namespace System.Windows.Forms
{
    /// <summary>
    /// A check box shown as a toggle button whose text is the state in words, by TextDisplay:
    /// YesNo shows "Yes" when checked and "No" when not.
    /// </summary>
    [ToolboxBitmap(typeof(CheckBox))]
    public class ChkToggle : ChkCheckBox
    {
        private BoolDisplay m_textDisplay = BoolDisplay.TrueFalse;

        public ChkToggle()
        {
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            UpdateText();
        }

        [Category("Appearance")]
        [DefaultValue(BoolDisplay.TrueFalse)]
        public BoolDisplay TextDisplay
        {
            get => m_textDisplay;
            set
            {
                m_textDisplay = value;
                UpdateText();
            }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            UpdateText();
            base.OnCheckedChanged(e);
        }

        private void UpdateText() => Text = m_textDisplay.GetDisplay(Checked);
    }
}
