// Stand-in for AutoCAD: single-line text (DBText) and multiline text (MText). The stand-in has no font
// metrics: a character is taken as 0.6 times the text height wide.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum AttachmentPoint
    {
        TopLeft = 1, TopCenter = 2, TopRight = 3,
        MiddleLeft = 4, MiddleCenter = 5, MiddleRight = 6,
        BottomLeft = 7, BottomCenter = 8, BottomRight = 9,
        BaseLeft = 10, BaseCenter = 11, BaseRight = 12,
        BaseAlign = 13, BottomAlign = 14, MiddleAlign = 15, TopAlign = 16,
        BaseFit = 17, BottomFit = 18, MiddleFit = 19, TopFit = 20,
        BaseMid = 21, BottomMid = 22, MiddleMid = 23, TopMid = 24,
    }

    public enum TextHorizontalMode { TextLeft = 0, TextCenter = 1, TextRight = 2, TextAlign = 3, TextMid = 4, TextFit = 5 }
    public enum TextVerticalMode { TextBase = 0, TextBottom = 1, TextVerticalMid = 2, TextTop = 3 }

    internal static class TextMetrics
    {
        public const double CharWidth = 0.6;
    }

    public class DBText : Entity
    {
        internal Point3d _position, _alignmentPoint;
        internal double _height = 2.5, _widthFactor = 1, _rotation, _oblique, _thickness;
        internal Vector3d _normal = Vector3d.ZAxis;
        internal string _textString = "";
        internal ObjectId _textStyleId;
        internal TextHorizontalMode _hmode;
        internal TextVerticalMode _vmode;
        internal bool _mirroredInX, _mirroredInY;

        public Point3d Position { get => _position; set { AssertWriteEnabled(); _position = value; } }
        public Point3d AlignmentPoint { get => _alignmentPoint; set { AssertWriteEnabled(); _alignmentPoint = value; } }
        public double Height { get => _height; set { AssertWriteEnabled(); _height = value; } }
        public double WidthFactor { get => _widthFactor; set { AssertWriteEnabled(); _widthFactor = value; } }
        public double Rotation { get => _rotation; set { AssertWriteEnabled(); _rotation = value; } }
        public double Oblique { get => _oblique; set { AssertWriteEnabled(); _oblique = value; } }
        public double Thickness { get => _thickness; set { AssertWriteEnabled(); _thickness = value; } }
        public Vector3d Normal { get => _normal; set { AssertWriteEnabled(); _normal = value.GetNormal(); } }
        public string TextString { get => _textString; set { AssertWriteEnabled(); _textString = value ?? ""; } }
        public ObjectId TextStyleId { get => _textStyleId; set { AssertWriteEnabled(); _textStyleId = value; } }
        public string TextStyleName => _textStyleId.IsNull ? "Standard" : ((SymbolTableRecord)_textStyleId._db.Get(_textStyleId._handle))._name;
        public TextHorizontalMode HorizontalMode { get => _hmode; set { AssertWriteEnabled(); _hmode = value; } }
        public TextVerticalMode VerticalMode { get => _vmode; set { AssertWriteEnabled(); _vmode = value; } }
        public bool IsMirroredInX { get => _mirroredInX; set { AssertWriteEnabled(); _mirroredInX = value; } }
        public bool IsMirroredInY { get => _mirroredInY; set { AssertWriteEnabled(); _mirroredInY = value; } }
        public bool IsDefaultAlignment => _hmode == TextHorizontalMode.TextLeft && _vmode == TextVerticalMode.TextBase;

        private static readonly Dictionary<AttachmentPoint, (TextHorizontalMode, TextVerticalMode)> Modes = new Dictionary<AttachmentPoint, (TextHorizontalMode, TextVerticalMode)>
        {
            { AttachmentPoint.BaseLeft, (TextHorizontalMode.TextLeft, TextVerticalMode.TextBase) },
            { AttachmentPoint.BaseCenter, (TextHorizontalMode.TextCenter, TextVerticalMode.TextBase) },
            { AttachmentPoint.BaseRight, (TextHorizontalMode.TextRight, TextVerticalMode.TextBase) },
            { AttachmentPoint.BaseAlign, (TextHorizontalMode.TextAlign, TextVerticalMode.TextBase) },
            { AttachmentPoint.BaseMid, (TextHorizontalMode.TextMid, TextVerticalMode.TextBase) },
            { AttachmentPoint.BaseFit, (TextHorizontalMode.TextFit, TextVerticalMode.TextBase) },
            { AttachmentPoint.BottomLeft, (TextHorizontalMode.TextLeft, TextVerticalMode.TextBottom) },
            { AttachmentPoint.BottomCenter, (TextHorizontalMode.TextCenter, TextVerticalMode.TextBottom) },
            { AttachmentPoint.BottomRight, (TextHorizontalMode.TextRight, TextVerticalMode.TextBottom) },
            { AttachmentPoint.MiddleLeft, (TextHorizontalMode.TextLeft, TextVerticalMode.TextVerticalMid) },
            { AttachmentPoint.MiddleCenter, (TextHorizontalMode.TextCenter, TextVerticalMode.TextVerticalMid) },
            { AttachmentPoint.MiddleRight, (TextHorizontalMode.TextRight, TextVerticalMode.TextVerticalMid) },
            { AttachmentPoint.TopLeft, (TextHorizontalMode.TextLeft, TextVerticalMode.TextTop) },
            { AttachmentPoint.TopCenter, (TextHorizontalMode.TextCenter, TextVerticalMode.TextTop) },
            { AttachmentPoint.TopRight, (TextHorizontalMode.TextRight, TextVerticalMode.TextTop) },
        };

        public AttachmentPoint Justify
        {
            get
            {
                foreach (var pair in Modes)
                    if (pair.Value.Item1 == _hmode && pair.Value.Item2 == _vmode)
                        return pair.Key;
                return AttachmentPoint.BaseLeft;
            }
            set
            {
                AssertWriteEnabled();
                if (!Modes.TryGetValue(value, out var m))
                    throw new Runtime.Exception(ErrorStatus.InvalidInput);
                _hmode = m.Item1;
                _vmode = m.Item2;
            }
        }

        /// <summary>
        /// AutoCAD measures text with the style's font, but here every character, spaces included,
        /// counts as 0.6 × height × width factor; for example, "ABC" at height 2.5 with factor 1
        /// gives 3 × 2.5 × 0.6 = 4.5.
        /// </summary>
        internal double TextWidth => (_textString ?? "").Length * _height * TextMetrics.CharWidth * _widthFactor;

        private Vector3d XDir => (Matrix3d.PlaneToWorld(_normal) * Vector3d.XAxis).RotateBy(_rotation, _normal);
        private Vector3d YDir => _normal.CrossProduct(XDir).GetNormal();

        /// <summary>Places the insertion point from the alignment point for texts that are not left/base aligned.</summary>
        public void AdjustAlignment(Database alignmentDb)
        {
            // The alignmentDb argument is ignored in this stub, and Align and Fit get no
            // stretching: with a zero horizontal shift they just set Position to AlignmentPoint,
            // whereas AutoCAD keeps Position as the start point and fits the text between the two
            // points.
            if (IsDefaultAlignment)
                return;
            double dx = _hmode == TextHorizontalMode.TextCenter || _hmode == TextHorizontalMode.TextMid ? -TextWidth / 2
                : _hmode == TextHorizontalMode.TextRight ? -TextWidth : 0;
            double dy = _vmode == TextVerticalMode.TextTop ? -_height : _vmode == TextVerticalMode.TextVerticalMid ? -_height / 2 : 0;
            _position = _alignmentPoint + XDir * dx + YDir * dy;
        }

        internal override void ApplyTransform(Matrix3d m)
        {
            var x = m * (XDir * _height);
            var y = m * (YDir * _height);
            _position = m * _position;
            _alignmentPoint = m * _alignmentPoint;
            var n = x.CrossProduct(y);
            if (!n.IsZeroLength())
                _normal = n.GetNormal();
            _height = y.Length;
            _widthFactor = _height == 0 ? _widthFactor : _widthFactor * x.Length / _height;
            var ocsX = Matrix3d.PlaneToWorld(_normal) * Vector3d.XAxis;
            _rotation = ocsX.GetAngleTo(x, _normal);
        }

        internal override bool TryGetExtents(out Extents3d extents)
        {
            var p = IsDefaultAlignment ? _position : _alignmentPoint;
            if (!IsDefaultAlignment)
            {
                var copy = (DBText)StandInFields.CloneObject(this);
                copy.AdjustAlignment(null);
                p = copy._position;
            }
            var corners = new[] { p, p + XDir * TextWidth, p + YDir * _height, p + XDir * TextWidth + YDir * _height };
            return ExtentsOf(corners, out extents);
        }

        internal override IEnumerable<Curve3d> GePieces(bool extend) => Enumerable.Empty<Curve3d>();
    }

    public class AttributeDefinition : DBText
    {
        internal string _tag = "", _prompt = "";
        internal bool _constant, _invisible, _preset, _verifiable, _lockPositionInBlock, _isMTextAttributeDefinition;

        public string Tag { get => _tag; set { AssertWriteEnabled(); _tag = (value ?? "").ToUpperInvariant(); } }
        public string Prompt { get => _prompt; set { AssertWriteEnabled(); _prompt = value ?? ""; } }
        public bool Constant { get => _constant; set { AssertWriteEnabled(); _constant = value; } }
        public bool Invisible { get => _invisible; set { AssertWriteEnabled(); _invisible = value; } }
        public bool Preset { get => _preset; set { AssertWriteEnabled(); _preset = value; } }
        public bool Verifiable { get => _verifiable; set { AssertWriteEnabled(); _verifiable = value; } }
        public bool LockPositionInBlock { get => _lockPositionInBlock; set { AssertWriteEnabled(); _lockPositionInBlock = value; } }
        public bool IsMTextAttributeDefinition { get => _isMTextAttributeDefinition; set { AssertWriteEnabled(); _isMTextAttributeDefinition = value; } }
    }

    public class AttributeReference : DBText
    {
        internal string _tag = "";
        internal bool _invisible, _lockPositionInBlock, _isConstant, _isMTextAttribute;

        public string Tag { get => _tag; set { AssertWriteEnabled(); _tag = (value ?? "").ToUpperInvariant(); } }
        public bool Invisible { get => _invisible; set { AssertWriteEnabled(); _invisible = value; } }
        public bool LockPositionInBlock { get => _lockPositionInBlock; set { AssertWriteEnabled(); _lockPositionInBlock = value; } }
        public bool IsConstant => _isConstant;
        public bool IsMTextAttribute => _isMTextAttribute;

        /// <summary>Takes the definition's text, tag and properties, placed by the block reference's transform.</summary>
        public void SetAttributeFromBlock(AttributeDefinition attributeDefinition, Matrix3d blockTransform)
        {
            AssertWriteEnabled();
            var d = attributeDefinition;
            _position = d._position; _alignmentPoint = d._alignmentPoint; _height = d._height; _widthFactor = d._widthFactor;
            _rotation = d._rotation; _oblique = d._oblique; _thickness = d._thickness; _normal = d._normal;
            _textString = d._textString; _textStyleId = d._textStyleId; _hmode = d._hmode; _vmode = d._vmode;
            _mirroredInX = d._mirroredInX; _mirroredInY = d._mirroredInY;
            _tag = d._tag; _invisible = d._invisible; _lockPositionInBlock = d._lockPositionInBlock; _isConstant = d._constant;
            _layerId = d._layerId; _color = d._color; _linetypeId = d._linetypeId; _lineWeight = d._lineWeight;
            ApplyTransform(blockTransform);
        }

        public void SetAttributeFromBlock(Matrix3d blockTransform)
        {
            AssertWriteEnabled();
            ApplyTransform(blockTransform);
        }
    }

    public class MText : Entity
    {
        internal Point3d _location;
        internal string _contents = "";
        internal double _textHeight = 2.5, _width, _rotation, _lineSpacingFactor = 1;
        internal Vector3d _normal = Vector3d.ZAxis;
        internal AttachmentPoint _attachment = AttachmentPoint.TopLeft;
        internal ObjectId _textStyleId;

        public Point3d Location { get => _location; set { AssertWriteEnabled(); _location = value; } }
        public string Contents { get => _contents; set { AssertWriteEnabled(); _contents = value ?? ""; } }
        /// <summary>The contents without formatting codes, lines joined by CR LF.</summary>
        public string Text
        {
            get
            {
                // Only the codes in these patterns are stripped. Others, such as \S stacks,
                // remain, and escaped braces become a bare backslash instead of the literal brace
                // that AutoCAD's Text returns.
                var s = Regex.Replace(_contents, @"\\[ACcFfHQTWp][^;]*;", "");
                s = s.Replace("\\P", "\r\n").Replace("{", "").Replace("}", "").Replace("\\~", " ");
                return Regex.Replace(s, @"\\([LlOoKk])", "");
            }
        }
        public double TextHeight { get => _textHeight; set { AssertWriteEnabled(); _textHeight = value; } }
        public double Height { get => _textHeight; set => TextHeight = value; }
        public double Width { get => _width; set { AssertWriteEnabled(); _width = value; } }
        public double Rotation { get => _rotation; set { AssertWriteEnabled(); _rotation = value; } }
        public double LineSpacingFactor { get => _lineSpacingFactor; set { AssertWriteEnabled(); _lineSpacingFactor = value; } }
        public Vector3d Normal { get => _normal; set { AssertWriteEnabled(); _normal = value.GetNormal(); } }
        public AttachmentPoint Attachment { get => _attachment; set { AssertWriteEnabled(); _attachment = value; } }
        public ObjectId TextStyleId { get => _textStyleId; set { AssertWriteEnabled(); _textStyleId = value; } }

        /// <summary>
        /// Lines come only from \P breaks. Unlike AutoCAD, nothing wraps at Width, so a long
        /// paragraph stays one line however narrow the box is.
        /// </summary>
        private string[] Lines => Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
        /// <summary>
        /// This is a fixed formula instead of font metrics: one line gives 1 × 2.5 × 1.6667 −
        /// 0.6667 × 2.5 = 2.5, the text height, and two lines at height 2.5 and factor 1 give about
        /// 6.667.
        /// </summary>
        public double ActualHeight => Lines.Length * _textHeight * 1.6667 * _lineSpacingFactor - 0.6667 * _textHeight;
        /// <summary>
        /// This ignores fonts, width factors and inline formatting, unlike AutoCAD; for example, a
        /// longest line of 10 characters at height 2.5 gives 10 × 2.5 × 0.6 = 15. An empty Contents
        /// still yields one empty line and a width of 0.
        /// </summary>
        public double ActualWidth => Lines.Max(l => l.Length) * _textHeight * TextMetrics.CharWidth;

        private Vector3d XDir => (Matrix3d.PlaneToWorld(_normal) * Vector3d.XAxis).RotateBy(_rotation, _normal);
        private Vector3d YDir => _normal.CrossProduct(XDir).GetNormal();

        private Point3d TopLeft
        {
            get
            {
                int a = (int)_attachment;
                double w = _width > 0 ? _width : ActualWidth, h = ActualHeight;
                int col = (a - 1) % 3, row = (a - 1) / 3;
                return _location - XDir * (w * col / 2) + YDir * (h * row / 2);
            }
        }

        internal override void ApplyTransform(Matrix3d m)
        {
            var x = m * (XDir * _textHeight);
            var y = m * (YDir * _textHeight);
            _location = m * _location;
            var n = x.CrossProduct(y);
            if (!n.IsZeroLength()) _normal = n.GetNormal();
            double scale = y.Length / _textHeight;
            _textHeight = y.Length;
            _width *= scale;
            _rotation = (Matrix3d.PlaneToWorld(_normal) * Vector3d.XAxis).GetAngleTo(x, _normal);
        }

        internal override bool TryGetExtents(out Extents3d extents)
        {
            var tl = TopLeft;
            double w = _width > 0 ? _width : ActualWidth, h = ActualHeight;
            return ExtentsOf(new[] { tl, tl + XDir * w, tl - YDir * h, tl + XDir * w - YDir * h }, out extents);
        }

        /// <summary>One DBText a line.</summary>
        public override void Explode(DBObjectCollection entitySet)
        {
            // AutoCAD splits each line into a DBText per formatted fragment and keeps each
            // fragment's height and width factor. Here each line becomes one plain DBText at the
            // MText height with width factor 1, and its baseline sits one text height below the
            // top edge, then 1.6667 × height × spacing factor lower for each further line.
            var tl = TopLeft;
            var lines = Lines;
            for (int i = 0; i < lines.Length; i++)
            {
                var t = new DBText
                {
                    _textString = lines[i], _height = _textHeight, _rotation = _rotation, _normal = _normal, _textStyleId = _textStyleId,
                    _position = tl - YDir * (_textHeight + i * _textHeight * 1.6667 * _lineSpacingFactor),
                };
                t.SetPropertiesFrom(this);
                entitySet.Add(t);
            }
        }
    }

    public class DBPoint : Entity
    {
        internal Point3d _position;
        internal Vector3d _normal = Vector3d.ZAxis;
        internal double _thickness, _ecsRotation;

        public DBPoint() { }
        public DBPoint(Point3d position) { _position = position; }
        public Point3d Position { get => _position; set { AssertWriteEnabled(); _position = value; } }
        public Vector3d Normal { get => _normal; set { AssertWriteEnabled(); _normal = value.GetNormal(); } }
        public double Thickness { get => _thickness; set { AssertWriteEnabled(); _thickness = value; } }
        public double EcsRotation { get => _ecsRotation; set { AssertWriteEnabled(); _ecsRotation = value; } }
        internal override void ApplyTransform(Matrix3d m) { _position = m * _position; }
        internal override bool TryGetExtents(out Extents3d extents) { extents = new Extents3d(_position, _position); return true; }
    }
}
