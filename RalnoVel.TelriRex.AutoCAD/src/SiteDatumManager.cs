/*
 * Static helpers for site datums. They find a datum by id in the current drawing's model or in any
 * cached model, and open the datum edit dialog modally with the drawing's layer names. They can
 * also copy a datum into the current model, list the datum block names in the project's standards
 * folder and resolve a block name to its path. Lookups return null on failure and show the error
 * only when showErrors is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
	public class SiteDatumManager
	{

		/// <summary>
		/// This path is relative to the project's StandardsFolderPath; both GetSiteDatumBlocks and
		/// GetDatumBlockPath use it.
		/// </summary>
		public const string BLOCKS_FOLDER = @"Blocks\SiteDatum";

		public static void ShowException(Exception ex)
		{
			Dravidor.Windows.FormMessage.ShowError(ex);
		}

		public static SiteDatum GetSiteDatumFromCurrentModel(Guid id, bool showErrors)
		{
			// With no model, the message goes to the console whatever showErrors says.
			var model = TelriRexDocumentData.Current.Model;
			if (model == null)
			{
				Dravidor.Windows.CtlConsole.Instance.AddMessage("The current drawing is not a recognised model.");
				return null;

			}

			try
			{
				var siteDatum = model.SiteDatums.GetSiteDatum(id);
				return siteDatum;
			}
			catch (System.Exception ex)
			{
				if (showErrors)
					ShowException(ex);
			}
			return null;		
		}

		public static SiteDatum GetSiteDatumFromAnyModel(Guid id, bool showErrors)
		{
			try
			{
				SiteDatum siteDatum;
				// Only the out datum is returned; the model the cache finds is not used here.
				Model model = ModelCache.GetModel(id, out siteDatum);
				return siteDatum;
			}
			catch (System.Exception ex)
			{
				if (showErrors)
					ShowException(ex);
			}
			return null;
		}

		public static SiteDatum GetSiteDatumFromCurrentModel(Guid id)
		{
			return GetSiteDatumFromCurrentModel(id, true);
		}

		public static DialogResult EditSiteDatum(Guid id)
		{
			var siteDatum = GetSiteDatumFromCurrentModel(id);
			// A datum that is not found counts as a cancelled edit for the caller.
			if (siteDatum == null)
				return DialogResult.Cancel;

			return EditSiteDatum(siteDatum);
		}

		public static DialogResult EditSiteDatum(SiteDatum siteDatum)
		{
			List<String> layers = null;
			// If reading the layer names fails, the error is dumped and the dialog still opens
			// with an empty layer list.
			try
			{
				layers = Dravidor.AutoCAD.AcadLayer.GetLayerNames();
			}
			catch (System.Exception ex)
			{
				ex.Dump();
				layers = new List<string>();
			}

			using (var frm = new FormSiteDatumEdit(siteDatum, layers.ToArray()))
			{
				if (frm == null)
					return DialogResult.None;

				return Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(frm);
			}
		}

		public static SiteDatum CopySiteDatum(Guid id, out SiteDatum originalSiteDatum)
		{
			// The original may come from any cached model, but the copy is added to the current
			// drawing's model. Without an original, both the result and the out value are null.
			originalSiteDatum = GetSiteDatumFromAnyModel(id, true);
			if (originalSiteDatum == null)
				return null;

			var model = TelriRexDocumentData.Current.Model;
			return model.SiteDatums.AddNewSiteDatum(originalSiteDatum, false);
			
		}

		/// <summary>
		/// Returns the file names without extension, so a folder holding A.dwg and B.dwg gives
		/// ["A", "B"]. With no project, a missing folder or any other exception, the result is an
		/// empty list.
		/// </summary>
		public static List<String> GetSiteDatumBlocks()
		{
			try
			{
				var project = TelriRexDocumentData.Current.Project;
				if (project != null)
				{
					String standardsFolderPath = project.StandardsFolderPath;
					var blocksFolderPath = Path.Combine(standardsFolderPath, BLOCKS_FOLDER);
					var files = Directory.GetFiles(blocksFolderPath, @"*.dwg");
					var datumBlocks = new List<string>();
					foreach (var file in files)
					{
						var name = Path.GetFileNameWithoutExtension(file);
						datumBlocks.Add(name);
					}
					return datumBlocks;
				}
			}
			catch (System.Exception ex)
			{
				ex.Dump();
			}
			return new List<string>();
		}

		/// <summary>
		/// This resolves a block name, as stored in a datum's DatumBlock, against the datum blocks
		/// folder.
		/// </summary>
		public static String GetDatumBlockPath(string datumBlockName)
		{
			return ComponentAcad.GetBlockPath(datumBlockName, SiteDatumManager.BLOCKS_FOLDER);
		}

	}
}
