/*
 * Builds one docked editor per cell of the GenericRow that is current in a host BindingSource,
 * keyed by column name. BindUI must run first: it stores the source and handler, builds the
 * controls and subscribes to CurrentChanged. After that, each row change commits pending cell
 * edits and then rebuilds. The other public methods apply binding operations to every cell control
 * and then to the row source.
 */
using Dravidor.Business.Csla;
using Dravidor.Windows.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
	public partial class CtlGenericRowEdit : UserControlBase
	{
		/// <summary>
		/// This is read only when a control is created, so SetUpBindings must be called before
		/// BindUI to affect the first build.
		/// </summary>
		private bool m_showCopyButtons = false;

		private CtlDataTypeDictionary m_controls = new CtlDataTypeDictionary();

		public CtlGenericRowEdit()
		{
			InitializeComponent();
		}

		public void SetUpBindings(BindingSource bindingSource, ErrorProvider errorProvider, bool showCopyButtons)
		{
			m_showCopyButtons = showCopyButtons;
		}

		// From host control
		private BindingSource bindRow;
		private System.EventHandler m_onCurrentItemChanged;

		/// <summary>
		/// Removing the handler before adding it keeps one subscription if BindUI is called more
		/// than once.
		/// </summary>
		public void BindUI(BindingSource bindingSource, System.EventHandler onCurrentItemChanged)
		{
			bindRow = bindingSource;
			m_onCurrentItemChanged = onCurrentItemChanged;
			CreateControls();
			bindRow.CurrentChanged -= OnBindRowCurrentChanged;
			bindRow.CurrentChanged += OnBindRowCurrentChanged;
		}

		public void OnCurrentChanged()
		{
			bindRow.EndEdit();
		}

		/// <summary>
		/// Ending each cell edit first commits pending values into the cells the controls still
		/// hold, before CreateControls gives them the new row's cells.
		/// </summary>
		private void OnBindRowCurrentChanged(object sender, EventArgs e)
		{
			foreach (var kvp in m_controls)
				kvp.Value.bindCell.EndEdit();
			CreateControls();
		}

		#region Code, not designer, controlled, creation of controls

		private GenericRow GenericRow
		{
			get { return bindRow.Current as GenericRow; }
		}

		/// <summary>
		/// Layout is suspended so docking is computed once after all controls are added or removed.
		/// </summary>
		private void CreateControls()
		{
			GenericRow row = GenericRow;
			if (row == null)
				return;

			SuspendLayout();
			try
			{
				CreateControls(row, Controls, m_controls, m_onCurrentItemChanged, m_showCopyButtons);
			}
			finally
			{
				ResumeLayout();
			}
		}

		/// <summary>
		/// Syncs the dictionary with the row's cells by column name. An existing control takes the
		/// new cell, a missing one is created and set up, and controls for names the row lacks are
		/// removed. For example, going from columns A,B to B,C reuses B, creates C and removes A.
		/// </summary>
		public static void CreateControls(GenericRow genericRow, System.Windows.Forms.Control.ControlCollection controls, CtlDataTypeDictionary dictionary, System.EventHandler onCurrentItemChanged, bool showCopyButtons = false)
		{
			GenericCells cells = genericRow.Cells;
			foreach (var cell in cells)
			{
				CtlDataTypeBase control;
				if (!dictionary.TryGetValue(cell.ColumnName, out control))
				{
					control = NewCtlDataType(cell.DataType);
					if (showCopyButtons)
						control.ShowCopyButton();
					dictionary.Add(cell.ColumnName, control);
					controls.Add(control);
					control.Dock = DockStyle.Top;
					// Top-docked controls at the front dock last, so each new control sits below
					// those added before it and cells appear in their own order.
					control.BringToFront();
					// The handler is subscribed only at creation, so a reused control never gets a
					// second handler.
					control.bindCell.CurrentItemChanged += onCurrentItemChanged;
					control.SetCell(cell);
					CtlDataTypeDropDown dropDown = control as CtlDataTypeDropDown;
					if (dropDown != null)
						dropDown.TryLoadStringValues();
					CtlDataTypeDropDownList listDropDown = control as CtlDataTypeDropDownList;
					if (listDropDown != null)
						listDropDown.TryLoadDataSource();
					// The row id column shows its Guid read-only with no copy button.
					if (cell.ColumnName == "GenericRowId")
					{
						CtlDataTypeGuid guidControl = control as CtlDataTypeGuid;
						if (guidControl != null)
							guidControl.SetUpControlsForGenericRowId();
					}
				}
				else
				{
					control.SetCell(cell);
				}
			}
			// Remove any that are no longer needed
			var dictionaryKeys = dictionary.Keys.ToArray();
			// The keys were copied to an array because removing entries while enumerating the
			// dictionary would throw.
			foreach (var name in dictionaryKeys)
				if (!cells.Contains(name))
				{
					controls.Remove(dictionary[name]);
					dictionary.Remove(name);
				}
		}

		/// <summary>
		/// Text and Url columns both get CtlDataTypeUrl, and the integer and bool variants each
		/// share one editor.
		/// </summary>
		private static CtlDataTypeBase NewCtlDataType(GenericColumnDataType dataType)
		{
			switch (dataType)
			{
				case GenericColumnDataType.Date:
					return new CtlDataTypeDate();
				case GenericColumnDataType.DropDown:
					return new CtlDataTypeDropDown();
				case GenericColumnDataType.MultilineText:
					return new CtlDataTypeMultilineText();
				case GenericColumnDataType.Text:
				case GenericColumnDataType.Url:
					return new CtlDataTypeUrl();
				case GenericColumnDataType.BoolNoDefault:
				case GenericColumnDataType.BoolNoDefaultIsNull:
				case GenericColumnDataType.BoolNoDefaultIsTrue:
					return new CtlDataTypeBool();
				case GenericColumnDataType.Integer:
				case GenericColumnDataType.IntegerDefaultZero:
					return new CtlDataTypeInteger();
				case GenericColumnDataType.Decimal:
					return new CtlDataTypeDecimal();
				case GenericColumnDataType.Guid:
					return new CtlDataTypeGuid();
				case GenericColumnDataType.DropDownList:
					return new CtlDataTypeDropDownList();
			}
			return null;
		}

		#endregion

		/// <summary>
		/// Sums the heights of the cell controls; the result is 0 before any are built.
		/// </summary>
		public int GetTotalHeightOfControls()
		{
			int result = 0;
			foreach (var kvp in m_controls)
				result += kvp.Value.Height;
			return result;
		}

		/// <summary>
		/// Cell sources are set first, then the row source; this needs bindRow, which BindUI sets.
		/// </summary>
		public void SetRaiseListChangedEvents(bool value)
		{
			m_controls.SetControlsRaiseListChangedEvents(value);
			bindRow.RaiseListChangedEvents = value;
		}

		public void UnbindBindingSources(bool apply)
		{
			m_controls.UnbindControlBindingSources(apply);
			bindRow.Unbind(apply);
		}

		public void ResetBindingSources()
		{
			m_controls.ResetControlBindings();
			bindRow.ResetBindings(false);
		}

		public void SetCopyButtonsEnabled(bool value)
		{
			m_controls.SetCopyButtonsEnabled(value);
		}

		/// <summary>
		/// Walks up the parent chain, starting at control itself, and returns the first control
		/// that implements IGenericTableEdit, or null when none does.
		/// </summary>
		internal static IGenericTableEdit GetIGenericTableEdit(Control control)
		{
			if (control == null)
				return null;
			IGenericTableEdit edt = control as IGenericTableEdit;
			if (edt != null)
				return edt;
			return GetIGenericTableEdit(control.Parent);
		}
	}

	/// <summary>
	/// Cell controls keyed by column name, with helpers that apply one setting to every control's
	/// binding source or copy button.
	/// </summary>
	public class CtlDataTypeDictionary : Dictionary<string, CtlDataTypeBase>
	{
		public void SetControlsRaiseListChangedEvents(bool value)
		{
			foreach (var kvp in this)
				kvp.Value.bindCell.RaiseListChangedEvents = value;
		}

		public void UnbindControlBindingSources(bool apply)
		{
			foreach (var kvp in this)
				kvp.Value.bindCell.Unbind(apply);
		}

		public void ResetControlBindings()
		{
			foreach (var kvp in this)
				kvp.Value.bindCell.ResetBindings(false);
		}

		public void SetCopyButtonsEnabled(bool value)
		{
			foreach (var kvp in this)
				kvp.Value.btnCopyValue.Enabled = value;
		}
	}
}
