/*
 * Turns the plot commands into plots of one or many drawings. Each command resolves the drawing,
 * its project and the plot settings of its drawing type, makes the drawing's layout current, plots
 * through PlotDrawing, then puts back the layout that was current before. PlotDrawing runs
 * PlotLayout once per setting and gathers every failure into one Error instead of stopping at the
 * first, so a batch keeps going. PlotLayout plots whatever layout is current in the active
 * document, which is why callers switch layouts around it. The device, style sheet and paper
 * queries give the settings dialogs the validator's lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.PlottingServices;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.AutoCAD;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using AcPlotRotation = Autodesk.AutoCAD.DatabaseServices.PlotRotation;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// Plotting of drawings with the plot settings of their drawing type (the default or site
    /// setting, the DWF and the PDF setting) and with chosen custom settings. A setting's device,
    /// paper, style sheet, rotation and scale are applied to the drawing's layout, as SetPaperSize
    /// does; a DWF or PDF goes to the drawing's DWF or PDF file, any other plot to file to the
    /// drawing's plot file name with the device's extension.
    /// </summary>
    public partial class Manager
    {
        #region Commands

        public static void PlotDrawing()
        {
            // Asks only for the default or site setting; PlotCurrentDrawing returns null when
            // there is no current drawing or every plot worked.
            ShowError(PlotCurrentDrawing(true, false, false));
        }

        public static void PlotToDwf()
        {
            // Same path, asking only for the DWF setting.
            ShowError(PlotCurrentDrawing(false, true, false));
        }

        public static void PlotToPdf()
        {
            // Same path, asking only for the PDF setting.
            ShowError(PlotCurrentDrawing(false, false, true));
        }

        /// <summary>
        /// Batch plot of the selected drawings of a chosen job, with all errors shown together at
        /// the end.
        /// </summary>
        public static void PlotDrawings()
        {
            var jobInfo = CtUIHelper.SelectProjectAndJob(ProjectId, JobId);
            if (jobInfo == null)
                return;
            // Both caches are cleared before the lookups below, so Get does not hand back an entry
            // cached earlier.
            ObjectCache.Project.Clear();
            ObjectCache.Job.Clear();
            var project = ObjectCache.Project.Get(jobInfo.ProjectId);
            if (project == null)
                return;
            var job = ObjectCache.Job.Get(jobInfo.Id);
            if (job == null)
                return;
            var form = new FormPlotMultiple(job);
            if (AutoCADUtilities.ShowDialog(form) != DialogResult.OK)
                return;

            // Errors go into the result form's own list and are shown once the loop has ended, so
            // one failing drawing does not stop the others.
            var formErrorsResult = new FormErrorsResult();
            var errors = formErrorsResult.Errors;
            var docsToClose = new DocumentsToClose();
            var drawingTypes = project.DrawingTypes;
            var docManager = Application.DocumentManager;
            var customPlotSettingList = form.CustomPlotSettingList;
            // Each selected drawing goes through load, open, settings and plot; a step runs only
            // when the step before it gave no error.
            foreach (var drawingInfo in form.DrawingList)
            {
                if (!drawingInfo.Selected)
                    continue;
                // Declared outside the steps because the close call after them needs drawing, doc
                // and isDocumentAlreadyOpen even when a step failed and left them null or false.
                Drawing drawing = null;
                Document doc = null;
                var isDocumentAlreadyOpen = false;
                string currentLayoutName = null;
                var error = GetDrawing(drawingInfo.Id, out drawing);
                if (error == null)
                    error = OpenDwg(docManager, drawing, out doc, out isDocumentAlreadyOpen, out currentLayoutName);
                if (error == null)
                {
                    PlotSetting defaultPlotSetting = null, dwfPlotSetting = null, pdfPlotSetting = null;
                    // The form's three check boxes choose which of the type's settings are
                    // fetched; unticked ones stay null and PlotDrawing skips them.
                    error = GetPlotSettings(drawing, drawingTypes, form.PlotDefault, form.PlotDwf, form.PlotPdf,
                        out defaultPlotSetting, out dwfPlotSetting, out pdfPlotSetting);
                    if (error == null)
                        error = PlotDrawing(drawing, defaultPlotSetting, dwfPlotSetting, pdfPlotSetting, customPlotSettingList, null);
                    // OpenDwg reported the layout that was current; it is put back whether or not
                    // the plot failed.
                    SetCurrentLayout(doc, currentLayoutName);
                }
                // Runs for every selected drawing, failed or not, passing along whether the
                // document was open before this command; TryCloseAll after the loop deals with
                // whatever was added here.
                docsToClose.TryCloseOrAddIfIsPaperSpace(doc, isDocumentAlreadyOpen, drawing);
                if (error != null)
                    errors.Add(error);
            }
            docsToClose.TryCloseAll();
            // The result dialog appears only when at least one drawing failed.
            if (errors.Count > 0)
            {
                formErrorsResult.Text = "Plot Multiple Drawings Result";
                AutoCADUtilities.ShowDialog(formErrorsResult);
            }
        }

        /// <summary>
        /// Each flag asks for one of the type's settings; each of the three commands passes exactly
        /// one of them as true.
        /// </summary>
        private static Error PlotCurrentDrawing(bool plotDefault, bool plotDwf, bool plotPdf)
        {
            var drawing = Drawing;
            // No current drawing means nothing is plotted and no error is returned.
            if (drawing == null)
                return null;
            Project project;
            var error = GetProject(drawing, out project);
            if (error != null)
                return error;
            PlotSetting defaultPlotSetting, dwfPlotSetting, pdfPlotSetting;
            error = GetPlotSettings(drawing, project.DrawingTypes, plotDefault, plotDwf, plotPdf,
                out defaultPlotSetting, out dwfPlotSetting, out pdfPlotSetting);
            if (error != null)
                return error;
            var document = Application.DocumentManager.MdiActiveDocument;
            // Read before the switch to the drawing's layout, so that layout can be restored
            // afterwards even when the switch or the plot fails.
            string currentLayoutName = AutoCADUtilities.CurrentPaperSpaceLayoutName;
            // PlotLayout plots the current layout, so the drawing's layout must be made current
            // first; if that fails, nothing is plotted.
            error = SetCurrentLayout(document, drawing);
            if (error == null)
                error = PlotDrawing(drawing, defaultPlotSetting, dwfPlotSetting, pdfPlotSetting, null, null);
            SetCurrentLayout(document, currentLayoutName);
            return error;
        }

        #endregion

        #region Plot settings

        /// <summary>
        /// The plot settings of the drawing's type that are asked for; a drawing without a type
        /// has none.
        /// </summary>
        private static Error GetPlotSettings(Drawing drawing, DrawingTypes drawingTypes, bool plotDefault, bool plotDwf, bool plotPdf,
            out PlotSetting defaultPlotSetting, out PlotSetting dwfPlotSetting, out PlotSetting pdfPlotSetting)
        {
            defaultPlotSetting = dwfPlotSetting = pdfPlotSetting = null;
            // A drawing with no type gets three null settings and no error, so PlotDrawing then
            // plots nothing.
            if (drawing.DrawingTypeId.IsEmpty())
                return null;
            try
            {
                // A type id that is not among the project's types is also treated as nothing to
                // plot, not as an error.
                var drawingType = drawingTypes.GetDrawingType(drawing.DrawingTypeId);
                if (drawingType == null)
                    return null;
                if (plotDefault)
                    defaultPlotSetting = drawingType.TryGetDefaultOrSitePlotSetting();
                if (plotDwf)
                    dwfPlotSetting = drawingType.DwfPlotSetting;
                if (plotPdf)
                    pdfPlotSetting = drawingType.PdfPlotSetting;
            }
            catch (Exception e)
            {
                // Settings read before the exception stay in the out parameters, but callers see
                // the error and plot none of them.
                return new Error(drawing.NumberAndPath, e, StringsBiz.LoadingFailed, StringsCtb.PlotSetting);
            }
            return null;
        }

        public static List<string> GetDeviceNames()
        {
            // The validator's device list is copied into a plain List for the caller.
            var validator = PlotSettingsValidator.Current;
            var list = new List<string>();
            foreach (string deviceName in validator.GetPlotDeviceList())
                list.Add(deviceName);
            return list;
        }

        public static List<string> GetStyleSheets()
        {
            var list = new List<string>();
            foreach (string styleSheet in PlotSettingsValidator.Current.GetPlotStyleSheetList())
                list.Add(styleSheet);
            return list;
        }

        /// <summary>
        /// The device's papers: the canonical name (what a plot setting stores) with the name the
        /// user reads. firstMedia is the first canonical name, or empty when the device has none.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetMediaNames(string deviceName, out string firstMedia)
        {
            var validator = PlotSettingsValidator.Current;
            // A throwaway PlotSettings gives the validator a device to query; it is disposed once
            // the list is built.
            using (var plotSettings = new PlotSettings(false))
            {
                validator.SetPlotConfigurationName(plotSettings, deviceName, null);
                // RefreshLists after choosing the device makes the media list below belong to that
                // device.
                validator.RefreshLists(plotSettings);
                var medias = new List<KeyValuePair<string, string>>();
                foreach (string canonicalName in validator.GetCanonicalMediaNameList(plotSettings))
                    medias.Add(new KeyValuePair<string, string>(canonicalName, validator.GetLocaleMediaName(plotSettings, canonicalName)));
                // With media [A, B], firstMedia becomes A; with none it becomes string.Empty.
                firstMedia = medias.Count > 0 ? medias[0].Key : string.Empty;
                return medias;
            }
        }

        /// <summary>
        /// True when the paper is higher than it is wide.
        /// </summary>
        public static bool IsMediaTall(string deviceName, string mediaName)
        {
            var validator = PlotSettingsValidator.Current;
            using (var plotSettings = new PlotSettings(false))
            {
                validator.SetPlotConfigurationName(plotSettings, deviceName, mediaName);
                // Read after the device and paper are set: a paper 210 wide and 297 high gives Y
                // 297 > X 210, so true; a square paper gives false.
                var size = plotSettings.PlotPaperSize;
                return size.Y > size.X;
            }
        }

        #endregion

        #region Plot

        /// <summary>
        /// Plots the drawing's current layout with each setting given (and each selected custom
        /// setting). Every plot is tried; the errors are appended to the error passed in.
        /// </summary>
        private static Error PlotDrawing(Drawing drawing, PlotSetting defaultPlotSetting, PlotSetting dwfPlotSetting, PlotSetting pdfPlotSetting,
            PlotSettingList customPlotSettingList, Error error)
        {
            // Fixed order of default, DWF, PDF; DWF and PDF always go to the drawing's own DWF and
            // PDF files, while the default's file is worked out from its device.
            if (defaultPlotSetting != null)
                Error.Append(ref error, PlotLayout(drawing, defaultPlotSetting, GetPlotFileName(drawing, defaultPlotSetting)));
            if (dwfPlotSetting != null)
                Error.Append(ref error, PlotLayout(drawing, dwfPlotSetting, drawing.DwfFileName));
            if (pdfPlotSetting != null)
                Error.Append(ref error, PlotLayout(drawing, pdfPlotSetting, drawing.PdfFileName));
            if (customPlotSettingList != null)
            {
                foreach (PlotSettingInfo plotSettingInfo in customPlotSettingList)
                {
                    // Unticked custom settings are skipped; each ticked one is loaded by id again
                    // for every drawing.
                    if (!plotSettingInfo.Selected)
                        continue;
                    PlotSetting plotSetting;
                    try
                    {
                        plotSetting = PlotSetting.GetPlotSetting(plotSettingInfo.Id);
                    }
                    catch (Exception e)
                    {
                        Error.Append(ref error, new Error(drawing.NumberAndPath, e, StringsBiz.LoadingFailed, StringsCtb.PlotSetting));
                        // A setting that fails to load is recorded and the loop moves on, so the
                        // other custom plots still run.
                        continue;
                    }
                    Error.Append(ref error, PlotLayout(drawing, plotSetting, GetPlotFileName(drawing, plotSetting)));
                }
            }
            return error;
        }

        /// <summary>
        /// The file a plot setting plots to, or null when it plots to its device.
        /// </summary>
        private static string GetPlotFileName(Drawing drawing, PlotSetting plotSetting)
        {
            // These four devices always plot to a file, whatever PlotToFile says; JPG and PNG
            // reuse the plot file name, so A-101.plt becomes A-101.jpg or A-101.png.
            switch (plotSetting.Device)
            {
                case PDF_PC3:
                    return drawing.PdfFileName;
                case DWF_PC3:
                    return drawing.DwfFileName;
                case JPG_PC3:
                    return Path.ChangeExtension(drawing.PlotFileName, ".jpg");
                case PNG_PC3:
                    return Path.ChangeExtension(drawing.PlotFileName, ".png");
            }
            // Any other device plots to the device itself unless the setting asks for a file; null
            // makes PlotLayout plot to the device.
            if (!plotSetting.PlotToFile)
                return null;
            // The device's configuration supplies its default file extension, which is joined with
            // a dot onto the plot file name.
            using (PlotConfig plotConfig = PlotConfigManager.SetCurrentConfig(plotSetting.Device))
                return Path.ChangeExtension(drawing.PlotFileName, "." + plotConfig.DefaultFileExtension);
        }

        /// <summary>
        /// Plots the current layout of the active document in the foreground (BACKGROUNDPLOT is
        /// off while it plots) with the setting's device, paper, style sheet, rotation and scale,
        /// to the file when one is given. A setting with no device ("None") plots nothing.
        /// </summary>
        private static Error PlotLayout(Drawing drawing, PlotSetting plotSetting, string fileName)
        {
            // An empty device or NONE counts as done, not as failed: no error is returned.
            if (string.IsNullOrEmpty(plotSetting.Device) || plotSetting.Device == NONE)
                return null;
            bool plotToFile = !string.IsNullOrEmpty(fileName);
            // Only one plot may run at a time; a plot already in progress gives an error before
            // anything is changed, worded by whether a file was wanted.
            if (PlotFactory.ProcessPlotState != ProcessPlotState.NotPlotting)
                return new Error(drawing.NumberAndPath, null, plotToFile ? StringsCta.PlotBusyErrorFile : StringsCta.PlotBusyErrorDevice);
            var validator = PlotSettingsValidator.Current;
            // A named style sheet missing from the installed list is reported before anything is
            // changed; an empty one leaves the layout's own.
            if (!string.IsNullOrEmpty(plotSetting.StyleSheet) && !validator.GetPlotStyleSheetList().Contains(plotSetting.StyleSheet))
                return new Error(drawing.NumberAndPath, null, StringsCta.StyleSheetNotFound + ": " + plotSetting.StyleSheet);

            object backgroundPlot;
            try
            {
                // The old value is saved so finally can restore it; with 0 the plot finishes, file
                // written, before this method returns and the next plot starts.
                backgroundPlot = Application.GetSystemVariable(BACKGROUND_PLOT);
                Application.SetSystemVariable(BACKGROUND_PLOT, (short)0);
            }
            catch (Exception e)
            {
                return new Error(drawing.NumberAndPath, e, StringsCta.SetBackgroundPlotFailed);
            }

            var document = Application.DocumentManager.MdiActiveDocument;
            var database = document.Database;
            try
            {
                // The target folder is created first; CreateDirectory does nothing when the folder
                // already exists.
                if (plotToFile)
                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                // The lock and the transaction are held until the plot engine has finished with
                // the layout.
                using (new DocumentLocker())
                using (var transaction = database.TransactionManager.StartTransaction())
                {
                    var layoutManager = LayoutManager.Current;
                    string layoutName = layoutManager.CurrentLayout;
                    var layout = (Layout)transaction.GetObject(layoutManager.GetLayoutId(layoutName), OpenMode.ForRead);

                    // A copy of the layout's page setup carries its other values; these changes
                    // only override this plot, and the layout itself is opened for read and left
                    // unchanged.
                    var plotSettings = new PlotSettings(layout.ModelType);
                    plotSettings.CopyFrom(layout);
                    validator.SetPlotConfigurationName(plotSettings, plotSetting.Device, plotSetting.PaperSize);
                    if (!string.IsNullOrEmpty(plotSetting.StyleSheet))
                        validator.SetCurrentStyleSheet(plotSettings, plotSetting.StyleSheet);
                    // Extents, standard scale and centring are fixed for every setting; only the
                    // scale type and rotation come from the setting, cast from its stored numbers.
                    validator.SetPlotType(plotSettings, PlotType.Extents);
                    validator.SetUseStandardScale(plotSettings, true);
                    validator.SetStdScaleType(plotSettings, (StdScaleType)plotSetting.ScaleType);
                    validator.SetPlotCentered(plotSettings, true);
                    validator.SetPlotRotation(plotSettings, (AcPlotRotation)plotSetting.Rotation);

                    var plotInfo = new PlotInfo();
                    plotInfo.Layout = layout.ObjectId;
                    plotInfo.OverrideSettings = plotSettings;
                    var plotInfoValidator = new PlotInfoValidator();
                    // The override settings are validated before the engine gets plotInfo;
                    // MatchEnabled lets the validator choose a matching paper when the requested
                    // one is not available exactly.
                    plotInfoValidator.MediaMatchingPolicy = MatchingPolicy.MatchEnabled;
                    plotInfoValidator.Validate(plotInfo);

                    // The engine calls must nest: plot, document, page, graphics, then end page,
                    // document and plot; the progress dialog is told of each stage around them,
                    // set up for one sheet, hence 1 of 1.
                    using (PlotEngine plotEngine = PlotFactory.CreatePublishEngine())
                    using (var progress = new PlotProgressDialog(false, 1, true))
                    {
                        progress.set_PlotMsgString(PlotMessageIndex.DialogTitle, StringsCta.PlotCustomProgress);
                        progress.set_PlotMsgString(PlotMessageIndex.CancelJobButtonMessage, StringsCta.PlotCancelJob);
                        progress.set_PlotMsgString(PlotMessageIndex.CancelSheetButtonMessage, StringsCta.PlotCancelSheet);
                        progress.set_PlotMsgString(PlotMessageIndex.SheetSetProgressCaption, string.Format(StringsCta.PlotSheetSetProgress, 1, 1, layoutName));
                        progress.set_PlotMsgString(PlotMessageIndex.SheetProgressCaption, string.Format(StringsCta.PlotSheetProgress, layoutName));
                        progress.LowerPlotProgressRange = 0;
                        progress.UpperPlotProgressRange = 100;
                        progress.PlotProgressPos = 0;
                        progress.OnBeginPlot();
                        progress.IsVisible = true;
                        plotEngine.BeginPlot(progress, null);
                        // plotToFile and fileName choose between file and device; when plotting to
                        // the device, fileName is null or empty.
                        plotEngine.BeginDocument(plotInfo, document.Name, null, 1, plotToFile, fileName);
                        progress.OnBeginSheet();
                        progress.LowerSheetProgressRange = 0;
                        progress.UpperSheetProgressRange = 100;
                        progress.SheetProgressPos = 0;
                        using (var pageInfo = new PlotPageInfo())
                            plotEngine.BeginPage(pageInfo, plotInfo, true, null);
                        plotEngine.BeginGenerateGraphics(null);
                        plotEngine.EndGenerateGraphics(null);
                        plotEngine.EndPage(null);
                        progress.SheetProgressPos = 100;
                        progress.OnEndSheet();
                        plotEngine.EndDocument(null);
                        progress.PlotProgressPos = 100;
                        progress.OnEndPlot();
                        plotEngine.EndPlot(null);
                    }
                    // Committed only after EndPlot; an exception skips the commit and the
                    // transaction is disposed without it.
                    transaction.Commit();
                }
            }
            catch (Exception e)
            {
                // Any failure, from creating the folder to ending the plot, becomes one error
                // naming the drawing.
                return new Error(drawing.NumberAndPath, e, plotToFile ? StringsCta.PlotFailedFile : StringsCta.PlotFailedDevice);
            }
            finally
            {
                try
                {
                    // Runs whether or not the plot worked; a failure to restore is passed to Dump
                    // and not returned, so it cannot replace the plot's result.
                    Application.SetSystemVariable(BACKGROUND_PLOT, backgroundPlot);
                }
                catch (Exception e)
                {
                    e.Dump();
                }
            }
            return null;
        }

        #endregion
    }
}
