/*
 * Keeps one settings object per product name in a shared static map and hands out preview handler
 * rows by id from that object's data set. A product must be registered before lookups find it, and
 * lookups for unregistered products return null. The two static bulk methods call Save or
 * ResetDataSet on every registered instance.
 */
using System.Data;
using System.Collections.Generic;

using Dravidor.Business;


namespace Dravidor.Windows
{
    public class SettingsPreviewHandler : SettingsBase<DsSettingsPreviewHandler>
    {
        public static void RegisterInstance(string productName, SettingsPreviewHandler instance)
        {
            // Registering a product name again replaces the earlier instance instead of throwing.
            s_dictionary[productName] = instance;
        }

        public static SettingsPreviewHandler GetInstance(string productName)
        {
            SettingsPreviewHandler instance;
            // On a miss, TryGetValue leaves instance null, which callers treat as "not
            // registered".
            s_dictionary.TryGetValue(productName, out instance);
            return instance;
        }

        public static DsSettingsPreviewHandler.PreviewHandlerRow GetSettings(string productName, string id)
        {
            SettingsPreviewHandler settings = GetInstance(productName);
            if (settings == null) return null;
            return settings.GetSettings(id);
        }

        public static void SaveInstances()
        {
            foreach (KeyValuePair<string, SettingsPreviewHandler> pair in s_dictionary)
                pair.Value.Save();
        }

        public static void ResetAllDataSets()
        {
            foreach (KeyValuePair<string, SettingsPreviewHandler> pair in s_dictionary)
                pair.Value.ResetDataSet();
        }

        public SettingsPreviewHandler(string companyName, string productName, string name, string extension)
            : base(companyName, productName, name, extension)
        {
        }

        public DsSettingsPreviewHandler.PreviewHandlerRow GetSettings(string id)
        {
            DsSettingsPreviewHandler.PreviewHandlerDataTable table = m_dataSet.PreviewHandler;
            DataRowCollection rows = table.Rows;
            
            // A missing id gets a new row with only Id set, so later calls with that id return the
            // same row.
            DsSettingsPreviewHandler.PreviewHandlerRow setting = table.FindById(id);
            if (setting == null)
            {
                setting = table.NewPreviewHandlerRow();
                setting.Id = id;
                table.AddPreviewHandlerRow(setting);
            }

            return setting;
        }

        /// <summary>
        /// Product names are compared with the default case-sensitive string comparer.
        /// </summary>
        static Dictionary<string, SettingsPreviewHandler> s_dictionary = new Dictionary<string, SettingsPreviewHandler>();
    }
}
