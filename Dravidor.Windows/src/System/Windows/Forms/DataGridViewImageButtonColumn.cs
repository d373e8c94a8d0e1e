using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    /// <summary>
    /// This column type is a simple extension to the DataGridViewButtonColumn class.  It simply
    /// presents the type of cell that implements the image support in the cell portion of the column
    /// and allows for the setting of the image.
    /// </summary>
    public class DataGridViewImageButtonColumn : DataGridViewButtonColumn, IDataGridViewImageColumn
    {
        #region Properties
        /// <summary>
        /// Returns or sets the image as an Image object to be displayed as the button image.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Category("Appearance")]
        public Image Image { get; set; }
        #endregion Properties

        #region Constructors
        public DataGridViewImageButtonColumn()
        {
            // Every cell created from this column is an image button cell that reads Image from
            // the column.
            this.CellTemplate = new DataGridViewImageButtonCell();
        }
        #endregion Constructors

        #region Cloning
        public override object Clone()
        {
            // base.Clone does not copy Image, so it is copied here; both columns then share the
            // same Image object.
            DataGridViewImageButtonColumn col = (DataGridViewImageButtonColumn)base.Clone();
            col.Image = Image;
            return col;
        }
        #endregion Cloning
    }
}
