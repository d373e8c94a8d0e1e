/*
 * A radio button that, when SelectNextControlOnClick is set, moves focus to its parent's next
 * tab-stop control about 100 ms after each click, once the normal click handling has run.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace System.Windows.Forms
{
    [ToolboxBitmap(typeof(RadioButton))]
    public class CtlRadioButton : RadioButton
    {

        public CtlRadioButton()
            : base()
        {
        }

        [DefaultValue(false)]
        public bool SelectNextControlOnClick { get; set; }

        protected override async void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (this.SelectNextControlOnClick)
            {
                // OnClick is async void, so it returns at this await, and the focus move runs
                // later on the UI thread.
                await Task.Delay(100);
                this.Parent.SelectNextControl(this, true, true, true, false);
            }
        }
    }

}
