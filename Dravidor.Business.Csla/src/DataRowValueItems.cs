/*
 * Keeps a list that pairs data rows with values and looks up one side from the other by a linear
 * scan, returning the first match or null.
 */
using System.Collections.Generic;
using System.Data;

namespace Dravidor.Business.Csla
{
  public class DataRowValueItems : List<DataRowValueItem>
  {
    public DataRow GetDataRow(object value)
    {
      foreach (DataRowValueItem item in this)
        if (item.Value == value)
          return item.DataRow;

      return null;
    }

    public object GetDataRow(DataRow dataRow)
    {
      foreach (DataRowValueItem item in this)
        if (item.DataRow == dataRow)
          return item.Value;
      
      return null;
    }

    /// <summary>
    /// Duplicates are not checked, so a later pair for the same row is never found by either
    /// lookup.
    /// </summary>
    public DataRowValueItem AddNew(DataRow dataRow, object value)
    {
      DataRowValueItem drvi = new DataRowValueItem(dataRow, value);
      Add(drvi);
      return drvi;
    }
  }
}
