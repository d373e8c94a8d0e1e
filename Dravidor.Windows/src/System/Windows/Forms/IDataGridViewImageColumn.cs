using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// A grid column whose cells show the column's image.
    /// </summary>
    public interface IDataGridViewImageColumn
    {
        Image Image { get; }
    }
}
