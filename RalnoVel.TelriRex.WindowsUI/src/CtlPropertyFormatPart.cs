/*
 * Shows one format part's prefix-value-suffix text beside a drop-down menu button and sizes itself
 * to fit. The constructor records the starting heights; set PropertyFormatPart before calling
 * SetText, which copies the text and then resizes.
 */
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlPropertyFormatPart : UserControlBase
    {
        int m_height;
        int m_tagHeight;

        public PropertyFormatPart PropertyFormatPart { get; set; }

        protected CtlPropertyFormatPart()
        {
            InitializeComponent();
            // Baselines used by SetHeight for the one-line case.
            m_height = Height;
            m_tagHeight = lblPrefixValueSuffix.Height;
        }

        public CtlPropertyFormatPart(PropertyFormatPart part)
            : this()
        {
            PropertyFormatPart = part;
        }

        public void SetText()
        {
            // Throws if PropertyFormatPart was never set.
            lblPrefixValueSuffix.Text = PropertyFormatPart.PrefixValueSuffix;

            SetWidth();
            SetHeight();
        }

        void SetWidth()
        {
            Padding pad = Padding;
            Width = lblPrefixValueSuffix.Location.X + lblPrefixValueSuffix.Width + btnMenu.Width + pad.Left + pad.Right;
        }

        void SetHeight()
        {
            if (lblPrefixValueSuffix.Height > m_tagHeight)
                Height = lblPrefixValueSuffix.Height - m_tagHeight + m_height;
            else
                Height = m_height;
        }
    }
}
