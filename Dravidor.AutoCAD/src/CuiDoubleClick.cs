using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Customization;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Dravidor.AutoCAD
{
	public class CuiDoubleClick
	{
		/// <summary>
		/// 2015 Way or 2016 alternative
		/// </summary>
		/// <param name="doubleClickItems"></param>
		public void AddDoubleClickEdits(IEnumerable<ICuiDoubleClick> doubleClickItems)
		{
			// Edits the main customization file named by the MenuName system variable.
			var menuName = AcadApp.GetSystemVariable("MenuName").ToString() + ".cuix";
			var customizationSection = new CustomizationSection(menuName);
			MenuGroup cg = customizationSection.MenuGroup;
			DoubleClickCollection doubleClickActions = cg.DoubleClickActions;
			foreach (ICuiDoubleClick doubleClickItem in doubleClickItems)
			{
				AddDoubleClickEdit(cg, doubleClickActions, doubleClickItem);
			}

			// Fixup the Quick Properties command
			FixQuickPropertiesCommand(cg, doubleClickActions);

			// Save the .cui file
			SaveCui(customizationSection);
		}

		private void AddDoubleClickEdit(MenuGroup menuGroup, DoubleClickCollection doubleClickActions, ICuiDoubleClick doubleClickItem)
		{
			// Macros are looked up and created only in the first macro group.
			MacroGroup acadMacros = menuGroup.MacroGroups[0];

			// Add the menuMacro if it does not exist

			MenuMacro menuMacro = null;
			foreach (MenuMacro menuItem in acadMacros.MenuMacros)
			{
				Macro macroItem = menuItem.macro;
				if (macroItem == null)
					continue;

				string macroItemName = macroItem.Name;
				if (macroItemName == null)
					continue;

				// Matching by name makes repeated runs update the existing macro instead of adding
				// duplicates.
				if (macroItemName.Equals(doubleClickItem.CommandName, StringComparison.CurrentCultureIgnoreCase))
				{
					menuMacro = menuItem;
					break;
				}
			}

			if (menuMacro == null)
			{
				// The menu macro does not yet exist. It must have a unique ID
				string elementId = "ID_" + doubleClickItem.CommandName;
				menuMacro = acadMacros.CreateMenuMacro(doubleClickItem.CommandName, doubleClickItem.CommandMacro, elementId);
				menuMacro.macro.HelpString = doubleClickItem.CommandDescription;
			}

			// Ensure the macro command is up to date
			menuMacro.macro.Command = doubleClickItem.CommandMacro;

			// Add the DoubleClick if it does not exist
			DoubleClickAction doubleClickAction = null;
			foreach (DoubleClickAction doubleClickActionItem in doubleClickActions)
			{
				// Only one action per DXF name is kept, so an existing action for that type is
				// taken over by this command.
				if (doubleClickActionItem.DxfName.Equals(doubleClickItem.ObjectDxfName, StringComparison.CurrentCultureIgnoreCase))
				{
					doubleClickAction = doubleClickActionItem;
					break;
				}
			}

			if (doubleClickAction == null)
			{
				// The DXF name is stored upper case, e.g. "BlockRef" becomes "BLOCKREF".
				doubleClickAction = new DoubleClickAction(menuGroup, doubleClickItem.ObjectName, string.Empty, doubleClickItem.ObjectDxfName.ToUpper(),menuMacro);
				doubleClickActions.Add(doubleClickAction);
			}

			// Set the end result
			if (doubleClickAction.DoubleClickCmd == null || doubleClickAction.DoubleClickCmd.MacroID != menuMacro.ElementID)
				doubleClickAction.DoubleClickCmd = new DoubleClickCmd(doubleClickAction);
			doubleClickAction.DoubleClickCmd.MacroID = menuMacro.ElementID;
		}

		/// <summary>
		/// If the Quick Properties command was not already defined, it will not have the correct command name as the
		/// command name will be the underscore version of the command
		/// </summary>
		/// <param name="menuGroup"></param>
		/// <param name="doubleClickActions"></param>
		private void FixQuickPropertiesCommand(MenuGroup menuGroup, DoubleClickCollection doubleClickActions)
		{
			MacroGroup acadMacros = menuGroup.MacroGroups[0];

			MenuMacro menuMacro = null;
			foreach (MenuMacro menuItem in acadMacros.MenuMacros)
			{
				Macro macroItem = menuItem.macro;
				if (macroItem == null)
					continue;

				string macroItemName = macroItem.Name;
				if (macroItemName == null)
					continue;

				if (macroItemName.Equals("Quick Properties", StringComparison.CurrentCultureIgnoreCase))
				{
					menuMacro = menuItem;
					break;
				}
			}

			if (menuMacro == null)
				return;

			// ^P suppresses echo of the macro, and the "_." prefix uses the global, non-redefined
			// command name.
			menuMacro.macro.Command = "^P_.QUICKPROPERTIES";
		}

		public void SaveCui(CustomizationSection customisationSection)
		{
			// Saving and reloading happen only on change, so a run with nothing new leaves the
			// file untouched.
			if (customisationSection.IsModified)
			{
				customisationSection.Save();

				// Reload the customisation
				CuiHelper.ReloadCui(customisationSection);
			}
		}
	}
}
