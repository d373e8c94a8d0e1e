/*
 * Creates and maintains drawings and models from AutoCAD: it selects project and job, adds new
 * drawings with a border block, saves them, renames their layouts, sets plot settings and
 * refreshes borders. Adding a drawing runs AddNewDrawing, which resolves project and job and may
 * create a model, then FormDrawingAdd, then AddDrawing. AddDrawing calls SaveAs for drawings
 * without a model, then InsertBorder (which ends with SetPaperSize), then SaveNewDrawing. Most
 * steps return an Error instead of throwing, and the first non-null Error stops the chain. The
 * steps share HostApplicationServices.WorkingDatabase and the ObjectCache entries for project and
 * job.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.AutoCAD;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;

namespace RalnoVel.TelriRex.AutoCAD;

public partial class Manager
{
    /// <summary>
    /// Applies the project's and job's virtual drive mappings before saving the pair as current.
    /// Any non-empty mapping message aborts with false and nothing is saved. A null job is saved as
    /// Guid.Empty.
    /// </summary>
    public static bool SetCurrentProjectAndJob(Project project, Job job)
    {
        try
        {
            var drives = VirtualDrives.NewVirtualDrives(project, job);
            var mappingErrors = drives.ApplyMappings();
            if (mappingErrors != string.Empty)
            {
                FormMessage.Show("Could not apply all mappings.", mappingErrors);
                return false;
            }
        }
        catch (Exception ex)
        {
            // An exception while mapping is only shown; the project and job are still saved and
            // the method returns true.
            FormMessage.ShowError(ex);
        }
        FormMain.SaveProjectAndJob(project.Id, job == null ? Guid.Empty : job.Id);
        return true;
    }

    /// <summary>
    /// Loops until the file is superseded, the file does not exist, or the user presses Cancel;
    /// each Retry runs the whole pass again.
    /// </summary>
    private static void SupersedeFile(Drawing drawing, DrawingExtension type, bool isRevDown)
    {
        while (true)
        {
            // Starts as the drawing number, so the failure message still names something if
            // GetFileName throws.
            var fileName = drawing.Number;
            try
            {
                fileName = drawing.GetFileName(type);
                if (!File.Exists(fileName))
                    return;
            }
            catch (Exception ex)
            {
                // If the file name cannot be resolved, the exception is dumped and superseding is
                // still attempted.
                ex.Dump();
            }
            try
            {
                drawing.Job.CreateSupersededFolder();
                drawing.SupersedeFile(type, isRevDown);
            }
            catch (Exception)
            {
                var text = string.Format(StringsCta.SupersedeFileFailedText, fileName);
                if (MessageBox.Show(text, StringsCta.SupersedeFileFailedCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                    return;
                continue;
            }
            return;
        }
    }

    public static Model AddNewModel()
    {
        Guid projectId, jobId;
        try
        {
            // The cache is invalidated first so ProjectId and JobId come from freshly read
            // settings, not stale values.
            CtSettings.InvalidateCache();
            var ctSettings = CtSettings.Default;
            projectId = ctSettings.ProjectId;
            jobId = ctSettings.JobId;
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
            return null;
        }
        return AddNewModel(projectId, jobId, true);
    }

    public static Model AddNewModel(Guid projectId, Guid jobId, bool showProjectAndJobSelector)
    {
        var modelFactory = new ModelFactory();
        // A null model means no model was created, and null is passed on to the caller.
        var model = CoManager.AddNewModel(modelFactory, projectId, jobId, null, showProjectAndJobSelector);
        if (model == null)
            return null;
        // The instance returned by ModelCache.SaveModel replaces the local one, so callers get the
        // saved model.
        model = ModelCache.SaveModel(model);
        return model;
    }

    public static void AddNewDrawing()
    {
        // A document that already has a drawing id gets no new border. An error is shown only when
        // model space is current; on a paper-space layout the method returns silently.
        var drawingId = DrawingId;
        if (drawingId.IsNotEmpty())
        {
            if (!AutoCADUtilities.IsPaperSpaceLayoutCurrent)
                ShowError(new Error(StringsCta.BorderAddFailedDwgIsDrawing));
            return;
        }
        var model = Model;
        if (model != null)
            if (!AutoCADUtilities.IsPaperSpaceLayoutCurrent)
            {
                ShowError(new Error(StringsCta.BorderAddFailedDwgIsModel));
                return;
            }
        var projectId = Guid.Empty;
        var jobId = Guid.Empty;
        bool createNewModel;
        Job job;
        Project project;
        FormDrawingAdd form;
        Drawing drawing;
        Error error;
        // An existing model fixes the project and job. Otherwise the user must pick them, and
        // cancelling ends the command.
        if (model != null)
        {
            projectId = model.ProjectId;
            jobId = model.JobId;
        }
        else
        {
            var selectedProjectAndJob = CtUIHelper.SelectProjectAndJob();
            if (selectedProjectAndJob == null)
                return;
            projectId = selectedProjectAndJob.ProjectId;
            jobId = selectedProjectAndJob.Id;
        }

        createNewModel = false;
        // A new model is offered only for a document with no model while a paper-space layout is
        // current. Yes creates one without showing the selector again, since project and job are
        // already chosen. No continues without a model but leaves createNewModel true. Any other
        // result aborts.
        if (model == null && AutoCADUtilities.IsPaperSpaceLayoutCurrent)
        {
            createNewModel = true;
            var modelTypeForm = new FormPaperSpaceDrawingType();
            var dialogResult = modelTypeForm.ShowDialog();
            switch (dialogResult)
            {
                case DialogResult.Yes:
                    model = AddNewModel(projectId, jobId, false);
                    if (model == null)
                        return;
                    break;
                case DialogResult.No:
                    break;
                default:
                    return;
            }
        }

        // Both entries are invalidated so the Get calls below reload project and job, not cached
        // copies.
        ObjectCache.Project.Invalidate(projectId);
        ObjectCache.Job.Invalidate(jobId);
        try
        {
            job = ObjectCache.Job.Get(jobId);
            project = ObjectCache.Project.Get(projectId);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
            return;
        }

        // The database's current Dimscale is passed to the form as the scale to start from.
        form = new FormDrawingAdd(job, model, createNewModel, HostApplicationServices.WorkingDatabase.Dimscale);
        // A form that is already disposed is treated like a cancelled dialog.
        if (form.IsDisposed || AutoCADUtilities.ShowDialog(form) != DialogResult.OK)
            return;

        drawing = form.Drawing;
        // The drawing is passed by ref so the saving steps can replace it with the instance they
        // save.
        error = AddDrawing(ref drawing, form.ForceScale);
        if (error != null)
            ShowError(error);
    }

    internal static Error AddDrawing(ref Drawing drawing, bool forceScale)
    {
        Error error = null;

        // A drawing without a model id is written to its file before the border goes in, and is
        // saved again in SaveNewDrawing.
        if (!drawing.HasModelId)
            if ((error = SaveAs(HostApplicationServices.WorkingDatabase, drawing)) != null)
                return error;

        // The drawing is saved only when the border was inserted without error.
        error = InsertBorder(drawing, drawing.BorderPath, drawing.ScaleFactor, forceScale);
        if (error == null)
            error = SaveNewDrawing(ref drawing);
        return error;
    }

    private static Error SaveNewDrawing(ref Drawing drawing)
    {
        Database db = HostApplicationServices.WorkingDatabase;
        // An invalid drawing is rejected before anything is saved, and its broken rules go into
        // the error text.
        if (!drawing.IsSavable)
            return new Error(drawing.NumberAndPath, null, StringsVal.ObjectInvalid, StringsScb.Drawing.ToLower(), drawing.BrokenRulesCollection.ToString());
        Error error = null;
        if ((error = SaveDrawing(ref drawing)) != null)
            return error;
        var documentData = DocumentData.Current;
        // Identity data for the drawing is recorded in the current document once the drawing is
        // saved and before the border is refreshed.
        error = documentData.AddNewIdentityData(drawing.ProjectId, drawing.JobId, drawing.ModelId, drawing.Id, drawing.IsPaperSpace);
        if (error != null)
            return error;
        if ((error = RefreshBorder(drawing, null, null)) != null)
            return error;

        // A standalone drawing is saved to its file again. If that fails, the drawing record just
        // saved is deleted, and a failed delete is appended to the same error.
        if (!drawing.HasModelId)
        {
            if ((error = SaveAs(db, drawing)) != null)
            {
                try
                {
                    Drawing.DeleteDrawing(drawing.Id);
                }
                catch (Exception ex)
                {
                    error.AppendError(new Error(drawing.NumberAndPath, ex, StringsCtb.DeleteFailed, StringsScb.Drawing.ToLower()));
                }
                return error;
            }
        }
        else
        {
            // A drawing under a model has its current layout renamed first and is then saved.
            if ((error = RenameLayout(drawing)) != null)
                return error;
            if ((error = SaveAs(HostApplicationServices.WorkingDatabase, drawing)) != null)
                return error;
        }

        MessageObjectChanged.TrySendObjectChangedMessage(drawing);
        // The drawing is recorded as the last one for its job and type only when it has a type id.
        // A failure here returns an error even though the drawing is already saved.
        if (drawing.DrawingTypeId.IsNotEmpty())
            try
            {
                LastDrawing.TryAddLastDrawing(drawing.JobId, drawing.DrawingTypeId, drawing.Id);
            }
            catch (Exception ex)
            {
                return new Error(drawing.NumberAndPath, ex, StringsCtb.UserLastDrawingFailed);
            }
        return null;
    }

    public static Error RenameLayout(Drawing drawing)
    {
        // Model-space drawings have no layout of their own, so there is nothing to rename.
        if (drawing.IsModelSpace)
            return null;
        Document doc = Core.Application.DocumentManager.MdiActiveDocument;
        Database db = doc.Database;

        var newLayoutName = drawing.CurrentNameOrPaperSpaceName;
        try
        {
            // The rename runs under a document lock, and the layout tabs are updated so the new
            // name shows.
            using (new DocumentLocker())
            {
                LayoutManager.Current.RenameLayout(LayoutManager.Current.CurrentLayout, newLayoutName);

                LayoutManagerUtility.UpdateLayoutTabs();
            }
        }
        catch (Exception ex)
        {
            // The message reports the current layout name, which after a failed rename is still
            // the old one.
            return new Error(drawing.NumberAndPath, ex, StringsCta.LayoutRenameFailed, LayoutManager.Current.CurrentLayout, doc.Name, newLayoutName);
        }

        return null;
    }

    public static DrawingTemplateInfo SelectDrawingTemplate(Guid projectId)
    {
        var form = new FormDrawingTemplateSelect(projectId);
        if (AutoCADUtilities.ShowDialog(form) != DialogResult.OK)
            return null;

        var drawingTemplateInfo = form.DrawingTemplateInfo;
        return drawingTemplateInfo;
    }

    public static void EditDrawing()
    {
        // The border is refreshed from the form's drawing whatever the dialog returns.
        var drawing = Drawing;
        if (drawing == null)
            return;
        var formDrawingEdit = new FormDrawingEdit(drawing);
        AutoCADUtilities.ShowDialog(formDrawingEdit);
        var error = RefreshBorder(formDrawingEdit.Drawing, null, null);
        if (error != null)
            ShowError(error);

        // A change message is sent only when the form ends with a different drawing instance, and
        // it carries the original instance.
        if (formDrawingEdit.Drawing != drawing)
            MessageObjectChanged.TrySendObjectChangedMessage(drawing);
    }

    private static Error InsertBorder(Drawing drawing, string borderPath, double scaleFactor, bool forceScale)
    {
        // Inserts the border at the origin.
        return InsertBorder(drawing, borderPath, scaleFactor, forceScale, new Point3d(0, 0, 0));
    }

    /// <summary>
    /// Reads the border DWG into a side database with no document and no default drawing. Insert
    /// copies it into a block definition named from the path, and a reference to it is appended to
    /// the current space on the border layer. An attribute reference is added for each attribute
    /// definition.
    /// </summary>
    private static Error InsertBorder(Drawing drawing, string borderPath, double scaleFactor, bool forceScale, Point3d position)
    {
        var db = HostApplicationServices.WorkingDatabase;
        try
        {
            var blockDb = new Database(false, true);
            blockDb.ReadDwgFile(borderPath, FileOpenMode.OpenForReadAndAllShare, true, null);

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead, true);
                var name = Border.ExtractName(borderPath);
                var objectId = db.Insert(name, blockDb, false);
                var bitRef = new BlockReference(position, objectId);
                BlockTableRecord btr = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                // forceScale always applies the factor. Otherwise only model-space drawings with a
                // factor above 0.00001 are scaled. For example, a paper-space drawing with factor
                // 50 and no force keeps a scale of 1.
                if (forceScale || drawing.IsModelSpace && (scaleFactor > 0.00001))
                    bitRef.ScaleFactors = new Scale3d(scaleFactor);
                btr.AppendEntity(bitRef);
                var borderLayerId = AutoCreateLayer(db, Configuration.Instance.BorderLayerName);
                // A null layer id leaves the reference on the database's current layer.
                if (!borderLayerId.IsNull)
                    bitRef.LayerId = borderLayerId;
                tr.AddNewlyCreatedDBObject(bitRef, true);
                BlockTableRecord btrDef = (BlockTableRecord)tr.GetObject(objectId, OpenMode.ForRead);
                // BlockTransform is read after position and scale are set, so the attributes are
                // placed and scaled with the reference.
                Matrix3d blockTransform = bitRef.BlockTransform;
                foreach (ObjectId idInnerObj in btrDef)
                {
                    DBObject dbObj = tr.GetObject(idInnerObj, OpenMode.ForRead);
                    if (dbObj is AttributeDefinition)
                    {
                        var atd = (AttributeDefinition)dbObj;
                        var atr = new AttributeReference();
                        atr.SetAttributeFromBlock(atd, blockTransform);
                        bitRef.AttributeCollection.AppendAttribute(atr);
                        tr.AddNewlyCreatedDBObject(atr, true);
                    }
                }
                tr.Commit();
            }
            blockDb.CloseInput(true);
            blockDb.Dispose();
            // Plot settings are applied after the commit so the layout already contains the
            // border.
            SetPaperSize(drawing);
        }
        catch (Exception ex)
        {
            var text = string.Format(StringsCta.BorderAddFailed, borderPath);
            return new Error(ex, text);
        }
        return null;
    }

    /// <summary>
    /// Looks for a plot setting in this order: the type's default or site setting, then PDF, then
    /// DWF. If none exists, the layout is left unchanged.
    /// </summary>
    private static void SetPaperSize(Drawing drawing)
    {
        try
        {
            var drawingType = drawing.DrawingType;
            var plotSetting = drawingType.TryGetDefaultOrSitePlotSetting();
            if (plotSetting == null)
                plotSetting = drawingType.PdfPlotSetting;
            if (plotSetting == null)
                plotSetting = drawingType.DwfPlotSetting;
            if (plotSetting != null)
                SetPaperSize(drawing, plotSetting.Device, plotSetting.PaperSize, plotSetting.StyleSheet, (PlotRotation)plotSetting.Rotation, plotSetting.ScaleType);
        }
        catch (Exception ex)
        {
            // Errors are only written to the console, so a border insert still counts as
            // successful.
            CtlConsole.Instance.AddMessage(ex);
        }
    }

    /// <summary>
    /// Changes the plot settings of the layout that owns the current space of the active document.
    /// </summary>
    private static void SetPaperSize(Drawing drawing, string deviceName, string mediaName, string styleSheet, PlotRotation rotation, ScaleType scaleType)
    {
        Document doc = Core.Application.DocumentManager.MdiActiveDocument;
        Database db = doc.Database;

        try
        {
            using (var autoTr = new AutoTransaction(db))
            {
                Transaction tr = autoTr.Transaction;
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                var btr = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                var layout = (Layout)tr.GetObject(btr.LayoutId, OpenMode.ForWrite);
                var plotSettingsValidator = PlotSettingsValidator.Current;
                var styleSheets = plotSettingsValidator.GetPlotStyleSheetList();
                // A style sheet name missing from the validator's list is skipped instead of being
                // set.
                if (styleSheets.Contains(styleSheet))
                    plotSettingsValidator.SetCurrentStyleSheet(layout, styleSheet);
                plotSettingsValidator.SetPlotType(layout, PlotType.Extents);
                plotSettingsValidator.SetUseStandardScale(layout, true);
                // The cast relies on ScaleType sharing its numeric values with StdScaleType.
                plotSettingsValidator.SetStdScaleType(layout, (StdScaleType)scaleType);
                plotSettingsValidator.SetPlotCentered(layout, true);
                plotSettingsValidator.SetPlotConfigurationName(layout, deviceName, mediaName);
                plotSettingsValidator.SetPlotRotation(layout, rotation);
            }
            // Regenerates the display after the plot settings change.
            doc.Editor.Regen();
        }
        catch (Exception ex)
        {
            CtlConsole.Instance.AddMessage(ex);
        }
    }

    public static void RefreshBorder()
    {
        var drawing = Drawing;
        if (drawing == null)
            return;
        // Both caches are fully cleared so the refresh reads current project and job data.
        ObjectCache.Project.Clear();
        ObjectCache.Job.Clear();

        var error = RefreshBorder(drawing, null, null);
        ShowError(error);
    }
}
