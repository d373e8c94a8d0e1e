/*
 * Keeps a Checked flag that a click flips while the label is enabled, and shows the text for the
 * current state. TextDisplay fills both texts from a BoolDisplay. Setting Checked to its current
 * value changes nothing and raises no event.
 */
using System.ComponentModel;
using System.Drawing;
using Dravidor.Business;

namespace System.Windows.Forms
{
    /// <summary>
    /// A label that toggles Checked when clicked and shows CheckedText or UncheckedText.
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class LblToggle : LblLabel
    {
        private bool m_checked;

        public LblToggle()
        {
            Cursor = Cursors.Hand;
        }

        [Bindable(true)]
        [DefaultValue(false)]
        public bool Checked
        {
            get => m_checked;
            set
            {
                if (m_checked == value) return;
                m_checked = value;
                // The text is updated before CheckedChanged is raised, so handlers see the new
                // text.
                UpdateText();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler CheckedChanged;

        public string CheckedText { get; set; }

        public string UncheckedText { get; set; }

        /// <summary>
        /// Sets CheckedText and UncheckedText to the words of the display (YesNo: "Yes", "No").
        /// </summary>
        [DefaultValue(BoolDisplay.YesNo)]
        public BoolDisplay TextDisplay
        {
            get => m_textDisplay;
            set
            {
                m_textDisplay = value;
                CheckedText = value.GetDisplay(true);
                UncheckedText = value.GetDisplay(false);
                UpdateText();
            }
        }

        /// <summary>
        /// Only the enum gets an initial value. CheckedText and UncheckedText stay null until
        /// TextDisplay is assigned, so the label keeps its own Text until then.
        /// </summary>
        private BoolDisplay m_textDisplay = BoolDisplay.YesNo;

        protected override void OnClick(EventArgs e)
        {
            // Checked is flipped before base.OnClick, so Click handlers already see the new state.
            if (Enabled) Checked = !Checked;
            base.OnClick(e);
        }

        private void UpdateText()
        {
            string text = m_checked ? CheckedText : UncheckedText;
            // A null text leaves the current Text as it is, while an empty string clears it.
            if (text != null) Text = text;
        }
    }
}
