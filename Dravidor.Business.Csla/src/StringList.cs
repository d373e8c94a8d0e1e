/*
 * Builds a read-only list with one StringInfo child per input string, in input order.
 */
using System;
using Csla;
using Csla.Serialization;

namespace Dravidor.Business.Csla
{
  [Serializable]
  public class StringList : CoreReadOnlyListBase<StringList, StringInfo>
  {
    public static StringList GetStringList(string[] values)
    {
      return DataPortal.Fetch<StringList>(values);
    }

    private void DataPortal_Fetch(string[] values)
    {
      this.RaiseListChangedEvents = false;
      // The list is opened for the adds and locked again afterwards, and events stay off meanwhile
      // so nothing is told of each Add.
      this.IsReadOnly = false;
      foreach (var v in values)
      {
        StringInfo i = DataPortal.FetchChild<StringInfo>(v);
        Add(i);
      }
      this.IsReadOnly = true;
      this.RaiseListChangedEvents = true;
    }
  }
}
