// Stand-in for AutoCAD: Autodesk.AutoCAD.EditorInput.Editor. The stand-in has no screen: every prompt
// is answered by the next answer the host was given (AcadStandIn.Host.Answers); with none left the
// prompt is cancelled, as when the user presses Esc. Answers: a point "x,y[,z]"; an entity its handle
// (hex) or "last"; a selection "all", "last", "implied" or handles separated by spaces; numbers and
// strings as typed; "" for Enter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class EditorUserInteraction : IDisposable
    {
        internal EditorUserInteraction() { }
        public void End() { }
        public void Dispose() { }
    }

    public sealed class Editor
    {
        private readonly Document _document;
        private Matrix3d _ucs = Matrix3d.Identity;
        private ViewTableRecord _view = new ViewTableRecord();
        private ObjectId[] _implied = new ObjectId[0];
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        internal Editor(Document document) { _document = document; }

        public Document Document => _document;
        /// <summary>
        /// These members give fixed values in this stub: always quiescent, never dragging, always
        /// using the command line, and a null current viewport. AutoCAD reports its live state
        /// instead.
        /// </summary>
        public bool IsQuiescent => true;
        public bool IsDragging => false;
        public bool IsQuiescentForTransparentCommand => true;
        public bool UseCommandLineInterface => true;
        public ObjectId CurrentViewportObjectId => ObjectId.Null;

        public Matrix3d CurrentUserCoordinateSystem { get => _ucs; set => _ucs = value; }

        /// <summary>The active viewport: the layout's overall viewport in paper space, else none.</summary>
        public ObjectId ActiveViewportId
        {
            get
            {
                var db = _document.Database;
                // In model space (TileMode) this stub gives Null, and in paper space it always
                // gives the layout's first viewport. AutoCAD returns the viewport that is actually
                // active, including a floating viewport while working in model space through it.
                if (db.TileMode)
                    return ObjectId.Null;
                var layout = db.CurrentLayoutObject();
                var vps = layout?.GetViewports();
                return vps != null && vps.Count > 0 ? vps[0] : ObjectId.Null;
            }
        }

        public void WriteMessage(string message) => AcadStandIn.Host.Write(message);
        public void WriteMessage(string message, params object[] parameter) =>
            AcadStandIn.Host.Write(parameter == null || parameter.Length == 0 ? message : string.Format(CultureInfo.CurrentCulture, message, parameter));

        public void UpdateScreen() { }
        public void Regen() { }
        public void UpdateTiledViewportsFromDatabase() { }
        public void UpdateTiledViewportsInDatabase() { }
        public void PostCommandPrompt() { }

        public ViewTableRecord GetCurrentView() => (ViewTableRecord)StandInFields.CloneObject(_view);
        public void SetCurrentView(ViewTableRecord value) { _view = (ViewTableRecord)StandInFields.CloneObject(value); }

        public void SwitchToModelSpace()
        {
            var db = _document.Database;
            if (!db.TileMode)
                db._header.PaperSpaceViewportActive = true;
        }

        public void SwitchToPaperSpace()
        {
            var db = _document.Database;
            if (!db.TileMode)
                db._header.PaperSpaceViewportActive = false;
        }

        public EditorUserInteraction StartUserInteraction(System.Windows.Forms.Control modalForm) => new EditorUserInteraction();
        public EditorUserInteraction StartUserInteraction(IntPtr hwnd) => new EditorUserInteraction();

        public event EventHandler EnteringQuiescentState;
        /// <summary>
        /// LeavingQuiescentState is never raised by this stub.
        /// </summary>
        public event EventHandler LeavingQuiescentState;
        internal void RaiseEnteringQuiescentState() => EnteringQuiescentState?.Invoke(this, EventArgs.Empty);

        // ---- answers ----

        private string Ask(string message) => AcadStandIn.Host.NextAnswer(message);

        private Point3d? ParsePoint(string answer)
        {
            var parts = answer.Split(',');
            if (parts.Length < 2 || parts.Length > 3)
                return null;
            var values = new double[3];
            for (int i = 0; i < parts.Length; i++)
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, Inv, out values[i]))
                    return null;
            // Typed points are in the current UCS.
            return _ucs * new Point3d(values[0], values[1], values[2]);
        }

        public PromptPointResult GetPoint(string message) => GetPoint(new PromptPointOptions(message));
        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            while (true)
            {
                var answer = Ask(options.FullMessage);
                if (answer == null) return new PromptPointResult(PromptStatus.Cancel, null, new Point3d());
                if (answer.Length == 0) return new PromptPointResult(options.AllowNone ? PromptStatus.None : PromptStatus.Error, "", new Point3d());
                var keyword = options.Keywords.Match(answer);
                if (keyword != null) return new PromptPointResult(PromptStatus.Keyword, keyword, new Point3d());
                var p = ParsePoint(answer);
                if (p.HasValue) return new PromptPointResult(PromptStatus.OK, null, p.Value);
                if (options.AllowArbitraryInput) return new PromptPointResult(PromptStatus.Keyword, answer, new Point3d());
                WriteMessage("\nPoint or option keyword required.");
            }
        }

        public PromptPointResult GetCorner(PromptCornerOptions options)
        {
            var answer = Ask(options.FullMessage);
            if (answer == null) return new PromptPointResult(PromptStatus.Cancel, null, new Point3d());
            var p = ParsePoint(answer);
            return p.HasValue ? new PromptPointResult(PromptStatus.OK, null, p.Value) : new PromptPointResult(PromptStatus.Error, answer, new Point3d());
        }

        private IEnumerable<ObjectId> CurrentSpaceEntities()
        {
            var db = _document.Database;
            var space = db.Get<BlockTableRecord>(db.CurrentSpaceId);
            return space._entities.Where(id => !id.IsErased);
        }

        private ObjectId? ResolveEntity(string answer)
        {
            var db = _document.Database;
            if (string.Equals(answer, "last", StringComparison.OrdinalIgnoreCase))
            {
                var last = CurrentSpaceEntities().LastOrDefault();
                return last.IsNull ? (ObjectId?)null : last;
            }
            var text = answer.StartsWith("h:", StringComparison.OrdinalIgnoreCase) ? answer.Substring(2) : answer;
            if (long.TryParse(text, NumberStyles.HexNumber, Inv, out var handle) && db.TryGetObjectId(new Handle(handle), out var id) && !id.IsErased && db.Get(id._handle) is Entity)
                return id;
            return null;
        }

        /// <summary>
        /// The picked point is a fixed point of the entity: its start point, position or lower
        /// extents corner, else the origin. AutoCAD returns the point where the user clicked.
        /// </summary>
        private static Point3d PickPoint(DBObject obj)
        {
            switch (obj)
            {
                case Curve c: try { return c.StartPoint; } catch (Runtime.Exception) { return new Point3d(); }
                case BlockReference br: return br.Position;
                case DBText t: return t.Position;
                case Entity e when e.TryGetExtents(out var ext): return ext.MinPoint;
                default: return new Point3d();
            }
        }

        public PromptEntityResult GetEntity(string message) => GetEntity(new PromptEntityOptions(message));
        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            while (true)
            {
                var answer = Ask(options.FullMessage);
                if (answer == null) return new PromptEntityResult(PromptStatus.Cancel, null, ObjectId.Null, new Point3d());
                if (answer.Length == 0) return new PromptEntityResult(options.AllowNone ? PromptStatus.None : PromptStatus.Error, "", ObjectId.Null, new Point3d());
                var keyword = options.Keywords.Match(answer);
                if (keyword != null) return new PromptEntityResult(PromptStatus.Keyword, keyword, ObjectId.Null, new Point3d());
                var id = ResolveEntity(answer);
                if (id == null)
                {
                    WriteMessage("\n*Invalid selection*");
                    continue;
                }
                var obj = _document.Database.Get(id.Value._handle);
                // Only the allowed classes are checked. AllowObjectOnLockedLayer is ignored and
                // entities on locked layers are accepted, though AutoCAD rejects them unless that
                // option is true.
                if (!options.Allows(obj))
                {
                    WriteMessage("\n" + options._rejectMessage);
                    continue;
                }
                return new PromptEntityResult(PromptStatus.OK, null, id.Value, PickPoint(obj));
            }
        }

        public PromptNestedEntityResult GetNestedEntity(string message) => GetNestedEntity(new PromptNestedEntityOptions(message));
        public PromptNestedEntityResult GetNestedEntity(PromptNestedEntityOptions options)
        {
            // AllowNone and the keywords are ignored here, so Enter or a keyword gives Error.
            var answer = Ask(options.FullMessage);
            if (answer == null) return new PromptNestedEntityResult(PromptStatus.Cancel, null, ObjectId.Null, new Point3d());
            var id = ResolveEntity(answer);
            return id == null
                ? new PromptNestedEntityResult(PromptStatus.Error, answer, ObjectId.Null, new Point3d())
                : new PromptNestedEntityResult(PromptStatus.OK, null, id.Value, PickPoint(_document.Database.Get(id.Value._handle)));
        }

        public PromptSelectionResult GetSelection() => GetSelection(new PromptSelectionOptions(), null);
        public PromptSelectionResult GetSelection(SelectionFilter filter) => GetSelection(new PromptSelectionOptions(), filter);
        public PromptSelectionResult GetSelection(PromptSelectionOptions options) => GetSelection(options, null);
        public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
        {
            // The options' Keywords, AllowDuplicates and Reject flags are ignored. A typed keyword
            // is reported as an invalid selection, duplicates are always dropped, and objects on
            // locked layers or in another space are kept.
            var answer = Ask(options.MessageForAdding);
            if (answer == null)
                return new PromptSelectionResult(PromptStatus.Cancel, null);
            var ids = new List<ObjectId>();
            var words = answer.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var word in words)
            {
                if (string.Equals(word, "all", StringComparison.OrdinalIgnoreCase))
                    ids.AddRange(CurrentSpaceEntities());
                else if (string.Equals(word, "implied", StringComparison.OrdinalIgnoreCase))
                    ids.AddRange(_implied);
                else
                {
                    var id = ResolveEntity(word);
                    if (id.HasValue) ids.Add(id.Value);
                    else WriteMessage("\n*Invalid selection*: " + word);
                }
            }
            ids = Filter(ids.Distinct(), filter).ToList();
            if (options.SingleOnly && ids.Count > 1)
                ids = ids.Take(1).ToList();
            return ids.Count == 0
                ? new PromptSelectionResult(PromptStatus.Error, null)
                : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids, SelectionMethod.PickPoint));
        }

        private IEnumerable<ObjectId> Filter(IEnumerable<ObjectId> ids, SelectionFilter filter) =>
            filter == null ? ids : ids.Where(id => _document.Database.Get(id._handle) is Entity e && filter.Matches(e));

        public PromptSelectionResult SelectAll() => SelectAll(null);
        public PromptSelectionResult SelectAll(SelectionFilter filter)
        {
            var db = _document.Database;
            var ids = db.AllObjects.OfType<Entity>()
                .Where(e => !e._erased && !e._ownerId.IsNull && db.Get(e._ownerId._handle) is BlockTableRecord btr && btr.IsLayout)
                .Select(e => e.ObjectId);
            var result = Filter(ids, filter).ToList();
            return result.Count == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(result, SelectionMethod.NonGraphical));
        }

        /// <summary>The selection made before the command (set by the host or SetImpliedSelection).</summary>
        public PromptSelectionResult SelectImplied() =>
            _implied.Length == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(_implied, SelectionMethod.PickPoint));

        public void SetImpliedSelection(ObjectId[] selectedObjects)
        {
            _implied = selectedObjects ?? new ObjectId[0];
            _document.RaiseImpliedSelectionChanged();
        }
        public void SetImpliedSelection(SelectionSet selectionSet) => SetImpliedSelection(selectionSet?.GetObjectIds());

        public PromptResult GetString(string message) => GetString(new PromptStringOptions(message));
        public PromptResult GetString(PromptStringOptions options)
        {
            var answer = Ask(options.FullMessage);
            if (answer == null) return new PromptResult(PromptStatus.Cancel, null);
            if (answer.Length == 0 && options.UseDefaultValue) return new PromptResult(PromptStatus.OK, options.DefaultValue);
            if (!options.AllowSpaces && answer.Contains(" ")) answer = answer.Substring(0, answer.IndexOf(' '));
            return new PromptResult(PromptStatus.OK, answer);
        }

        public PromptResult GetKeywords(string message, params string[] globalKeywords)
        {
            var options = new PromptKeywordOptions(message);
            foreach (var k in globalKeywords) options.Keywords.Add(k);
            return GetKeywords(options);
        }
        public PromptResult GetKeywords(PromptKeywordOptions options)
        {
            while (true)
            {
                var answer = Ask(options.FullMessage);
                if (answer == null) return new PromptResult(PromptStatus.Cancel, null);
                if (answer.Length == 0)
                {
                    if (options.Keywords.Default != null) return new PromptResult(PromptStatus.OK, options.Keywords.Default);
                    if (options.AllowNone) return new PromptResult(PromptStatus.None, "");
                }
                var keyword = options.Keywords.Match(answer);
                if (keyword != null) return new PromptResult(PromptStatus.OK, keyword);
                if (options.AllowArbitraryInput) return new PromptResult(PromptStatus.OK, answer);
                WriteMessage("\nInvalid option keyword.");
            }
        }

        public PromptIntegerResult GetInteger(string message) => GetInteger(new PromptIntegerOptions(message));
        public PromptIntegerResult GetInteger(PromptIntegerOptions options)
        {
            while (true)
            {
                var answer = Ask(options.FullMessage);
                if (answer == null) return new PromptIntegerResult(PromptStatus.Cancel, null, 0);
                if (answer.Length == 0)
                {
                    if (options.UseDefaultValue) return new PromptIntegerResult(PromptStatus.OK, null, options.DefaultValue);
                    if (options.AllowNone) return new PromptIntegerResult(PromptStatus.None, "", 0);
                }
                var keyword = options.Keywords.Match(answer);
                if (keyword != null) return new PromptIntegerResult(PromptStatus.Keyword, keyword, 0);
                if (int.TryParse(answer, NumberStyles.Integer, Inv, out var value)
                    && value >= options.LowerLimit && value <= options.UpperLimit
                    && (options.AllowZero || value != 0) && (options.AllowNegative || value >= 0))
                    return new PromptIntegerResult(PromptStatus.OK, null, value);
                WriteMessage("\nRequires an integer value in range.");
            }
        }

        private PromptDoubleResult AskDouble(PromptNumericalOptions options, double defaultValue)
        {
            while (true)
            {
                var answer = Ask(options.FullMessage);
                if (answer == null) return new PromptDoubleResult(PromptStatus.Cancel, null, 0);
                if (answer.Length == 0)
                {
                    if (options.UseDefaultValue) return new PromptDoubleResult(PromptStatus.OK, null, defaultValue);
                    if (options.AllowNone) return new PromptDoubleResult(PromptStatus.None, "", 0);
                }
                var keyword = options.Keywords.Match(answer);
                if (keyword != null) return new PromptDoubleResult(PromptStatus.Keyword, keyword, 0);
                if (double.TryParse(answer, NumberStyles.Float, Inv, out var value) && (options.AllowZero || value != 0) && (options.AllowNegative || value >= 0))
                    return new PromptDoubleResult(PromptStatus.OK, null, value);
                WriteMessage("\nRequires a number.");
            }
        }

        public PromptDoubleResult GetDouble(string message) => GetDouble(new PromptDoubleOptions(message));
        public PromptDoubleResult GetDouble(PromptDoubleOptions options) => AskDouble(options, options.DefaultValue);
        public PromptDoubleResult GetDistance(string message) => GetDistance(new PromptDistanceOptions(message));
        /// <summary>
        /// Only a typed number is read. AutoCAD also takes a distance from picked points, and here
        /// Only2d and the base point have no effect.
        /// </summary>
        public PromptDoubleResult GetDistance(PromptDistanceOptions options) => AskDouble(options, options.DefaultValue);
        public PromptDoubleResult GetAngle(string message) => GetAngle(new PromptAngleOptions(message));
        /// <summary>Angles are typed in degrees and returned in radians.</summary>
        public PromptDoubleResult GetAngle(PromptAngleOptions options)
        {
            var r = AskDouble(options, options.DefaultValue * 180 / Math.PI);
            return r.Status == PromptStatus.OK ? new PromptDoubleResult(PromptStatus.OK, null, r.Value * Math.PI / 180) : r;
        }
    }
}
