/*
 * Keeps per-form settings rows in a DsSettingsForm data set, with one settings object per product
 * name in a static registry. A form is matched to its row through FormBase's registered product
 * name and form id, and forms that are not FormBase get no settings. Rows are created on first
 * request and are written out only when SaveInstance or SaveInstances is called.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using System.Data;
using Dravidor.Business;
using Dravidor.Windows.Base;


namespace Dravidor.Windows
{
	// extend data set to manage form settings

	public class SettingsForm : SettingsBase<DsSettingsForm>
	{
		static Dictionary<string, SettingsForm> s_dictionary = new Dictionary<string, SettingsForm>();


		/// <summary>
		/// Registering the same product name again replaces the previous instance.
		/// </summary>
		public static void RegisterInstance(string productName, SettingsForm instance)
		{
			s_dictionary[productName] = instance;
		}

		public static SettingsForm GetInstance(string productName)
		{
			SettingsForm instance = null;
			s_dictionary.TryGetValue(productName, out instance);
			if (instance == null) return null;
			return instance;
		}
		public static DsSettingsForm.FormRow GetSettings(string productName, string id)
		{
			SettingsForm instance = SettingsForm.GetInstance(productName);
			if (instance == null) return null;

			return instance.GetSettings(id);
		}
		/// <summary>
		/// Only FormBase carries the product name and form id used as the key; any other Form
		/// returns null.
		/// </summary>
		public static DsSettingsForm.FormRow GetSettings(Form form)
		{
			var formBase = form as FormBase;
			if (formBase == null) return null;

			return SettingsForm.GetSettings(formBase.RegisteredProductName, formBase.FormId);


		}



		/// <summary> 
		/// <para>Performs Save() on the given SettingsDataSet instance.
		/// If <paramref name="productName"/> is by chance not registered, nothing happens.</para>
		/// </summary>
		public static void SaveInstance(string productName)
		{

			SettingsForm instance = SettingsForm.GetInstance(productName);
			if (instance == null) return;

			instance.Save();
		}

		/// <summary>
		/// Iterates all registered instances and performs Save() on them.
		/// </summary>
		public static void SaveInstances()
		{
			// Exceptions from Save are not caught, so one failure stops the remaining instances
			// from being saved.
			foreach (var kvp in s_dictionary)
			{
				kvp.Value.Save();
			}
		}

		public static void ResetAllDataSets()
		{
			foreach (KeyValuePair<string, SettingsForm> kvp in s_dictionary) kvp.Value.ResetDataSet();
		}

		#region instance
		public SettingsForm(string companyName, string productName, string name, string extension)
			: base(companyName, productName, name, extension)
		{
		}

		public bool HasSettings(string id)
		{
			DsSettingsForm.FormDataTable table = m_dataSet.Form;

			return table.FindById(id) != null;
		}

		/// <summary>
		/// Creates and adds a row with only Id set when none exists, so a registered product always
		/// gets a row; HasSettings checks without creating one.
		/// </summary>
		public DsSettingsForm.FormRow GetSettings(string id)
		{
			DsSettingsForm.FormDataTable table = m_dataSet.Form;
			DataRowCollection rows = table.Rows;

			var setting = table.FindById(id);
			if (setting == null)
			{
				setting = table.NewFormRow();
				setting.Id = id;
				table.AddFormRow(setting);
			}
			return setting;
		}
		#endregion
	}
}
