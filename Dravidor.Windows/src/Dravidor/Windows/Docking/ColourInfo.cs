using System.Drawing;

namespace Dravidor.Windows.Docking
{
    /// <summary>
    /// A theme colour as a colour picker lists it: the theme (Value), its name and colour.
    /// </summary>
    public class ColourInfo
    {
        public ColourInfo(DockPanelTheme value, string display, Color colour)
        {
            Value = value;
            Display = display;
            Colour = colour;
        }

        public DockPanelTheme Value { get; }

        public string Display { get; }

        public Color Colour { get; }

        public override string ToString() => Display;
    }
}
