/*
 * Static helpers for site points, in the same pattern as SiteDatumManager. They find a point by id
 * in the current model or in any cached model, open FormSitePointEdit modally, copy a point into
 * the current model, list the point block names in the project's standards folder and resolve a
 * block name to its path. Failed lookups return null and show the error only when asked to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using SB_AutoCAD = Dravidor.AutoCAD;
using SB_Geometry = Dravidor.Geometry;
using Dravidor.Windows;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;

namespace RalnoVel.TelriRex.AutoCAD
{
	public class SitePointManager
	{

		/// <summary>
		/// This path is relative to the project's StandardsFolderPath; GetSitePointBlocks and
		/// GetPointBlockPath both rely on it.
		/// </summary>
		public const string BLOCKS_FOLDER = @"Blocks\SitePoint";

		public static void ShowException(Exception ex)
		{
			Dravidor.Windows.FormMessage.ShowError(ex);
		}

		public static SitePoint GetSitePointFromCurrentModel(Guid id, bool showErrors)
		{
			// With no model, only a console message is written, even when showErrors is true.
			var model = TelriRexDocumentData.Current.Model;
			if (model == null)
			{
				Dravidor.Windows.CtlConsole.Instance.AddMessage("The current drawing is not a recognised model.");
				return null;
			}

			try
			{
				var SitePoint = model.SitePoints.GetSitePoint(id);
				return SitePoint;
			}
			catch (System.Exception ex)
			{
				if (showErrors)
					ShowException(ex);
			}
			return null;
		}

		public static SitePoint GetSitePointFromAnyModel(Guid id, bool showErrors)
		{
			try
			{
				SitePoint SitePoint;
				// The cache returns the model and hands back the point through the out parameter;
				// only the point is used.
				Model model = ModelCache.GetModel(id, out SitePoint);
				return SitePoint;
			}
			catch (System.Exception ex)
			{
				if (showErrors)
					ShowException(ex);
			}
			return null;
		}

		/// <summary>
		/// This overload always shows lookup errors in a dialog.
		/// </summary>
		public static SitePoint GetSitePointFromCurrentModel(Guid id)
		{
			return GetSitePointFromCurrentModel(id, true);
		}

		public static DialogResult EditSitePoint(Guid id)
		{
			// A point that is not found is reported as Cancel, the same as the user cancelling the
			// dialog.
			var SitePoint = GetSitePointFromCurrentModel(id);
			if (SitePoint == null)
				return DialogResult.Cancel;

			return EditSitePoint(SitePoint);
		}

		public static DialogResult EditSitePoint(SitePoint sitePoint)
		{
			using (var frm = new FormSitePointEdit(sitePoint))
			{
				if (frm == null)
					return DialogResult.None;

				// The dialog's result goes back to the caller; EditDrawSitePoint draws only when
				// it is OK.
				return Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(frm);
			}
		}

		public static SitePoint CopySitePoint(Guid id, out SitePoint originalSitePoint)
		{
			// The source may come from any model, but AddNewSitePoint on the current drawing's
			// model makes the copy. If no source is found, both the result and the out value are
			// null.
			originalSitePoint = GetSitePointFromAnyModel(id, true);
			if (originalSitePoint == null)
				return null;

			var model = TelriRexDocumentData.Current.Model;
			return model.SitePoints.AddNewSitePoint(originalSitePoint, false);
			
		}

		/// <summary>
		/// Returns the .dwg names without extension, so a folder holding P1.dwg gives ["P1"]. With
		/// no project or on any exception, the result is an empty list.
		/// </summary>
		public static List<String> GetSitePointBlocks()
		{
			try
			{
				var project = TelriRexDocumentData.Current.Project;
				if (project != null)
				{
					String standardsFolderPath = project.StandardsFolderPath;
					var blocksFolderPath = Path.Combine(standardsFolderPath, BLOCKS_FOLDER);
					var files = Directory.GetFiles(blocksFolderPath, @"*.dwg");
					var pointBlocks = new List<string>();
					foreach (var file in files)
					{
						var name = Path.GetFileNameWithoutExtension(file);
						pointBlocks.Add(name);
					}
					return pointBlocks;
				}
			}
			catch (System.Exception ex)
			{
				ex.Dump();
			}
			return new List<string>();
		}

		/// <summary>
		/// A point block name, as stored in a datum's PointBlock, is resolved against
		/// Blocks\SitePoint here; SitePointDrawer calls this.
		/// </summary>
		public static String GetPointBlockPath(string pointBlockName)
		{
			return ComponentAcad.GetBlockPath(pointBlockName, SitePointManager.BLOCKS_FOLDER);
		}

	}
}
