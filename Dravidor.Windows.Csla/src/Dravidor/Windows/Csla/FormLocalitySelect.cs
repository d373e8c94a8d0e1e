/*
 * A country's localities are loaded once, when the form is shown. Filter then fills the list with
 * those whose Display contains the trimmed search text, and it selects the first match. Up and
 * Down in the search box move the selection. Enter or a double-click closes the dialog with OK,
 * and Selected gives the locality.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Business.Csla;
using Dravidor.Windows.Base;

namespace Dravidor.Windows.Csla
{
    /// <summary>
    /// The drop-down of CtlLocalitySelect: the localities of a country, narrowed as the user
    /// types (locality, state or post code); Enter or a double click selects one.
    /// </summary>
    public class FormLocalitySelect : FormBaseDialogLightweight
    {
        private readonly TxtTextBox txtSearch;
        private readonly ListBox lstLocalities;
        private readonly string m_countryCode;
        /// <summary>
        /// The array is empty until the load finishes, so filtering before then lists nothing.
        /// </summary>
        private LocalityInfo[] m_localities = new LocalityInfo[0];

        public FormLocalitySelect(string countryCode, string display)
        {
            m_countryCode = countryCode;
            txtSearch = new TxtTextBox { Dock = DockStyle.Top, Text = display ?? string.Empty };
            lstLocalities = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, BorderStyle = BorderStyle.None };
            pnlMain.Controls.Add(lstLocalities);
            // The text box is added after the list so that it docks first, and the filled list
            // takes the space below it.
            pnlMain.Controls.Add(txtSearch);
            ClientSize = new Size(320, 360);
            // The initial Text is set before this handler is attached, so constructing the form
            // does not filter.
            txtSearch.TextChanged += (s, e) => Filter();
            txtSearch.KeyDown += OnSearchKeyDown;
            // A double-click with nothing selected does not close the form.
            lstLocalities.DoubleClick += (s, e) => { if (Selected != null) { DialogResult = DialogResult.OK; } };
            OKOnEnterKeyUp = true;
            SubscribeLostFocusCompletely();
        }

        /// <summary>
        /// The locality chosen; null when none is.
        /// </summary>
        public LocalityInfo Selected => lstLocalities.SelectedItem as LocalityInfo;

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                var list = await LocalityList.GetListAsync(m_countryCode);
                m_localities = list.ToArray();
                Filter();
            }
            catch (Exception ex)
            {
                // After a failed load the list stays empty, but the search box is still focused.
                FormMessage.ShowError(ex);
            }
            txtSearch.Focus();
            txtSearch.SelectAll();
        }

        private void Filter()
        {
            // For example, "  ab " becomes "ab". Empty text lists every locality.
            string text = txtSearch.Text.Trim();
            var items = string.IsNullOrEmpty(text)
                ? m_localities
                : m_localities.Where(l => (l.Display ?? string.Empty).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0).ToArray();
            lstLocalities.BeginUpdate();
            lstLocalities.Items.Clear();
            lstLocalities.Items.AddRange(items);
            lstLocalities.EndUpdate();
            // The first match is selected so that Enter takes it. With no match, Selected is null.
            if (lstLocalities.Items.Count > 0) lstLocalities.SelectedIndex = 0;
        }

        private void OnSearchKeyDown(object sender, KeyEventArgs e)
        {
            // With an empty list, SelectedIndex is -1 and Count - 1 is -1, so Down does nothing.
            // At the last item, Down is left unhandled for the text box.
            if (e.KeyCode == Keys.Down && lstLocalities.SelectedIndex < lstLocalities.Items.Count - 1)
            {
                lstLocalities.SelectedIndex++;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up && lstLocalities.SelectedIndex > 0)
            {
                lstLocalities.SelectedIndex--;
                e.Handled = true;
            }
        }
    }
}
