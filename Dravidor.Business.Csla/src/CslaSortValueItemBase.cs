/*
 * Pairs a value with a string key that drives ordering and equality, so lists of these items sort
 * by the key rather than by the value itself. The key is either passed in or built from the
 * value's text by StringNumberSortValueParser.ToSortValue. Ordering compares keys first and falls
 * back to comparing the values' text when keys tie, while Equals and GetHashCode look only at the
 * key. Both properties are written to and read back from CSLA mobile serialization state under
 * fixed names.
 */
using System;
using Csla;
using Csla.Core;
using Csla.Serialization.Mobile;

namespace Dravidor.Business.Csla
{
  [Serializable]
  public class CslaSortValueItemBase<T> : MobileObject, IComparable, IComparable<CslaSortValueItemBase<T>>, ISortValueItem
    where T : class
  {
    #region Properties

    public T Value { get; protected set; }
    public string SortValue { get; protected set; }

    /// <summary>
    /// Exposes the typed value as object for code that works through ISortValueItem.
    /// </summary>
    object ISortValueItem.Value
    {
      get { return this.Value; }
    }

    #endregion

    #region Constructors

    public CslaSortValueItemBase(T value, string sortValue)
    {
      this.Value = value;
      this.SortValue = sortValue;
    }

    /// <summary>
    /// Derives the key from the value's ToString text, so value must be non-null here.
    /// </summary>
    public CslaSortValueItemBase(T value)
    {
      this.Value = value;
      this.SortValue = StringNumberSortValueParser.ToSortValue(value.ToString());
    }

    /// <summary>
    /// Leaves both properties null until OnSetState fills them when the object is rebuilt from
    /// serialized state.
    /// </summary>
    public CslaSortValueItemBase()
    { }

    #endregion

    #region Csla Mobile interface

    /// <summary>
    /// The names "Value" and "SortValue" must match the ones read back in OnSetState.
    /// </summary>
    protected override void OnGetState(SerializationInfo info, StateMode mode)
    {
      base.OnGetState(info, mode);
      info.AddValue("Value", Value);      
      info.AddValue("SortValue", SortValue);
    }

    protected override void OnSetState(SerializationInfo info, StateMode mode)
    {
      base.OnSetState(info, mode);
      Value = info.GetValue<T>("Value");
      SortValue = info.GetValue<string>("SortValue");
    }
    #endregion

    #region ToString

    public override string ToString()
    {
      if (this.Value != null)
        return Value.ToString();

      return String.Empty;            
    }
    #endregion

    #region IComparable<SortValueItem>

    /// <summary>
    /// A null argument ranks this item after it, and an object of another type is compared by its
    /// ToString text against this value's text.
    /// </summary>
    public int CompareTo(object obj)
    {
      if (obj == null)
        return 1; // this object was greater than unknown object
            
      CslaSortValueItemBase<T> sortValueItem = obj as CslaSortValueItemBase<T>;
      if (sortValueItem == null)
        return this.Value.ToString().CompareTo(obj.ToString());
      else
        return CompareTo(sortValueItem);
    }

    public int CompareTo(CslaSortValueItemBase<T> other)
    {
      if (other == null)
        return 1; // this object was greater than unknown object

      // Example: keys "a" and "b" give a negative result without looking at the values, and equal
      // keys fall through to the text comparison.
      int c = this.SortValue.CompareTo(other.SortValue);
      if (c != 0)
        return c; // this object sort value was greater 

      // this object sort value was the same, so compare the string values
      int stringCompare = this.Value.ToString().CompareTo(other.Value.ToString());
      return stringCompare;            
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
        return false;
      
      CslaSortValueItemBase<T> sortValueItem = obj as CslaSortValueItemBase<T>;
      if (sortValueItem == null)
        return false;
      else
        return Equals(sortValueItem);      
    }

    public bool Equals(CslaSortValueItemBase<T> sortValueItem)
    {
      if (sortValueItem == null)
        return false;      

      // Two items with the same key are equal even when their values differ, although CompareTo
      // would still tell them apart by text.
      return this.SortValue == sortValueItem.SortValue;      
    }

    /// <summary>
    /// The hash uses SortValue, matching Equals, and throws when SortValue is null.
    /// </summary>
    public override int GetHashCode()
    {
      return this.SortValue.GetHashCode();
    }
    #endregion
  }
}
