/*
 * Handles title-block borders across a job's drawings: refreshing or replacing them in bulk,
 * creating or re-templating one drawing, saving its scale and revising it up. The batch commands
 * let the user pick a project and job and clear the project and job caches. They then show a form
 * and, for each selected drawing, open its DWG and run a chain of steps that continues only while
 * the Error stays null. Errors from all drawings are shown together in one result dialog at the
 * end. Border replacement copies the old border's attribute values into the newly inserted border.
 * It saves the DWG file before saving the drawing record.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.AutoCAD;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

#pragma warning disable 1591

namespace RalnoVel.TelriRex.AutoCAD
{
	public partial class Manager
	{
		public static void RefreshBorders()
		{
			var projectId = ProjectId;
			var jobId = JobId;
			var jobInfo = CtUIHelper.SelectProjectAndJob(projectId, jobId);
			if (jobInfo == null)
				return;
			projectId = jobInfo.ProjectId;
			jobId = jobInfo.Id;
			// The caches are cleared so the Get calls below cannot return project or job entries
			// cached before this selection.
			ObjectCache.Project.Clear();
			ObjectCache.Job.Clear();
			var project = ObjectCache.Project.Get(projectId);
			if (project == null)
				return;
			var job = ObjectCache.Job.Get(jobId);
			if (job == null)
				return;
			var form = new FormBorderRefreshMultiple(job);
			if (AutoCADUtilities.ShowDialog(form) != DialogResult.OK)
				return;
			var drawingList = form.DrawingList;
			var formErrorsResult = new FormErrorsResult();
			var errors = formErrorsResult.Errors;
			var docsToClose = new DocumentsToClose();
			var docsToSave = new DocumentsToSave();
			var drawingTypes = project.DrawingTypes;
			var docManager = Application.DocumentManager;
			var customPlotSettingList = form.CustomPlotSettingList;
			foreach (var drawingInfo in drawingList)
			{
				if (!drawingInfo.Selected)
					continue;
				Drawing drawing = null;
				Document doc = null;
				var closeDocument = false;
				string currentLayoutName = null;
				// The steel-detailer and purge steps run only when the form option for them is
				// set. Each step is skipped once an earlier step has failed.
				var error = GetDrawing(drawingInfo.Id, out drawing);
				if (error == null)
					error = OpenDwg(docManager, drawing, out doc, out closeDocument, out currentLayoutName);
				if (error == null && form.DeleteExistingMaterialLists)
					error = DeleteSteelDetailerMaterials();
				if (error == null && form.ScanForMaterialLists)
					error = ScanForSteelDetailerMaterials();
				if (error == null && form.ReprocessAll)
					error = SteelDetailerReprocessAll();
				if (error == null && form.PurgeItems)
					AutoCADUtilities.PurgeAll(PurgeType.All);
				// RefreshBorder gets null for the border name and attribute values here.
				// ReplaceBorder passes the new border's name and the carried-over attribute values
				// instead.
				if (error == null)
					error = RefreshBorder(drawing, null, null);
				if (error == null)
					SetCurrentLayout(doc, currentLayoutName);
				if (error == null)
					docsToSave.TrySaveOrAddIfIsPaperSpace(doc, drawing);
				if (error == null)
				{
					PlotSetting defaultPlotSetting = null;
					PlotSetting dwfPlotSetting = null;
					PlotSetting pdfPlotSetting = null;
					// Each plot setting stays null when the drawing has no drawing type or its
					// form option is off. PlotDrawing also receives the current error, which is
					// null on this path.
					if (drawing.DrawingTypeId.IsNotEmpty())
					{
						var drawingType = drawingTypes.GetDrawingType(drawing.DrawingTypeId);
						if (form.PlotDefault)
							defaultPlotSetting = drawingType.TryGetDefaultOrSitePlotSetting();
						if (form.PlotPdf)
							pdfPlotSetting = drawingType.PdfPlotSetting;
						if (form.PlotDwf)
							dwfPlotSetting = drawingType.DwfPlotSetting;
					}
					error = PlotDrawing(drawing, defaultPlotSetting, dwfPlotSetting, pdfPlotSetting, customPlotSettingList, error);
				}
				// This runs whether or not a step failed, so a document opened for this drawing is
				// still closed or queued.
				docsToClose.TryCloseOrAddIfIsPaperSpace(doc, closeDocument, drawing);
				if (error != null)
					errors.Add(error);
			}
			// Queued documents are saved before any are closed, and save failures are added to the
			// same error list.
			docsToSave.TrySaveAll(errors, docsToClose);
			docsToClose.TryCloseAll();
			if (errors.Count > 0)
			{
				formErrorsResult.Text = "Refresh Multiple Drawings Result";
				AutoCADUtilities.ShowDialog(formErrorsResult);
			}
		}

		/// <summary>
		/// Returns null when the template id is empty, when no job can be resolved or when any step
		/// fails. Exceptions are shown rather than thrown. With no current drawing id, a new
		/// drawing is built from the template and added. Otherwise the current drawing is loaded,
		/// optionally re-templated and saved, and then its border is refreshed.
		/// </summary>
		public static Drawing AddNewOrRefreshBorder(Guid jobId, Guid drawingTemplateId, string number, string category, string folder, bool refreshFromTemplate, Dictionary<string, string> titleKeyValuePairs)
		{
			if (drawingTemplateId == Guid.Empty)
				return null;
			try
			{
				if (jobId.IsEmpty())
				{
					jobId = JobId;
					if (jobId.IsEmpty())
						return null;
				}
				var job = ObjectCache.Job.Get(jobId);
				if (job == null)
					return null;
				var drawingTemplate = DrawingTemplate.GetDrawingTemplate(drawingTemplateId);
				var drawingId = DrawingId;
				Drawing drawing;
				if (drawingId == Guid.Empty)
				{
					drawing = Drawing.NewDrawing(job, false);
					drawing.Number = number;
					// A false result stops creation before the drawing is added. Exceptions thrown
					// while applying the template are caught by the handler below.
					if (!SetDrawingValuesFromTemplate(job, drawing, drawingTemplate, category, folder, titleKeyValuePairs))
						return null;
					var error = AddDrawing(ref drawing, false);
					if (error != null)
					{
						ShowError(error);
						return null;
					}
				}
				else
				{
					drawing = Drawing.GetDrawing(drawingId);
					if (refreshFromTemplate)
					{
						SetDrawingValuesFromTemplate(job, drawing, drawingTemplate, category, folder, titleKeyValuePairs);
						var error = SaveDrawing(ref drawing);
						if (error != null)
						{
							ShowError(error);
							return null;
						}
					}
					// The refresh result is not checked, so the drawing is returned even if the
					// border refresh reported an error.
					RefreshBorder(drawing, null, null);
				}
				return drawing;
			}
			catch (Exception ex)
			{
				ShowError(ex);
			}
			return null;
		}

		/// <summary>
		/// Any failure while looking up the drawn-by name is swallowed, and an empty name falls
		/// back to NoneBrackets. The target folder is created on disk before the drawing values are
		/// assigned.
		/// </summary>
		private static bool SetDrawingValuesFromTemplate(Job job, Drawing drawing, DrawingTemplate template, string category, string folder, Dictionary<string, string> titleKeyValuePairs)
		{
			var drawnBy = string.Empty;
			try
			{
				if (template.DrawnByContactId.IsEmpty())
				{
					OperatorHelper.LogIn(true);
					drawnBy = OperatorPrincipal.DisplayName;
				}
				else
				{
					drawnBy = Operator.GetOperatorDisplayName(template.DrawnByContactId);
				}
			}
			catch
			{
			}
			if (string.IsNullOrEmpty(drawnBy))
				drawnBy = StringsBiz.NoneBrackets;
			if (string.IsNullOrEmpty(folder))
				folder = template.FolderType.GetPath(template.Folder, drawing.Project.FolderPath, job.FolderPath);
			Directory.CreateDirectory(folder);
			if (string.IsNullOrEmpty(category))
				category = template.Category;
			drawing.Category = category;
			drawing.DrawingTypeId = template.DrawingTypeId;
			drawing.Title1 = FormatTitle(drawing.Title1, template.Title1, titleKeyValuePairs);
			drawing.Title2 = FormatTitle(drawing.Title2, template.Title2, titleKeyValuePairs);
			drawing.Title3 = FormatTitle(drawing.Title3, template.Title3, titleKeyValuePairs);
			drawing.Title4 = FormatTitle(drawing.Title4, template.Title4, titleKeyValuePairs);
			drawing.DrawnBy = drawnBy;
			drawing.Folder = folder;
			drawing.NameFormat.Value = template.NameFormat.Value;
			return true;
		}

		/// <summary>
		/// An empty template title keeps the current title. Otherwise each key in the dictionary is
		/// replaced by its value, in turn. For example, the template "Level {L}" with the pair {L}
		/// to 2 gives "Level 2". Text inserted by one replacement can be matched by a later key.
		/// </summary>
		private static string FormatTitle(string currentTitle, string templateTitle, Dictionary<string, string> titleKeyValuePairs)
		{
			if (templateTitle == string.Empty)
				return currentTitle;
			foreach (var keyValuePair in titleKeyValuePairs)
				templateTitle = templateTitle.Replace(keyValuePair.Key, keyValuePair.Value);
			return templateTitle;
		}

		public static void SaveDrawingScale(double scaleFactor)
		{
			var drawing = Drawing;
			if (drawing == null)
				return;
			// Changes of 0.1 or less are ignored. For example, with a stored factor of 48, a new
			// value of 48.05 saves nothing, while 50 is written and saved.
			if (Math.Abs(drawing.ScaleFactor - scaleFactor) <= 0.1)
				return;
			drawing.ScaleFactor = scaleFactor;
			var error = SaveDrawing(ref drawing);
			ShowError(error);
		}

		public static void ReplaceBorder()
		{
			var drawing = Drawing;
			if (drawing == null)
				return;

			var formBorderReplace = new FormBorderReplace(drawing);
			if (AutoCADUtilities.ShowDialog(formBorderReplace) != DialogResult.OK)
				return;
			var doc = Application.DocumentManager.MdiActiveDocument;
			// The drawing's layout is made current before the replacement. The border-not-found
			// error reports whichever layout is current.
			SetCurrentLayout(doc, drawing);
			var error = ReplaceBorder(drawing, formBorderReplace.NewBorderPath, false);
			if (error != null)
				ShowError(error);
		}

		/// <summary>
		/// With more than one border found, or with onlyMatchingBorder set, only block references
		/// whose name matches the new border's name (ignoring case) are replaced. A single border
		/// with the flag off is replaced whatever its name. attributeValues is shared across
		/// iterations, so when tags repeat, the later values win.
		/// </summary>
		private static Error ReplaceBorder(Drawing drawing, string borderPath, bool onlyMatchingBorder)
		{
			var database = HostApplicationServices.WorkingDatabase;
			var borderBlockInfos = TryGetBorderBlockInfos();
			Error error = null;
			if (borderBlockInfos.Count == 0)
				return new Error(drawing.NumberAndPath, null, StringsCta.BorderNotFound, Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.CurrentLayout, CoManager.DwgFileName);
			double scaleFactor;
			Point3d position;
			var attributeValues = new Dictionary<string, string>();
			var originalBorderName = Border.ExtractName(drawing.BorderPath);
			var newBorderName = Border.ExtractName(borderPath);
			var updated = false;
			using (var transaction = new AutoTransaction(database))
			{
				var acTransaction = transaction.Transaction;
				foreach (var borderBlockInfo in borderBlockInfos)
				{
					var acBlockRef = (BlockReference)acTransaction.GetObject(borderBlockInfo.BlockReferenceId, OpenMode.ForWrite);
					if (onlyMatchingBorder || borderBlockInfos.Count > 1)
					{
						if (!acBlockRef.Name.Equals(newBorderName, StringComparison.CurrentCultureIgnoreCase))
						{
							continue;
						}
					}
					// The new border is inserted at the old reference's X scale and position, so
					// it lands in the same place.
					scaleFactor = acBlockRef.ScaleFactors.X;
					position = acBlockRef.Position;
					var attributeReferences = GetAttributeReferences(acTransaction, acBlockRef);
					foreach (var attributeReference in attributeReferences)
						attributeValues[attributeReference.Tag] = attributeReference.TextString;
					acBlockRef.Erase();
					var purgeObjectIds = new ObjectIdCollection();
					purgeObjectIds.Add(borderBlockInfo.BlockId);
					// Database.Purge removes from the collection any id that is still referenced.
					// A remaining count of 1 means the old block definition is unused and can be
					// erased.
					database.Purge(purgeObjectIds);
					if (purgeObjectIds.Count == 1)
					{
						var acBlockTableRecord = (BlockTableRecord)acTransaction.GetObject(borderBlockInfo.BlockId, OpenMode.ForWrite);
						acBlockTableRecord.Erase();
					}

					error = InsertBorder(drawing, borderPath, scaleFactor, true, position);
					if (error != null)
						return error;
					if ((error = RefreshBorder(drawing, newBorderName, attributeValues)) != null)
						return error;
					updated = true;
				}
			}
			// The DWG is saved even when no border was replaced. BorderPath is only updated when
			// at least one border was.
			if ((error = SaveAs(database, drawing)) != null)
				return error;
			if (updated)
				drawing.BorderPath = borderPath;
			return SaveDrawing(ref drawing);
		}

		/// <summary>
		/// Works like RefreshBorders, but each replacement runs under a DocumentLocker.
		/// ReplaceBorder has already saved the file, so documents are closed with their changes
		/// discarded.
		/// </summary>
		public static void ReplaceBorders()
		{
			var projectId = ProjectId;
			var jobId = JobId;
			var jobInfo = CtUIHelper.SelectProjectAndJob(projectId, jobId);
			if (jobInfo == null)
				return;
			projectId = jobInfo.ProjectId;
			jobId = jobInfo.Id;
			ObjectCache.Project.Clear();
			ObjectCache.Job.Clear();
			var job = ObjectCache.Job.Get(jobId);
			if (job == null)
				return;
			var form = new FormBorderReplaceMultiple(job);
			if (AutoCADUtilities.ShowDialog(form) != DialogResult.OK)
				return;
			var drawingList = form.DrawingList;
			var formErrorsResult = new FormErrorsResult();
			var errors = formErrorsResult.Errors;
			var documentsToClose = new List<Document>();
			var docManager = Application.DocumentManager;
			var newBorderPath = form.NewBorderPath;
			var onlyMatchingBorders = form.OnlyMatchingBorders;
			foreach (var drawingInfo in drawingList)
			{
				if (!drawingInfo.Selected)
					continue;
				Drawing drawing = null;
				Document doc = null;
				var closeDocument = false;
				string currentLayoutName = null;
				var error = GetDrawing(drawingInfo.Id, out drawing);
				if (error == null)
					error = OpenDwg(docManager, drawing, out doc, out closeDocument, out currentLayoutName);
				if (error == null)
				{
					using (new DocumentLocker())
					{
						error = ReplaceBorder(drawing, newBorderPath, onlyMatchingBorders);
					}
				}
				if (error == null)
					SetCurrentLayout(doc, currentLayoutName);
				// Documents for which OpenDwg reported closeDocument false are discarded. Drawings
				// without a model id are closed at once, and the rest are closed after the loop.
				// Close failures are ignored.
				if (doc != null && !closeDocument)
				{
					if (!drawing.HasModelId)
					{
						try
						{
							doc.CloseAndDiscard();
							doc.Dispose();
						}
						catch (Exception)
						{
						}
					}
					else
						documentsToClose.Add(doc);
				}
				if (error != null)
					errors.Add(error);
			}
			foreach (var doc in documentsToClose)
			{
				try
				{
					doc.CloseAndDiscard();
					doc.Dispose();
				}
				catch (Exception)
				{
				}
			}
			if (errors.Count > 0)
			{
				formErrorsResult.Text = "Batch Replace Result";
				AutoCADUtilities.ShowDialog(formErrorsResult);
			}
		}

		public static void RevUpCurrent()
		{
			var drawing = Drawing;
			if (drawing == null)
				return;
			var formRevUpSingle = new FormRevUpSingle(drawing);
			if (AutoCADUtilities.ShowDialog(formRevUpSingle) != DialogResult.OK)
				return;
			var revUpManager = formRevUpSingle.RevUpManager;
			// Revision options come from the form's RevUpManager and the purge and material-list
			// options from the form itself. The final argument is passed as false.
			var error = RevUpTo(drawing, revUpManager, revUpManager.AlternativeCode, revUpManager.DefaultPlotSetting,
				revUpManager.DwfPlotSetting, revUpManager.PdfPlotSetting, formRevUpSingle.PurgeItems,
				formRevUpSingle.DeleteExistingMaterialLists, formRevUpSingle.ScanForMaterialLists,
				formRevUpSingle.ReprocessAll, false);
			if (error != null)
				ShowError(error);
		}

		static Error UnRev(Error error, Drawing drawing)
		{
			// The only revision is never removed; the incoming error is still returned.
			if (drawing.Revisions.Count == 1)
				return error;
			// The current revision is removed and the drawing saved. A save failure is appended to
			// the incoming error, so the caller receives one error describing both problems.
			drawing.Revisions.Remove(drawing.CurrentRevision);
			var error2 = SaveDrawing(ref drawing);
			if (error2 != null)
				error.AppendError(error2);
			return error;
		}
	}
}
