/*
 * Builds the add-in's ribbon customization in memory and saves it as TelriRex.cuix next to the
 * executing assembly. CreateCuix makes a new CustomizationSection with one "TelriRex" tab and
 * three panels. It fills ribbon rows with large buttons, split buttons whose items each run a
 * CTRK_ command, and nested sub-panels whose rows stack small buttons. The public Add*Button
 * helpers each add one reusable button or split button to whatever row they are given. Any
 * exception during building, deleting or saving is caught and printed to the active document's
 * command line.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System;
using System.IO;
using System.Reflection;

using Dravidor.AutoCAD;

namespace RalnoVel.TelriRex.AutoCAD.CUI
{
	/// <summary>
	/// Builds the ribbon customization file for the add-in and writes it to TelriRex.cuix in the
	/// add-in's own folder.
	/// </summary>
	public static class Helper
	{
		public static void CreateCuix()
		{
			// Taken before the try block so that the catch handler has an editor to report errors
			// to.
			var ed = Application.DocumentManager.MdiActiveDocument.Editor;

			// Directory of the add-in assembly; the .cuix file is written into this folder at the
			// end.
			var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			try
			{
				var section = new CustomizationSection();
				// The section's menu group; its Name is set to "TelriRex" below, matching the tab
				// name.
				var group = section.MenuGroup;

				var tab = section.AddNewTab("TelriRex");

				// The first panel; its single row holds the large buttons that are added in order
				// from left to right.
				var panelSource = tab.AddNewPanel(Strings.ModelsAndDrawings);
				var row = panelSource.AddNewRibbonRow();

				group.Name = "TelriRex";

				// Replacing spaces with line breaks puts one word per line on the large button
				// label, so a label such as "Create Model" becomes "Create\nModel".
				row.AddNewButton(Strings.CreateModel.Replace(' ', '\n'), Strings.CreateModel, "CTRK_CreateModel", Strings.CreateModelDescription, "RCDATA_Model16", "RCDATA_Model32");
				// Passes no command, so the helper falls back to CTRK_AddBorder.
				AddAddBorderButton(row);
				row.AddNewSeparator();

				AddRevUpSplitButton(row);
				AddPlotToPdfButton(row);
				AddEditDrawingButton(row);
				// A sub-panel inside the row; each AddNewRibbonRow on it adds another stacked row,
				// so the refresh and plot split buttons sit one above the other as small icons.
				var panel = row.AddNewPanel();
				var panelrow = panel.AddNewRibbonRow();

				// This split button is given no command or images of its own; only the two items
				// added to it run commands.
				var button3 = panelrow.AddNewSplitButton(Strings.RefreshBorder, RibbonSplitButtonBehavior.DropDownList, RibbonSplitButtonListStyle.List, RibbonButtonStyle.SmallWithoutText);
				button3.AddNewButton(Strings.RefreshThisBorder, Strings.RefreshThisBorder, "CTRK_RefreshBorder", Strings.RefreshThisBorderDescription, "RCDATA_Refresh16", "RCDATA_Refresh32");
				button3.AddNewButton(Strings.RefreshMultipleBorders, Strings.RefreshMultipleBorders, "CTRK_RefreshMultiple", Strings.RefreshMultipleBordersDescription, "RCDATA_RefreshMulti16", "RCDATA_RefreshMulti32");

				panelrow = panel.AddNewRibbonRow();

				var button4 = panelrow.AddNewSplitButton(Strings.Plot, RibbonSplitButtonBehavior.DropDownList, RibbonSplitButtonListStyle.List, RibbonButtonStyle.SmallWithoutText);
				button4.AddNewButton(Strings.PlotThisDrawing, Strings.PlotThisDrawing, "CTRK_Plot", Strings.PlotThisDrawingDescription, "RCDATA_Print16", "RCDATA_Print32");
				button4.AddNewButton(Strings.PlotMultipleDrawings, Strings.PlotMultipleDrawings, "CTRK_PlotMultiple", Strings.PlotMultipleDrawingsDescription, "RCDATA_PrintMulti16", "RCDATA_PrintMulti32");

				panelSource = tab.AddNewPanel(Strings.Utilities);
				row = panelSource.AddNewRibbonRow();

				// This overload takes a description as its second argument, unlike the split
				// buttons in the first panel.
				var button1 = row.AddNewSplitButton(Strings.ReplaceBorder.Replace(' ', '\n'), Strings.ReplaceBorderDescription, RibbonSplitButtonBehavior.DropDownList, RibbonSplitButtonListStyle.List, RibbonButtonStyle.LargeWithText);
				button1.AddNewButton(Strings.ReplaceThisBorder, Strings.ReplaceThisBorder, "CTRK_ReplaceBorder", Strings.ReplaceThisBorderDescription, "RCDATA_ReplaceBorder16", "RCDATA_ReplaceBorder32");
				button1.AddNewButton(Strings.ReplaceMultipleBorders, Strings.ReplaceMultipleBorders, "CTRK_ReplaceMultiple", Strings.ReplaceMultipleBordersDescription, "RCDATA_ReplaceBorderMulti16", "RCDATA_ReplaceBorderMulti32");

				var button2 = row.AddNewSplitButton(Strings.ReNumberDrawing.Replace(' ', '\n'), Strings.ReNumberDrawingDescription, RibbonSplitButtonBehavior.DropDownList, RibbonSplitButtonListStyle.List, RibbonButtonStyle.LargeWithText);
				button2.AddNewButton(Strings.ReNumberThisDrawing, Strings.ReNumberThisDrawing, "CTRK_ReNumber", Strings.ReNumberThisDrawingDescription, "RCDATA_Number16", "RCDATA_Number32");
				button2.AddNewButton(Strings.ReNumberMultipleDrawings, Strings.ReNumberMultipleDrawings, "CTRK_ReNumberMultiple", Strings.ReNumberMultipleDrawingsDescription, "RCDATA_NumberMulti16", "RCDATA_NumberMulti32");

				row.AddNewButton(Strings.DwgReadOnly.Replace(' ', '\n'), Strings.DwgReadOnly, "CTRK_DwgReadOnly", Strings.DwgReadOnlyDescription, "RCDATA_ReadOnly16", "RCDATA_ReadOnly32");
				row.AddNewSeparator();

				panel = row.AddNewPanel();
				panelrow = panel.AddNewRibbonRow();

				// Uses SplitTextButton behaviour instead of the DropDownList behaviour of the
				// earlier split buttons, and holds three items.
				var button5 = panelrow.AddNewSplitButton(Strings.ImportDrawing, Strings.ImportDrawingDescription, RibbonSplitButtonBehavior.SplitTextButton, RibbonSplitButtonListStyle.List, RibbonButtonStyle.SmallWithoutText);
				button5.AddNewButton(Strings.ImportThisDrawing, Strings.ImportThisDrawing, "CTRK_ImportDrawing", Strings.ImportThisDrawingDescription, "RCDATA_ImportDrawing16", "RCDATA_ImportDrawing32");
				button5.AddNewButton(Strings.ImportMultipleDrawings, Strings.ImportMultipleDrawings, "CTRK_ImportMultiple", Strings.ImportMultipleDrawingsDescription, "RCDATA_ImportDrawingMulti16", "RCDATA_ImportDrawingMulti32");
				button5.AddNewButton(Strings.ImportThisModel, Strings.ImportThisModel, "CTRK_ImportModel", Strings.ImportThisModelDescription, "RCDATA_ImportModel16", "RCDATA_ImportModel32");

				panelrow = panel.AddNewRibbonRow();

				var button6 = panelrow.AddNewSplitButton(Strings.IdentityData, Strings.IdentityDataDescription, RibbonSplitButtonBehavior.SplitTextButton, RibbonSplitButtonListStyle.List, RibbonButtonStyle.SmallWithoutText);
				button6.AddNewButton(Strings.AuditIdentityData, Strings.AuditIdentityData, "CTRK_AuditIdentityData", Strings.AuditIdentityDataDescription, "RCDATA_Audit16", "RCDATA_Audit32");
				button6.AddNewButton(Strings.EditIdentityData, Strings.EditIdentityData, "CTRK_EditIdentityData", Strings.EditIdentityDataDescription, "RCDATA_Edit16", "RCDATA_Edit32");
				button6.AddNewButton(Strings.AddIdentityDataToThisDrawing, Strings.AddIdentityDataToThisDrawing, "CTRK_AddIdentityData", Strings.AddIdentityDataToThisDrawingDescription, "RCDATA_Plus16", "RCDATA_Plus32");
				button6.AddNewButton(Strings.AddIdentityDataToMultipleDrawings, Strings.AddIdentityDataToMultipleDrawings, "CTRK_AddIdentityDataMultiple", Strings.AddIdentityDataToMultipleDrawingsDescription, "RCDATA_PlusMulti16", "RCDATA_PlusMulti32");
				button6.AddNewButton(Strings.DeleteIdentityData, Strings.DeleteIdentityData, "CTRK_DeleteIdentityData", Strings.DeleteIdentityDataDescription, "RCDATA_Delete16", "RCDATA_Delete32");

				panelrow = panel.AddNewRibbonRow();

				// The overload that also sets the split button's own images, reusing the same
				// console icons as its first item.
				var button7 = panelrow.AddNewSplitButton(Strings.Console, Strings.ConsoleDescription, "RCDATA_Console16", "RCDATA_Console32", RibbonSplitButtonBehavior.SplitTextButton, RibbonSplitButtonListStyle.List, RibbonButtonStyle.SmallWithoutText);
				button7.AddNewButton(Strings.ShowConsole, Strings.ShowConsole, "CTRK_Console", Strings.ShowConsoleDescription, "RCDATA_Console16", "RCDATA_Console32");
				button7.AddNewButton(Strings.ResetConsolePosition, Strings.ResetConsolePosition, "CTRK_ConsoleResetPosition", Strings.ResetConsolePositionDescription, "RCDATA_Reset16", "RCDATA_Reset32");

				// Settings panel: a sub-panel stacks two small buttons with text, followed by a
				// separator and the launch button.
				panelSource = tab.AddNewPanel(Strings.Settings);

				row = panelSource.AddNewRibbonRow();
				panel = row.AddNewPanel();

				panelrow = panel.AddNewRibbonRow();

				panelrow.AddNewButton(Strings.SetUpBorders, Strings.SetUpBorders, "CTRK_SetUpBorders", Strings.SetUpBordersDescription, "RCDATA_SetUpBorder16", "RCDATA_SetUpBorder32", RibbonButtonStyle.SmallWithText);

				panelrow = panel.AddNewRibbonRow();

				panelrow.AddNewButton(Strings.PlotSettings, Strings.PlotSettings, "CTRK_PlotSettings", Strings.PlotSettingsDescription, "RCDATA_PrintSettings16", "RCDATA_PrintSettings32", RibbonButtonStyle.SmallWithText);

				row.AddNewSeparator();
				// The label is the fixed text "TelriRex" rather than a localized string, while
				// the tooltip and description come from Strings.
				row.AddNewButton("TelriRex", Strings.LaunchTelriRex, "CTRK_TelriRex", Strings.LaunchTelriRexDescription, "RCDATA_TelriRex16", "RCDATA_TelriRex32");

				// Fixed file name inside the assembly folder, so each run targets the same file.
				var loc = System.IO.Path.Combine(path, "TelriRex.cuix");

				// Removes any earlier file so that SaveAs writes a freshly built section;
				// File.Delete does not throw when the file is simply absent.
				File.Delete(loc);

				section.SaveAs(loc);
			}
			catch (Exception ex)
			{
				// Only the message is printed and nothing is rethrown, so the caller cannot tell
				// whether the file was written.
				ed.WriteMessage(Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// A null command falls back to CTRK_AddBorder, so a caller can reuse the same label,
		/// tooltip and icons for a different command.
		/// </summary>
		public static void AddAddBorderButton(RibbonRow row, string command = null)
		{
			if (command == null)
				command = "CTRK_AddBorder";

			row.AddNewButton(Strings.AddBorder.Replace(' ', '\n'), Strings.AddBorder, command,
					 Strings.AddBorderAndCreateNewDrawingDescription, "RCDATA_Drawing16", "RCDATA_Drawing32");
		}

		/// <summary>
		/// Split button whose two items run CTRK_RevUp and CTRK_RevUpMultiple.
		/// </summary>
		public static void AddRevUpSplitButton(RibbonRow row)
		{
			var button = row.AddNewSplitButton(Strings.RevUp, RibbonSplitButtonBehavior.DropDownList, RibbonSplitButtonListStyle.List, RibbonButtonStyle.LargeWithText);
			button.AddNewButton(Strings.RevUpThisDrawing, Strings.RevUpThisDrawing, "CTRK_RevUp", Strings.RevUpThisDrawingDescription, "RCDATA_RevUp16", "RCDATA_RevUp32");
			button.AddNewButton(Strings.RevUpMultipleDrawings, Strings.RevUpMultipleDrawings, "CTRK_RevUpMultiple", Strings.RevUpMultipleDrawingsDescription, "RCDATA_RevUpMulti16", "RCDATA_RevUpMulti32");
		}

		public static void AddPlotToPdfButton(RibbonRow row)
		{
			// The label comes from a ready-made multiline string rather than from replacing spaces
			// with line breaks.
			row.AddNewButton(Strings.PlotToPdfMultiline, Strings.PlotToPdf, "CTRK_PlotToPdf", Strings.PlotToPdfDescription, "RCDATA_PrintToPdf16", "RCDATA_PrintToPdf32");
		}

		public static void AddEditDrawingButton(RibbonRow row)
		{
			// Reuses the Edit icons that the identity-data menu also uses.
			row.AddNewButton(Strings.EditDrawingMultiline, Strings.EditDrawingProperties, "CTRK_EditDrawing", Strings.EditDrawingPropertiesDescription, "RCDATA_Edit16", "RCDATA_Edit32");
		}
	}
}
