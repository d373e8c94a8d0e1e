/*
 * Links the active AutoCAD document to an existing drawing or model record by matching names, then
 * writes identity data into the document. The drawing lookup uses the current paper space layout
 * name, or the file name when that is empty. The model lookup uses the document's file name with
 * the project and job taken from settings. Both lookups show any exception to the user and return
 * Guid.Empty instead of throwing. A batch method repeats the drawing path over many selected
 * drawings, opening, saving and closing each one and collecting their errors.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Dravidor.AutoCAD;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Poco;
using Dravidor.Windows.Csla;
using RalnoVel.TelriRex.WindowsUI;
using System.Windows.Forms;
using Autodesk.AutoCAD.Internal;
using ApplicationService = Autodesk.AutoCAD.ApplicationServices.Application;

namespace RalnoVel.TelriRex.AutoCAD;

public static class DocumentDataHelper
{
    /// <summary>
    /// Returns the id of the model whose file name matches the active document, resolved with the
    /// project and job configs for the ids stored in settings.
    /// </summary>
    public static Guid GetModelIdByName()
    {
        try
        {
            // The cache is cleared before Default is read, and the project and job ids below come
            // from Default.
            CtSettings.InvalidateCache();
            var settings = CtSettings.Default;
            var ctConfig = ProjectConfig.GetProjectConfig(settings.ProjectId);
            var jobConfig = JobConfig.GetJobConfig(settings.JobId);

            return Model.GetIdByFileName(ApplicationService.DocumentManager.MdiActiveDocument.Name, ctConfig, jobConfig);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }

        return Guid.Empty;
    }

    /// <summary>
    /// Builds a name format from the current layout name, or from the file name, and looks it up
    /// among the drawings of the given job.
    /// </summary>
    public static Guid GetDrawingIdByName(Guid projectId, Guid jobId)
    {
        try
        {
            var drawingName = AutoCADUtilities.CurrentPaperSpaceLayoutName;
            var drawingPath = string.Empty;

            // An empty layout name falls back to the document's file name, so a document named
            // ...\A-101.dwg gives A-101.dwg.
            if (drawingName == string.Empty)
            {
                var fileInfo = new System.IO.FileInfo(ApplicationService.DocumentManager.MdiActiveDocument.Name);

                drawingName = fileInfo.Name;
                drawingPath = fileInfo.DirectoryName;
            }

            var ctConfig = ProjectConfig.GetProjectConfig(projectId);
            var nameFormat = Drawing.ExtractNameFormat(ctConfig, drawingName);

            CtSettings.InvalidateCache();

            return Drawing.GetIdByName(jobId, nameFormat);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }

        return Guid.Empty;
    }

    /// <summary>
    /// Does nothing if the user cancels the job selection, and returns early if the matched record
    /// fails to load.
    /// </summary>
    public static void AddExistingIdentityData()
    {
        var jobInfo = CtUIHelper.SelectJobInfo();

        if (jobInfo == null) return;

        var drawingId = GetDrawingIdByName(jobInfo.ProjectId, jobInfo.Id);
        var modelId = Guid.Empty;
        Error error = null;

        // A drawing match takes precedence, and the model lookup runs only when no drawing was
        // found.
        if (drawingId.IsNotEmpty())
        {
            Drawing drawing = null;

            try
            {
                drawing = Drawing.GetDrawing(drawingId);
            }
            catch (Exception ex)
            {
                UIHelper.ShowLoadFailedMessage(StringsScb.Drawing, ex);
                return;
            }

            error = DocumentData.Current.AddNewIdentityData(drawing.ProjectId, drawing.JobId,
                drawing.ModelId, drawing.Id, drawing.IsPaperSpace);

            // On success the drawing editor opens and the method returns, so neither message below
            // is shown.
            if (error == null)
            {
                Manager.EditDrawing();
                return;

            }
        }
        else
        {
            // This lookup uses the project and job from settings, not the job the user just
            // picked.
            modelId = GetModelIdByName();

            if (modelId.IsNotEmpty())
            {
                Model model = null;

                try
                {
                    model = Model.GetModel(modelId);
                }
                catch (Exception ex)
                {
                    UIHelper.ShowLoadFailedMessage(StringsCtb.Model, ex);
                    return;
                }

                error = DocumentData.Current.AddNewIdentityData(model.ProjectId, model.JobId, model.Id);
            }
        }

        // The not-found message appears only when neither lookup produced an id, and a match that
        // failed shows only its error text.
        if (error != null) FormMessage.Show(error.Text);
        if (drawingId.IsEmpty() && modelId.IsEmpty())
            MessageBox.Show(StringsCta.AddExistingIdentityDataError, @"TelriRex",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    /// <summary>
    /// For each drawing the user selects from a job, this opens the file, switches to the drawing's
    /// layout, adds identity data and restores the original layout. The document is then queued for
    /// saving and closing, and errors are collected instead of ending the loop.
    /// </summary>
    public static void AddExistingIdentityDataMultiple()
    {
        var jobId = CtUIHelper.SelectJobId();

        if (jobId.IsEmpty()) return;

        var form = new FormCoDrawingInfosSelect(jobId);

        if (form.ShowDialog() != DialogResult.OK) return;

        var resultForm = new FormErrorsResult();
        var errorList = resultForm.Errors;
        var docsToClose = new DocumentsToClose();
        var docsToSave = new DocumentsToSave();
        var documentManager = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;

        foreach (var coDrawingInfo in form.MultiSelected)
        {
            Drawing drawing = null;
            Document document = null;
            var docIsOpen = false;
            string originalLayoutName = null;
            // Each later step runs only if every earlier step succeeded, so the first failure is
            // the error recorded for that drawing.
            var error = Manager.GetDrawing(coDrawingInfo.Id, out drawing);

            if (error == null)
                error = Manager.OpenDwg(documentManager, drawing, out document, out docIsOpen, out originalLayoutName);
            if (error == null)
                error = Manager.SetCurrentLayout(document, drawing);
            if (error == null)
            {
                error = DocumentData.Current.AddNewIdentityData(drawing.ProjectId, drawing.JobId,
                    drawing.ModelId, drawing.Id, drawing.IsPaperSpace);
            }
            if (error == null)
                Manager.SetCurrentLayout(document, originalLayoutName);
            if (error == null)
                docsToSave.TrySaveOrAddIfIsPaperSpace(document, drawing);

            // This runs for every drawing, even after an error, and receives whether the document
            // was already open.
            docsToClose.TryCloseOrAddIfIsPaperSpace(document, docIsOpen, drawing);

            if (error != null) errorList.Add(error);
        }

        // Saving happens before closing, and save errors go into the same list shown below.
        docsToSave.TrySaveAll(errorList, docsToClose);
        docsToClose.TryCloseAll();

        // The result form appears only when at least one error was collected.
        if (errorList.Count <= 0) return;

        resultForm.Text = @"Add Identity Data Result";
        resultForm.ShowDialog();
    }
}
