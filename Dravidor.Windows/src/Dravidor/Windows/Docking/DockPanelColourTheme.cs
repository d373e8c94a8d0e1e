using System;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

namespace Dravidor.Windows.Docking
{
    /// <summary>
    /// A dock panel theme in one back colour. DockPanelSuite 3.1.1 ships no public theme (the
    /// Visual Studio themes are separate packages), so the theme takes the window parts
    /// (factories) of the package's built-in default theme and its own colour palette.
    /// </summary>
    public class DockPanelColourTheme : ThemeBase, IPaletteFactory
    {
        private readonly Color m_backColour;

        public DockPanelColourTheme(Color backColour)
        {
            m_backColour = backColour;
            var defaultTheme = (ThemeBase)Activator.CreateInstance(typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme", true), true);
            foreach (var property in typeof(DockPanelExtender).GetProperties())
                if (property.CanRead && property.CanWrite)
                    property.SetValue(Extender, property.GetValue(defaultTheme.Extender, null), null);
            Skin = new DockPanelSkin();
            ColorPalette = new DockPanelColorPalette(this);
        }

        void IPaletteFactory.Initialize(DockPanelColorPalette palette)
        {
            Color text = m_backColour.GetBrightness() < 0.5f ? Color.White : SystemColors.ControlText;
            palette.MainWindowActive.Background = m_backColour;
            palette.CommandBarMenuDefault.Background = m_backColour;
            palette.CommandBarMenuDefault.Text = text;
            palette.CommandBarToolbarDefault.Background = m_backColour;
            palette.ToolWindowCaptionActive.Background = SystemColors.ActiveCaption;
            palette.ToolWindowCaptionActive.Text = SystemColors.ActiveCaptionText;
            palette.ToolWindowCaptionInactive.Background = m_backColour;
            palette.ToolWindowCaptionInactive.Text = text;
        }
    }

    /// <summary>
    /// The blue theme the main window's designer sets.
    /// </summary>
    public class VS2015BlueTheme : DockPanelColourTheme
    {
        public VS2015BlueTheme() : base(DockPanelTheme.Blue.GetColour()) { }
    }
}
