/*
 * Image cell that shows a file-type icon for its row: the formatted value is a bitmap looked up
 * from a file extension, taken from the cell value or else from the row's bound item, and ordinary
 * image-cell formatting is used when no bitmap is found.
 */
namespace System.Windows.Forms
{
    public class DataGridViewImageFileTypeCell : DataGridViewImageCell
    {
        public override object Clone()
        {
            DataGridViewImageFileTypeCell dataGridViewCell = base.Clone() as DataGridViewImageFileTypeCell;
            return dataGridViewCell;
        }

        /// <summary>
        /// The extension comes from the cell value if it is a string, otherwise from a bound item
        /// implementing IHasFileExtension; a bitmap from TryGetBitmap becomes the displayed value
        /// as is.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            try
            {
                String fileExtension = null;

                if (value != null)
                    fileExtension = value as String;

                // A non-string value such as a bitmap or number gives null here, so the bound item
                // is asked instead.
                if (fileExtension == null)
                {
                    Dravidor.Business.IHasFileExtension hasFileExtension = OwningRow.DataBoundItem as Dravidor.Business.IHasFileExtension;
                    if (hasFileExtension != null)
                        fileExtension = hasFileExtension.FileExtension;
                }

                if (fileExtension != null)
                {
                    System.Drawing.Bitmap bitmap = Dravidor.Windows.FileTypeIconHelper.TryGetBitmap(fileExtension, false);
                    if (bitmap != null)
                        return bitmap; // Quick
                }

                // Reached when there is no extension or no bitmap for it, so the cell falls back
                // to the normal image-cell formatting of value.
                return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }
            catch
            {
                // When this crashes, the DGV crashes (whole grid goes blank), but does not report the exception, so we must trap it here.
            }

            // Only reached after an exception has been swallowed; the cell is then painted with a
            // null formatted value.
            return null;
        }
    }
}
