/*
 * Text-box grid cell that reports decimal as its value type and ColNumericTextBoxEditingControl as
 * its editing control, and copies the initial formatted text into that control when an edit
 * starts.
 */
using System;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    public class DataGridViewNumericTextBoxCell : DataGridViewTextBoxCell
    {
        public DataGridViewNumericTextBoxCell()
            : base()
        {
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // The grid builds the editing control from EditType, so the control here is of the
            // cast type; the base call has already prepared it.
            ColNumericTextBoxEditingControl colNumericTextBoxEditingControl = (ColNumericTextBoxEditingControl)DataGridView.EditingControl;
            colNumericTextBoxEditingControl.Text = initialFormattedValue.ToString();
        }

        public override Type EditType
        {
            get
            {
                return typeof(ColNumericTextBoxEditingControl);
            }
        }

        /// <summary>
        /// The grid uses this type when parsing edited text back into the cell value.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(decimal);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return 0;
            }
        }
    }
}
