// Stand-in for AutoCAD: plot settings, layouts, the layout manager, viewports and the plot settings
// validator. The stand-in host has a fixed set of plot devices, media and plot style tables (listed in
// PlotDevices below).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum PlotType { Display = 0, Extents = 1, Limits = 2, View = 3, Window = 4, Layout = 5 }
    public enum PlotRotation { Degrees000 = 0, Degrees090 = 1, Degrees180 = 2, Degrees270 = 3 }
    public enum PlotPaperUnit { Inches = 0, Millimeters = 1, Pixels = 2 }

    /// <summary>Standard plot scales; the value numbers are the ones stored with a layout.</summary>
    public enum StdScaleType
    {
        ScaleToFit = 0,
        StdScale1To1 = 16,
        StdScale1To2 = 17,
        StdScale1To4 = 18,
        StdScale1To5 = 19,
        StdScale1To8 = 20,
        StdScale1To10 = 21,
        StdScale1To16 = 22,
        StdScale1To20 = 23,
        StdScale1To30 = 24,
        StdScale1To40 = 25,
        StdScale1To50 = 26,
        StdScale1To100 = 27,
        StdScale2To1 = 28,
        StdScale4To1 = 29,
        StdScale8To1 = 30,
        StdScale10To1 = 31,
        StdScale100To1 = 32,
        StdScale1000To1 = 33,
    }

    public struct CustomScale
    {
        public CustomScale(double numerator, double denominator) { Numerator = numerator; Denominator = denominator; }
        public double Numerator { get; }
        public double Denominator { get; }
        public double Scale => Denominator == 0 ? 0 : Numerator / Denominator;
    }

    /// <summary>The devices, media and plot style tables of the stand-in host.</summary>
    internal static class PlotDevices
    {
        public const string None = "None";
        public static readonly string[] Devices = { None, "DWG To PDF.pc3", "DWF6 ePlot.pc3", "AutoCAD PDF (General Documentation).pc3" };
        public static readonly string[] StyleSheets = { "acad.ctb", "monochrome.ctb", "Grayscale.ctb", "Screening 50%.ctb", "acad.stb", "monochrome.stb" };

        private static readonly (string name, double w, double h)[] Sheets =
        {
            ("A0", 841, 1189), ("A1", 594, 841), ("A2", 420, 594), ("A3", 297, 420), ("A4", 210, 297),
        };

        public static string[] Media(string device)
        {
            if (string.Equals(device, None, StringComparison.OrdinalIgnoreCase))
                return new[] { "none_user_media" };
            var list = new List<string>();
            foreach (var s in Sheets)
            {
                list.Add(Name(s.name, s.h, s.w));
                list.Add(Name(s.name, s.w, s.h));
            }
            list.Add("ANSI_full_bleed_A_(8.50_x_11.00_Inches)");
            list.Add("ANSI_full_bleed_A_(11.00_x_8.50_Inches)");
            list.Add("ANSI_full_bleed_B_(11.00_x_17.00_Inches)");
            list.Add("ANSI_full_bleed_B_(17.00_x_11.00_Inches)");
            return list.ToArray();
        }

        private static string Name(string sheet, double w, double h) =>
            string.Format(CultureInfo.InvariantCulture, "ISO_full_bleed_{0}_({1:0.00}_x_{2:0.00}_MM)", sheet, w, h);

        /// <summary>Paper width and height in millimetres, read from the media name.</summary>
        public static Point2d Size(string media)
        {
            var m = Regex.Match(media ?? "", @"\(([0-9.]+)_x_([0-9.]+)_(MM|Inches)\)");
            if (!m.Success)
                return new Point2d(0, 0);
            double w = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            double h = double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
            return m.Groups[3].Value == "Inches" ? new Point2d(w * 25.4, h * 25.4) : new Point2d(w, h);
        }
    }

    public class PlotSettings : DBObject
    {
        internal string _plotSettingsName = "";
        internal string _device = PlotDevices.None, _media = "none_user_media", _styleSheet = "", _viewName = "";
        internal PlotType _plotType = PlotType.Layout;
        internal PlotRotation _rotation;
        internal bool _useStandardScale = true, _centered, _modelType;
        internal StdScaleType _stdScaleType = StdScaleType.StdScale1To1;
        internal double _customNumerator = 1, _customDenominator = 1;
        internal Point2d _plotOrigin;
        internal PlotPaperUnit _units = PlotPaperUnit.Millimeters;
        internal Point2d _windowMin, _windowMax;
        internal bool _showPlotStyles, _plotPlotStyles = true, _printLineweights = true, _scaleLineweights, _plotHidden, _plotViewportBorders, _drawViewportsFirst = true, _plotTransparency;

        public PlotSettings(bool modelType) { _modelType = modelType; InitDefaultPlotSettings(modelType); }

        internal void InitDefaultPlotSettings(bool model)
        {
            _modelType = model;
            _plotType = model ? PlotType.Extents : PlotType.Layout;
            _stdScaleType = model ? StdScaleType.ScaleToFit : StdScaleType.StdScale1To1;
        }

        public string PlotSettingsName { get => _plotSettingsName; set { AssertWriteEnabled(); _plotSettingsName = value; } }
        public string PlotConfigurationName => _device;
        public string CanonicalMediaName => _media;
        public string CurrentStyleSheet => _styleSheet;
        public string PlotViewName => _viewName;
        public PlotType PlotType => _plotType;
        public PlotRotation PlotRotation => _rotation;
        public bool UseStandardScale => _useStandardScale;
        public StdScaleType StdScaleType => _stdScaleType;
        public bool PlotCentered => _centered;
        public bool ModelType => _modelType;
        public Point2d PlotOrigin => _plotOrigin;
        public PlotPaperUnit PlotPaperUnits => _units;
        public Extents2d PlotWindowArea => new Extents2d(_windowMin, _windowMax);
        public CustomScale CustomPrintScale => new CustomScale(_customNumerator, _customDenominator);
        /// <summary>The standard scale as a factor (1:2 is 0.5); 0 when scaled to fit.</summary>
        public double StdScale => ScaleOf(_stdScaleType);
        /// <summary>
        /// The size is read from the numbers in the media name by PlotDevices.Size, so a medium
        /// without them, such as the None device's none_user_media, gives 0 by 0; AutoCAD takes the
        /// paper size from the device.
        /// </summary>
        public Point2d PlotPaperSize => PlotDevices.Size(_media);
        /// <summary>
        /// Always zero in this stub; AutoCAD reports the unprintable margins of the chosen device
        /// and medium.
        /// </summary>
        public Extents2d PlotPaperMargins => new Extents2d(0, 0, 0, 0);

        public bool ShowPlotStyles { get => _showPlotStyles; set { AssertWriteEnabled(); _showPlotStyles = value; } }
        public bool PlotPlotStyles { get => _plotPlotStyles; set { AssertWriteEnabled(); _plotPlotStyles = value; } }
        public bool PrintLineweights { get => _printLineweights; set { AssertWriteEnabled(); _printLineweights = value; } }
        public bool ScaleLineweights { get => _scaleLineweights; set { AssertWriteEnabled(); _scaleLineweights = value; } }
        public bool PlotHidden { get => _plotHidden; set { AssertWriteEnabled(); _plotHidden = value; } }
        public bool PlotViewportBorders { get => _plotViewportBorders; set { AssertWriteEnabled(); _plotViewportBorders = value; } }
        public bool DrawViewportsFirst { get => _drawViewportsFirst; set { AssertWriteEnabled(); _drawViewportsFirst = value; } }
        public bool PlotTransparency { get => _plotTransparency; set { AssertWriteEnabled(); _plotTransparency = value; } }

        internal static double ScaleOf(StdScaleType type)
        {
            if (type == StdScaleType.ScaleToFit)
                return 0;
            var m = Regex.Match(type.ToString(), @"StdScale(\d+)To(\d+)");
            return double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) / double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
        }

        public void CopyFrom(PlotSettings other)
        {
            AssertWriteEnabled();
            foreach (var f in StandInFields.Fields(typeof(PlotSettings)))
                if (f.DeclaringType == typeof(PlotSettings))
                    f.SetValue(this, StandInFields.DeepCopy(f.GetValue(other)));
        }

        /// <summary>Stores a named page setup in the drawing's plot settings dictionary.</summary>
        public void AddToPlotSettingsDictionary(Database database)
        {
            var dict = database.Get<DBDictionary>(database.PlotSettingsDictionaryId);
            if (_db == null)
                database.AddObject(this, dict.ObjectId);
            dict._entries.Set(_plotSettingsName, ObjectId);
        }
    }

    public class Layout : PlotSettings
    {
        internal string _layoutName = "";
        internal ObjectId _blockTableRecordId;
        internal int _tabOrder;
        internal bool _tabSelected;
        internal Point2d _limitsMin, _limitsMax = new Point2d(420, 297);

        public Layout() : base(false) { }

        public string LayoutName
        {
            get => _layoutName;
            set
            {
                AssertWriteEnabled();
                if (_db != null && !_ownerId.IsNull)
                {
                    var dict = _db.Get<DBDictionary>(_ownerId);
                    dict._entries.Remove(_layoutName);
                    dict._entries.Set(value, ObjectId);
                    if (string.Equals(_db._header.CurrentLayout, _layoutName, StringComparison.OrdinalIgnoreCase))
                        _db._header.CurrentLayout = value;
                }
                _layoutName = value;
            }
        }

        public ObjectId BlockTableRecordId => _blockTableRecordId;
        public int TabOrder { get => _tabOrder; set { AssertWriteEnabled(); _tabOrder = value; } }
        public bool TabSelected { get => _tabSelected; set { AssertWriteEnabled(); _tabSelected = value; } }
        public Point2d Limits => _limitsMax;
        public Point2d LimitsMin => _limitsMin;
        public Point2d LimitsMax => _limitsMax;

        /// <summary>The layout's viewports, the overall paper viewport (number 1) first.</summary>
        public ObjectIdCollection GetViewports()
        {
            var result = new ObjectIdCollection();
            if (_db == null || _blockTableRecordId.IsNull)
                return result;
            var btr = _db.Get<BlockTableRecord>(_blockTableRecordId);
            foreach (var vp in btr._entities.Where(id => !id.IsErased).Select(id => _db.Get(id._handle)).OfType<Viewport>().OrderBy(v => v._number))
                result.Add(vp.ObjectId);
            return result;
        }

        /// <summary>
        /// Does nothing in this stub; in AutoCAD it sets up the layout, including its default paper
        /// space viewports.
        /// </summary>
        public void Initialize() { }
    }

    public class Viewport : Entity
    {
        internal Point3d _centerPoint;
        internal double _width = 100, _height = 100, _twistAngle, _viewHeight = 100, _customScale = 1;
        internal Point2d _viewCenter;
        internal Point3d _viewTarget;
        internal Vector3d _viewDirection = Vector3d.ZAxis;
        internal int _number = -1;
        internal bool _on = true, _locked, _nonRectClipOn;
        internal ObjectId _nonRectClipEntityId;

        internal override void OnAppended()
        {
            base.OnAppended();
            if (_number < 0 && _db != null)
            {
                var btr = _db.Get<BlockTableRecord>(_ownerId);
                _number = btr._entities.Select(id => _db.Get(id._handle)).OfType<Viewport>().Where(v => v != this).Select(v => v._number).DefaultIfEmpty(0).Max() + 1;
            }
        }

        public Point3d CenterPoint { get => _centerPoint; set { AssertWriteEnabled(); _centerPoint = value; } }
        public double Width { get => _width; set { AssertWriteEnabled(); _width = value; } }
        public double Height { get => _height; set { AssertWriteEnabled(); _height = value; } }
        public Point2d ViewCenter { get => _viewCenter; set { AssertWriteEnabled(); _viewCenter = value; } }
        public Point3d ViewTarget { get => _viewTarget; set { AssertWriteEnabled(); _viewTarget = value; } }
        public Vector3d ViewDirection { get => _viewDirection; set { AssertWriteEnabled(); _viewDirection = value; } }
        public double ViewHeight { get => _viewHeight; set { AssertWriteEnabled(); _viewHeight = value; } }
        public double TwistAngle { get => _twistAngle; set { AssertWriteEnabled(); _twistAngle = value; } }
        /// <summary>Paper units per model unit.</summary>
        public double CustomScale { get => _customScale; set { AssertWriteEnabled(); _customScale = value; _viewHeight = _height / value; } }
        public int Number => _number;
        public bool On { get => _on; set { AssertWriteEnabled(); _on = value; } }
        public bool Locked { get => _locked; set { AssertWriteEnabled(); _locked = value; } }
        public bool NonRectClipOn { get => _nonRectClipOn; set { AssertWriteEnabled(); _nonRectClipOn = value; } }
        public ObjectId NonRectClipEntityId { get => _nonRectClipEntityId; set { AssertWriteEnabled(); _nonRectClipEntityId = value; } }

        internal override void ApplyTransform(Matrix3d m)
        {
            var corner = m * (_centerPoint + new Vector3d(_width / 2, _height / 2, 0));
            _centerPoint = m * _centerPoint;
            _width = Math.Abs(corner.X - _centerPoint.X) * 2;
            _height = Math.Abs(corner.Y - _centerPoint.Y) * 2;
        }

        internal override bool TryGetExtents(out Extents3d extents)
        {
            var d = new Vector3d(_width / 2, _height / 2, 0);
            extents = new Extents3d(_centerPoint - d, _centerPoint + d);
            return true;
        }

        internal override IEnumerable<Curve3d> GePieces(bool extend)
        {
            var c = _centerPoint; double w = _width / 2, h = _height / 2;
            var p = new[] { c + new Vector3d(-w, -h, 0), c + new Vector3d(w, -h, 0), c + new Vector3d(w, h, 0), c + new Vector3d(-w, h, 0) };
            for (int i = 0; i < 4; i++)
                yield return new LineSegment3d(p[i], p[(i + 1) % 4]);
        }
    }

    public sealed class PlotSettingsValidator
    {
        public static PlotSettingsValidator Current { get; } = new PlotSettingsValidator();

        private PlotSettingsValidator() { }

        public StringCollection GetPlotDeviceList()
        {
            var list = new StringCollection();
            list.AddRange(PlotDevices.Devices);
            return list;
        }

        public StringCollection GetCanonicalMediaNameList(PlotSettings plotSet)
        {
            var list = new StringCollection();
            list.AddRange(PlotDevices.Media(plotSet._device));
            return list;
        }

        public StringCollection GetPlotStyleSheetList()
        {
            var list = new StringCollection();
            list.AddRange(PlotDevices.StyleSheets);
            return list;
        }

        /// <summary>
        /// This stub only swaps underscores for spaces, so ISO_full_bleed_A4_(210.00_x_297.00_MM)
        /// becomes ISO full bleed A4 (210.00 x 297.00 MM); AutoCAD gets the display name from the
        /// device.
        /// </summary>
        public string GetLocaleMediaName(PlotSettings plotSet, string canonicalName) => canonicalName.Replace('_', ' ');
        public string GetLocaleMediaName(PlotSettings plotSet, int index) => GetLocaleMediaName(plotSet, PlotDevices.Media(plotSet._device)[index]);

        /// <summary>
        /// Does nothing here because the stub's device, media and style table lists are fixed;
        /// AutoCAD reloads them from the installed devices.
        /// </summary>
        public void RefreshLists(PlotSettings plotSet) { }

        private static void Write(PlotSettings ps)
        {
            ps.AssertWriteEnabled();
        }

        /// <summary>Sets the device and medium; both must be ones the host has (an empty medium keeps a valid current one).</summary>
        public void SetPlotConfigurationName(PlotSettings plotSet, string plotDeviceName, string mediaName)
        {
            Write(plotSet);
            var device = PlotDevices.Devices.FirstOrDefault(d => string.Equals(d, plotDeviceName, StringComparison.OrdinalIgnoreCase));
            if (device == null)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput: no plot device " + plotDeviceName);
            var media = PlotDevices.Media(device);
            string medium;
            if (string.IsNullOrEmpty(mediaName))
                medium = media.Contains(plotSet._media) ? plotSet._media : media[0];
            else
            {
                medium = media.FirstOrDefault(m => string.Equals(m, mediaName, StringComparison.OrdinalIgnoreCase));
                if (medium == null)
                    throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput: device " + device + " has no medium " + mediaName);
            }
            plotSet._device = device;
            plotSet._media = medium;
        }

        public void SetCanonicalMediaName(PlotSettings plotSet, string mediaName) => SetPlotConfigurationName(plotSet, plotSet._device, mediaName);

        public void SetCurrentStyleSheet(PlotSettings plotSet, string styleSheetName)
        {
            Write(plotSet);
            if (!string.IsNullOrEmpty(styleSheetName) && !PlotDevices.StyleSheets.Contains(styleSheetName, StringComparer.OrdinalIgnoreCase))
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput: no plot style table " + styleSheetName);
            plotSet._styleSheet = styleSheetName ?? "";
        }

        public void SetPlotType(PlotSettings plotSet, PlotType plotType) { Write(plotSet); plotSet._plotType = plotType; }
        public void SetPlotRotation(PlotSettings plotSet, PlotRotation rotation) { Write(plotSet); plotSet._rotation = rotation; }
        public void SetUseStandardScale(PlotSettings plotSet, bool useStandard) { Write(plotSet); plotSet._useStandardScale = useStandard; }
        public void SetStdScaleType(PlotSettings plotSet, StdScaleType scaleType)
        {
            Write(plotSet);
            if (!Enum.IsDefined(typeof(StdScaleType), scaleType))
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput: no standard scale " + (int)scaleType);
            plotSet._stdScaleType = scaleType;
            plotSet._useStandardScale = true;
        }
        /// <summary>
        /// The scale value is ignored here, and StdScale keeps following StdScaleType; AutoCAD
        /// stores the given factor.
        /// </summary>
        public void SetStdScale(PlotSettings plotSet, double standardScale) { Write(plotSet); }
        public void SetCustomPrintScale(PlotSettings plotSet, CustomScale scale)
        {
            Write(plotSet);
            plotSet._customNumerator = scale.Numerator;
            plotSet._customDenominator = scale.Denominator;
            plotSet._useStandardScale = false;
        }
        public void SetPlotCentered(PlotSettings plotSet, bool isCentered) { Write(plotSet); plotSet._centered = isCentered; }
        public void SetPlotOrigin(PlotSettings plotSet, Point2d origin) { Write(plotSet); plotSet._plotOrigin = origin; }
        public void SetPlotPaperUnits(PlotSettings plotSet, PlotPaperUnit units) { Write(plotSet); plotSet._units = units; }
        public void SetPlotWindowArea(PlotSettings plotSet, Extents2d window) { Write(plotSet); plotSet._windowMin = window.MinPoint; plotSet._windowMax = window.MaxPoint; }
        public void SetPlotViewName(PlotSettings plotSet, string viewName) { Write(plotSet); plotSet._viewName = viewName ?? ""; }
        /// <summary>
        /// Only checks write access and does not keep the flag, unlike AutoCAD, which stores it
        /// with the plot settings.
        /// </summary>
        public void SetZoomToPaperOnUpdate(PlotSettings plotSet, bool zoom) { Write(plotSet); }
    }

    public delegate void LayoutEventHandler(object sender, LayoutEventArgs e);

    public class LayoutEventArgs : EventArgs
    {
        public LayoutEventArgs(ObjectId id, string name) { Id = id; Name = name; }
        public ObjectId Id { get; }
        public string Name { get; }
    }

    /// <summary>Layouts of the working database.</summary>
    public sealed class LayoutManager
    {
        public static LayoutManager Current { get; } = new LayoutManager();

        private LayoutManager() { }

        private static Database Db => ApplicationServices.Core.Application.WorkingDatabaseOrNull ?? throw new Runtime.Exception(ErrorStatus.NoActiveTransactions, "No working database.");

        private static DBDictionary Layouts(Database db) => db.Get<DBDictionary>(db.LayoutDictionaryId);

        internal static string FirstPaperLayoutName(Database db) =>
            Layouts(db)._entries.Ids.Where(id => !id.IsErased).Select(id => db.Get<Layout>(id)).Where(l => !l._modelType).OrderBy(l => l._tabOrder).FirstOrDefault()?._layoutName;

        public string CurrentLayout
        {
            get => Db.CurrentLayoutObject()?._layoutName ?? Db._header.CurrentLayout;
            set
            {
                var db = Db;
                if (!LayoutExists(value))
                    throw new Runtime.Exception(ErrorStatus.InvalidInput, "No layout " + value);
                var layout = db.Get<Layout>(GetLayoutId(value));
                db._header.CurrentLayout = layout._layoutName;
                db._header.TileMode = layout._modelType;
                db._header.PaperSpaceViewportActive = false;
                LayoutSwitched?.Invoke(this, new LayoutEventArgs(layout.ObjectId, layout._layoutName));
            }
        }

        public ObjectId CurrentLayoutId => GetLayoutId(CurrentLayout);
        public void SetCurrentLayoutId(ObjectId layoutId) => CurrentLayout = Db.Get<Layout>(layoutId)._layoutName;

        public int LayoutCount => Layouts(Db).Count;
        public int LayoutCountOf(Database db) => Layouts(db).Count;

        public bool LayoutExists(string name) => Layouts(Db).Contains(name);

        public ObjectId GetLayoutId(string name)
        {
            var dict = Layouts(Db);
            return dict.Contains(name) ? dict.GetAt(name) : ObjectId.Null;
        }

        /// <summary>A new paper space layout with its own block.</summary>
        public ObjectId CreateLayout(string newLayoutName)
        {
            var db = Db;
            var dict = Layouts(db);
            if (dict.Contains(newLayoutName))
                throw new Runtime.Exception(ErrorStatus.DuplicateKey, newLayoutName);
            var blocks = db.Get<BlockTable>(db.BlockTableId);
            var btr = new BlockTableRecord { _name = "*Paper_Space" + blocks._records.Names.Count(n => n.StartsWith("*Paper_Space", StringComparison.OrdinalIgnoreCase)) };
            db.AddObject(btr, blocks.ObjectId);
            blocks._records.Set(btr._name, btr.ObjectId);
            int tab = dict._entries.Ids.Where(id => !id.IsErased).Select(id => db.Get<Layout>(id)._tabOrder).DefaultIfEmpty(0).Max() + 1;
            var layout = db.AddLayoutRecord(dict, newLayoutName, btr, tab, false);
            LayoutCreated?.Invoke(this, new LayoutEventArgs(layout.ObjectId, newLayoutName));
            return layout.ObjectId;
        }

        public void DeleteLayout(string delLayoutName)
        {
            var db = Db;
            var dict = Layouts(db);
            var layout = db.Get<Layout>(dict.GetAt(delLayoutName));
            if (layout._modelType)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "The Model layout cannot be deleted.");
            if (dict._entries.Ids.Where(id => !id.IsErased).Count(id => !db.Get<Layout>(id)._modelType) <= 1)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "The last paper space layout cannot be deleted.");
            bool wasCurrent = string.Equals(CurrentLayout, delLayoutName, StringComparison.OrdinalIgnoreCase);
            layout._erased = true;
            var btr = db.Get<BlockTableRecord>(layout._blockTableRecordId);
            btr._erased = true;
            btr.OnErased(true);
            dict._entries.Remove(delLayoutName);
            LayoutRemoved?.Invoke(this, new LayoutEventArgs(layout.ObjectId, delLayoutName));
            if (wasCurrent)
                CurrentLayout = FirstPaperLayoutName(db);
        }

        public void RenameLayout(string oldName, string newName)
        {
            var db = Db;
            var dict = Layouts(db);
            var layout = db.Get<Layout>(dict.GetAt(oldName));
            // A layout keeps its own name (its case may change); another layout's name is taken.
            if (dict.Contains(newName) && dict.GetAt(newName) != layout.ObjectId)
                throw new Runtime.Exception(ErrorStatus.DuplicateKey, newName);
            dict._entries.Remove(oldName);
            dict._entries.Set(newName, layout.ObjectId);
            if (string.Equals(db._header.CurrentLayout, layout._layoutName, StringComparison.OrdinalIgnoreCase))
                db._header.CurrentLayout = newName;
            layout._layoutName = newName;
            LayoutRenamed?.Invoke(this, new LayoutEventArgs(layout.ObjectId, newName));
        }

        public event LayoutEventHandler LayoutSwitched;
        public event LayoutEventHandler LayoutCreated;
        public event LayoutEventHandler LayoutRemoved;
        public event LayoutEventHandler LayoutRenamed;
    }
}
