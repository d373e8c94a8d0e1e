// Stand-in for AutoCAD: Autodesk.AutoCAD.Colors (colours by layer/block, index or true colour; transparency).
using System;
using System.Globalization;

namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod : byte
    {
        ByLayer = 192,
        ByBlock = 193,
        ByColor = 194,
        ByAci = 195,
        ByPen = 196,
        Foreground = 197,
        LayerOff = 198,
        LayerFrozen = 199,
        None = 200,
    }

    [Serializable]
    public sealed class Color : IEquatable<Color>
    {
        internal ColorMethod _method;
        internal short _index;
        internal byte _red, _green, _blue;

        private Color(ColorMethod method, short index, byte r, byte g, byte b)
        {
            _method = method; _index = index; _red = r; _green = g; _blue = b;
        }

        public Color() : this(ColorMethod.ByLayer, 256, 255, 255, 255) { }

        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
        {
            if (colorMethod == ColorMethod.ByLayer) colorIndex = 256;
            else if (colorMethod == ColorMethod.ByBlock) colorIndex = 0;
            else if (colorMethod == ColorMethod.ByAci && (colorIndex < 0 || colorIndex > 256))
                throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "eInvalidInput: colour index " + colorIndex);
            var rgb = AciToRgb(colorIndex);
            return new Color(colorMethod, colorIndex, rgb.R, rgb.G, rgb.B);
        }

        public static Color FromRgb(byte red, byte green, byte blue) => new Color(ColorMethod.ByColor, NearestAci(red, green, blue), red, green, blue);
        public static Color FromColor(System.Drawing.Color color) => FromRgb(color.R, color.G, color.B);
        /// <summary>
        /// Always throws here, whatever names are given, unlike AutoCAD, which builds the colour
        /// from the named entry in the named colour book.
        /// </summary>
        public static Color FromNames(string colorName, string bookName) => throw new Runtime.Exception(Runtime.ErrorStatus.NotImplementedYet, "Colour books are not in the stand-in.");

        public ColorMethod ColorMethod => _method;
        public short ColorIndex => _method == ColorMethod.ByColor ? NearestAci(_red, _green, _blue) : _index;
        public byte Red => _red;
        public byte Green => _green;
        public byte Blue => _blue;
        public System.Drawing.Color ColorValue => System.Drawing.Color.FromArgb(_red, _green, _blue);
        public bool IsByLayer => _method == ColorMethod.ByLayer;
        public bool IsByBlock => _method == ColorMethod.ByBlock;
        public bool IsByAci => _method == ColorMethod.ByAci;
        public bool IsByColor => _method == ColorMethod.ByColor;
        public bool IsNone => _method == ColorMethod.None;
        public bool IsForeground => _method == ColorMethod.Foreground;
        public string ColorName => _method == ColorMethod.ByColor ? $"{_red},{_green},{_blue}" : "";
        public string BookName => "";
        public string ColorNameForDisplay
        {
            get
            {
                switch (_method)
                {
                    case ColorMethod.ByLayer: return "ByLayer";
                    case ColorMethod.ByBlock: return "ByBlock";
                    case ColorMethod.None: return "None";
                    case ColorMethod.ByColor: return ColorName;
                    default:
                        string[] names = { null, "red", "yellow", "green", "cyan", "blue", "magenta", "white" };
                        return _index >= 1 && _index <= 7 ? names[_index] : _index.ToString(CultureInfo.InvariantCulture);
                }
            }
        }
        public EntityColor EntityColor => new EntityColor(_method, ColorIndex);

        /// <summary>The index colour table: 1-9 named colours, 10-249 a hue wheel in five levels, 250-255 greys.</summary>
        private static System.Drawing.Color AciToRgb(int index)
        {
            switch (index)
            {
                case 1: return System.Drawing.Color.FromArgb(255, 0, 0);
                case 2: return System.Drawing.Color.FromArgb(255, 255, 0);
                case 3: return System.Drawing.Color.FromArgb(0, 255, 0);
                case 4: return System.Drawing.Color.FromArgb(0, 255, 255);
                case 5: return System.Drawing.Color.FromArgb(0, 0, 255);
                case 6: return System.Drawing.Color.FromArgb(255, 0, 255);
                case 8: return System.Drawing.Color.FromArgb(128, 128, 128);
                case 9: return System.Drawing.Color.FromArgb(192, 192, 192);
            }
            if (index >= 10 && index <= 249)
            {
                double hue = (index / 10 - 1) * 15.0;
                int level = index % 10;
                double value = new[] { 1.0, 1.0, 0.8, 0.8, 0.6, 0.6, 0.5, 0.5, 0.3, 0.3 }[level];
                double sat = level % 2 == 0 ? 1.0 : 0.5;
                return FromHsv(hue, sat, value);
            }
            if (index >= 250 && index <= 255)
            {
                int g = 51 + (index - 250) * 41;
                return System.Drawing.Color.FromArgb(g, g, g);
            }
            return System.Drawing.Color.FromArgb(255, 255, 255);
        }

        private static System.Drawing.Color FromHsv(double h, double s, double v)
        {
            double c = v * s, x = c * (1 - Math.Abs((h / 60) % 2 - 1)), m = v - c;
            double r, g, b;
            if (h < 60) { r = c; g = x; b = 0; } else if (h < 120) { r = x; g = c; b = 0; } else if (h < 180) { r = 0; g = c; b = x; }
            else if (h < 240) { r = 0; g = x; b = c; } else if (h < 300) { r = x; g = 0; b = c; } else { r = c; g = 0; b = x; }
            return System.Drawing.Color.FromArgb((int)((r + m) * 255), (int)((g + m) * 255), (int)((b + m) * 255));
        }

        private static short NearestAci(byte r, byte g, byte b)
        {
            short best = 7; double bestD = double.MaxValue;
            for (short i = 1; i <= 255; i++)
            {
                var c = AciToRgb(i);
                double d = Math.Pow(c.R - r, 2) + Math.Pow(c.G - g, 2) + Math.Pow(c.B - b, 2);
                if (d < bestD) { bestD = d; best = i; }
            }
            return best;
        }

        public bool Equals(Color other) => other != null && other._method == _method && other._index == _index && other._red == _red && other._green == _green && other._blue == _blue;
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => ((int)_method << 24) ^ (_index << 16) ^ (_red << 8) ^ _green ^ (_blue << 4);
        public static bool operator ==(Color a, Color b) => ReferenceEquals(a, b) || (!(a is null) && a.Equals(b));
        public static bool operator !=(Color a, Color b) => !(a == b);
        public override string ToString() => ColorNameForDisplay;
    }

    public struct EntityColor
    {
        public EntityColor(ColorMethod method, short index) { ColorMethod = method; ColorIndex = index; }
        public ColorMethod ColorMethod { get; }
        public short ColorIndex { get; }
    }

    public enum TransparencyMethod { ByLayer = 0, ByBlock = 1, ByAlpha = 2, ErrorValue = 3 }

    public struct Transparency : IEquatable<Transparency>
    {
        private readonly TransparencyMethod _method;
        private readonly byte _alpha;

        public Transparency(byte alpha) { _method = TransparencyMethod.ByAlpha; _alpha = alpha; }
        public Transparency(TransparencyMethod method) { _method = method; _alpha = 255; }

        public byte Alpha => _alpha;
        public bool IsByAlpha => _method == TransparencyMethod.ByAlpha;
        public bool IsByLayer => _method == TransparencyMethod.ByLayer;
        public bool IsByBlock => _method == TransparencyMethod.ByBlock;
        public bool IsClear => IsByAlpha && _alpha == 0;
        public bool IsSolid => IsByAlpha && _alpha == 255;
        public bool Equals(Transparency other) => _method == other._method && _alpha == other._alpha;
        public override bool Equals(object obj) => obj is Transparency t && Equals(t);
        public override int GetHashCode() => ((int)_method << 8) | _alpha;
        public static bool operator ==(Transparency a, Transparency b) => a.Equals(b);
        public static bool operator !=(Transparency a, Transparency b) => !a.Equals(b);
    }
}
