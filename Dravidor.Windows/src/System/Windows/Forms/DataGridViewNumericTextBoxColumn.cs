/*
 * Grid column whose cells are DataGridViewNumericTextBoxCell: the constructor passes one as the
 * template, and the CellTemplate setter checks the type of any new template.
 */
using System;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
    public class DataGridViewNumericTextBoxColumn : DataGridViewColumn
    {
        public DataGridViewNumericTextBoxColumn()
            : base(new DataGridViewNumericTextBoxCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Null passes through; any other template whose type fails the assignability test
                // against DataGridViewNumericTextBoxCell throws before the base setter runs.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewNumericTextBoxCell)))
                    throw new InvalidCastException("Must be a DataGridViewNumericTextBoxCell");

                base.CellTemplate = value;
            }
        }
    }
}
