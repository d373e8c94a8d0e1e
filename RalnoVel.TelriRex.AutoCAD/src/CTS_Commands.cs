/*
 * Registers the plugin's AutoCAD commands and LISP functions, and handles its start-up and
 * shut-down. When AutoCAD loads the assembly, Initialize registers UI helpers, checks for
 * programme and database updates, starts the reactors, and queues the CUIx reload and double-click
 * commands. Terminate undoes this in roughly reverse order. Many commands require a log-in and
 * then hand the work to Manager. The LISP functions pass ids and paths to and from LISP as
 * ResultBuffers keyed by type code. The rev-up functions share RevUpOption objects, held in a
 * static collection and in one serialized file per key, so a key returned by SelectRevUpOptions
 * can be processed and deleted by later calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;

using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows;
using System.Drawing;
using System.IO;
using Dravidor.Windows;
using Dravidor.AutoCAD;
using System.Diagnostics;
using AcDbLegacy = Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Geometry;
using System.Net.NetworkInformation;
using Dravidor.Cooperative.Business;
using Csla;
using Csla.Serialization;
using Csla.Serialization.Mobile;

using Cta = RalnoVel.TelriRex.AutoCAD;
using System.Diagnostics.CodeAnalysis;
using Dravidor.Business;

namespace RalnoVel.TelriRex.AutoCAD
{
	/// <summary>
	/// Implements IExtensionApplication, so AutoCAD calls Initialize when the assembly loads and
	/// Terminate at shutdown. The static fields below are shared by every document and command in
	/// the session, whether the command method is static or an instance method.
	/// </summary>
	public class CTS_Commands : IExtensionApplication
	{
		/// <summary>
		/// Full path of the standalone executable. It is built on the first LaunchTelriRex call and
		/// reused by later calls.
		/// </summary>
		private static string m_telriRexExe = null;
		/// <summary>
		/// Rev-up options held in memory for this session, keyed by the Guid strings that
		/// SelectRevUpOptions returns. TryGetRevUpOption falls back to the file copy when a key is
		/// not found here.
		/// </summary>
		private static RevUpOptions s_revUpOptions = new RevUpOptions();
		/// <summary>
		/// Three-state cache for IsCuixReloadNeeded. It stays null until the reload marker file has
		/// been checked once, then holds the result of that check.
		/// </summary>
		private static bool? s_isCuixReloadNeeded = null;

		#region Command Strings

		// application

		internal const string LAUNCH_TELRIREX = "CTRK_TelriRex";
		/// <summary>
		/// These values name the commands in the CommandMethod attributes below. The same strings
		/// are queued or sent from code, for example RELOAD_CUIX and ADD_DOUBLE_CLICKS from
		/// Initialize and the edit commands from the double-click handlers.
		/// </summary>
		internal const string TOOLS = "CTRK_Tools";
		internal const string TOOLS_RESET_POSITION = "CTRK_ToolsResetPosition";
		internal const string CONSOLE = "CTRK_Console";
		internal const string CONSOLE_RESET_POSITION = "CTRK_ConsoleResetPosition";

		// drawings

		internal const string ADD_BORDER = "CTRK_AddBorder";
		internal const string CREATE_MODEL = "CTRK_CreateModel";
		internal const string REV_UP = "CTRK_RevUp";
		internal const string REV_UP_MULTIPLE = "CTRK_RevUpMultiple";
		internal const string PLOT = "CTRK_Plot";
		internal const string PLOT_MULTIPLE = "CTRK_PlotMultiple";
		internal const string PLOT_TO_DWF = "CTRK_PlotToDwf";
		internal const string PLOT_TO_PDF = "CTRK_PlotToPdf";
		internal const string EDIT_DRAWING = "CTRK_EditDrawing";
		internal const string RENUMBER = "CTRK_ReNumber";
		internal const string RENUMBER_MULTIPLE = "CTRK_ReNumberMultiple";
		internal const string MOVE_DWGS = "CTRK_MoveDwgs";
		internal const string REFRESH_BORDER = "CTRK_RefreshBorder";
		internal const string REFRESH_MULTIPLE = "CTRK_RefreshMultiple";
		internal const string UPDATE_MATERIALS_AND_BOLTS = "CTRK_UpdateMaterialsAndBolts";
		internal const string REPLACE_BORDER = "CTRK_ReplaceBorder";
		internal const string REPLACE_MULTIPLE = "CTRK_ReplaceMultiple";
		internal const string EXPORT_PAPER_SPACE_DRAWINGS = "CTRK_ExportPaperSpaceDrawings";
		internal const string IMPORT_DRAWING = "CTRK_ImportDrawing";
		internal const string IMPORT_MULTIPLE = "CTRK_ImportMultiple";
		internal const string IMPORT_MODEL = "CTRK_ImportModel";
		internal const string IMPORT_REVISION = "CTRK_ImportRevision";
		internal const string IMPORT_REVISION_MULTIPLE = "CTRK_ImportRevisionMultiple";
		internal const string AUDIT_IDENTITY_DATA = "CTRK_AuditIdentityData";
		internal const string EDIT_ID_DATA = "CTRK_EditIdentityData";
		internal const string ADD_ID_DATA = "CTRK_AddIdentityData";
		internal const string ADD_ID_DATA_MULTIPLE = "CTRK_AddIdentityDataMultiple";
		internal const string DELETE_ID_DATA = "CTRK_DeleteIdentityData";
		internal const string SET_UP_BORDERS = "CTRK_SetUpBorders";
		internal const string CREATE_BORDER_ATTRIBUTES = "CTRK_CreateBorderAttributes";
		internal const string PLOT_SETTINGS = "CTRK_PlotSettings";
		internal const string UPDATE_ITEMS_ON_DWG_SAVE = "CTRK_UpdateItemsOnDwgSave";
		internal const string DRAW_VIEWPORT_IN_MODEL_SPACE = "CTRK_DrawViewportInModelSpace";
		internal const string RELOAD_CUIX = "CTRK_ReloadCUIx";
		internal const string ADD_DOUBLE_CLICKS = "CTRK_AddDoubleClicks";
		internal const string DWG_READ_ONLY = "CTRK_DwgReadOnly";

		// lisp functions

		internal const string CURRENT_PROJECT_ID = "CTRK_CurrentProjectId";
		/// <summary>
		/// Like the constant above, these are names registered through LispFunction attributes, so
		/// LISP code calls them as functions rather than typing them as commands.
		/// </summary>
		internal const string CURRENT_JOB_ID = "CTRK_CurrentJobId";
		internal const string CURRENT_MODEL_ID = "CTRK_CurrentModelId";
		internal const string CURRENT_IDENTITY_DATA = "CTRK_CurrentIdentityData";
		internal const string READ_IDENTITY_DATA = "CTRK_ReadIdentityData";
		internal const string GET_PROJECT_PATH = "CTRK_ProjectPath";
		internal const string GET_JOB_PATH = "CTRK_JobPath";
		internal const string PROJECT_ID_FROM_JOB_ID = "CTRK_ProjectIdFromJobId";
		internal const string ASK_FOR_JOB = "CTRK_AskForJob";
		internal const string BLOCK_EDIT = "CTRK_BEdit";
		internal const string ADD_NEW_OR_REFRESH_BORDER = "CTRK_AddNewOrRefreshBorder";
		internal const string DELETE_REV_UP_OPTIONS = "CTRK_DeleteRevUpOptions";
		internal const string GET_DRAWING_FILE_PATH = "CTRK_GetDrawingFilePath";
		internal const string GET_DRAWING_ID_AND_REV_CODE = "CTRK_GetDrawingIdAndRevisionCode";
		internal const string GET_DRAWING_ID_BY_NUMBER = "CTRK_GetDrawingIdByNumber";
		internal const string GET_DRAWING_IDS_AND_NUMBERS = "CTRK_GetDrawingIdsAndNumbers";
		internal const string PROCESS_REV_UP_OPTIONS = "CTRK_ProcessRevUpOptions";
		internal const string PROCESS_REV_UP_OPTIONS_PHASE_1 = "CTRK_ProcessRevUpOptionsPhase1";
		internal const string PROCESS_REV_UP_OPTIONS_PHASE_2 = "CTRK_ProcessRevUpOptionsPhase2";
		internal const string SELECT_DRAWING_TEMPLATE = "CTRK_SelectDrawingTemplate";
		internal const string GET_DRAWING_TEMPLATE_NAME = "CTRK_GetDrawingTemplateName";
		internal const string SELECT_REV_UP_OPTIONS = "CTRK_SelectRevUpOptions";
		internal const string SET_DRAWING_SCALE = "CTRK_SetDrawingScale";
		/// <summary>
		/// LISP callers use the string value, which matches the method name QueryStyle below, not
		/// this constant's name.
		/// </summary>
		internal const string STEEL_DETAILER_LICENSE = "CTRK_QueryStyle";

		// components

		internal const string EDIT_COMPONENT = "CTRK_EditComponent";
		internal const string REDRAW_COMPONENTS = "CTRK_RedrawComponents";

		// site

		internal const string SITE_DATUM = "CTRK_SiteDatum";
		internal const string SITE_POINT = "CTRK_SitePoint";
		internal const string SITE_POINT_EXPORT = "CTRK_SitePointExport";

		#region AutoCAD versions

		/// <summary>
		/// Used to build both the bundle path of the CUIx file and the reload marker file name, so
		/// a build reads and writes only this release's locations.
		/// </summary>
		public const string ACAD_YEAR = "2022"; 

		#endregion

		#endregion

		#region Tools and Console Initialisation

		/// <summary>
		/// Palette sets are created on demand by CreatePaletteSet and kept for the session, so
		/// running the command again reshows the same window instead of creating another.
		/// </summary>
		private static Autodesk.AutoCAD.Windows.PaletteSet s_paletteSetTools;
		private static Autodesk.AutoCAD.Windows.PaletteSet s_paletteSetConsole;

		#endregion

		/// <summary>
		/// Order matters here: helpers are registered before any form is shown, the update checks
		/// run before any reactor starts, and the reactors are created before the CUIx reload is
		/// queued. A failure while setting up the reactors is dumped rather than thrown, so the
		/// double-click handler is still attached and loading finishes.
		/// </summary>
		public void Initialize()
		{
			LoadHelper.Initialise();

			LoadHelper.RegisterControlOwnerTypes();
			LoadHelper.RegisterSettingsFormAutoCAD();
			LoadHelper.RegisterSettingsCheckBoxAutoCAD();
			LoadHelper.RegisterGridManagerAutoCAD();
			LoadHelper.RegisterSettingsDetailsPaneAutoCAD();
			LoadHelper.RegisterSettingsPreviewHandlerAutoCAD();
			LoadHelper.RegisterSettingsSplitContainerAutoCAD();
			LoadHelper.RegisterRapidSpell(true);

			// These locals are never read again. The reads only touch the static dictionaries and
			// current entries of both document-data types during load, before the reactors below
			// start. Terminate later calls Finish on both types.
			Dravidor.Cooperative.AutoCAD.DocumentDataDictionary ddd = Dravidor.Cooperative.AutoCAD.DocumentData.Dictionary;
			Dravidor.Cooperative.AutoCAD.DocumentData dd = Dravidor.Cooperative.AutoCAD.DocumentData.Current;
			SdDocumentDataDictionary sddd = SdDocumentData.Dictionary;
			SdDocumentData sdd = SdDocumentData.Current;

			// Checks for updates and closes autocad if a new version is downloaded and about to be installed

			CheckForProgrammeUpdates();

			// Checks for database updates and runs the database updater if required

			CheckForDatabaseUpdates();

			// Set up the TelriRex manager...

			try
			{
				DwgOpenReactor.Initialise(); // managed dictionary
				TelriRexEvents.Create(); // reactors
				ModelLoader.Create(); // reactors

				// The marker file is deleted right after the reload is queued, so only the first
				// load after the file appears requests a reload. IsCuixReloadNeeded keeps its
				// cached answer for the rest of the session.
				if (IsCuixReloadNeeded)
				{
					CuiHelper.QueueCommand(RELOAD_CUIX);
					DeleteReloadCuixFile();
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}

			// The handler tries a border edit before a component edit. ADD_DOUBLE_CLICKS is queued
			// so that the CUI double-click entries are added by a command rather than during load.
			EntityDoubleClickEdit.DoubleClick += OnEntityDoubleClickEdit;
			CuiHelper.QueueCommand(ADD_DOUBLE_CLICKS);
		}

		/// <summary>
		/// The handler is detached first. Settings grid, preview and splitter state are saved
		/// before the reactors go, and the reactors are torn down in the reverse of their creation
		/// order in Initialize. An exception in that block is dumped and the rest of the block is
		/// skipped.
		/// </summary>
		public void Terminate()
		{
			EntityDoubleClickEdit.DoubleClick -= OnEntityDoubleClickEdit;

			Dravidor.Cooperative.AutoCAD.DocumentData.Finish();
			SdDocumentData.Finish();

			// Close down the TelriRex manager...

			try
			{
				// Only a grid manager of type SettingsGrid is saved; other manager types are left
				// alone.
				if (Dravidor.Windows.Grid.Manager is SettingsGrid settingsGrid)
					settingsGrid.Save(); // for good measure
				SettingsPreviewHandler.SaveInstances();
				SettingsSplitContainer.SaveInstances();

				ModelLoader.Terminate();
				TelriRexEvents.Terminate();
				DwgOpenReactor.Terminate();
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
		}

		/// <summary>
		/// Each handler sets Handled only when it claims the click, so a click already handled by
		/// another subscriber is ignored. A block that is both a border and a component opens the
		/// drawing editor, because the border check comes first.
		/// </summary>
		private void OnEntityDoubleClickEdit(object sender, Dravidor.AutoCAD.BlockDoubleClickEditEventArgs e)
		{
			if (e.Handled)
				return;
			e.Handled = HandleBorderEdit(e.Document);
			if (e.Handled)
				return;
			e.Handled = HandleComponentEdit(e.Document);
		}

		/// <summary>
		/// Returns true and sends CTRK_EditComponent when any object in the implied selection
		/// carries component xdata that ComponentAcad resolves to a component. That command is
		/// declared with UsePickSet, so it works on the same pre-picked objects.
		/// </summary>
		private bool HandleComponentEdit(Autodesk.AutoCAD.ApplicationServices.Document document)
		{
			TelriRexDocumentData cd = TelriRexDocumentData.GetData(document);
			// Drawings not opened through TelriRex have no data here, so the click is left for
			// AutoCAD.
			if (cd == null)
			{
				// If the user double-clicks a block in a drawing which is not open in TelriRex it will open, but the CT data will not be there.
				// Should be opening the document in CT, but can't do that from double-click event.
				return false;
			}

			Editor editor = document.Editor;
			// SelectImplied returns the objects already picked when the double-click fired. Any
			// status other than OK leaves the click to AutoCAD.
			PromptSelectionResult psrI = editor.SelectImplied();
			if (psrI.Status != PromptStatus.OK)
				return false;

			try
			{
				SelectionSet ss = psrI.Value;
				if (ss.Count == 0)
					return false;

				bool isComponent = false;
				// Objects are opened for read only to inspect their xdata, and the loop stops at
				// the first component found. The AutoTransaction is disposed when the using block
				// ends, before the command is sent.
				using (AutoTransaction atr = new AutoTransaction(document.Database))
				{
					Transaction t = atr.Transaction;
					foreach (SelectedObject so in ss)
					{
						DBObject dbo = t.GetObject(so.ObjectId, OpenMode.ForRead);
						ComponentXData xd = new ComponentXData(dbo);
						Business.IComponent comp = ComponentAcad.GetComponent(xd);
						if (comp != null)
						{
							isComponent = true;
							break;
						}
					}
				}
				if (isComponent)
				{
					// The trailing space acts as Enter. The flags activate the document, do not
					// wrap up an inactive document, and echo the command on the command line.
					document.SendStringToExecute("CTRK_EditComponent ", true, false, true);
					return true;
				}
			}
			catch (Exception ex)
			{
				// The error is shown and false is returned, so AutoCAD's own double-click action
				// still runs.
				FormMessage.ShowError(ex);
			}
			return false;
		}

		/// <summary>
		/// Returns true and sends CTRK_EditDrawing when the pick set holds a block reference whose
		/// name is in the default border list, provided the manager has a current Drawing.
		/// </summary>
		private bool HandleBorderEdit(Autodesk.AutoCAD.ApplicationServices.Document document)
		{
			// If there is no drawing available, then all CT dwgs will be in Unrevisioned status and won't be borders, so
			// don't waste any more time.
			if (Manager.DrawingId.IsEmpty())
				return false;

			Editor editor = document.Editor;
			PromptSelectionResult psrI = editor.SelectImplied();
			if (psrI.Status != PromptStatus.OK)
				return false;

			try
			{
				SelectionSet ss = psrI.Value;
				if (ss.Count == 0)
					return false;

				BorderList bl = BorderList.Default;

				bool isBorder = false;
				using (AutoTransaction atr = new AutoTransaction(document.Database))
				{
					Transaction t = atr.Transaction;
					foreach (SelectedObject so in ss)
					{
						DBObject dbo = t.GetObject(so.ObjectId, OpenMode.ForRead);
						// Only block references are compared with the border list; other selected
						// entities are skipped.
						BlockReference br = dbo as BlockReference;
						if (br == null)
							continue;
						string blockName = br.Name;
						// GetBorderInfo returns null for names not in the list. For example, a
						// selection of a line and a listed title block reaches this point only for
						// the block, which then sets isBorder.
						BorderInfo bi = bl.GetBorderInfo(blockName);
						if (bi != null)
						{
							// A border found while no Drawing is loaded ends the search at once
							// with false, so no later object in the selection is checked.
							if (Manager.Drawing == null)
								return false;
							isBorder = true;
							break;
						}
					}
				}
				if (isBorder)
				{
					document.SendStringToExecute("CTRK_EditDrawing ", true, false, true);
					return true;
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
			return false;
		}

		#region Commands

		#region Application

		/// <summary>
		/// Shows the tools palette and creates it the first time. The fixed Guid identifies the
		/// palette set to AutoCAD across sessions.
		/// </summary>
		[CommandMethod("RalnoVel.TelriRex", TOOLS, CommandFlags.Modal)]
		public static void CreateToolPalette()
		{
			CreatePaletteSet(ref s_paletteSetTools, "TelriRex", CTS_Commands.TOOLS, new Guid("3c69be06-4f83-4e5d-805b-cf6893b8b570"), new ToolPalette());
		}

		[CommandMethod("RalnoVel.TelriRex", TOOLS_RESET_POSITION, CommandFlags.Modal)]
		public void ToolPaletteResetPosition()
		{
			// The reset commands create the palette first if it has not been opened this session,
			// so ResetPalettePosition never receives null.
			if (s_paletteSetTools == null) CreateToolPalette();
			ResetPalettePosition(s_paletteSetTools);
		}

		[CommandMethod("RalnoVel.TelriRex", CONSOLE, CommandFlags.Modal)]
		public static void CreateConsole()
		{
			// Hosts the shared CtlConsole.Instance, so messages added elsewhere, such as by
			// DrawViewportInModelSpace, appear in this palette.
			CreatePaletteSet(ref s_paletteSetConsole, "TelriRex " + StringsCtw.Console, CTS_Commands.CONSOLE, new Guid("92C2C6F5-1FD6-4940-9C18-D939E2F74C96"), CtlConsole.Instance);
		}

		[CommandMethod("RalnoVel.TelriRex", CONSOLE_RESET_POSITION, CommandFlags.Modal)]
		public void ConsolePaletteResetPosition()
		{
			if (s_paletteSetConsole == null) CreateConsole();
			ResetPalettePosition(s_paletteSetConsole);
		}

		/// <summary>
		/// Reuses paletteSet unless it is null or disposed, and the ref parameter stores a new set
		/// in the caller's static field. In every case the set ends up visible, so running the
		/// command on an existing, hidden palette simply shows it again.
		/// </summary>
		static void CreatePaletteSet(ref Autodesk.AutoCAD.Windows.PaletteSet paletteSet, string name, string command, Guid guid, System.Windows.Forms.UserControl control)
		{
			if (paletteSet == null || paletteSet.IsDisposed)
			{
				paletteSet = new Autodesk.AutoCAD.Windows.PaletteSet(name, command, guid);
				paletteSet.Style = PaletteSetStyles.ShowAutoHideButton
					| PaletteSetStyles.ShowCloseButton
					| PaletteSetStyles.ShowPropertiesMenu;
				paletteSet.MinimumSize = new System.Drawing.Size(200, 200);
				// The icon is built from a bitmap resource through its icon handle.
				paletteSet.Icon = System.Drawing.Icon.FromHandle(Dravidor.Windows.Properties.Resources.Console16.GetHicon());
				paletteSet.Add(name, control);
			}
			paletteSet.Visible = true;
		}
		static void ResetPalettePosition(Autodesk.AutoCAD.Windows.PaletteSet paletteSet)
		{
			// Moves the palette to screen position 50,50 and leaves its size unchanged.
			paletteSet.Location = new System.Drawing.Point(50, 50);
		}

		/// <summary>
		/// Shows the updater dialog only when the updater for this application name reports that an
		/// update is required. Initialize ignores the returned bool, so a cancelled update does not
		/// stop loading.
		/// </summary>
		private bool CheckForDatabaseUpdates()
		{
			DatabaseUpdater dataBaseUpdater = DatabaseUpdater.NewDatabaseUpdater("TelriRex");
			return CheckForDatabaseUpdates(dataBaseUpdater);
		}

		/// <summary>
		/// Returns true when no update is needed or the dialog closes with OK. Returns false when
		/// the dialog closes any other way.
		/// </summary>
		private static bool CheckForDatabaseUpdates(DatabaseUpdater dataBaseUpdater)
		{
			if (dataBaseUpdater.IsUpdateRequired)
			{
				Dravidor.Cooperative.WindowsUI.FormDatabaseUpdater form = new Dravidor.Cooperative.WindowsUI.FormDatabaseUpdater(dataBaseUpdater);
				form.StartPosition = FormStartPosition.CenterScreen;
				AutoCADUtilities.ShowDialog(form);
				return form.DialogResult == DialogResult.OK;
			}
			return true;
		}

		/// <summary>
		/// A null result means there is nothing to do. A version still to be downloaded shows the
		/// download form non-modally, and loading continues. A downloaded version asks for
		/// confirmation, opens pu_info.Uri and queues an expression that quits AutoCAD. Any
		/// exception shows a generic message and loading continues.
		/// </summary>
		private void CheckForProgrammeUpdates()
		{
			try
			{
				var pu_info = new CtUpdateChecker().CheckForProgrammeUpdates(4000);
				if (pu_info is null) {
					return;
				}

				switch (pu_info.UpdateType)
				{
					case ProgrammeUpdateTypeEnum.NewVersionToDownload:
						FormNewVersionDownload form_download = new FormNewVersionDownload(pu_info, null);
						form_download.StartPosition = FormStartPosition.CenterScreen;
						AutoCADUtilities.Show(form_download);
						break;

					case ProgrammeUpdateTypeEnum.NewVersionDownloaded:
						FormNewVersionDownloaded form_install = new FormNewVersionDownloaded(pu_info);
						// Declining the install form returns without opening the Uri or quitting.
						if (AutoCADUtilities.ShowDialog(form_install) != DialogResult.OK)
							return;
						ProcessHelper.TryOpen(pu_info.Uri);
						// PRINC prints a newline, then the _QUIT command runs. The underscore
						// makes AutoCAD take the English command name in any language version, and
						// ads_queueexpr runs the expression once AutoCAD is ready for input.
						string command = "(PRINC \"\n\")(COMMAND \"_QUIT\")";
						ArxAPI.ads_queueexpr(command);
						break;
				}
			}
			catch (Exception)
			{
				FormMessage.Show($"Error in main CheckForProgrammeUpdates");
			}
		}

		/// <summary>
		/// Starts the standalone executable from the install path, with the .NET version folder
		/// appended by PathHelper. If the file is missing the command returns without a message.
		/// </summary>
		[CommandMethod("RalnoVel.TelriRex", LAUNCH_TELRIREX, CommandFlags.Modal)]
		public static void LaunchTelriRex()
		{
			try
			{
				// The path is computed once and cached in the static field, so a different install
				// path is not read again until AutoCAD restarts.
				if (m_telriRexExe == null)
				{
					string telriRexDirectory = PathHelper.AppendNetVersion(DataBase.InstallPath);
					m_telriRexExe = Path.Combine(telriRexDirectory, "RalnoVel.TelriRex.exe");
				}

				if (!File.Exists(m_telriRexExe))
					return;
				Process.Start(new ProcessStartInfo(m_telriRexExe));
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		#endregion

		#region Identity data

		/// <summary>
		/// Commands that change project data call OperatorHelper.LogIn first and do nothing when it
		/// returns false.
		/// </summary>
		[CommandMethod("RalnoVel.TelriRex", ADD_BORDER, CommandFlags.Modal)]
		public static void AddBorder()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.AddNewDrawing();
		}

		[CommandMethod("RalnoVel.TelriRex", ADD_ID_DATA, CommandFlags.Modal)]
		public static void AddIdentityData()
		{
			DocumentDataHelper.AddExistingIdentityData();
		}

		/// <summary>
		/// Commands that work on several drawings use CommandFlags.Session, so they run in the
		/// application context and can open and switch documents. The single-drawing commands are
		/// Modal and run inside the current document.
		/// </summary>
		[CommandMethod("RalnoVel.TelriRex", ADD_ID_DATA_MULTIPLE, CommandFlags.Session)]
		public static void AddIdentityDataMultiple()
		{
			DocumentDataHelper.AddExistingIdentityDataMultiple();
		}

		[CommandMethod("RalnoVel.TelriRex", DELETE_ID_DATA, CommandFlags.Modal)]
		public static void DeleteIdentityData()
		{
			// Only OK continues; Cancel or closing the box leaves the identity data in place.
			if (MessageBox.Show(StringsCta.DeleteIdentityDataMessage, StringsCta.DeleteIdentityDataCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
				return;
			Dravidor.Cooperative.AutoCAD.DocumentData.Current.DeleteIdentityData();
		}

		[CommandMethod("RalnoVel.TelriRex", EDIT_ID_DATA, CommandFlags.Modal)]
		public static void EditIdentityData()
		{
			Dravidor.Cooperative.AutoCAD.DocumentData.Current.EditIdentityData();
		}

		#endregion

		#region Model

		[CommandMethod("RalnoVel.TelriRex", CREATE_MODEL, CommandFlags.Modal)]
		public static void CreateModel()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.AddNewModel();
		}

		#endregion

		#region Commands

		#region RevisionUp

		[CommandMethod("RalnoVel.TelriRex", REV_UP, CommandFlags.Modal)]
		public static void RevUp()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.RevUpCurrent();
		}

		[CommandMethod("RalnoVel.TelriRex", REV_UP_MULTIPLE, CommandFlags.Session)]
		public static void RevUpMultipleDrawings()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.RevUpMultipleDrawings();
		}

		#endregion

		#region Plot

		/// <summary>
		/// The plot commands call the manager directly, with no log-in check.
		/// </summary>
		[CommandMethod("RalnoVel.TelriRex", PLOT, CommandFlags.Modal)]
		public static void Plot()
		{
			Manager.PlotDrawing();
		}

		[CommandMethod("RalnoVel.TelriRex", PLOT_MULTIPLE, CommandFlags.Session)]
		public static void PlotMultiple()
		{
			Manager.PlotDrawings();
		}

		[CommandMethod("RalnoVel.TelriRex", PLOT_TO_DWF, CommandFlags.Modal)]
		public static void PlotToDwf()
		{
			Manager.PlotToDwf();
		}

		[CommandMethod("RalnoVel.TelriRex", PLOT_TO_PDF, CommandFlags.Modal)]
		public static void PlotToPdf()
		{
			Manager.PlotToPdf();
		}

		#endregion

		#region File

		[CommandMethod("RalnoVel.TelriRex", EDIT_DRAWING, CommandFlags.Modal)]
		public static void EditDrawing()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.EditDrawing();
		}

		[CommandMethod("RalnoVel.TelriRex", RENUMBER, CommandFlags.Modal)]
		public static void ReNumberDrawing()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.ReNumberDrawing();
		}
		[CommandMethod("RalnoVel.TelriRex", RENUMBER_MULTIPLE, CommandFlags.Session)]
		public static void ReNumberDrawings()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.ReNumberDrawings();
		}

		[CommandMethod("RalnoVel.TelriRex", MOVE_DWGS, CommandFlags.Session)]
		public static void MoveDrawings()
		{
			if (!OperatorHelper.LogIn())
				return;
			// The move is carried out entirely by FormDrawingsMove, which is shown modally.
			AutoCADUtilities.ShowDialog(new FormDrawingsMove());
		}

		[CommandMethod("RalnoVel.TelriRex", REFRESH_BORDER, CommandFlags.Modal)]
		public static void RefreshBorder()
		{
			Manager.RefreshBorder();
		}

		[CommandMethod("RalnoVel.TelriRex", REFRESH_MULTIPLE, CommandFlags.Session)]
		public static void RefreshBorders()
		{
			Manager.RefreshBorders();
		}

		[CommandMethod("RalnoVel.TelriRex", UPDATE_MATERIALS_AND_BOLTS, CommandFlags.Modal)]
		public static void UpdateMaterialSchedulesAndBolts()
		{
			Manager.UpdateMaterialSchedulesBoltsAndRelatedFiles();
		}

		[CommandMethod("RalnoVel.TelriRex", REPLACE_BORDER, CommandFlags.Modal)]
		public static void ReplaceBorder()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.ReplaceBorder();
		}
		[CommandMethod("RalnoVel.TelriRex", REPLACE_MULTIPLE, CommandFlags.Session)]
		public static void ReplaceBorders()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.ReplaceBorders();
		}
		[CommandMethod("RalnoVel.TelriRex", EXPORT_PAPER_SPACE_DRAWINGS, CommandFlags.Session)]
		public static void ExportPaperSpaceDrawings()
		{
			Manager.ExportPaperSpaceDrawings();
		}

		[CommandMethod("RalnoVel.TelriRex", IMPORT_DRAWING, CommandFlags.Modal)]
		public static void ImportDrawing()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.ImportDrawing();
		}
		[CommandMethod("RalnoVel.TelriRex", IMPORT_MULTIPLE, CommandFlags.Session)]
		public static void ImportDrawings()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.ImportDrawings();
		}
		[CommandMethod("RalnoVel.TelriRex", IMPORT_MODEL, CommandFlags.Modal)]
		public static void ImportModel()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.ImportModel();
		}
		[CommandMethod("RalnoVel.TelriRex", IMPORT_REVISION, CommandFlags.Modal)]
		public static void ImportRevision()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.ImportRevision();
		}
		[CommandMethod("RalnoVel.TelriRex", IMPORT_REVISION_MULTIPLE, CommandFlags.Session)]
		public static void ImportRevisions()
		{
			if (!OperatorHelper.LogIn())
				return;
			Manager.ImportRevisions();
		}

		[CommandMethod("RalnoVel.TelriRex", AUDIT_IDENTITY_DATA, CommandFlags.Session)]
		public static void AuditIdentityData()
		{
			Manager.AuditIdentityData();
		}

		[CommandMethod("RalnoVel.TelriRex", SET_UP_BORDERS, CommandFlags.Modal)]
		public static void SetUpBorders()
		{
			if (!OperatorHelper.LogIn())
				return;
			// The border list form handles all border set-up after log-in.
			FormBorderList.ShowFormBorderList();
		}

		[CommandMethod("RalnoVel.TelriRex", CREATE_BORDER_ATTRIBUTES, CommandFlags.Modal)]
		public static void CreateBorderAttributes()
		{
			BorderAttributeCreator.CreateBorderAttributes();
		}

		#endregion

		#region Settings

		[CommandMethod("RalnoVel.TelriRex", PLOT_SETTINGS, CommandFlags.Modal)]
		public static void PlotSettings()
		{
			if (!OperatorHelper.LogIn())
				return;
			FormPlotSettingList form = new FormPlotSettingList();
			AutoCADUtilities.ShowDialog(form);
		}
		/// <summary>
		/// Prompts for 0 or 1 and shows the current setting as the default in angle brackets.
		/// Because AllowNone is set, pressing Enter alone gives PromptStatus.None, which returns
		/// without change, just as Escape does.
		/// </summary>
		[CommandMethod("RalnoVel.TelriRex", UPDATE_ITEMS_ON_DWG_SAVE, CommandFlags.Modal)]
		public void UpdateItemsOnDwgSave()
		{
			try
			{
				CtSettings settings = CtSettings.Default;
				Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
				// For example, with the setting on, the prompt ends "<1>: ".
				string msg = $"{StringsCtb.UpdateItemsOnDwgSave} <{(settings.UpdateItemsOnDwgSave ? "1" : "0")}>: ";
				PromptIntegerOptions prompt = new PromptIntegerOptions(msg);
				prompt.AllowNone = true;
				prompt.LowerLimit = 0;
				prompt.UpperLimit = 1;
				PromptIntegerResult res = ed.GetInteger(prompt);
				if (res.Status != PromptStatus.OK)
					return;

				// The limits let only 0 or 1 reach this point. A value of 1 turns the setting on
				// and 0 turns it off, and the change is saved at once.
				settings.UpdateItemsOnDwgSave = res.Value == 1;
				settings.Save();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		#endregion

		#region Create viewport in model space

		/// <summary>
		/// For each selected paper-space viewport, builds a region from its outline, maps the
		/// region into model space and appends it there, all in one transaction. Any exception goes
		/// to the console palette instead of a dialog.
		/// </summary>
		[CommandMethod("RalnoVel.TelriRex", DRAW_VIEWPORT_IN_MODEL_SPACE, CommandFlags.Modal)]
		public static void DrawViewportInModelSpace()
		{
			try
			{
				Autodesk.AutoCAD.ApplicationServices.Document document = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
				Database db = document.Database;
				Editor ed = document.Editor;
				PromptSelectionOptions prompt = new PromptSelectionOptions();
				prompt.MessageForAdding = "\nSelect viewports to draw in model space: ";
				PromptSelectionResult res = ed.GetSelection(prompt);
				if (res.Status != PromptStatus.OK)
					return;

				using (Transaction t = db.TransactionManager.StartTransaction())
				{
					foreach (SelectedObject selO in res.Value)
					{
						// The "as" cast yields null for selected objects that are not viewports,
						// and those are skipped.
						Autodesk.AutoCAD.DatabaseServices.Viewport viewport = t.GetObject(selO.ObjectId, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Viewport;
						if (viewport == null)
							continue;

						Autodesk.AutoCAD.DatabaseServices.Region region = AutoCADUtilities.GetRegion(t, viewport);
						if (region == null)
							return;


						// Transform to model space.
						Matrix3d transform = AutoCADUtilities.GetPaperSpaceToModelSpaceTransformationMatrix(viewport);
						// The matrix maps paper-space coordinates into the viewport's model-space
						// view, so the region covers the area the viewport shows.
						region.TransformBy(transform);

						// Open the Block table for read
						BlockTable blkTab = (BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForRead);

						// Open the Block table record Model space for write
						BlockTableRecord btr = (BlockTableRecord)t.GetObject(blkTab[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

						// Add the region to the model space
						btr.AppendEntity(region);

						// Add the new object to the transaction
						t.AddNewlyCreatedDBObject(region, true);
					}
					// One commit covers every viewport. An exception before this point disposes
					// the transaction uncommitted, so no region from this run is added.
					t.Commit();
				}
			}
			catch (Exception ex)
			{
				CtlConsole.Instance.AddMessage(ex);
			}
		}
#endregion

		/// <summary>
		/// Diagnostic command that shows today's short date beside the thread culture and installed
		/// UI culture names, so date formatting can be compared with the culture settings.
		/// </summary>
		[CommandMethod("RalnoVel.TelriRex", "CTRK_ShowDateInfo", CommandFlags.Modal)]
		public static void ShowDateInfo()
		{
			string txt = "Short date string: " + DateTime.Now.ToShortDateString() + Environment.NewLine +
				"Current thread culture: " + System.Threading.Thread.CurrentThread.CurrentCulture.Name + Environment.NewLine +
				"Installed UI culture: " + System.Globalization.CultureInfo.InstalledUICulture.Name;
			System.Windows.Forms.MessageBox.Show(txt);
		}

		/// <summary>
		/// Resolves %ProgramFiles% and appends the bundle path, using ACAD_YEAR as the release
		/// subfolder, for example ...\Resources\2022\TelriRex.cuix.
		/// </summary>
		public static string TelriRexCuixFilePath
		{
			get
			{
				string programFilesFolderNormal = Environment.ExpandEnvironmentVariables("%ProgramFiles%");
				return Path.Combine(programFilesFolderNormal
					, $"Autodesk\\ApplicationPlugins\\RalnoVel.TelriRex.bundle\\Contents\\Resources\\{ACAD_YEAR}\\TelriRex.cuix");
			}
		}

		/// <summary>
		/// Registered without a group name so it can be queued by its plain name from Initialize.
		/// It reloads the CUI group named TelriRex from the bundle file and does nothing when that
		/// file is absent.
		/// </summary>
		[CommandMethod(RELOAD_CUIX)]
		public void ReloadTelriRexCuix()
		{
			try
			{
				string cuixFilePath = TelriRexCuixFilePath;
				if (!File.Exists(cuixFilePath))
					return;
				CuiHelper.ReloadCui("TelriRex", new string[] { cuixFilePath });
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// Runs as the command queued from Initialize. EntityDoubleClickEdit fills the item list,
		/// then CuiDoubleClick adds those entries as double-click edits.
		/// </summary>
		[CommandMethod(ADD_DOUBLE_CLICKS)]
		public void AddDoubleClicks()
		{
			try
			{
				CuiDoubleClickItems items = new CuiDoubleClickItems();
				EntityDoubleClickEdit.AddCuiDoubleClickItems(items);
				CuiDoubleClick cuiManager = new CuiDoubleClick();
				cuiManager.AddDoubleClickEdits(items);
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		/// <summary>
		/// Switches the active document to read-only, then appends the read-only text to the window
		/// title. The case-insensitive EndsWith check stops repeated calls from appending it twice.
		/// </summary>
		[CommandMethod(DWG_READ_ONLY)]
		public void DwgReadOnly()
		{
			try
			{
				Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
				if (!doc.IsReadOnly)
				{
					// Passing true to DowngradeDocOpen prompts the user to save pending changes
					// before the document becomes read-only.
					doc.DowngradeDocOpen(true);

					string title = doc.Window.Text;
					string roStr = StringsCta.ReadOnly;
					if (!title.EndsWith(roStr, StringComparison.CurrentCultureIgnoreCase))
						LayoutManagerUtility.SetDocTitle(title + roStr);
				}
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}
		}

		#endregion

		#endregion

		#region LISP functions

		/// <summary>
		/// Each LISP function returns a ResultBuffer, which LISP sees as a list, or null, which
		/// LISP sees as nil. Exceptions are caught here, so a failed lookup reaches LISP as nil
		/// rather than as an error.
		/// </summary>
		[LispFunction(CURRENT_PROJECT_ID)]
		public static ResultBuffer CurrentProjectId(ResultBuffer input)
		{
			try
			{
				ResultBuffer result = new ResultBuffer();
				// Type code 1 marks a text value, so the Guid goes back as its string form.
				result.Add(1, Manager.ProjectId.ToString());
				return result;
			}
			catch (Exception)
			{
			}
			return null;
		}

		[LispFunction(CURRENT_JOB_ID)]
		public static ResultBuffer CurrentJobId(ResultBuffer input)
		{
			try
			{
				ResultBuffer result = new ResultBuffer();
				result.Add(1, Manager.JobId.ToString());
				return result;
			}
			catch (Exception)
			{
			}
			return null;
		}

		[LispFunction(CURRENT_MODEL_ID)]
		public static ResultBuffer CurrentModelId(ResultBuffer input)
		{
			try
			{
				ResultBuffer result = new ResultBuffer();
				result.Add(1, Manager.ModelId.ToString());
				return result;
			}
			catch (Exception)
			{
			}
			return null;
		}

		/// <summary>
		/// Codes 1 to 4 carry the project, job, model and drawing ids in that order, each as a
		/// string. Null identity data returns nil.
		/// </summary>
		static ResultBuffer IdentityDataToResultBuffer(Dravidor.Cooperative.AutoCAD.IdentityData identityData)
		{
			if (identityData == null)
				return null;
			ResultBuffer result = new ResultBuffer();
			result.Add(1, identityData.ProjectId.ToString());
			result.Add(2, identityData.JobId.ToString());
			result.Add(3, identityData.ModelId.ToString());
			result.Add(4, identityData.DrawingId.ToString());
			return result;
		}

		/// <summary>
		/// Reads from the active document's data. When there is no current data, or its identity
		/// data is null, the result is nil.
		/// </summary>
		[LispFunction(CURRENT_IDENTITY_DATA)]
		public static ResultBuffer CurrentIdentityData(ResultBuffer input)
		{
			try
			{
				Dravidor.Cooperative.AutoCAD.DocumentData data = Dravidor.Cooperative.AutoCAD.DocumentData.Current;
				if (data != null)
					return IdentityDataToResultBuffer(data.IdentityData);
			}
			catch (Exception)
			{
			}
			return null;
		}

		/// <summary>
		/// Takes the first type-code-1 string as a drawing path. A document already open is read in
		/// place. Otherwise the file is side-loaded into a new Database, which the finally block
		/// disposes; a database belonging to an open document is never disposed here.
		/// </summary>
		[LispFunction(READ_IDENTITY_DATA)]
		public static ResultBuffer ReadIdentityData(ResultBuffer input)
		{
			try
			{
				string filePath = null;
				if (input != null)
				{
					foreach (TypedValue tv in input)
					{
						if (tv.TypeCode == 1)
						{
							filePath = tv.Value.ToString();
							break;
						}
					}
				}
				if (string.IsNullOrEmpty(filePath))
					return null;
				Database dwg = null;
				Autodesk.AutoCAD.ApplicationServices.Document document = DocumentSwitcher.FindExistingDocument(filePath);
				try
				{
					if (document != null)
						dwg = document.Database;
					else
					{
						dwg = new Database();
						// The true argument allows code-page conversion, and no password is
						// passed. The file is opened for read with read sharing.
						dwg.ReadDwgFile(filePath, FileOpenMode.OpenForReadAndReadShare, true, null);
					}
					Dravidor.Cooperative.AutoCAD.IdentityData identityData = Dravidor.Cooperative.AutoCAD.DocumentData.ReadIdentityData(dwg);
					return IdentityDataToResultBuffer(identityData);
				}
				catch (Exception ex)
				{
					// The path and the exception are both dumped, and the outer return then yields
					// nil.
					filePath.Dump();
					ex.Dump();
				}
				finally
				{
					if (document == null)
					{
						if (dwg != null)
							dwg.Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			return null;
		}

		/// <summary>
		/// Returns the first value with the given type code that parses as a Guid. Values of that
		/// code that fail to parse are skipped, and no match gives Guid.Empty. For example, the
		/// arguments ("x" "&lt;guid&gt;") with typeCode 1 skip "x" and return the second value.
		/// </summary>
		static Guid ParseId(ResultBuffer input, int typeCode)
		{
			Guid id = Guid.Empty;
			if (input != null)
			{
				foreach (TypedValue tv in input)
				{
					if (tv.TypeCode == typeCode)
					{
						if (Guid.TryParse(tv.Value.ToString(), out id))
						{
							break;
						}
					}
				}
			}
			return id;
		}

		/// <summary>
		/// Uses the code-1 id when given, otherwise the manager's current project. Returns the
		/// folder path under code 1 and the standards folder path under code 2, or nil when no
		/// project resolves.
		/// </summary>
		[LispFunction(GET_PROJECT_PATH)]
		public static ResultBuffer GetProjectPath(ResultBuffer input)
		{
			try
			{
				Guid projectId = ParseId(input, 1);
				if (projectId.IsEmpty())
					projectId = Manager.ProjectId;
				if (projectId.IsNotEmpty())
				{
					Project project = ObjectCache.Project.Get(projectId);
					if (project != null)
					{
						ResultBuffer result = new ResultBuffer();
						result.Add(1, project.FolderPath);
						result.Add(2, project.StandardsFolderPath);
						return result;
					}
				}
			}
			catch (Exception ex)
			{
			}
			return null;
		}

		/// <summary>
		/// Same fallback as GetProjectPath, but only the job's folder path is returned, under code
		/// 1.
		/// </summary>
		[LispFunction(GET_JOB_PATH)]
		public static ResultBuffer GetJobPath(ResultBuffer input)
		{
			try
			{
				Guid jobId = ParseId(input, 1);
				if (jobId.IsEmpty())
					jobId = Manager.JobId;
				if (jobId.IsNotEmpty())
				{
					Job job = ObjectCache.Job.Get(jobId);
					if (job != null)
					{
						ResultBuffer result = new ResultBuffer();
						result.Add(1, job.FolderPath);
						return result;
					}
				}
			}
			catch (Exception ex)
			{
			}
			return null;
		}

		/// <summary>
		/// No fallback here: without a parseable code-1 job id, or a job found in the cache, the
		/// result is nil.
		/// </summary>
		[LispFunction(PROJECT_ID_FROM_JOB_ID)]
		public static ResultBuffer ProjectIdFromJobId(ResultBuffer input)
		{
			try
			{
				Guid jobId = ParseId(input, 1);
				if (jobId.IsNotEmpty())
				{
					Job job = ObjectCache.Job.Get(jobId);
					if (job  != null)
					{
						ResultBuffer result = new ResultBuffer();
						result.Add(1, job.ProjectId.ToString());
						return result;
					}
				}
			}
			catch (Exception ex)
			{
			}
			return null;
		}

		/// <summary>
		/// Opens the project and job picker preselected from settings. Returns the chosen project
		/// id under code 1 and job id under code 2. A cancelled form or an empty choice gives nil.
		/// </summary>
		[LispFunction(ASK_FOR_JOB)]
		public static ResultBuffer AskForJob(ResultBuffer input)
		{
			try
			{
				Guid projectId = Guid.Empty;
				Guid jobId = Guid.Empty;

				try
				{
					// The cache is invalidated so the preselection comes from the settings as they
					// are stored now, not from a copy cached earlier in the session.
					CtSettings.InvalidateCache();
					CtSettings settings = CtSettings.Default;
					projectId = settings.ProjectId;
					jobId = settings.JobId;
				}
				catch (Exception ex)
				{
					FormMessage.ShowError(ex);
					return null;
				}

				FormProjectAndJobSelect form = new FormProjectAndJobSelect(projectId, jobId);
				if (AutoCADUtilities.ShowDialog(form) != DialogResult.OK)
					return null;
				JobInfo jobInfo = form.JobInfo;
				if (jobInfo == null)
					return null;

				projectId = jobInfo.ProjectId;
				jobId = jobInfo.Id;
				ResultBuffer result = new ResultBuffer();
				result.Add(1, projectId.ToString());
				result.Add(2, jobId.ToString());
				return result;
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			return null;
		}

		[LispFunction(ADD_NEW_OR_REFRESH_BORDER)]
		public static ResultBuffer AddNewOrRefreshBorder(ResultBuffer input)
		{
			try
			{
				Guid jobId = Guid.Empty;
				Guid drawingTemplateId = Guid.Empty;
				string drawingNumber = string.Empty;
				string category = string.Empty;
				string folder = string.Empty;
				bool refreshFromTemplate = false;
				// Title replacements arrive in pairs: a code 6 value sets the key and the next code 7
				// value is stored under it. A code 7 with no 6 before it uses the empty key, and a
				// repeated key throws from Dictionary.Add, which ends the whole call.
				System.Collections.Generic.Dictionary<string, string> titleKeyValuePairs = new Dictionary<string, string>();
				string titleKey = string.Empty;

				if (input != null)
				{
					foreach (TypedValue tv in input)
					{
						switch (tv.TypeCode)
						{
							// A Guid that fails to parse leaves the id as Guid.Empty, so the
							// manager receives an empty job or template rather than an error.
							case 2:
								Guid.TryParse(tv.Value.ToString(), out jobId);
								break;
							case 3:
								Guid.TryParse(tv.Value.ToString(), out drawingTemplateId);
								break;
							case 4:
								drawingNumber = tv.Value.ToString();
								break;
							// Code 70 is the 16-bit integer group; any non-zero value refreshes the drawing from the template.
							case 70:
								refreshFromTemplate = Convert.ToBoolean(tv.Value);
								break;
							case 6:
								titleKey = tv.Value.ToString();
								break;
							case 7:
								titleKeyValuePairs.Add(titleKey, tv.Value.ToString());
								break;
							case 8:
								category = tv.Value.ToString();
								break;
							case 9:
								folder = tv.Value.ToString();
								break;
							case 5:
							default:
								// the dxf types
								break;
						}
					}
				}

				// Returns the new or refreshed drawing's id as text under code 1, or nil when the
				// manager returns no drawing.
				Drawing drawing = Manager.AddNewOrRefreshBorder(jobId, drawingTemplateId, drawingNumber, category, folder, refreshFromTemplate, titleKeyValuePairs);
				if (drawing == null)
					return null;
				ResultBuffer result = new ResultBuffer();
				result.Add(1, drawing.Id.ToString());
				return result;

			}
			catch (Exception ex)
			{
				// Errors go through Manager.ShowError, and the caller receives nil.
				Manager.ShowError(ex);
			}
			return null;
		}

		/// <summary>
		/// Final step of a rev-up run, taking the key returned by SelectRevUpOptions as its first
		/// argument. Any new tag is applied to the gathered drawing ids. The option is then removed
		/// from memory and its file deleted. A missing argument throws inside the try block and is
		/// only dumped.
		/// </summary>
		[LispFunction(DELETE_REV_UP_OPTIONS)]
		public static void DeleteRevUpOptions(ResultBuffer input)
		{
			try
			{
				TypedValue[] tvs = input.AsArray();
				TypedValue tv = tvs[0];
				string key = tv.Value.ToString();
				RevUpOption revUpOption = TryGetRevUpOption(key);
				if (revUpOption == null)
					return;
				if (revUpOption.HasNewTag)
				{
					// DrawingIds holds the drawings added by the phase calls, so the tag is
					// applied to all of them in one call.
					Drawing.AddNewTag(revUpOption.NewTag, revUpOption.DrawingIds.ToArray());
				}
				// After this point TryGetRevUpOption finds the key neither in memory nor, once the
				// file is deleted, on disk.
				s_revUpOptions.Remove(key);
				string revUpOptionPath = GetRevUpOptionPath(key);
				if (File.Exists(revUpOptionPath))
					File.Delete(revUpOptionPath);
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
		}

		/// <summary>
		/// Takes a drawing id string as the first argument. An unparseable value becomes Guid.Empty
		/// before lookup. Returns the drawing's file name under code 1.
		/// </summary>
		[LispFunction(GET_DRAWING_FILE_PATH)]
		public static ResultBuffer GetDrawingFilePath(ResultBuffer input)
		{
			try
			{
				TypedValue[] tvs = input.AsArray();
				TypedValue tv = tvs[0];
				Guid drawingId;
				Guid.TryParse(tv.Value.ToString(), out drawingId);
				Drawing drawing = Drawing.GetDrawing(drawingId);
				if (drawing != null)
				{
					ResultBuffer result = new ResultBuffer();
					result.Add(1, drawing.DwgFileName);
					return result;
				}

			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			return null;
		}

		/// <summary>
		/// With no arguments it uses the manager's current drawing; otherwise it uses the drawing
		/// whose id is the first argument. Returns the id under code 1 and the current revision
		/// code under code 2.
		/// </summary>
		[LispFunction(GET_DRAWING_ID_AND_REV_CODE)]
		public static ResultBuffer GetDrawingIdAndRevisionCode(ResultBuffer input)
		{
			try
			{
				Drawing drawing = null;
				TypedValue[] tvs = null;
				int length = 0;
				if (input != null)
				{
					tvs = input.AsArray();
					length = tvs.Length;
				}
				if (length == 0)
					drawing = Manager.Drawing;
				else
				{
					TypedValue tv = tvs[0];
					Guid drawingId;
					Guid.TryParse(tv.Value.ToString(), out drawingId);
					drawing = Drawing.GetDrawing(drawingId);
				}
				if (drawing != null)
				{
					ResultBuffer result = new ResultBuffer();
					result.Add(1, drawing.Id);
					result.Add(2, drawing.CurrentRevisionCode);
					return result;
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			return null;
		}

		/// <summary>
		/// The project comes from the code-1 argument or the current project. Every other argument
		/// is tried, in order, as a drawing number, and the first match is returned. For example,
		/// ("A-101" "A-102"), where only A-102 exists, returns A-102's id under code 1 and "A-102"
		/// under code 2.
		/// </summary>
		[LispFunction(GET_DRAWING_ID_BY_NUMBER)]
		public static ResultBuffer GetDrawingIdByNumber(ResultBuffer input)
		{
			try
			{
				Guid projectId = ParseId(input, 1);
				if (projectId.IsEmpty())
					projectId = Manager.ProjectId;
				if (projectId.IsEmpty())
					return null;
				if (input == null)
					return null;
				foreach (TypedValue tv in input)
				{
					if (tv.TypeCode == 1)
						continue;
					string number = tv.Value.ToString();
					Guid drawingId = Drawing.GetIdByNumber(projectId, number);
					if (drawingId.IsNotEmpty())
					{
						ResultBuffer result = new ResultBuffer();
						result.Add(1, drawingId);
						result.Add(2, number);
						return result;
					}
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			return null;
		}

		/// <summary>
		/// Every argument that is not code 1 is parsed as a drawing id, with bad values becoming
		/// Guid.Empty, and the ids go to DrawingList.GetList. The result is a flat list of four
		/// entries per drawing: codes 1 to 4 for id, number, revision code and file name, repeated
		/// for each drawing.
		/// </summary>
		[LispFunction(GET_DRAWING_IDS_AND_NUMBERS)]
		public static ResultBuffer GetDrawingIdsAndNumbers(ResultBuffer input)
		{
			try
			{
				Guid projectId = ParseId(input, 1);
				if (projectId.IsEmpty())
					projectId = Manager.ProjectId;
				if (projectId.IsEmpty())
					return null;
				Project project = ObjectCache.Project.Get(projectId);
				if (project == null)
					return null;
				List<Guid> drawingIds = new List<Guid>();
				if (input != null)
				{
					foreach (TypedValue tv in input)
					{
						if (tv.TypeCode == 1)
							continue;
						Guid drawingId;
						Guid.TryParse(tv.Value.ToString(), out drawingId);
						drawingIds.Add(drawingId);
					}
				}
				DrawingList drawingList = DrawingList.GetList(project, drawingIds.ToArray());
				if (drawingList != null && drawingList.Count > 0)
				{
					ResultBuffer result = new ResultBuffer();
					foreach (DrawingInfo drawingInfo in drawingList)
					{
						result.Add(1, drawingInfo.Id);
						result.Add(2, drawingInfo.Number);
						result.Add(3, drawingInfo.CurrentRevisionCode);
						result.Add(4, drawingInfo.DwgFileName);
					}
					return result;
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			return null;
		}

		/// <summary>
		/// Runs a single full rev-up with the option stored under the key. A key that is not found
		/// in memory or on disk is ignored.
		/// </summary>
		[LispFunction(PROCESS_REV_UP_OPTIONS)]
		public static void ProcessRevUpOptions(ResultBuffer input)
		{
			try
			{
				TypedValue[] tvs = input.AsArray();
				TypedValue tv = tvs[0];
				string key = tv.Value.ToString();
				RevUpOption revUpOption = TryGetRevUpOption(key);
				if (revUpOption == null)
					return;
				Manager.TryRevUpTo(revUpOption);
			}
			catch (Exception ex)
			{
				Manager.ShowError(ex);
			}
		}

		/// <summary>
		/// Phase 1 runs the rev-up on a cloned manager with every plot output off and with purge
		/// and both material-list steps disabled. It then adds the drawings it touched to the
		/// stored option's DrawingIds, so DeleteRevUpOptions can tag them later.
		/// </summary>
		[LispFunction(PROCESS_REV_UP_OPTIONS_PHASE_1)]
		public static void ProcessRevUpOptionsPhase1(ResultBuffer input)
		{
			try
			{
				TypedValue[] tvs = input.AsArray();
				TypedValue tv = tvs[0];
				string key = tv.Value.ToString();
				RevUpOption revUpOption1 = TryGetRevUpOption(key);
				if (revUpOption1 == null)
					return;
				// Working on a clone keeps the stored option's own plot settings for phase 2.
				RevUpManagerOptional revUpOption1RevUpManager = revUpOption1.RevUpManager.Clone();
				revUpOption1RevUpManager.PlotDefault = false;
				revUpOption1RevUpManager.PlotDwf = false;
				revUpOption1RevUpManager.PlotPdf = false;
				revUpOption1RevUpManager.CustomPlotSettingList.UnselectAll();
				RevUpOption revUpOption2 = RevUpOption.NewRevUpOption(revUpOption1RevUpManager, revUpOption1.ProjectId, revUpOption1.JobId, revUpOption1.NewTag, false, false, false);
				Manager.TryRevUpTo(revUpOption2);
				revUpOption1.DrawingIds.AddRange(revUpOption2.DrawingIds.ToArray());
			}
			catch (Exception ex)
			{
				Manager.ShowError(ex);
			}
		}

		/// <summary>
		/// Phase 2 repeats the rev-up with the stored plot, purge and material-list settings, but
		/// forces the revision type to ForConstruction, then adds its drawings to DrawingIds as
		/// well.
		/// </summary>
		[LispFunction(PROCESS_REV_UP_OPTIONS_PHASE_2)]
		public static void ProcessRevUpOptionsPhase2(ResultBuffer input)
		{
			try
			{
				TypedValue[] tvs = input.AsArray();
				TypedValue tv = tvs[0];
				string key = tv.Value.ToString();
				RevUpOption revUpOption1 = TryGetRevUpOption(key);
				if (revUpOption1 == null)
					return;
				RevUpManagerOptional revUpOption1RevUpManager = revUpOption1.RevUpManager.Clone();
				revUpOption1RevUpManager.NewRevisionType = Business.RevUpType.ForConstruction;
				RevUpOption revUpOption2 = RevUpOption.NewRevUpOption(revUpOption1RevUpManager, revUpOption1.ProjectId, revUpOption1.JobId, revUpOption1.NewTag
					, revUpOption1.PurgeItems, revUpOption1.DeleteExistingMaterialLists, revUpOption1.ScanForMaterialLists);
				Manager.TryRevUpTo(revUpOption2);
				revUpOption1.DrawingIds.AddRange(revUpOption2.DrawingIds.ToArray());
			}
			catch (Exception ex)
			{
				Manager.ShowError(ex);
			}
		}

		/// <summary>
		/// Opens the template picker for the code-1 project, or the current project when none is
		/// given. Returns the chosen template's id as text, or nil on cancel or when no project is
		/// available.
		/// </summary>
		[LispFunction(SELECT_DRAWING_TEMPLATE)]
		public static ResultBuffer SelectDrawingTemplate(ResultBuffer input)
		{
			try
			{
				Guid projectId = ParseId(input, 1);
				if (projectId.IsEmpty())
				{
					projectId = Manager.ProjectId;
					if (projectId.IsEmpty())
						return null;
				}
				DrawingTemplateInfo template = Manager.SelectDrawingTemplate(projectId);
				if (template != null)
				{
					ResultBuffer result = new ResultBuffer();
					result.Add(1, template.Id.ToString());
					return result;
				}
			}
			catch (Exception ex)
			{
				Manager.ShowError(ex);
			}
			return null;
		}

		/// <summary>
		/// The first argument must be a valid Guid string, because new Guid throws on anything
		/// else. That error, like a template that is not found, ends in the catch block and yields
		/// nil.
		/// </summary>
		[LispFunction(GET_DRAWING_TEMPLATE_NAME)]
		public static ResultBuffer GetDrawingTemplateName(ResultBuffer input)
		{
			try
			{
				TypedValue[] tvs = input.AsArray();
				TypedValue tv = tvs[0];
				string strId = tv.Value.ToString();
				Guid id = new Guid(strId);
				DrawingTemplate template = DrawingTemplate.GetDrawingTemplate(id);
				ResultBuffer result = new ResultBuffer();
				result.Add(1, template.Name);
				return result;
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
			return null;
		}

		/// <summary>
		/// Checks the in-memory collection first, then deserializes the key's file.
		/// GetRevUpOptionPath throws for a key that leaves the option folder; that error is dumped
		/// and null is returned. An option read from file is not added to s_revUpOptions, so each
		/// later call for that key reads the file again.
		/// </summary>
		static RevUpOption TryGetRevUpOption(string key)
		{
			RevUpOption revUpOption;
			if (s_revUpOptions.TryGetValue(key, out revUpOption))
				return revUpOption;

			try
			{
				string fileName = GetRevUpOptionPath(key);
				if (File.Exists(fileName))
				{
					using (StreamReader sr = new StreamReader(fileName))
					{
						BinaryFormatterWrapper fw = new BinaryFormatterWrapper();
						revUpOption = (RevUpOption)fw.Deserialize(sr.BaseStream);
						return revUpOption;
					}
				}
			}
			catch (Exception ex)
			{
				ex.Dump();
			}

			return null;
		}

		/// <summary>
		/// Resolves the project (code 1) and job (code 2) from the arguments or the manager, then
		/// shows the rev-up options form. The choice is stored under a new key in memory and as a
		/// file, and the key is returned so LISP can pass it to the process and delete functions.
		/// </summary>
		[LispFunction(SELECT_REV_UP_OPTIONS)]
		public static ResultBuffer SelectRevUpOptions(ResultBuffer input)
		{
			try
			{
				Guid projectId = ParseId(input, 1);
				if (projectId.IsEmpty())
				{
					projectId = Manager.ProjectId;
					if (projectId.IsEmpty())
						return null;
				}
				Project project = ObjectCache.Project.Get(projectId);
				if (project == null)
					return null;
				Guid jobId = ParseId(input, 2);
				if (jobId.IsEmpty())
				{
					jobId = Manager.JobId;
					if (jobId.IsEmpty())
						return null;
				}
				Job job = ObjectCache.Job.Get(jobId);
				if (job == null)
					return null;

				OperatorHelper.LogIn(true);

				FormRevUpOptional form = new FormRevUpOptional(project, job);
				if (AutoCADUtilities.ShowDialog(form) != DialogResult.OK)
					return null;
				RevUpManagerOptional revUpManager = form.RevUpManager;

				// A fresh Guid for each selection gives each run its own key and file name.
				string key = Guid.NewGuid().ToString();
				RevUpOption revUpOption = s_revUpOptions.Add(key, revUpManager
					, projectId, jobId
					, form.NewTag
					, form.PurgeItems, form.DeleteExistingMaterialLists, form.ScanForMaterialLists);

				string fileName = GetRevUpOptionPath(key);
				string directory = Path.GetDirectoryName(fileName);
				// CreateDirectory does nothing when the folder already exists, so it can run on
				// every call.
				Directory.CreateDirectory(directory);
				using (StreamWriter sw = new StreamWriter(fileName))
				{
					BinaryFormatterWrapper fw = new BinaryFormatterWrapper();
					fw.Serialize(sw.BaseStream, revUpOption);
				}

				ResultBuffer result = new ResultBuffer();
				// DxfCode.Text is group code 1, matching the string codes the other functions
				// read.
				result.Add(DxfCode.Text, key);
				return result;
			}
			catch (Exception ex)
			{
				Manager.ShowError(ex);
			}
			return null;
		}
		/// <summary>
		/// Builds the path under the roaming application data folder and rejects any key whose
		/// resolved path is not directly inside the option folder. For example, the key "..\x"
		/// resolves one level up, the parent folders differ, and an ArgumentException is thrown.
		/// The same happens for a key containing a subfolder, such as "a\b".
		/// </summary>
		static string GetRevUpOptionPath(string key)
		{
			string applicationDataDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			string revUpOptionDirectory = Path.GetFullPath(Path.Combine(applicationDataDirectory, @"CadTech Software\TelriRex\RevUpOption"));
			string fileName = Path.GetFullPath(Path.Combine(revUpOptionDirectory, key));
			// Both sides are full paths without a trailing separator, compared ignoring case.
			if (!string.Equals(Path.GetDirectoryName(fileName), revUpOptionDirectory.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
				throw new ArgumentException("Invalid rev-up option key.", nameof(key));
			return fileName;
		}
		/// <summary>
		/// The first argument must be a real number. A LISP integer arrives boxed as an integer
		/// type, so the cast to double throws and Manager.ShowError reports it.
		/// </summary>
		[LispFunction(SET_DRAWING_SCALE)]
		public static void SetDrawingScale(ResultBuffer input)
		{
			try
			{
				TypedValue[] tvs = input.AsArray();
				TypedValue tv = tvs[0];
				double scale = (double)tv.Value;
				Manager.SaveDrawingScale(scale);
			}
			catch (Exception ex)
			{
				Manager.ShowError(ex);
			}
		}

		/// <summary>
		/// Always returns a list: the license status as an integer under code 70 or, if the check
		/// throws, the exception text under code 1. LISP can tell the two cases apart by the code.
		/// </summary>
		[LispFunction(STEEL_DETAILER_LICENSE)]
		public static ResultBuffer QueryStyle(ResultBuffer input)
		{
			ResultBuffer result = new ResultBuffer();
			try
			{
				LogicNP.CryptoLicensing.LicenseStatus licenseStatus = CtBusinessBase.CheckOrUpdateLicense<double>();
				result.Add(70, (int)licenseStatus);
			}
			catch (Exception ex)
			{
				result.Add(1, ex.ToString());
			}
			return result;
		}

		#endregion

		#region Create CUIx

		/// <summary>
		/// Builds the CUIx file through CUI.Helper. Like the reload command, it is registered
		/// without a group name.
		/// </summary>
		[CommandMethod("CTRK_CreateCUIx")]
		public static void CreateCUIx()
		{
			CUI.Helper.CreateCuix();
		}

		#endregion

		#region CUIx

		#region CUIx reload

		/// <summary>
		/// True when the reload marker file existed at the first check, and that answer is cached.
		/// If building the path or checking the file throws, the cache stays null, false is
		/// returned, and the next read tries again.
		/// </summary>
		static bool IsCuixReloadNeeded
		{
			get
			{
				try
				{
					if (s_isCuixReloadNeeded == null)
					{
						string filePath = ReloadCuixFilePath;
						s_isCuixReloadNeeded = File.Exists(filePath);
					}
				}
				catch
				{ }
				if (s_isCuixReloadNeeded != null)
					return s_isCuixReloadNeeded.Value;
				return false;
			}
		}

		/// <summary>
		/// The marker file lives in the application data subfolder, and its name is built from
		/// ACAD_YEAR, so each AutoCAD release has its own marker.
		/// </summary>
		static string ReloadCuixFilePath
		{
			get
			{
				string empty = "";

				string applicationDataDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
				string reloadFileName = $@"Reload{empty}{ACAD_YEAR}CUIx.txt";
				string reloadFilePath = Path.Combine(applicationDataDirectory, $@"CadTech Software\TelriRex\" + reloadFileName);

				return reloadFilePath;
			}
		}

		/// <summary>
		/// Failures are dumped rather than thrown, so Initialize carries on with the reload already
		/// queued.
		/// </summary>
		static void DeleteReloadCuixFile()
		{
			try
			{
				string filePath = ReloadCuixFilePath;
				if (File.Exists(filePath))
					File.Delete(filePath);
			}
			catch (Exception ex)
			{
				ex.Dump();
			}
		}
		#endregion

		#endregion

		#region Components

		/// <summary>
		/// Declared with Session and UsePickSet, so the objects pre-selected when
		/// HandleComponentEdit sends this command are available to PickEditComponent.
		/// </summary>
		[CommandMethod("RalnoVel.TelriRex", EDIT_COMPONENT, CommandFlags.Session | CommandFlags.UsePickSet)]
		public static void EditComponent()
		{
			ComponentXData componentXData;
			Business.IComponent component = ComponentAcad.PickEditComponent(Business.ComponentType.All, out componentXData);
		}
		
		/// <summary>
		/// Uses the same pick-set handling and passes ComponentType.All to the redraw picker.
		/// </summary>
		[CommandMethod("RalnoVel.TelriRex", REDRAW_COMPONENTS, CommandFlags.Session | CommandFlags.UsePickSet)]
		public static void RedrawComponents()
		{
			List<ComponentXData> components = ComponentAcad.PickRedrawComponents(Business.ComponentType.All);
		}
		#endregion

		#region Site

		/// <summary>
		/// The site commands hand the work entirely to the site helper classes, which prompt for
		/// and create the objects.
		/// </summary>
		[CommandMethod("RalnoVel.TelriRex", SITE_DATUM, CommandFlags.Modal)]
		public static void MakeNewSiteDatum()
		{
			SiteDatum datum = SiteDatumAcad.NewSiteDatum();
		}

		[CommandMethod("RalnoVel.TelriRex", SITE_POINT, CommandFlags.Modal)]
		public static void MakeNewSitePoint()
		{
			SitePoint datum = SitePointAcad.NewSitePoint();
		}

		[CommandMethod("RalnoVel.TelriRex", SITE_POINT_EXPORT, CommandFlags.Modal)]
		public static void SitePointExport()
		{
			SiteDatumAcad.PickExport();
		}
		#endregion
	}
}
