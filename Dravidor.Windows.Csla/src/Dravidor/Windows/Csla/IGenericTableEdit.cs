/*
 * Column-level callbacks for table editing: copy a value and react to a changed cell.
 */
namespace Dravidor.Windows.Csla
{
    public interface IGenericTableEdit
    {
        void CopyValue(string columnName);
        void OnCellValueChanged(string columnName);
    }
}
