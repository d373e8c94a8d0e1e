/*
 * Keeps details-pane settings rows keyed by id, one settings object per product name in a static
 * registry. Static helpers look up the registered instance and return null when the product has
 * none. SaveInstances and ResetAllDataSets apply to every registered instance. GetSettings(id)
 * always returns a row, adding one for an id not yet present.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using Dravidor.Business;
using System.Xml.Serialization;

namespace Dravidor.Windows
{
  public class SettingsDetailsPane : SettingsBase<DsSettingsDetailsPane>
  {
    /// <summary>
    /// Shared by every caller in the process and filled only through RegisterInstance.
    /// </summary>
    static Dictionary<string, SettingsDetailsPane> s_dictionary = new Dictionary<string, SettingsDetailsPane>();

    public static void RegisterInstance( string productName, SettingsDetailsPane instance )
    {
      // The indexer assignment replaces an earlier instance for the same product name instead of
      // throwing.
      s_dictionary[ productName ] = instance;
    }
    public static SettingsDetailsPane GetInstance( string productName )
    {
      SettingsDetailsPane instance;
      s_dictionary.TryGetValue( productName, out instance );
      return instance; // Not found returns null.
    }
    public static DsSettingsDetailsPane.DetailsPaneRow GetSettings( string productName, string id )
    {
      SettingsDetailsPane instance = GetInstance( productName );
      if( instance == null )
        return null;
      return instance.GetSettings( id );
    }

    public static void SaveInstances()
    {
      foreach( KeyValuePair<string, SettingsDetailsPane> pair in s_dictionary )
      {
        pair.Value.Save();
      }
    }

    public static void ResetAllDataSets()
    {
      foreach( KeyValuePair<string, SettingsDetailsPane> pair in s_dictionary )
      {
        pair.Value.ResetDataSet();
      }
    }

    public SettingsDetailsPane( string companyName, string productName, string name, string extension ) : base( companyName, productName, name, extension )
    {
    }

    public DsSettingsDetailsPane.DetailsPaneRow GetSettings( string id )
    {
      DsSettingsDetailsPane.DetailsPaneDataTable table = m_dataSet.DetailsPane;
      DataRowCollection rows = table.Rows;

      // A missing id creates and adds a row carrying that id, so later lookups find the same row.
      DsSettingsDetailsPane.DetailsPaneRow drSettings = table.FindById( id );
      if( drSettings == null )
      {
        drSettings = table.NewDetailsPaneRow();
        drSettings.Id = id;
        table.AddDetailsPaneRow( drSettings );
      }
      return drSettings;
    }
  }
}
