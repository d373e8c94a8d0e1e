/*
 * Adds AutoCAD commands to the partial Manager class for exporting selected drawings' paper space
 * layouts to a folder, and for importing the open drawing into a chosen project and job, either as
 * a new drawing or as a revision. Export copies each drawing's DWG, opens the copy, deletes every
 * layout except model space and the current one, removes identity data, saves and closes it. Both
 * import commands pick a project and job, reload them from cleared caches, require a border block
 * in the working database, and build the Drawing through ImportDrawingOrRevision before saving it.
 * Revision import also writes identity data, saves the DWG under the drawing's name and supersedes
 * the previous revision's files when the path changes.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.PlottingServices;
using Autodesk.AutoCAD.Runtime;

using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;

using Dravidor.AutoCAD;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Cooperative.Business;
using Dravidor.Geometry;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using AcWindows = Autodesk.AutoCAD.Windows;

namespace RalnoVel.TelriRex.AutoCAD
{
    public partial class Manager
	{
		#region Export Paper Space Layouts
        public static void ExportPaperSpaceDrawings()
        {
            // Clearing both caches makes later lookups reload project and job data instead of
            // reusing earlier entries.
            ObjectCache.Project.Clear();
            ObjectCache.Job.Clear();

            FormExportPaperSpaceDrawings form = new FormExportPaperSpaceDrawings();
            if (AutoCADUtilities.ShowDialog(form) != DialogResult.OK) return;

            DrawingList drawingList = form.DrawingList;
            if (drawingList == null) return;

            DrawingInfo[] arrSelectedDrawings = drawingList.GetSelectedItems();
            if (arrSelectedDrawings.Length == 0) return;

            DocumentCollection documentManager = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
            string destinationFolder = form.DestinationFolder;

            // Each drawing is handled on its own: an open error or exception is shown and the loop
            // moves on to the next selection.
            foreach (DrawingInfo info in arrSelectedDrawings)
            {
                Document document = null;

                try
                {
                    Drawing drawing = Drawing.GetDrawing(info.Id);
                    string drawingName = drawing.CurrentName;
                    string dwgFileName = Path.Combine(destinationFolder, drawingName + ".dwg");
                    Directory.CreateDirectory(destinationFolder);
                    // The export works on this copy, so the source DWG is left as it was; a file
                    // of the same name already in the destination folder is overwritten.
                    File.Copy(drawing.DwgFileName, dwgFileName, true);

                    Error error = OpenDwg(documentManager, false, dwgFileName, out document);
                    if (error != null)
                    {
                        ShowError(error);
                        continue;
                    }

                    // All changes to the opened copy happen while the document is locked.
                    using (new DocumentLocker(document))
                    {
                        SetCurrentLayout(document, drawing);

                        document.Editor.SwitchToPaperSpace();

                        // This must come after SetCurrentLayout and SwitchToPaperSpace, because it
                        // keeps whichever layout LayoutManager reports as current at this point.
                        DeleteNonCurrentLayouts(document);

                        DocumentData documentData = DocumentData.Current;
                        documentData.DeleteIdentityData();

                        Database database = document.Database;
                        // Saves over the same copied file that was opened, so the destination ends
                        // up with the trimmed layouts.
                        database.SaveAs(dwgFileName, true, DwgVersion.Current, database.SecurityParameters);
                    }
                }
                catch (System.Exception exception)
                {
                    FormMessage.ShowError(exception);
                }
                finally
                {
                    // Runs after a continue or an exception as well, closing the copy without a
                    // further save; document stays null if OpenDwg failed before assigning it.
                    if (document != null)
                    {
                        document.CloseAndDiscard();
                        document.Dispose();
                    }
                }
            }
        }

		/// <summary>
		/// Names are collected inside the transaction and deleted only after it is disposed, so the
		/// layout dictionary is not changed while it is being enumerated.
		/// </summary>
		private static void DeleteNonCurrentLayouts(Document document)
		{
			string currentLayoutName = LayoutManager.Current.CurrentLayout;
			Database database = document.Database;
			List<string> layoutNames = new List<string>();

			using (AutoTransaction tm = new AutoTransaction(database))
			{
				Transaction transaction = tm.Transaction;
				BlockTable blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
				BlockTableRecord modelSpaceRecord = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);
				ObjectId modelSpaceLayoutId = modelSpaceRecord.LayoutId;
				DBDictionary layoutAssociations = (DBDictionary)transaction.GetObject(database.LayoutDictionaryId, OpenMode.ForRead);
				foreach (DBDictionaryEntry entry in layoutAssociations)
				{
					string layoutName = entry.Key;
					// The model space layout is matched by ObjectId and skipped, since AutoCAD
					// cannot delete the Model layout.
					if (modelSpaceLayoutId == entry.Value) continue;
					// The match ignores case, so a current layout "Layout1" also keeps an entry
					// keyed "LAYOUT1".
					if (layoutName.Equals(currentLayoutName, StringComparison.CurrentCultureIgnoreCase)) continue;
					layoutNames.Add(layoutName);
				}
			}

			foreach (string layoutName in layoutNames)
				LayoutManager.Current.DeleteLayout(layoutName);
		}
		#endregion Export Paper Space Layouts
		#region Import Drawing
		public static void ImportDrawing()
		{
			Guid projectId = ProjectId;
			Guid jobId = JobId;
			// The current ProjectId and JobId serve as defaults for the selection; a null result
			// means the user cancelled.
			JobInfo jobInfo = CtUIHelper.SelectProjectAndJob(projectId, jobId);
			if (jobInfo == null) return;
			projectId = jobInfo.ProjectId;
			jobId = jobInfo.Id;

			ObjectCache.Project.Clear();
			ObjectCache.Job.Clear();
			Project project = ObjectCache.Project.Get(projectId);
			if (project == null) return;
			Job job = ObjectCache.Job.Get(jobId);
			if (job == null) return;

			// New drawing id, no existing locations or folder, import dialog shown, default issue
			// date format, user asked before identity data is deleted.
			Error error = ImportDrawing(project, job, false, null, true, null, false, true, false);
			if (error != null) ShowError(error);
		}

		/// <summary>
		/// Returns null on success or when the user cancels or declines, and an Error otherwise.
		/// </summary>
		private static Error ImportDrawing(
			Project project, Job job, 
			bool useExistingLocations, 
			string folder, 
			bool showImportDialog, 
			string issueDateFormat, 
			bool autoDeleteIdentityData, 
			bool isSingleImport, 
			bool useExistingDrawingId)
		{
			if (project.DrawingTypes.Count == 0)
				return new Error(StringsCta.ProjectDoesNotHaveAnyDrawingTypes);

			Database database = HostApplicationServices.WorkingDatabase;

			Guid drawingId = DrawingId;
			// A drawing that already carries identity data gets it deleted, with a confirmation
			// unless autoDeleteIdentityData is set, and is then imported under an empty id;
			// declining or a failed delete ends the import without an error.
			if (drawingId.IsNotEmpty() && !useExistingDrawingId)
			{
				if (!autoDeleteIdentityData)
				{
					if (MessageBox.Show(StringsCta.IdentityDataDelete, StringsCta.IdentityDataExists,
						MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes) return null;
				}
				DocumentData documentData = DocumentData.Current;
				if (!documentData.DeleteIdentityData()) return null;
				drawingId = Guid.Empty;
			}

			Guid modelId = ModelId;
			bool isPaperSpace = AutoCADUtilities.IsPaperSpaceLayoutCurrent;
			Model model = null;
			if (modelId.IsNotEmpty()) model = Model;

			BorderBlockInfos borderBlockInfos = TryGetBorderBlockInfos();
			if (borderBlockInfos.Count == 0)
				return new Error(StringsCta.BorderNotFound, LayoutManager.Current.CurrentLayout, CoManager.DwgFileName);
			string[] borderNames = borderBlockInfos.GetNames();

			// The type is guessed from the border block names; the fallback to the first type is
			// safe because the Count check above guarantees one exists.
			Guid drawingTypeId = GetDrawingType(database, borderNames, project);
			if (drawingTypeId.IsEmpty()) drawingTypeId = project.DrawingTypes[0].Id;
			DrawingType borderDrawingType = project.DrawingTypes.GetDrawingType(drawingTypeId);
			string borderName = Border.ExtractName(borderDrawingType.BorderFilePath);

			Drawing drawing = Drawing.NewDrawing(drawingId, job, model, isPaperSpace);
			drawing.DrawingTypeId = drawingTypeId;
            drawing.IgnoreBorderPathDoesNotExist();

			if (useExistingLocations)
			{
				drawing.Folder = Path.GetDirectoryName(database.Filename);
                // For a database file A-101.dwg this sets the name format to "A-101<RevCode>" in
                // the file's own folder.
                drawing.NameFormat.Value = Path.GetFileNameWithoutExtension(database.Filename) + "<RevCode>";
            }
			else
			{
				if (!string.IsNullOrEmpty(folder)) drawing.Folder = folder;
			}

			// Passed by ref, so the drawing built above may be replaced; false selects the
			// new-drawing path rather than a revision.
			Error error = ImportDrawingOrRevision(project, database, borderBlockInfos, drawingId, ref drawing, issueDateFormat, false);
			if (error != null) return error;
			drawing.SetCurrentDwgFileNameBeforeImport(database.Filename);

			if (showImportDialog)
			{
				FormDrawingImport form = new FormDrawingImport(job, drawing, borderName, database.Filename);
				if (AutoCADUtilities.ShowDialog(form) != DialogResult.OK) return null;
			}

            // Reusing an existing id updates that record through SaveDrawing; otherwise a new
            // record is created.
            if (useExistingDrawingId)
                return SaveDrawing(ref drawing);
            else
                return SaveNewDrawing(ref drawing);           
        }
		#endregion Import Drawing
		#region Import Revision
		public static void ImportRevision()
		{
			Guid projectId = ProjectId;
			Guid jobId = JobId;
			JobInfo jobInfo = CtUIHelper.SelectProjectAndJob(projectId, jobId);
			if (jobInfo == null) return;
			projectId = jobInfo.ProjectId;
			jobId = jobInfo.Id;

			ObjectCache.Project.Clear();
			ObjectCache.Job.Clear();
			Project project = ObjectCache.Project.Get(projectId);
			if (project == null) return;
			Job job = ObjectCache.Job.Get(jobId);
			if (job == null) return;

			Error error = ImportRevision(project, job, null);
			if (error != null) ShowError(error);
		}

		private static Error ImportRevision(Project project, Job job, string issueDateFormat)
		{
			Database database = HostApplicationServices.WorkingDatabase;
			Guid drawingId = DrawingId;
			Guid modelId = ModelId;
			bool isPaperSpace = AutoCADUtilities.IsPaperSpaceLayoutCurrent;
			Model model = null;
			if (modelId.IsNotEmpty()) model = Model;

			BorderBlockInfos borderBlockInfos = TryGetBorderBlockInfos();
			if (borderBlockInfos.Count == 0)
				return new Error(StringsCta.BorderNotFound, LayoutManager.Current.CurrentLayout, CoManager.DwgFileName);

			Drawing drawing = null;
			// Unlike a new import, drawing starts as null and is expected to be filled in from the
			// current document's DrawingId, with true selecting the revision path.
			Error error = ImportDrawingOrRevision(project, database, borderBlockInfos, drawingId, ref drawing, issueDateFormat, true);
			if (error != null) return error;

			Drawing previousRevision = null;
			// The stored record is loaded before anything is saved so its file path can be
			// compared with the new one later; a load failure returns an Error wrapping the
			// exception.
			try { previousRevision = Drawing.GetDrawing(drawing.Id); }
			catch (System.Exception exception)
            {
                return new Error(exception, string.Format(StringsBiz.LoadingFailed, 
					StringsScb.Drawing));
			}

			// Identity data is written before SaveAs so the saved DWG carries it.
			error = DocumentData.Current.AddNewIdentityData(
				drawing.ProjectId, drawing.JobId, drawing.ModelId, drawing.Id, drawing.IsPaperSpace);
			if (error != null) return error;

			if (!drawing.HasModelId)
			{
				error = SaveAs(HostApplicationServices.WorkingDatabase, drawing);
				if (error != null) return error;

				String previousDrawingTrueFilePath = previousRevision.DwgTrueFileName;
				String newDrawingTrueFilePath = drawing.DwgTrueFileName;
				// Files of the previous revision are superseded only when the DWG path changes,
				// compared without case; the model-based branch below never supersedes.
				if (!previousDrawingTrueFilePath.Equals(newDrawingTrueFilePath, StringComparison.CurrentCultureIgnoreCase))
				{
                    SupersedeFile(previousRevision, DrawingExtension.Dwf, false);
					SupersedeFile(previousRevision, DrawingExtension.Dwg, false);
					SupersedeFile(previousRevision, DrawingExtension.Pdf, false);
                }
			}
			else
			{
				// For drawings with a model id the layout is renamed before SaveAs, so the saved
				// file holds the new layout name.
				error = RenameLayout(drawing);
				if (error != null) return error;

				error = SaveAs(HostApplicationServices.WorkingDatabase, drawing);
				if (error != null) return error;
			}

			// The drawing record is persisted only after the DWG is saved, and the change message
			// is sent only if that succeeds.
			error = SaveDrawing(ref drawing);
			if (error != null) return error;

			MessageObjectChanged.TrySendObjectChangedMessage(drawing);

			return null;
		}
		#endregion Import Revision
	}
}
