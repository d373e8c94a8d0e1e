// Stand-in for AutoCAD: Autodesk.AutoCAD.PlottingServices. The stand-in's plot engine records what it
// receives (layout, device, medium, style table, file) in PlotEngine.Jobs and on the command line, and
// writes the plot file: a one-page PDF for .pdf, a text sheet for other files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.PlottingServices
{
    public enum ProcessPlotState { NotPlotting = 0, ForegroundPlotting = 1, BackgroundPlotting = 2 }
    public enum MatchingPolicy { MatchDisabled = 0, MatchEnabled = 1, MatchEnabledCustom = 2, MatchEnabledTmpCustom = 3 }
    public enum PlotToFileCapability { NoPlotToFile = 0, PlotToFileAllowed = 1, MustPlotToFile = 2 }

    /// <summary>One plotted sheet as the engine received it.</summary>
    public sealed class PlotJob
    {
        public string DocumentName { get; internal set; }
        public string LayoutName { get; internal set; }
        public string Device { get; internal set; }
        public string CanonicalMediaName { get; internal set; }
        public string StyleSheet { get; internal set; }
        public PlotRotation Rotation { get; internal set; }
        public PlotType PlotType { get; internal set; }
        public string FileName { get; internal set; }
        public bool PlotToFile { get; internal set; }
        public int Copies { get; internal set; }
        public override string ToString() =>
            $"layout={LayoutName}; device={Device}; media={CanonicalMediaName}; styles={StyleSheet}; rotation={Rotation}; type={PlotType}; file={FileName}";
    }

    public class PlotInfo : IDisposable
    {
        public ObjectId Layout { get; set; }
        public PlotSettings OverrideSettings { get; set; }
        public PlotSettings ValidatedSettings { get; internal set; }
        public bool IsValidated { get; internal set; }
        public PlotConfig DeviceOverride { get; set; }
        public void Dispose() { }
    }

    public class PlotInfoValidator : IDisposable
    {
        public MatchingPolicy MediaMatchingPolicy { get; set; }

        /// <summary>Checks the layout and the settings' device and medium; the result is the settings plotted.</summary>
        public void Validate(PlotInfo info)
        {
            if (info.Layout.IsNull)
                throw new Runtime.Exception(ErrorStatus.InvalidPlotInfo, "The plot info names no layout.");
            var layout = (Layout)info.Layout.Database.Get(info.Layout._handle);
            var settings = info.OverrideSettings ?? layout;
            var devices = PlotSettingsValidator.Current.GetPlotDeviceList();
            if (!devices.Contains(settings.PlotConfigurationName))
                throw new Runtime.Exception(ErrorStatus.DeviceNotFound, settings.PlotConfigurationName);
            // MediaMatchingPolicy is never read in this stub, so a medium the device does not list
            // always throws MediaNotFound. AutoCAD's validator can instead match it to a close
            // medium when matching is enabled.
            if (!PlotSettingsValidator.Current.GetCanonicalMediaNameList(settings).Contains(settings.CanonicalMediaName))
                throw new Runtime.Exception(ErrorStatus.MediaNotFound, settings.CanonicalMediaName);
            info.ValidatedSettings = settings;
            info.IsValidated = true;
        }

        public void Dispose() { }
    }

    public class PlotPageInfo : IDisposable
    {
        public int EntityCount { get; internal set; }
        public void Dispose() { }
    }

    public class PlotProgressDialog : IDisposable
    {
        public PlotProgressDialog(bool isPreview, int numberOfSheets, bool showCancelSheetButton) { NumberOfSheets = numberOfSheets; }
        public int NumberOfSheets { get; }
        /// <summary>
        /// Always false in this stub, so no plot is ever cancelled. AutoCAD reports true once the
        /// user cancels the plot in the dialog; IsSheetCancelled below does the same for a sheet.
        /// </summary>
        public bool IsPlotCancelled => false;
        public bool IsSheetCancelled => false;
        public int LowerPlotProgressRange { get; set; }
        public int UpperPlotProgressRange { get; set; }
        public int PlotProgressPos { get; set; }
        public int LowerSheetProgressRange { get; set; }
        public int UpperSheetProgressRange { get; set; }
        public int SheetProgressPos { get; set; }
        public bool IsVisible { get; set; }
        private readonly Dictionary<PlotMessageIndex, string> _messages = new Dictionary<PlotMessageIndex, string>();
        public string get_PlotMsgString(PlotMessageIndex index) => _messages.TryGetValue(index, out var s) ? s : "";
        public void set_PlotMsgString(PlotMessageIndex index, string value) => _messages[index] = value;
        public void OnBeginPlot() { }
        public void OnEndPlot() { }
        public void OnBeginSheet() { }
        public void OnEndSheet() { }
        public void Dispose() { }
    }

    public enum PlotMessageIndex
    {
        DialogTitle = 0,
        CancelJobButtonMessage = 1,
        CancelSheetButtonMessage = 2,
        SheetSetProgressCaption = 3,
        SheetProgressCaption = 4,
        Status = 5,
    }

    public class PlotConfig : IDisposable
    {
        internal PlotConfig(string deviceName) { DeviceName = deviceName; }
        public string DeviceName { get; }
        /// <summary>
        /// In this stub this is only the device name. AutoCAD gives the full path of the device's
        /// configuration file.
        /// </summary>
        public string FullPath => DeviceName;
        /// <summary>
        /// This stub guesses from the device name: any name containing PDF or DWF counts as
        /// plot-to-file. AutoCAD reads this from the device's configuration.
        /// </summary>
        public bool IsPlotToFile => DeviceName.IndexOf("PDF", StringComparison.OrdinalIgnoreCase) >= 0 || DeviceName.IndexOf("DWF", StringComparison.OrdinalIgnoreCase) >= 0;
        public PlotToFileCapability PlotToFileCapability => IsPlotToFile ? PlotToFileCapability.MustPlotToFile : PlotToFileCapability.PlotToFileAllowed;
        public string DefaultFileExtension => DeviceName.IndexOf("PDF", StringComparison.OrdinalIgnoreCase) >= 0 ? "pdf" : DeviceName.IndexOf("DWF", StringComparison.OrdinalIgnoreCase) >= 0 ? "dwf" : "plt";
        public void Dispose() { }
    }

    public static class PlotConfigManager
    {
        public static PlotConfig CurrentConfig { get; private set; }
        public static PlotConfig SetCurrentConfig(string deviceName) => CurrentConfig = new PlotConfig(deviceName);
    }

    public static class PlotFactory
    {
        public static ProcessPlotState ProcessPlotState { get; internal set; }
        public static PlotEngine CreatePublishEngine() => new PlotEngine(false);
        /// <summary>
        /// The flags are ignored in this stub. AutoCAD uses them to choose which buttons the
        /// preview window shows.
        /// </summary>
        public static PlotEngine CreatePreviewEngine(int flags) => new PlotEngine(true);
    }

    public enum PreviewEndPlotStatus { Normal = 0, Plot = 1, Cancel = 2, Next = 3, Previous = 4 }

    public class PreviewEndPlotInfo
    {
        public PreviewEndPlotStatus Status { get; set; }
    }

    public class PlotEngine : IDisposable
    {
        private readonly bool _preview;
        private PlotInfo _document;
        private string _documentName, _fileName;
        private bool _toFile;
        private int _copies;
        private readonly List<PlotInfo> _pages = new List<PlotInfo>();
        private bool _started;

        /// <summary>All sheets plotted in this process, in order.</summary>
        public static List<PlotJob> Jobs { get; } = new List<PlotJob>();

        internal PlotEngine(bool preview) { _preview = preview; }

        public bool IsBackgroundPackaging => false;

        public void BeginPlot(PlotProgressDialog dialog, object parameters)
        {
            if (_started)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "ePlotAlreadyStarted");
            _started = true;
            PlotFactory.ProcessPlotState = ProcessPlotState.ForegroundPlotting;
        }

        public void BeginDocument(PlotInfo plotInfo, string documentName, object parameters, int copies, bool plotToFile, string fileName)
        {
            _document = plotInfo;
            _documentName = documentName;
            _copies = copies;
            _toFile = plotToFile;
            _fileName = fileName;
            _pages.Clear();
        }

        public void BeginPage(PlotPageInfo pageInfo, PlotInfo plotInfo, bool lastPage, object parameters)
        {
            if (!plotInfo.IsValidated)
                throw new Runtime.Exception(ErrorStatus.InvalidPlotInfo, "Validate the plot info before plotting.");
            _pages.Add(plotInfo);
        }

        /// <summary>
        /// Empty in this stub, so nothing is drawn. In AutoCAD, the page's entities are sent to the
        /// device between BeginGenerateGraphics and EndGenerateGraphics.
        /// </summary>
        public void BeginGenerateGraphics(object parameters) { }
        public void EndGenerateGraphics(object parameters) { }
        public void EndPage(object parameters) { }

        public void EndDocument(object parameters)
        {
            var sheets = new List<PlotJob>();
            foreach (var page in _pages)
            {
                var layout = (Layout)page.Layout.Database.Get(page.Layout._handle);
                var s = page.ValidatedSettings ?? layout;
                var job = new PlotJob
                {
                    DocumentName = _documentName, LayoutName = layout.LayoutName, Device = s.PlotConfigurationName,
                    CanonicalMediaName = s.CanonicalMediaName, StyleSheet = s.CurrentStyleSheet, Rotation = s.PlotRotation,
                    PlotType = s.PlotType, FileName = _toFile ? _fileName : null, PlotToFile = _toFile, Copies = _copies,
                };
                sheets.Add(job);
                Jobs.Add(job);
                AcadStandIn.Host.Write(Environment.NewLine + "[plot] " + job + Environment.NewLine);
            }
            if (_toFile && !string.IsNullOrEmpty(_fileName) && !_preview)
                WriteFile(_fileName, sheets);
        }

        public void EndPlot(object parameters)
        {
            _started = false;
            PlotFactory.ProcessPlotState = ProcessPlotState.NotPlotting;
        }

        public void Dispose()
        {
            _started = false;
            PlotFactory.ProcessPlotState = ProcessPlotState.NotPlotting;
        }

        private static void WriteFile(string fileName, List<PlotJob> sheets)
        {
            var lines = new List<string> { "Plotted by the AutoCAD stand-in" };
            foreach (var s in sheets)
            {
                lines.Add("Drawing: " + s.DocumentName);
                lines.Add("Layout: " + s.LayoutName);
                lines.Add("Device: " + s.Device);
                lines.Add("Media: " + s.CanonicalMediaName);
                lines.Add("Plot styles: " + s.StyleSheet);
            }
            if (fileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                File.WriteAllBytes(fileName, MinimalPdf(lines));
            else
                File.WriteAllLines(fileName, lines);
        }

        /// <summary>A one-page PDF that prints the lines.</summary>
        private static byte[] MinimalPdf(List<string> lines)
        {
            string Esc(string s) => s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            var content = new StringBuilder("BT /F1 12 Tf 50 800 Td 14 TL\n");
            foreach (var l in lines)
                content.Append("(").Append(Esc(l)).Append(") Tj T*\n");
            content.Append("ET");
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + Encoding.ASCII.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            };
            var sb = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(Encoding.ASCII.GetByteCount(sb.ToString()));
                sb.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = Encoding.ASCII.GetByteCount(sb.ToString());
            sb.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var o in offsets)
                sb.Append(o.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            sb.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(sb.ToString());
        }
    }
}
