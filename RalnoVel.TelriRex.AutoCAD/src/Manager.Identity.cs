/*
 * Job-level identity commands: turning the active drawing into a model, importing revisions from
 * many files, and checking that the identity data stored in each drawing file matches the
 * database. Each command first picks a project and job, starting from the current ones. The import
 * and the audit re-read the project and job from a cleared cache and gather the per-file errors
 * into a FormErrorsResult, which is shown only when there is at least one error.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.AutoCAD;
using Dravidor.Business;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Cooperative.Business;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace RalnoVel.TelriRex.AutoCAD
{
    public partial class Manager
    {
        #region Import Model

        /// <summary>
        /// The active drawing becomes a model of a chosen job where it is: the model record takes
        /// the drawing's file, the drawing gets the model's identity data and is saved in place.
        /// Identity data already in the drawing is deleted first, after the user agrees.
        /// </summary>
        public static void ImportModel()
        {
            Database database = HostApplicationServices.WorkingDatabase;
            // Identity data already in the drawing must be removed before it can take a new
            // model's; declining, or a failed delete, ends the command.
            if (DrawingId.IsNotEmpty() || ModelId.IsNotEmpty())
            {
                if (MessageBox.Show(StringsCta.IdentityDataDelete, StringsCta.IdentityDataExists,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                    return;
                if (!DocumentData.Current.DeleteIdentityData())
                    return;
            }

            JobInfo jobInfo = CtUIHelper.SelectProjectAndJob(ProjectId, JobId);
            if (jobInfo == null)
                return;

            var modelFactory = new ModelFactory();
            // Both the project and the job must pass the factory's checks before a model record is
            // made.
            if (!modelFactory.ValidateProject(jobInfo.ProjectId) || !modelFactory.ValidateJob(jobInfo.ProjectId, jobInfo.Id))
                return;

            Model model;
            try
            {
                model = modelFactory.NewModel(jobInfo.ProjectId, jobInfo.Id);
                model.FileName = database.Filename;
                // The model is saved before the drawing is touched, and the returned object is
                // used, so its saved ProjectId, JobId and Id are what go into the drawing.
                model = ModelCache.SaveModel(model);
            }
            catch (Exception e)
            {
                ShowError(new Error(e, StringsBiz.SaveFailed, StringsScb.Model.ToLower()));
                return;
            }

            Error error = DocumentData.Current.AddNewIdentityData(model.ProjectId, model.JobId, model.Id);
            // The drawing is saved only when adding the identity data succeeded; either error is
            // shown, and no change message is sent.
            if (error == null)
                error = SaveAs(database, model);
            if (error != null)
            {
                ShowError(error);
                return;
            }
            MessageObjectChanged.TrySendObjectChangedMessage(model);
        }

        #endregion

        #region Import Revisions

        /// <summary>
        /// CTRK_ImportRevision on each chosen file: each is opened, its new revision imported and
        /// saved, and the file closed; the errors are shown together at the end.
        /// </summary>
        public static void ImportRevisions()
        {
            JobInfo jobInfo = CtUIHelper.SelectProjectAndJob(ProjectId, JobId);
            if (jobInfo == null)
                return;

            // Clearing both caches makes the project and job come fresh from the database instead
            // of from earlier reads.
            ObjectCache.Project.Clear();
            ObjectCache.Job.Clear();
            Project project = ObjectCache.Project.Get(jobInfo.ProjectId);
            if (project == null)
                return;
            Job job = ObjectCache.Job.Get(jobInfo.Id);
            if (job == null)
                return;

            var form = new FormImportRevisions();
            if (AutoCADUtilities.ShowDialog(form) != DialogResult.OK)
                return;

            var formErrors = new FormErrorsResult();
            Errors errors = formErrors.Errors;
            string issueDateFormat = form.IssueDateFormat;
            DocumentCollection documents = Application.DocumentManager;
            foreach (ListViewItem item in form.FileNames)
            {
                string fileName = item.Text;
                Document document = null;
                // document is checked apart from error, so any document opened here is closed even
                // when the import failed.
                Error error = OpenDwg(documents, false, fileName, out document);
                if (error == null)
                {
                    using (new DocumentLocker())
                        error = ImportRevision(project, job, issueDateFormat);
                }
                if (document != null)
                {
                    // CloseAndDiscard drops any unsaved changes before the next file is opened.
                    document.CloseAndDiscard();
                    document.Dispose();
                }
                if (error != null)
                    errors.Add(error);
            }

            if (errors.Count > 0)
            {
                formErrors.Text = "Import Multiple Revisions Result";
                AutoCADUtilities.ShowDialog(formErrors);
            }
        }

        #endregion

        #region Audit Identity Data

        /// <summary>
        /// Reads the identity data of every drawing file of a chosen job (without opening it as a
        /// document) and lists the drawings whose file is missing, has no identity data, or names
        /// another project, job, model or drawing.
        /// </summary>
        public static void AuditIdentityData()
        {
            JobInfo jobInfo = CtUIHelper.SelectProjectAndJob(ProjectId, JobId);
            if (jobInfo == null)
                return;

            ObjectCache.Project.Clear();
            ObjectCache.Job.Clear();
            Job job = ObjectCache.Job.Get(jobInfo.Id);
            if (job == null)
                return;
            DrawingList drawingList = GetDrawingList(job);
            if (drawingList == null)
                return;

            var formErrors = new FormErrorsResult();
            Errors errors = formErrors.Errors;
            foreach (DrawingInfo drawingInfo in drawingList)
            {
                Drawing drawing;
                // A drawing record that cannot be loaded is listed just like a failed audit.
                Error error = GetDrawing(drawingInfo.Id, out drawing);
                if (error == null)
                    error = AuditIdentityData(drawing);
                if (error != null)
                    errors.Add(error);
            }

            // With no errors, the count goes to the command line instead of a dialog; the null
            // check skips this when no document is active.
            if (errors.Count > 0)
            {
                formErrors.Text = "Audit Identity Data Result";
                AutoCADUtilities.ShowDialog(formErrors);
            }
            else
                Application.DocumentManager.MdiActiveDocument?.Editor.WriteMessage(
                    Environment.NewLine + "Audit identity data: " + drawingList.Count + " drawings checked, no errors." + Environment.NewLine);
        }

        private static Error AuditIdentityData(Drawing drawing)
        {
            string fileName = drawing.DwgFileName;
            if (!File.Exists(fileName))
                return new Error(drawing.NumberAndPath, null, StringsCta.DwgOpenFailed, fileName);

            IdentityData identityData;
            Document document = DocumentSwitcher.FindExistingDocument(fileName);
            // A file already open in AutoCAD is read from its document's database. Otherwise a
            // side database is made with no default drawing and no document, read for read with
            // shared access, and disposed in finally; the document's own database is never
            // disposed here.
            Database database = document != null ? document.Database : new Database(false, true);
            try
            {
                if (document == null)
                    database.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndReadShare, true, null);
                identityData = DocumentData.ReadIdentityData(database);
            }
            catch (Exception e)
            {
                return new Error(drawing.NumberAndPath, e, StringsCta.IdentityDataReadFailed);
            }
            finally
            {
                if (document == null)
                    database.Dispose();
            }

            // Missing or empty identity data is reported as its own error, before any comparison.
            if (identityData == null || identityData.IsEmpty)
                return new Error(drawing.NumberAndPath, null, StringsCta.NoIdentityDataText);

            // Every mismatching id is added on its own line with the value found in the file, so
            // one error lists them all. Example: for a model-space drawing whose project and job
            // match, whose record has no model and whose file has an empty model id but another
            // DrawingId, the result is the title followed by one Drawing line.
            string mismatch = string.Empty;
            if (identityData.ProjectId != drawing.ProjectId)
                mismatch += Environment.NewLine + StringsBiz.Project + ": " + identityData.ProjectId;
            if (identityData.JobId != drawing.JobId)
                mismatch += Environment.NewLine + StringsScb.Job + ": " + identityData.JobId;
            // A null ModelId in the record counts as Guid.Empty, so a drawing with no model
            // matches identity data that has an empty model id.
            if (identityData.ModelId != (drawing.ModelId ?? Guid.Empty))
                mismatch += Environment.NewLine + StringsScb.Model + ": " + identityData.ModelId;
            // A paper-space drawing only has to appear among the file's paper-space drawings,
            // while a model-space drawing must be the file's DrawingId.
            bool hasDrawing = drawing.IsPaperSpace
                ? identityData.PaperSpaceDrawings.GetPaperSpaceDrawing(drawing.Id) != null
                : identityData.DrawingId == drawing.Id;
            if (!hasDrawing)
                mismatch += Environment.NewLine + StringsScb.Drawing + ": " + identityData.DrawingId;
            if (mismatch.Length == 0)
                return null;
            return new Error(drawing.NumberAndPath, null, StringsCta.IdMismatchTitle + mismatch);
        }

        #endregion
    }
}
