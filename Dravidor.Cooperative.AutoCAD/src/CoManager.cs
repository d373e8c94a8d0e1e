/*
 * Static helpers tie the active AutoCAD document to cooperative models and show message forms.
 * Identity values (drawing, model, job and project ids) are read from the per-document
 * DocumentData. AddNewModel runs these steps in order: refuse documents that are already a drawing
 * or model, choose a project and job, validate them, pick a folder, ask for a file name, and save
 * a new model. It then attaches identity data to the document and saves the working database to
 * the model's path. Every failure after the model is saved deletes that model again. The
 * ShowInformation, ShowWarning and ShowError helpers build a FormMessage and show it through
 * AutoCADUtilities.ShowDialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AcCoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Dravidor.AutoCAD;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;

namespace Dravidor.Cooperative.AutoCAD
{
    public static class CoManager
    {
        public static string DwgFileName { get { return AcCoreApp.DocumentManager.MdiActiveDocument.Name; } }
        /// <summary>
        /// A document with no DocumentData yields Guid.Empty, so AddNewModel's checks treat it as
        /// neither a drawing nor a model.
        /// </summary>
        public static Guid DrawingId { get { var currentDd = DocumentData.Current; return currentDd == null ? Guid.Empty : currentDd.DrawingId; } }
        public static Guid GetJobId(Document document)
        {
            // Reads the data of the given document, not the active one as the properties do.
            var currentDd = DocumentData.GetDocumentData(document);
            return currentDd.JobId;
        }
		public static Guid GetModelId(Document document)
		{
			var currentDd = DocumentData.GetDocumentData(document);
			return currentDd.ModelId;
		}
        public static Guid ModelId { get { var currentDd = DocumentData.Current; return currentDd == null ? Guid.Empty : currentDd.ModelId; } }
        #region Add new
        public static M AddNewModel<M>(IModelFactory<M> factory, IProjectAndJobSelector selector = null) where M : ModelBase<M>
        {
            // Empty ids with showSelector true mean the project and job always come from the
            // selector dialog.
            return AddNewModel<M>(factory, Guid.Empty, Guid.Empty, selector, true);
        }
        public static M AddNewModel<M>(IModelFactory<M> factory, Guid projectId, Guid jobId, IProjectAndJobSelector selector, bool showSelector) where M : ModelBase<M>
        {
            // A document that already has a drawing or model identity cannot become a new model,
            // so nothing is created and a message says which identity it has.
            if (DrawingId.IsNotEmpty()) { ShowInformation(StringsSca.ModelAddErrorDwgIsDrawing, StringsSca.CreateModelCaption); return null; }
            if (ModelId.IsNotEmpty()) { ShowInformation(StringsSca.ModelAddErrorDwgIsModel, StringsSca.CreateModelCaption); return null; }
            // When showSelector is false the passed ids are used as given, and an empty one ends
            // the call silently at the checks below.
            if (showSelector)
            {
                if (selector == null) selector = new ProjectAndJobSelector();
                var result = selector.SelectProjectAndJob(projectId, jobId);
                if (result != DialogResult.OK) return null;
                projectId = selector.SelectedProjectId;
                jobId = selector.SelectedJobId;
            }
            if (projectId.IsEmpty()) return null;
            if (jobId.IsEmpty()) return null;
            if (!factory.ValidateProject(projectId)) return null;
            if (!factory.ValidateJob(projectId, jobId)) return null;
            string folder = string.Empty;
            var isFolder = false;
            // Folder choice falls back step by step: the job folder, created if missing; then the
            // project folder if creating the job folder throws; then C:\ if that also fails. For
            // example, if the job folder cannot be created but the project folder already exists,
            // CreateDirectory succeeds without change and the project folder is used.
            try
            {
                folder = factory.GetJobFolder(jobId);
                if (Directory.Exists(folder)) isFolder = true;
                else
                {
                    try
                    {
                        Directory.CreateDirectory(folder);
                        isFolder = true;
                    }
                    catch
                    {
                        try
                        {
                            folder = factory.GetProjectFolder(projectId);
                            Directory.CreateDirectory(folder);
                            isFolder = true;
                        }
                        catch { }
                    }
                }
            }
            catch { }
            if (!isFolder) folder = "C:\\";
            var fd = new SaveFileDialog();
            fd.DefaultExt = ".dwg";
            // Proposes the active drawing's file name as the default inside the chosen folder.
            fd.FileName = Path.GetFileName(DwgFileName);
            fd.Filter = "Drawings (*.dwg)|*.dwg";
            fd.InitialDirectory = folder;
            fd.OverwritePrompt = true;
            fd.Title = StringsSca.CreateModelCaption;
            if (fd.ShowDialog() != DialogResult.OK) return null;
            M model;
            try
            {
                // The model is created and saved before the drawing is changed, and the instance
                // returned by Save is the one used afterwards.
                model = factory.NewModel(projectId, jobId);
                model.FileName = fd.FileName;
                model = model.Save();
            }
            catch (Exception ex)
            {
                var instruction = string.Format(StringsBiz.SaveFailed, StringsScb.Model.ToLower());
                ShowError(instruction, null, null, ex);
                // Only a message is shown here, because no model record exists yet to undo.
                return null;
            }
            var dd = DocumentData.Current;
            // From here on a saved model record exists, so each failure path removes it with
            // TryDeleteModel before returning null.
            if (dd == null) { TryDeleteModel(model.Id); return null; }
            // A null result means success; any returned Error is shown, and the model is rolled
            // back.
            var error = dd.AddNewIdentityData(projectId, jobId, model.Id);
            if (error != null)
            {
                ShowError(error);
                TryDeleteModel(model.Id);
                return null;
            }
            // The working database is saved to the model's FilePath, which turns the current
            // drawing into the model file.
            if (!TrySaveAs(HostApplicationServices.WorkingDatabase, model))
            {
                TryDeleteModel(model.Id);
                return null;
            }
            return model;
        }
        /// <summary>
        /// A failed delete is only reported, so the caller still returns null.
        /// </summary>
        private static void TryDeleteModel(Guid id) { try { ModelBase.DeleteModel(id); } catch (Exception ex) { UIHelper.ShowDeleteFailedMessage(StringsScb.Model.ToLower(), ex); } }
        public static bool TrySaveAs(Database database, IModelBase model)
        {
            try 
            { 
                database.SaveAs(model.FilePath, true, DwgVersion.Current, database.SecurityParameters);
                return true;
            }
            catch (Exception ex)
            {
                // The message gets the database's current file name, and false tells AddNewModel
                // to delete the model.
                ShowError(StringsSca.DwgSaveFailed, StringsSca.CreateModelCaption, database.Filename, ex);
            }
            return false;
        }
        #endregion
        #region User Interaction methods
        public static Guid GetProjectId(Document document)
        {
            var currentDd = DocumentData.GetDocumentData(document);
            return currentDd.ProjectId;
        }
        public static void ShowInformation(string instruction, string caption, string message = null)
        {
            // With no caption, information forms use Information, while warning and error forms
            // both fall back to Warning.
            if (string.IsNullOrEmpty(caption)) caption = StringsBiz.Information;
            var form = new FormMessage();
            form.InstructionText = instruction;
            form.Caption = caption;
            form.MessageText = message;
            // Information forms offer an OK button, while warnings and errors offer Close.
            form.IsOKVisible = true;
            form.SetIconInformation();
            AutoCADUtilities.ShowDialog(form);
        }
        public static void ShowWarning(string instruction, string caption, string message = null)
        {
            if (string.IsNullOrEmpty(caption)) caption = StringsBiz.Warning;
            var form = new FormMessage();
            form.InstructionText = instruction;
            form.Caption = caption;
            form.MessageText = message;
            form.IsCloseVisible = true;
            form.SetIconWarning();
            AutoCADUtilities.ShowDialog(form);
        }
        public static void ShowError(Error error) { ShowError(error.Text, error.Title, null, error.ExceptionString); }
        /// <summary>
        /// The exception is passed on as its full ToString text for the details pane, and a null
        /// exception gives no details.
        /// </summary>
        public static void ShowError(string instruction, string caption, string message = null, Exception ex = null) { ShowError(instruction, caption, message, ex == null ? null : ex.ToString()); }
        public static void ShowError(string instruction, string caption, string message = null, string exception = null)
        {
            if (string.IsNullOrEmpty(caption)) caption = StringsBiz.Warning;
            var form = new FormMessage();
            form.Caption = caption;
            form.InstructionText = instruction;
            form.MessageText = message;
            form.IsCloseVisible = true;
            // Details are set only when there is exception text.
            if (!string.IsNullOrEmpty(exception)) form.DetailsText = exception;
            form.SetIconError();
            AutoCADUtilities.ShowDialog(form);
        }
        #endregion
    }
}
