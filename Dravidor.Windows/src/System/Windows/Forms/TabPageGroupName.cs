/*
 * A tab page used as a group heading. TabControlPageSelector shows it as a label, or as the page's
 * CheckBox when IsCheckBox is set. That check box is created on first read and kept for later
 * reads, and it reads as null while IsCheckBox is false.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace System.Windows.Forms
{
    public class TabPageGroupName : TabPage
    {

        public TabPageGroupName()
            : base()
        {
        }

        public TabPageGroupName(string text)
            : base(text)
        {
        }

        ChkCheckBox m_chkCheckBox = null;

        [DefaultValue(false)]
        public bool IsCheckBox { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChkCheckBox CheckBox
        {
            get
            {
                if (!this.IsCheckBox) return null;
                if (m_chkCheckBox == null) m_chkCheckBox = new ChkCheckBox();
                return m_chkCheckBox;
            }
        }
    }
}
