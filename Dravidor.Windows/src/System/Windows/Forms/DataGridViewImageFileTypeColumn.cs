/*
 * Image column whose constructor makes DataGridViewImageFileTypeCell its cell template.
 */
namespace System.Windows.Forms
{
    public class DataGridViewImageFileTypeColumn : DataGridViewImageColumn
    {
        public DataGridViewImageFileTypeColumn()
        {
            this.CellTemplate = new DataGridViewImageFileTypeCell();
        }
    }
}
