/*
 * Hosts a TxtNumeric as a DataGridView cell editor. The grid sets the grid and row references,
 * applies the cell style, and reads the text back as the formatted value. Every text change flags
 * the value as changed and marks the grid's current cell dirty, so the grid commits the edit.
 */
namespace System.Windows.Forms
{
    /// <summary>
    /// The editing control of DataGridViewNumericTextBoxCell: a TxtNumeric in the cell.
    /// </summary>
    public class ColNumericTextBoxEditingControl : TxtNumeric, IDataGridViewEditingControl
    {
        private bool m_valueChanged;

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            get => Text;
            // A string is used as is, any other value goes through ToString, and null becomes
            // empty.
            set => Text = value as string ?? value?.ToString() ?? string.Empty;
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged
        {
            get => m_valueChanged;
            set => m_valueChanged = value;
        }

        public Cursor EditingPanelCursor => Cursors.IBeam;

        public bool RepositionEditingControlOnValueChange => false;

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = dataGridViewCellStyle.BackColor;
            // Each alignment maps by how its name ends. For example, MiddleRight becomes Right,
            // TopCenter becomes Center, and the remaining names, such as NotSet, become Left.
            TextAlign = dataGridViewCellStyle.Alignment.ToString().EndsWith("Right") ? HorizontalAlignment.Right
                : dataGridViewCellStyle.Alignment.ToString().EndsWith("Center") ? HorizontalAlignment.Center : HorizontalAlignment.Left;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // The modifiers are masked off, so Shift+Left also stays with the text box and extends
            // the selection.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                    // These keys move the caret or delete text. The editor keeps them instead of
                    // letting the grid move to another cell.
                    return true;
                default:
                    // Any other key goes to the grid when the grid wants it.
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) => EditingControlFormattedValue;

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll) SelectAll();
            else SelectionStart = Text.Length;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            m_valueChanged = true;
            // Before the grid assigns itself, the reference is null and no notification is sent.
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }
    }
}
