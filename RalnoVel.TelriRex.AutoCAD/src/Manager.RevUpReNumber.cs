/*
 * Revises ("revs up") and renumbers AutoCAD drawings, either for the active drawing or in batches
 * over a chosen project and job. The batch methods open each selected drawing's DWG, run the same
 * private workers that the single-drawing entry points use, restore the previous layout and then
 * close the documents. The core RevUpTo copies sign-off fields from the rev-up manager, advances
 * the revision, saves the drawing record, supersedes the old dwg/dwf/pdf files, refreshes the
 * border, saves the DWG and plots. ReNumberDrawing saves the record, refreshes the border, saves
 * the DWG under its new name and moves the dwf/pdf files, rolling the number back if that save
 * fails. Failures are gathered as Error objects and appended, and only unexpected exceptions are
 * caught and reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.AutoCAD;
using Autodesk.AutoCAD.Internal;

namespace RalnoVel.TelriRex.AutoCAD
{
    public partial class Manager
    {
        /// <summary>
        /// Core rev-up worker. alternativeCode goes straight to Drawing.RevUpTo.
        /// doNotSaveIfHasModelId suppresses the DWG save for model-linked drawings. Errors from the
        /// material-list steps accumulate in e rather than stopping the run, but they later block
        /// plotting.
        /// </summary>
        private static Error RevUpTo(Drawing drawing, IRevUpManager revUpManager, string alternativeCode, PlotSetting defaultPlotSetting, PlotSetting dwfPlotSetting, PlotSetting pdfPlotSetting,
            bool purgeItems, bool deleteExistingMaterialLists, bool scanForMaterialLists, bool reprocessAll, bool doNotSaveIfHasModelId)
        {
            Error e = null;
            Model assembly;

            // Only drawings with a model id need their model to load. If it cannot be loaded the
            // method returns before anything on the drawing is changed.
            if (drawing.HasModelId && (e = GetModel(drawing, out assembly)) != null) return e;

            // A sign-off text field overwrites the drawing only when the manager's value differs
            // from string.Empty, so blank entries keep the drawing's current values. A date is
            // copied only when its Has…Date flag is true, so an unset flag never clears a date the
            // drawing already has.
            if (revUpManager.CheckedBy != string.Empty) drawing.CheckedBy = revUpManager.CheckedBy;
            if (revUpManager.HasCheckedDate)
            {
                drawing.HasCheckedDate = revUpManager.HasCheckedDate;
                drawing.CheckedDate = revUpManager.CheckedDate;
            }
            if (revUpManager.CheckedCertification != string.Empty) drawing.CheckedCertification = revUpManager.CheckedCertification;
            if (revUpManager.CheckedSignature != string.Empty) drawing.CheckedSignature = revUpManager.CheckedSignature;
            if (revUpManager.ApprovedBy != string.Empty) drawing.ApprovedBy = revUpManager.ApprovedBy;
            if (revUpManager.HasApprovedDate)
            {
                drawing.HasApprovedDate = revUpManager.HasApprovedDate;
                drawing.ApprovedDate = revUpManager.ApprovedDate;
            }
            if (revUpManager.ApprovedCertification != string.Empty) drawing.ApprovedCertification = revUpManager.ApprovedCertification;
            if (revUpManager.ApprovedSignature != string.Empty) drawing.ApprovedSignature = revUpManager.ApprovedSignature;
            if (revUpManager.DesignedBy != string.Empty) drawing.DesignedBy = revUpManager.DesignedBy;
            if (revUpManager.HasDesignedDate)
            {
                drawing.HasDesignedDate = revUpManager.HasDesignedDate;
                drawing.DesignedDate = revUpManager.DesignedDate;
            }
            if (revUpManager.DesignedCertification != string.Empty) drawing.DesignedCertification = revUpManager.DesignedCertification;
            if (revUpManager.DesignedSignature != string.Empty) drawing.DesignedSignature = revUpManager.DesignedSignature;
            if (revUpManager.VerifiedBy != string.Empty) drawing.VerifiedBy = revUpManager.VerifiedBy;
            if (revUpManager.HasVerifiedDate)
            {
                drawing.HasVerifiedDate = revUpManager.HasVerifiedDate;
                drawing.VerifiedDate = revUpManager.VerifiedDate;
            }
            if (revUpManager.VerifiedCertification != string.Empty) drawing.VerifiedCertification = revUpManager.VerifiedCertification;
            if (revUpManager.VerifiedSignature != string.Empty) drawing.VerifiedSignature = revUpManager.VerifiedSignature;
            if (revUpManager.DirectedBy != string.Empty) drawing.DirectedBy = revUpManager.DirectedBy;
            if (revUpManager.HasDirectedDate)
            {
                drawing.HasDirectedDate = revUpManager.HasDirectedDate;
                drawing.DirectedDate = revUpManager.DirectedDate;
            }
            if (revUpManager.DirectedCertification != string.Empty) drawing.DirectedCertification = revUpManager.DirectedCertification;
            if (revUpManager.DirectedSignature != string.Empty) drawing.DirectedSignature = revUpManager.DirectedSignature;
            if (revUpManager.AuthorisedBy != string.Empty) drawing.AuthorisedBy = revUpManager.AuthorisedBy;
            if (revUpManager.HasAuthorisedDate)
            {
                drawing.HasAuthorisedDate = revUpManager.HasAuthorisedDate;
                drawing.AuthorisedDate = revUpManager.AuthorisedDate;
            }
            if (revUpManager.AuthorisedCertification != string.Empty) drawing.AuthorisedCertification = revUpManager.AuthorisedCertification;
            if (revUpManager.AuthorisedSignature != string.Empty) drawing.AuthorisedSignature = revUpManager.AuthorisedSignature;

            // Cloned after the sign-off fields are applied but before the revision advances, so
            // the copy still carries the old revision's file names for SupersedeFile.
            Drawing origDrawing = drawing.Clone();

            bool revUp = false;

            // With RevUpType.None, revUp stays false. There is then no record save, no superseding
            // and no layout rename, but the border refresh, DWG save and plotting still run.
            if (revUpManager.NewRevisionType != RevUpType.None)
            {
                revUp = drawing.RevUpTo(revUpManager.NewRevisionType, alternativeCode, revUpManager.Status, revUpManager.IssueDescription, revUpManager.IssueDrawnBy,
                    revUpManager.IssueCheckedBy, revUpManager.IssueApprovedBy, revUpManager.IssueVerifiedBy, revUpManager.Notes);
            }
            // SaveDrawing takes the drawing by ref and may replace it with the saved instance.
            // origDrawing is unaffected and keeps the pre-revision values.
            if (revUp && (e = SaveDrawing(ref drawing)) != null) return e;

            //If revUp succeeded and if drawing came from model (HasModelId) then supersede old dwg, dwf and pdf
            if (revUp)
            {
                // Model-linked drawings are superseded here, before the DWG save. Unlinked ones
                // are superseded only after SaveAs succeeds, further below, so a failed SaveAs
                // leaves their old files in place.
                if (drawing.HasModelId)
                {
                    SupersedeFile(origDrawing, DrawingExtension.Dwg, false);
                    SupersedeFile(origDrawing, DrawingExtension.Dwf, false);
                    SupersedeFile(origDrawing, DrawingExtension.Pdf, false);
                }
            }

            
            // The layout, purge, border and SaveAs steps all act on whichever document is active
            // and on WorkingDatabase, so callers must have this drawing's document current.
            var doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            SetCurrentLayout(doc, drawing);

            Error e0;
            // A failed layout rename stops the run before the material lists, border, save and
            // plot steps.
            if (revUp && (e0 = RenameLayout(drawing)) != null) return Error.Append(ref e, e0);

            // These steps only append their errors and do not stop the run. Any error collected
            // here still lets the DWG save run, but the check before plotting then returns it.
            if (deleteExistingMaterialLists) Error.Append(ref e, DeleteSteelDetailerMaterials());
            if (scanForMaterialLists) Error.Append(ref e, ScanForSteelDetailerMaterials());
            if (reprocessAll) Error.Append(ref e, SteelDetailerReprocessAll());
            if (purgeItems) AutoCADUtilities.PurgeAll(3);

            if ((e0 = RefreshBorder(drawing, null, null)) != null) return Error.Append(ref e, e0);

            // The save is skipped only for a model-linked drawing when doNotSaveIfHasModelId is
            // true. The seven-argument overload always passes true, so RevUpMultipleDrawings
            // collects those documents into documentsToSave instead.
            if (!drawing.HasModelId || !doNotSaveIfHasModelId)
            {
                if ((e0 = SaveAs(HostApplicationServices.WorkingDatabase, drawing)) != null)
                {
                    Error.Append(ref e, e0);
                    // Returning here also skips superseding for unlinked drawings, so their old
                    // files stay untouched when the new DWG was not written.
                    return e; //if can't save break here (no export)
                }
            }

            if (revUp)
            {
                if (!drawing.HasModelId)
                {
                    SupersedeFile(origDrawing, DrawingExtension.Dwg, false);
                    SupersedeFile(origDrawing, DrawingExtension.Dwf, false);
                    SupersedeFile(origDrawing, DrawingExtension.Pdf, false);
                }
            }

            // An error appended by the material-list or purge steps stops here, so the drawing is
            // saved but not plotted and no object-changed message is sent.
            if (e != null) return e; //if there are any errors, break here (no export)

            //Clear plot settings
            if (!revUpManager.PlotDefault) defaultPlotSetting = null;
            if (!revUpManager.PlotPdf) pdfPlotSetting = null;
            if (!revUpManager.PlotDwf) dwfPlotSetting = null;

            // e is null at this point, so PlotDrawing starts from an empty error accumulator and
            // its result becomes the return value.
            e = PlotDrawing(drawing, defaultPlotSetting, dwfPlotSetting, pdfPlotSetting, revUpManager.CustomPlotSettingList, e);

            MessageObjectChanged.TrySendObjectChangedMessage(drawing);

            return e;
        }

        /// <summary>
        /// Walks every assembly loaded into the current AppDomain and returns true on the first
        /// manifest module whose scope name matches the DLL name, ignoring case. Any exception
        /// during the scan yields false.
        /// </summary>
        static bool IsMEPtrixLoaded
        {
            get
            {
                try
                {
                    var assemblies = AppDomain.CurrentDomain.GetAssemblies();

                    foreach (var assembly in assemblies)
                    {
                        var module = assembly.ManifestModule;

                        if (module.ScopeName.Equals("RalnoVel.TelriRex.AutoCAD.dll", StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }                        
                    }
                }
                catch { }
                return false;
            }
        }

        /// <summary>
        /// Batch rev-up. The user picks a project and job, chooses drawings and options on
        /// FormRevUpMultiple, and then each selected drawing is loaded, opened, revved up and its
        /// layout restored. Errors from all drawings are shown together at the end.
        /// </summary>
        public static void RevUpMultipleDrawings()
        {
            var projectId = ProjectId;
            var jobId = JobId;
            var jobInfo = CtUIHelper.SelectProjectAndJob(projectId, jobId);
            if (jobInfo == null) return;

            projectId = jobInfo.ProjectId;
            jobId = jobInfo.Id; //asume new job/project selected
            // Both caches are cleared before the Get calls so the selected project and job are
            // reloaded rather than served from earlier entries.
            ObjectCache.Project.Clear();
            ObjectCache.Job.Clear();


            var project = ObjectCache.Project.Get(projectId);
            if (project == null) return;

            var job = ObjectCache.Job.Get(jobId);
            if (job == null) return;

            var drawingTypes = project.DrawingTypes;
            // Without drawing types the plot settings cannot be resolved, so the method returns
            // before showing the form.
            if (drawingTypes == null) return;

            var form = new FormRevUpMultiple(project, job);
            if (AutoCADUtilities.ShowDialog(form) != DialogResult.OK) return;

            var drawingList = form.DrawingList;
            var revUpManager = form.RevUpManager;
            var purgeItems = form.PurgeItems;
            var deleteExistingMaterialLists = form.DeleteExistingMaterialLists;
            var scanForMaterialLists = form.ScanForMaterialLists;
            var reprocessAll = form.ReprocessAll;

            var formResult = new FormErrorsResult();
            var errors = formResult.Errors;

            var documentsToClose = new DocumentsToClose();
            var documentsToSave = new DocumentsToSave();

            var docMgr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
            foreach (var drawingInfo in drawingList)
            {
                if (!drawingInfo.Selected) continue;

                Drawing drawing = null;
                // Each step runs only if the previous one left e null. A drawing whose record
                // fails to load is never opened; its error is still recorded and the loop moves on
                // to the next drawing.
                var e = GetDrawing(drawingInfo.Id, out drawing);

                Document document = null;
                var createdNewDocument = false;
                string currentLayoutName = null;
                if (e == null) e = OpenDwg(docMgr, drawing, out document, out createdNewDocument, out currentLayoutName);
                if (e == null)
                {
                    // Uses the overload that resolves plot settings from drawingTypes and passes
                    // doNotSaveIfHasModelId as true.
                    e = RevUpTo(drawing, revUpManager, drawingTypes, purgeItems, deleteExistingMaterialLists, scanForMaterialLists, reprocessAll);
                    if (e == null) SetCurrentLayout(document, currentLayoutName);

                    // Model-linked drawings were not saved by RevUpTo, so their documents are
                    // queued for the save pass after the loop.
                    if (e == null && drawing.HasModelId) documentsToSave.Add(document);
                }

                // Called on success and failure alike. document is still null when GetDrawing or
                // OpenDwg failed.
                documentsToClose.TryCloseOrAddIfIsPaperSpace(document, createdNewDocument, drawing);

                if (e != null) errors.Add(e);
            }
            // The save pass runs before closing. It receives the shared errors list and the close
            // list.
            documentsToSave.TrySaveAll(errors, documentsToClose);
            documentsToClose.TryCloseAll();

            if (errors.Count > 0)
            {
                formResult.Text = "Rev Up Multiple Drawings Result";
                AutoCADUtilities.ShowDialog(formResult);
            }
        }

        /// <summary>
        /// Revs up the active drawing with the options chosen elsewhere and never reprocesses
        /// everything. With HasNewTag, the drawing id is added to DrawingIds before the work
        /// starts, so it is added even if the rev-up fails.
        /// </summary>
        internal static void TryRevUpTo(RevUpOption revUpOption)
        {
            var project = revUpOption.Project;
            if (project == null) return;

            var drawing = Drawing;
            if (drawing == null) return;

            if (revUpOption.HasNewTag) revUpOption.DrawingIds.Add(drawing.Id);

            try
            {
                var revUpManager = revUpOption.RevUpManager;
                var drawingTypes = project.DrawingTypes;
                Error eR = RevUpTo(drawing, revUpManager, drawingTypes, revUpOption.PurgeItems, revUpOption.DeleteExistingMaterialLists, revUpOption.ScanForMaterialLists, false);
                if (eR != null) ShowError(eR);
            }
            catch (Exception e)
            {
                // Catches exceptions thrown out of RevUpTo itself. Returned Error values are shown
                // by ShowError above.
                Dravidor.Windows.FormMessage.ShowError(e);
            }
        }

        /// <summary>
        /// Looks up the drawing type's plot settings only when at least one plot format is
        /// requested. It then delegates with a null alternativeCode and doNotSaveIfHasModelId set
        /// to true.
        /// </summary>
        private static Error RevUpTo(Drawing drawing, IRevUpManager revUpManager, DrawingTypes drawingTypes,
            bool purgeItems, bool deleteExistingMaterialLists, bool scanForMaterialLists, bool reprocessAll)
        {
            //Get plot settings
            PlotSetting defaultPlotSetting = null, dwfPlotSetting = null, pdfPlotSetting = null;
            if (revUpManager.PlotDefault || revUpManager.PlotPdf|| revUpManager.PlotDwf)
            {
                try
                {
                    // The lookup and all three property reads sit in one try, so any exception
                    // among them becomes a single plot-setting loading error and nothing is revved
                    // up.
                    var drawingType = drawingTypes.GetDrawingType(drawing.DrawingTypeId);

                    if (revUpManager.PlotDefault) defaultPlotSetting = drawingType.TryGetDefaultOrSitePlotSetting();
                    if (revUpManager.PlotPdf) pdfPlotSetting = drawingType.PdfPlotSetting;
                    if (revUpManager.PlotDwf) dwfPlotSetting = drawingType.DwfPlotSetting;
                }
                catch (Exception e)
                {
                    return new Error(e, StringsBiz.LoadingFailed, StringsCtb.PlotSetting);
                }
            }

            return RevUpTo(drawing, revUpManager, null, defaultPlotSetting, dwfPlotSetting, pdfPlotSetting, purgeItems, deleteExistingMaterialLists, scanForMaterialLists, reprocessAll, true);
        }

        /// <summary>
        /// The clone is taken before the form because the form edits drawing in place. Nothing
        /// happens if the dialog is cancelled or if neither Number nor CurrentName changed.
        /// </summary>
        public static void ReNumberDrawing()
        {
            var drawing = Drawing;
            if (drawing == null) return;
            var originalDrawing = drawing.Clone();

            var form = new FormDrawingReNumber(drawing);
            if (AutoCADUtilities.ShowDialog(form) != DialogResult.OK || (originalDrawing.Number == drawing.Number && originalDrawing.CurrentName == drawing.CurrentName)) return;

            Error e = ReNumberDrawing(originalDrawing, drawing);
            if (e != null) ShowError(e);
        }

        /// <summary>
        /// Order matters: record save, border refresh, DWG save, dwf/pdf moves, then deleting the
        /// old DWG. Each file step depends on the DWG save having succeeded.
        /// </summary>
        private static Error ReNumberDrawing(Drawing originalDrawing, Drawing modifiedDrawing)
        {
            //Save drawing
            Error e = SaveDrawing(ref modifiedDrawing);
            // A failed record save returns before any file on disk is touched.
            if (e != null) return e;

            //Get boolean to know if is needed to delete original dwg after save as
            var deleteOriginalDwg = false;

            //Refresh border
            if ((e = RefreshBorder(modifiedDrawing, null, null)) != null) return e;


            //Get original file names
            var originalDwgFileName = originalDrawing.DwgFileName;
            // Old paths come from the clone because modifiedDrawing already reports paths built
            // from the new number and name.
            var originalDwfFileName = originalDrawing.DwfFileName;
            var originalPdfFileName = originalDrawing.PdfFileName;

            //Save as modifiedDrawing
            if (!modifiedDrawing.HasModelId && originalDwgFileName != modifiedDrawing.DwgFileName)
            {
                // This branch runs only for an unlinked drawing whose DWG path changed. SaveAs
                // writes a copy at the new path, and the old file is deleted later only if that
                // save succeeded.
                e = SaveAs(HostApplicationServices.WorkingDatabase, modifiedDrawing);
                if (e != null)
                {
                    //Something happened  -->  undo!!   
                    modifiedDrawing.Number = originalDrawing.Number;
                    // Rollback puts the old number and name format back and saves the record again
                    // so it matches the DWG still under the old name. e stays non-null, so no
                    // dwf/pdf move or delete follows.
                    modifiedDrawing.NameFormat.Value = originalDrawing.NameFormat.Value;

                    Error e0;
                    if ((e0 = SaveDrawing(ref modifiedDrawing)) != null) Error.Append(ref e, e0);
                }
                else
                {
                    deleteOriginalDwg = true;
                }
            }
            else
            {
                // Used for model-linked drawings or an unchanged DWG path. Here the original DWG
                // is never deleted and a failed save is not rolled back.
                e = SaveAs(HostApplicationServices.WorkingDatabase, modifiedDrawing);
            }

            if (e == null)
            {
                //Rename dwf and pdf

                var modifiedDwfFileName = modifiedDrawing.DwfFileName;
                var modifiedPdfFileName = modifiedDrawing.PdfFileName;

                Error e0 = null;
                // Each move runs only if the old file exists. File.Move throws if the target
                // already exists, and RenameFile turns that into an Error. A failed move is
                // appended and does not stop the other move or the delete.
                if (File.Exists(originalDwfFileName) && (e0 = RenameFile(originalDrawing, originalDwfFileName, modifiedDwfFileName)) != null) Error.Append(ref e, e0);
                if (File.Exists(originalPdfFileName) && (e0 = RenameFile(originalDrawing, originalPdfFileName, modifiedPdfFileName)) != null) Error.Append(ref e, e0);

                //if save as has suceeded, delete original dwg
                if (deleteOriginalDwg)
                {
                    try
                    {
                        // A delete failure assigns a new Error to e instead of appending, so that
                        // error is the one returned.
                        File.Delete(originalDwgFileName);
                    }
                    catch (Exception e1)
                    {
                        e = new Error(originalDrawing.NumberAndPath, e1, StringsCta.RenameDwgDeleteOriginalFailed, modifiedDrawing.DwgFileName, originalDwgFileName);
                    }
                }
            }


            // Sent whether or not errors occurred, since the record was already saved at the
            // start.
            MessageObjectChanged.TrySendObjectChangedMessage(modifiedDrawing);
            return e;
        }

        /// <summary>
        /// Wraps File.Move. It returns null on success or an Error carrying the drawing's
        /// NumberAndPath and both file names.
        /// </summary>
        private static Error RenameFile(Drawing drawing, string oldFileName, string newFileName)
        {
            try
            {
                File.Move(oldFileName, newFileName);
            }
            catch (Exception e)
            {
                return new Error(drawing.NumberAndPath, e, StringsCta.FileRenameFailed, oldFileName, newFileName);
            }
            return null;
        }

        /// <summary>
        /// Batch renumber. Each selected drawing is loaded, opened, given the new number and name
        /// format from the form, validated and passed to ReNumberDrawing under a document lock.
        /// </summary>
        public static void ReNumberDrawings()
        {
            var projectId = ProjectId;
            var jobId = JobId;
            var jobInfo = CtUIHelper.SelectProjectAndJob(projectId, jobId);
            if (jobInfo == null) return;

            projectId = jobInfo.ProjectId;
            jobId = jobInfo.Id; //asume new job/project selected
            ObjectCache.Project.Clear();
            ObjectCache.Job.Clear();

            var job = ObjectCache.Job.Get(jobId);
            if (job == null) return;

            var project = ObjectCache.Project.Get(projectId);
            // The form edits Selected, NewNumber and the name format on the items of this same
            // list, so the loop below reads the user's choices from it.
            var drawingsToReNumber = DrawingsToReNumber.GetDrawingToReNumberEditableList(job);

            var form = new FormDrawingReNumberMultiple(job, drawingsToReNumber);
            if (AutoCADUtilities.ShowDialog(form) != DialogResult.OK) return;

            var formResult = new FormErrorsResult();
            var errors = formResult.Errors;

            var docMgr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
            var documentsToSave = new List<Document>();
            foreach (var drawingToReNumber in drawingsToReNumber)
            {
                if (!drawingToReNumber.Selected) continue;

                Drawing drawing = null;
                Document document = null;
                var createdNewDocument = false;
                string currentLayoutName = null;
                var e = GetDrawing(drawingToReNumber.Id, out drawing);
                if (e == null) e = OpenDwg(docMgr, drawing, out document, out createdNewDocument, out currentLayoutName);
                if (e == null)
                {
                    //Get original
                    var originalDrawing = drawing.Clone();

                    if (e == null)
                    {
                        //Update
                        drawing.Number = drawingToReNumber.NewNumber;
                        // The new values are applied before validation. If broken rules make the
                        // drawing unsavable, the error lists them and ReNumberDrawing is skipped.
                        drawing.NameFormat.Value = drawingToReNumber.DrawingNameFormat.Value;
                        if (!drawing.IsSavable) e = new Error(drawing.NumberAndPath, null, Dravidor.Business.Csla.StringsVal.ObjectInvalid, StringsScb.Drawing.ToLower(), drawing.BrokenRulesCollection.ToString());
                    }

                    try
                    {
                        // The catch covers both acquiring the lock and any exception from
                        // ReNumberDrawing, and reports either as a lock failure on this DWG.
                        using (new DocumentLocker())
                        {
                            if (e == null) e = ReNumberDrawing(originalDrawing, drawing);
                        }
                    }
                    catch (Exception e0)
                    {
                        e = new Error(originalDrawing.NumberAndPath, e0, StringsCta.DocumentLockFailed, drawingToReNumber.DwgFileName);
                    }
                }
                // The layout captured by OpenDwg is restored only on success.
                if (e == null) SetCurrentLayout(document, currentLayoutName);

                // Only documents this loop did not create are handled here. An unlinked drawing's
                // document is closed without saving because SaveAs already wrote the file; a
                // model-linked one is queued.
                if (document != null && !createdNewDocument)
                {
                    if (!drawing.HasModelId)
                    {
                        try
                        {
                            document.CloseAndDiscard();
                            document.Dispose();
                        }
                        catch (Exception e2)
                        {
                            // A close failure is dumped but not added to the errors shown to the
                            // user.
                            e2.Dump();
                        }
                    }
                    else documentsToSave.Add(document);
                }
                    
                if (e != null) errors.Add(e);
            }

            // The queued model-linked documents are closed and discarded, not saved. Failures are
            // ignored.
            foreach (var documentToSave in documentsToSave)
            {
                try
                {
                    documentToSave.CloseAndDiscard();
                    documentToSave.Dispose();
                }
                catch (Exception)
                {
                }
            }

            // The result dialog appears only when at least one drawing failed.
            if (errors.Count > 0)
            {
                formResult.Text = "Re-number Multiple Drawings Result";
                AutoCADUtilities.ShowDialog(formResult);
            }
        }
    }
}
