/*
 * A button whose constructor only turns on the base IsLightweight flag.
 */
using System.Drawing;

namespace System.Windows.Forms {

	[ToolboxBitmap(typeof(Button))]
	public class BtnLightweight : BtnButton {

		public BtnLightweight() {
			IsLightweight = true;
		}

	}

}
