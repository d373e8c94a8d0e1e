/*
 * A fixed-list combo box that calls LoadData on entry if the current culture is a different
 * instance from _lastCulture, and selects the first item on entry and on exit.
 */
using System.Globalization;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class CboCurrency : CboListFixed
	{
		private bool _isLoading;
		private CultureInfo _lastCulture;

		protected override void OnEnter(System.EventArgs e)
		{
			base.OnEnter(e);
			if (!base.DesignMode)
			{
				// Force data reload in case current culture has changed
				if (CultureInfo.CurrentCulture != this._lastCulture)
					this.LoadData();

				this.SelectedIndex = 0;
			}
		}

		protected override void OnLeave(System.EventArgs e)
		{
			// Resetting to the first item happens before base leave handling, so Leave handlers
			// see the first item selected.
			this.SelectedIndex = 0;
			base.OnLeave(e);
		}

	}
}
