// Stand-in for AutoCAD: Autodesk.AutoCAD.EditorInput prompt options and results.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        None = 5000,
        Modeless = 5027,
        Other = 5028,
        OK = 5100,
        Keyword = -5005,
        Cancel = -5002,
        Error = -5001,
    }

    public class Keyword
    {
        internal Keyword(string globalName, string localName, string displayName) { GlobalName = globalName; LocalName = localName; DisplayName = displayName; }
        public string GlobalName { get; }
        public string LocalName { get; }
        public string DisplayName { get; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
    }

    public class KeywordCollection : IEnumerable
    {
        private readonly List<Keyword> _keywords = new List<Keyword>();
        public void Add(string globalName) => Add(globalName, globalName, globalName);
        public void Add(string globalName, string localName) => Add(globalName, localName, localName);
        public void Add(string globalName, string localName, string displayName) => _keywords.Add(new Keyword(globalName, localName, displayName));
        public void Add(string globalName, string localName, string displayName, bool visible, bool enabled) =>
            _keywords.Add(new Keyword(globalName, localName, displayName) { Visible = visible, Enabled = enabled });
        public int Count => _keywords.Count;
        public Keyword this[int index] => _keywords[index];
        public string Default { get; set; }
        public void Clear() => _keywords.Clear();
        public IEnumerator GetEnumerator() => _keywords.GetEnumerator();
        public string GetDisplayString(bool showNoDefault) => _keywords.Count == 0 ? "" : " [" + string.Join("/", _keywords.Where(k => k.Visible).Select(k => k.DisplayName)) + "]";

        /// <summary>The global name of the keyword an answer picks (by local or global name, or an unambiguous start).</summary>
        internal string Match(string answer)
        {
            if (string.IsNullOrEmpty(answer)) return null;
            var exact = _keywords.FirstOrDefault(k => k.Enabled && (string.Equals(k.LocalName, answer, StringComparison.OrdinalIgnoreCase) || string.Equals(k.GlobalName, answer, StringComparison.OrdinalIgnoreCase)));
            if (exact != null) return exact.GlobalName;
            // Abbreviations here are plain prefixes of the local name. AutoCAD instead takes the
            // capital letters in a local name, such as X in eXit, as its shortcut.
            var starts = _keywords.Where(k => k.Enabled && k.LocalName.StartsWith(answer, StringComparison.OrdinalIgnoreCase)).ToList();
            return starts.Count == 1 ? starts[0].GlobalName : null;
        }
    }

    public abstract class PromptOptions
    {
        protected PromptOptions(string message) { Message = message ?? ""; }
        public string Message { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
        public bool AppendKeywordsToMessage { get; set; } = true;
        public bool IsReadOnly => false;
        public void SetMessageAndKeywords(string messageAndKeywords, string globalKeywords)
        {
            // The bracketed keyword list in the message is not parsed, so each global keyword is
            // also its own local and display name. AutoCAD reads the local names from that list.
            Message = messageAndKeywords;
            foreach (var k in (globalKeywords ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                Keywords.Add(k);
        }
        internal virtual string FullMessage => Message + (AppendKeywordsToMessage ? Keywords.GetDisplayString(false) : "");
    }

    public class PromptPointOptions : PromptOptions
    {
        public PromptPointOptions(string message) : base(message) { }
        public PromptPointOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords) { SetMessageAndKeywords(messageAndKeywords, globalKeywords); }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
        public bool UseDashedLine { get; set; }
        public bool AllowNone { get; set; }
        public bool AllowArbitraryInput { get; set; }
        public bool LimitsChecked { get; set; }
    }

    public class PromptCornerOptions : PromptOptions
    {
        public PromptCornerOptions(string message, Point3d basePoint) : base(message) { BasePoint = basePoint; }
        public Point3d BasePoint { get; set; }
        public bool UseDashedLine { get; set; }
    }

    public class PromptEntityOptions : PromptOptions
    {
        internal readonly List<(Type type, bool exact)> _allowed = new List<(Type, bool)>();
        internal string _rejectMessage = "";
        public PromptEntityOptions(string message) : base(message) { }
        public PromptEntityOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords) { SetMessageAndKeywords(messageAndKeywords, globalKeywords); }
        public bool AllowNone { get; set; }
        public bool AllowObjectOnLockedLayer { get; set; }
        public void SetRejectMessage(string message) { _rejectMessage = message; }
        /// <summary>
        /// AutoCAD throws if this is called before SetRejectMessage; this stub accepts any order.
        /// </summary>
        public void AddAllowedClass(Type type, bool match) { _allowed.Add((type, match)); }
        public void RemoveAllowedClass(Type type) { _allowed.RemoveAll(a => a.type == type); }
        internal bool Allows(DBObject obj) => _allowed.Count == 0 || _allowed.Any(a => a.exact ? obj.GetType() == a.type : a.type.IsInstanceOfType(obj));
    }

    public class PromptNestedEntityOptions : PromptOptions
    {
        public PromptNestedEntityOptions(string message) : base(message) { }
        public bool AllowNone { get; set; }
        public bool UseNonInteractivePickPoint { get; set; }
        public Point3d NonInteractivePickPoint { get; set; }
    }

    public class PromptSelectionOptions
    {
        public string MessageForAdding { get; set; } = "Select objects";
        public string MessageForRemoval { get; set; } = "Remove objects";
        public bool SingleOnly { get; set; }
        public bool SinglePickInSpace { get; set; }
        /// <summary>
        /// Editor.GetSelection reads only MessageForAdding and SingleOnly, so the other flags and
        /// Keywords have no effect in this stub.
        /// </summary>
        public bool AllowDuplicates { get; set; }
        public bool RejectObjectsOnLockedLayers { get; set; }
        public bool RejectObjectsFromNonCurrentSpace { get; set; }
        public bool RejectPaperspaceViewport { get; set; }
        public bool AllowSubSelections { get; set; }
        public bool ForceSubSelections { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
    }

    public abstract class PromptNumericalOptions : PromptOptions
    {
        protected PromptNumericalOptions(string message) : base(message) { }
        public bool AllowNone { get; set; }
        public bool AllowZero { get; set; } = true;
        public bool AllowNegative { get; set; } = true;
        public bool AllowArbitraryInput { get; set; }
        public bool UseDefaultValue { get; set; }
    }

    public class PromptIntegerOptions : PromptNumericalOptions
    {
        public PromptIntegerOptions(string message) : base(message) { }
        public PromptIntegerOptions(string messageAndKeywords, string globalKeywords, int lowerLimit, int upperLimit) : base(messageAndKeywords)
        {
            SetMessageAndKeywords(messageAndKeywords, globalKeywords);
            LowerLimit = lowerLimit; UpperLimit = upperLimit;
        }
        public int DefaultValue { get; set; }
        public int LowerLimit { get; set; } = int.MinValue;
        public int UpperLimit { get; set; } = int.MaxValue;
    }

    public class PromptDoubleOptions : PromptNumericalOptions
    {
        public PromptDoubleOptions(string message) : base(message) { }
        public double DefaultValue { get; set; }
    }

    public class PromptDistanceOptions : PromptDoubleOptions
    {
        public PromptDistanceOptions(string message) : base(message) { }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
        public bool UseDashedLine { get; set; }
        public bool Only2d { get; set; }
    }

    public class PromptAngleOptions : PromptDoubleOptions
    {
        public PromptAngleOptions(string message) : base(message) { }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
    }

    public class PromptStringOptions : PromptOptions
    {
        public PromptStringOptions(string message) : base(message) { }
        public bool AllowSpaces { get; set; }
        public string DefaultValue { get; set; } = "";
        public bool UseDefaultValue { get; set; }
    }

    public class PromptKeywordOptions : PromptOptions
    {
        public PromptKeywordOptions(string message) : base(message) { }
        public PromptKeywordOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords) { SetMessageAndKeywords(messageAndKeywords, globalKeywords); }
        public bool AllowNone { get; set; }
        public bool AllowArbitraryInput { get; set; }
    }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string stringResult) { Status = status; StringResult = stringResult; }
        public PromptStatus Status { get; }
        public string StringResult { get; }
        public override string ToString() => "(" + Status + "," + StringResult + ")";
    }

    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, string s, Point3d value) : base(status, s) { Value = value; }
        public Point3d Value { get; }
    }

    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, string s, ObjectId id, Point3d picked) : base(status, s) { ObjectId = id; PickedPoint = picked; }
        public ObjectId ObjectId { get; }
        public Point3d PickedPoint { get; }
    }

    public class PromptNestedEntityResult : PromptEntityResult
    {
        internal PromptNestedEntityResult(PromptStatus status, string s, ObjectId id, Point3d picked) : base(status, s, id, picked) { }
        /// <summary>
        /// This stub returns no containers and an identity transform, since nested picks resolve
        /// only top-level entities here. AutoCAD returns the enclosing block references and their
        /// combined transform.
        /// </summary>
        public ObjectId[] GetContainers() => new ObjectId[0];
        public Matrix3d Transform => Matrix3d.Identity;
    }

    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) { Status = status; Value = value; }
        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
    }

    public class PromptIntegerResult : PromptResult
    {
        internal PromptIntegerResult(PromptStatus status, string s, int value) : base(status, s) { Value = value; }
        public int Value { get; }
    }

    public class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, string s, double value) : base(status, s) { Value = value; }
        public double Value { get; }
    }

    public enum SelectionMethod { NonGraphical = 0, PickPoint = 1, Window = 2, Crossing = 3, Fence = 4, SubEntity = 5, Unavailable = 6 }

    public class SelectedObject
    {
        internal SelectedObject(ObjectId id, SelectionMethod method) { ObjectId = id; SelectionMethod = method; }
        public ObjectId ObjectId { get; }
        public SelectionMethod SelectionMethod { get; }
    }

    public class SelectionSet : IEnumerable
    {
        private readonly List<SelectedObject> _objects;
        internal SelectionSet(IEnumerable<ObjectId> ids, SelectionMethod method) { _objects = ids.Select(id => new SelectedObject(id, method)).ToList(); }
        public static SelectionSet FromObjectIds(ObjectId[] ids) => new SelectionSet(ids, SelectionMethod.NonGraphical);
        public int Count => _objects.Count;
        public SelectedObject this[int index] => _objects[index];
        public ObjectId[] GetObjectIds() => _objects.Select(o => o.ObjectId).ToArray();
        public IEnumerator GetEnumerator() => _objects.GetEnumerator();
    }

    /// <summary>A filter of typed values: entity type (0), layer (8) and block name (2), with * and ? wildcards and comma lists.</summary>
    public class SelectionFilter
    {
        private readonly TypedValue[] _values;
        public SelectionFilter(TypedValue[] value) { _values = value ?? new TypedValue[0]; }
        public TypedValue[] GetFilter() => _values;

        internal bool Matches(Entity e)
        {
            foreach (var tv in _values)
            {
                var pattern = Convert.ToString(tv.Value);
                // Other type codes are skipped and so match every entity, whereas AutoCAD filters
                // on them as well.
                switch (tv.TypeCode)
                {
                    case 0: if (!Wildcard(pattern, e.GetRXClass().DxfName) && !Wildcard(pattern, DxfName(e))) return false; break;
                    case 8: if (!Wildcard(pattern, e.Layer)) return false; break;
                    case 2: if (!(e is BlockReference br) || !Wildcard(pattern, br.Name)) return false; break;
                }
            }
            return true;
        }

        private static string DxfName(Entity e)
        {
            switch (e)
            {
                case BlockReference _: return "INSERT";
                case Polyline _: return "LWPOLYLINE";
                case Polyline2d _: return "POLYLINE";
                case Polyline3d _: return "POLYLINE";
                case AttributeDefinition _: return "ATTDEF";
                case AttributeReference _: return "ATTRIB";
                case DBText _: return "TEXT";
                case DBPoint _: return "POINT";
                case RasterImage _: return "IMAGE";
                case Solid3d _: return "3DSOLID";
                default: return e.GetType().Name.ToUpperInvariant();
            }
        }

        /// <summary>
        /// Only * and ? are special, and a comma separates alternatives. AutoCAD's wildcard syntax
        /// also gives meaning to #, @, ~, [ ] and backquote, which match literally here.
        /// </summary>
        private static bool Wildcard(string pattern, string value) =>
            pattern.Split(',').Any(p => System.Text.RegularExpressions.Regex.IsMatch(value ?? "",
                "^" + System.Text.RegularExpressions.Regex.Escape(p.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase));
    }
}
