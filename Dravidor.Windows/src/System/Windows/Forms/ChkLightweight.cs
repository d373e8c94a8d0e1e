using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// A ChkCheckBox drawn lightweight (flat, the border only on mouse over or when checked), as
    /// BtnLightweight is to BtnButton.
    /// </summary>
    [ToolboxBitmap(typeof(CheckBox))]
    public class ChkLightweight : ChkCheckBox
    {
        public ChkLightweight()
        {
            IsLightweight = true;
        }
    }
}
