/*
 * Persists per-control user settings for check boxes and split containers, keeping one settings
 * object per product name in a static dictionary for each type. Callers register an instance per
 * product. The static lookups then turn a control into its product name and control id and fetch
 * the matching row, creating it when absent. Check boxes load their state once and then write back
 * and save on every change through event handlers. Split container distances are only copied into
 * the row and are stored when SaveInstance or SaveInstances is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Dravidor.Business;

namespace Dravidor.Windows
{
	/// <summary>
	/// Check box settings keyed by control id, held in the DsSettingsCheckBox data set that the
	/// base class keeps in m_dataSet.
	/// </summary>
	public class SettingsCheckBox: SettingsBase<DsSettingsCheckBox>
	{
		/// <summary>
		/// One instance per product name, shared by every form in the process because the field is
		/// static.
		/// </summary>
		static Dictionary<string, SettingsCheckBox> s_dictionary = new Dictionary<string, SettingsCheckBox>();


		/// <summary>
		/// Assigning through the indexer replaces any instance already registered under the same
		/// product name, so the last registration wins.
		/// </summary>
		public static void RegisterInstance(string productName, SettingsCheckBox instance)
		{
			s_dictionary[productName] = instance;
		}

		public static SettingsCheckBox GetInstance(string productName)
		{
			SettingsCheckBox instance = null;
			s_dictionary.TryGetValue(productName, out instance);
			if (instance == null) return null;
			return instance;
		}
		/// <summary>
		/// Returns null only when no instance is registered for the product; otherwise the instance
		/// method creates the row on demand.
		/// </summary>
		public static DsSettingsCheckBox.CheckBoxRow GetSettings(string productName, string id)
		{
			SettingsCheckBox instance = SettingsCheckBox.GetInstance(productName);
			if (instance == null) return null;

			return instance.GetSettings(id);
		}
		/// <summary>
		/// A control without an id gets no row, and nothing is added to the table for it.
		/// </summary>
		public static DsSettingsCheckBox.CheckBoxRow GetSettings(Control control)
		{
			string productName = control.GetTopLevelProductName();
			string id = ControlIdHelper.GetId(control);
			if (id == null) return null;

			return SettingsCheckBox.GetSettings(productName, id);
		}

		/// <summary>
		/// The stored value is applied before the handlers are attached, so loading it does not
		/// trigger a save. A row whose Checked column is null leaves the check box at its current
		/// value, but later changes are still tracked.
		/// </summary>
		public static void TryLoadIsChecked(CheckBox chk)
		{
			var row = SettingsCheckBox.GetSettings(chk);
			if (row == null) return;

			if (!row.IsCheckedNull()) chk.Checked = row.Checked;

			// later changes should be saved, too
			chk.CheckedChanged += OnCheckBoxCheckedChanged;
			chk.Disposed += OnCheckBoxDisposed;
		}


		/// <summary>
		/// Each toggle writes the new state into the row and then saves every registered instance,
		/// not just the one for this control's product.
		/// </summary>
		static void OnCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			var chk = sender as CheckBox;
			if (chk == null) return;

			var row = SettingsCheckBox.GetSettings(chk);
			if (row == null) return;

			row.Checked = chk.Checked;

			SettingsCheckBox.TrySaveInstances();
		}

		static void OnCheckBoxDisposed(object sender, EventArgs e)
		{
			var chk = sender as CheckBox;
			if (chk == null) return;

			// just in case: if control.Dispose() is called without closing the form,
			//  remove event handlers to avoid disposed references
			chk.CheckedChanged -= OnCheckBoxCheckedChanged;
			chk.Disposed -= OnCheckBoxDisposed;
		}



		/// <summary> 
		/// <para>Performs Save() on the given SettingsDataSet instance.
		/// If <paramref name="productName"/> is by chance not registered, nothing happens.</para>
		/// </summary>
		public static void TrySaveInstance(string productName)
		{

			var instance = SettingsCheckBox.GetInstance(productName);
			if (instance == null) return;

			// Save failures are passed to Dump and swallowed, so callers never see an exception
			// from here.
			try
			{
				instance.Save();
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
		}

		/// <summary>
		/// Iterates all registered instances and tries saving them.
		/// </summary>
		public static void TrySaveInstances()
		{
			// A failing instance does not stop the loop; the remaining instances are still saved.
			foreach (var kvp in s_dictionary)
			{
				try
				{
					kvp.Value.Save();
				}
				catch (Exception ex)
				{
					ex.Dump();
				}
			}
		}

		public static void ResetAllDataSets()
		{
			foreach (KeyValuePair<string, SettingsCheckBox> kvp in s_dictionary) kvp.Value.ResetDataSet();
		}

		#region instance
		public SettingsCheckBox(string companyName, string productName, string name, string extension)
			: base(companyName, productName, name, extension)
		{
		}

		/// <summary>
		/// Unlike GetSettings, this only looks the id up and never adds a row.
		/// </summary>
		public bool HasSettings(string id)
		{
			DsSettingsCheckBox.CheckBoxDataTable checkBoxTable = m_dataSet.CheckBox;

			return checkBoxTable.FindById(id) != null;
		}

		/// <summary>
		/// A missing id gets a new row with only Id set, added to the table so the next FindById
		/// returns it.
		/// </summary>
		public DsSettingsCheckBox.CheckBoxRow GetSettings(string id)
		{
			DsSettingsCheckBox.CheckBoxDataTable checkBoxTable = m_dataSet.CheckBox;
			DataRowCollection rows = checkBoxTable.Rows;

			var setting = checkBoxTable.FindById(id);
			if (setting == null)
			{
				setting = checkBoxTable.NewCheckBoxRow();
				setting.Id = id;
				checkBoxTable.AddCheckBoxRow(setting);
			}
			return setting;
		}
		#endregion
	}

	/// <summary>
	/// Same registry pattern as SettingsCheckBox, storing a splitter distance per split container
	/// id.
	/// </summary>
	public class SettingsSplitContainer : SettingsBase<DsSettingsSplitContainer>
	{
		static Dictionary<string, SettingsSplitContainer> s_dictionary = new Dictionary<string, SettingsSplitContainer>();

		public static void RegisterInstance(string productName, SettingsSplitContainer instance)
		{
			s_dictionary[productName] = instance;
		}

		public static SettingsSplitContainer GetInstance(string productName)
		{
			SettingsSplitContainer instance = null;
			s_dictionary.TryGetValue(productName, out instance);
			if (instance == null) return null;
			return instance;
		}

		public static DsSettingsSplitContainer.SplitContainerRow GetSettings(string productName, string id)
		{
			SettingsSplitContainer instance = SettingsSplitContainer.GetInstance(productName);
			if (instance == null) return null;

			return instance.GetSettings(id);
		}
		public static DsSettingsSplitContainer.SplitContainerRow GetSettings(SplitContainer splitContainer)
		{
			string productName = splitContainer.GetTopLevelProductName();
			string id = ControlIdHelper.GetId(splitContainer);
			if(id == null) return null;

			return SettingsSplitContainer.GetSettings(productName, id);
		}

		/// <summary>
		/// Does nothing when the control has no id or its product is unregistered; otherwise
		/// TrySetSplitterDistance applies the stored value.
		/// </summary>
		public static void TryLoadSplitterDistance(SplitContainer splitContainer)
		{
			var row = SettingsSplitContainer.GetSettings(splitContainer);
			if (row != null) splitContainer.TrySetSplitterDistance(row.SplitterDistance);
		}
		/// <summary>
		/// Only updates the in-memory row; the value is stored when SaveInstance or SaveInstances
		/// is called afterwards.
		/// </summary>
		public static void TrySaveSplitterDistance(SplitContainer splitContainer)
		{

			var row = SettingsSplitContainer.GetSettings(splitContainer);
			if (row != null) row.SplitterDistance = splitContainer.SplitterDistance;
		}


		public static void SaveInstance(string productName)
		{
			SettingsSplitContainer instance = SettingsSplitContainer.GetInstance(productName);
			if (instance == null) return;

			instance.Save();
		}

		/// <summary>
		/// Save is not wrapped here, so an exception from one instance propagates and the instances
		/// after it are not saved.
		/// </summary>
		public static void SaveInstances()
		{
			foreach (KeyValuePair<string, SettingsSplitContainer> kvp in s_dictionary) kvp.Value.Save();
		}

		public static void ResetAllDataSets()
		{
			foreach (KeyValuePair<string, SettingsSplitContainer> kvp in s_dictionary) kvp.Value.ResetDataSet();
		}

		#region instance
		public SettingsSplitContainer(string companyName, string productName, string name, string extension)
			: base(companyName, productName, name, extension)
		{
		}

		public bool HasSettings(string id)
		{
			return m_dataSet.SplitContainer.FindById(id) != null;
		}

		public DsSettingsSplitContainer.SplitContainerRow GetSettings(string id)
		{
			var table = m_dataSet.SplitContainer;
			var rows = table.Rows;

			var setting = table.FindById(id);
			if (setting == null)
			{
				setting = table.NewSplitContainerRow();
				setting.Id = id;
				table.AddSplitContainerRow(setting);
			}
			return setting;
		}
		#endregion
	}
}
