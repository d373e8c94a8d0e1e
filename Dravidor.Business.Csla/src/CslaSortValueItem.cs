/*
 * Specializes the generic sort-value item base for strings, with serialization, a type converter
 * attribute, and implicit conversion from a string.
 */
using System.ComponentModel;

namespace Dravidor.Business.Csla
{
    [System.Serializable]
    [TypeConverter(typeof(CslaSortValueItemTypeConverter))]
    public class CslaSortValueItem : CslaSortValueItemBase<string>
    {
        #region Constructor

        public CslaSortValueItem(string value) : base(value) { }
        public CslaSortValueItem(string value, string sortValue) : base(value, sortValue) { }
        public CslaSortValueItem() { }
        #endregion Constructor

        /// <summary>
        /// Goes through the one-argument constructor, so no separate sort value is supplied.
        /// </summary>
        public static implicit operator CslaSortValueItem(string value)
        {
            return new CslaSortValueItem(value);
        }
    }  //End of Class
}
