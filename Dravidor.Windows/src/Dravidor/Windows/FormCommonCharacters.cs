/*
 * Shows a fixed list of symbols in a grid bound to description/value pairs. The chosen symbol is
 * returned through Character, with DialogResult set to OK. The constructor fills the binding
 * source and OnShown fits the form's height to the rows. A cell click or the Return key calls OK,
 * which reads the binding source's current item. The Character Map button starts the system tool
 * and closes the dialog instead.
 */
#pragma warning disable 1591

using System.Drawing;
using System.Windows.Forms;

using Dravidor.Business;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
    public partial class FormCommonCharacters : FormBase
    {
        #region Constants

        private const string DIAMETER = "ø";
        private const string DEGREES = "°";
        private const string INFINITY = "∞";
        private const string NOT_EQUAL_TO = "≠";
        private const string APPROXIMATELY_EQUAL_TO = "≈";
        private const string IDENTICAL_TO = "≡";
        private const string ALPHA = "α";
        private const string OHM_SIGN = "Ω";
        private const string PI = "π";

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="FormCommonCharacters"/> class.</summary>
        public FormCommonCharacters()
        {
            this.InitializeComponent();

            // Column 0 is colCharacter, the first column the designer adds, so only the symbols
            // get the larger font.
            this.grid.Columns[0].DefaultCellStyle.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 18);

            DisplayValueItems commonCharacters = new DisplayValueItems();
            commonCharacters.Add("diameter", DIAMETER);
            commonCharacters.Add("degrees", DEGREES);
            commonCharacters.Add("infinity", INFINITY);
            commonCharacters.Add("not equal to", NOT_EQUAL_TO);
            commonCharacters.Add("approximately equal to", APPROXIMATELY_EQUAL_TO);
            commonCharacters.Add("identical to", IDENTICAL_TO);
            commonCharacters.Add("alpha", ALPHA);
            commonCharacters.Add("ohm sign", OHM_SIGN);
            commonCharacters.Add("pi", PI);

            // Replaces the type-only DataSource set by the designer with the real nine items.
            this.bindList.DataSource = commonCharacters;
        }

        #endregion

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);

            // Using DataGridViewElementStates.None sums the height of every row, and 2 extra
            // pixels are added on top.
            int gridHeight = grid.Rows.GetRowsHeight(DataGridViewElementStates.None) + 2;
            this.Height = gridHeight + lblLine.Height + pnlCharacterMap.Height;
        }

        private void ShowCharacterMap(object sender, System.EventArgs e)
        {
            try
            {
                // If the tool cannot be started, the error is shown. Either way the dialog then
                // closes without setting Character.
                System.Diagnostics.Process.Start("CharMap.exe");
            }
            catch (System.ComponentModel.Win32Exception w)
            {
                FormMessage.ShowError(w);
            }

            this.Close();
        }

        /// <summary>Gets the character.</summary>
        /// <value>The character.</value>
        public string Character { get; private set; }

        private void OK()
        {
            // With no current item nothing happens and the dialog stays open.
            if (this.bindList.Current is IDisplayValueItem item)
            {
                this.Character = item.Value.ToString();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void OnGridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.OK();
        }

        /// <summary>Raises the KeyDown event.</summary>
        /// <param name="e">A KeyEventArgs that contains the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // KeyPreview is on, so the form sees Return before the grid does. Marking the key
            // handled stops it being processed further.
            if (e.KeyData == Keys.Return)
            {
                e.Handled = true;
                this.OK();
            }
        }
    }
}

#pragma warning restore 1591
