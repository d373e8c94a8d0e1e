using Csla;

namespace Dravidor.Business.Csla
{
    /// <summary>
    /// Pairs a numbered cell property (Cell00, Cell01, ...) of a GenericRow with the display name
    /// of the cell at that index, so a grid column can bind the property under the cell's name.
    /// </summary>
    public class GenericCellPropertyInfo
    {
        public PropertyInfo<object> PropertyInfo { get; private set; }
        public string FriendlyName { get; private set; }

        public GenericCellPropertyInfo(PropertyInfo<object> propertyInfo, string friendlyName)
        {
            PropertyInfo = propertyInfo;
            FriendlyName = friendlyName;
        }
    }
}
