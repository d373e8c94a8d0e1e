using System;
using System.IO;
using Csla;
using Dravidor.Windows.Docking;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Xunit;

namespace RalnoVel.TelriRex.WindowsUI.Tests
{
    /// <summary>
    /// The user's application-data folder of the tests: a temporary folder for the whole class
    /// (the recent-list stores of RalnoVel.TelriRex.Business keep the folder they first saw).
    /// </summary>
    public sealed class AppDataFolder : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "telrirex-uisettings-" + Guid.NewGuid().ToString("N"));
        private readonly string m_oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public AppDataFolder()
        {
            Directory.CreateDirectory(Path);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_oldConfigHome);
            try { Directory.Delete(Path, true); } catch { }
        }
    }

    /// <summary>
    /// Tools > Options: the user's options (UISettings) are kept as XML (DsSettings) in the user's
    /// application-data folder. Backslash paths as the program has them: run with MONO_IOMAP=all.
    /// </summary>
    public class UISettingsTests : IClassFixture<AppDataFolder>
    {
        private readonly string m_home;

        public UISettingsTests(AppDataFolder folder)
        {
            m_home = folder.Path;
            // Each test starts with no settings file.
            foreach (var file in Directory.GetFiles(m_home, "RalnoVel.TelriRex.WindowsUI.config", SearchOption.AllDirectories))
                File.Delete(file);
        }

        /// <summary>
        /// With no file the defaults stand; the saved options are what the next fetch reads back.
        /// Saved through the data portal's update path (Execute of the CSLA stand-in), which Save
        /// takes after the licence check.
        /// </summary>
        [Fact]
        public void OptionsAreSavedAndReadBack()
        {
            UISettings settings = UISettings.GetUISettings();
            Assert.True(settings.ShowStartPageOnStartup);
            Assert.Equal(DockPanelTheme.Office2003, settings.ThemeColour);

            settings.ShowStartPageOnStartup = false;
            settings.OpenDrawingPdfIfExists = false;
            settings.ThemeColour = DockPanelTheme.Dark;
            settings.AutoCADCommandLineSwitches = "/nologo";
            settings.DocumentFileFilters.AddNew("DWG");
            settings.DocumentFileFilters.AddNew("xlsx");
            DataPortal.Execute(settings);

            UISettings read = UISettings.GetUISettings();
            Assert.False(read.ShowStartPageOnStartup);
            Assert.False(read.OpenDrawingPdfIfExists);
            Assert.True(read.OpenDocumentPdfIfExists);
            Assert.Equal(DockPanelTheme.Dark, read.ThemeColour);
            Assert.Equal("/nologo", read.AutoCADCommandLineSwitches);
            Assert.Equal(new[] { "dwg", "xlsx" }, read.DocumentFileFilters.GetSortedExtensions());
        }

        /// <summary>
        /// A settings file the program cannot read is deleted, and the defaults stand.
        /// </summary>
        [Fact]
        public void AnUnreadableSettingsFileGivesTheDefaults()
        {
            UISettings settings = UISettings.GetUISettings();
            settings.ShowStartPageOnStartup = false;
            DataPortal.Execute(settings);
            string file = Directory.GetFiles(m_home, "RalnoVel.TelriRex.WindowsUI.config", SearchOption.AllDirectories)[0];
            File.WriteAllText(file, "<DsSettings><Settings><ThemeColour>x</ThemeColour></Settings>");

            UISettings read = UISettings.GetUISettings();
            Assert.True(read.ShowStartPageOnStartup);
            Assert.False(File.Exists(file));
        }
    }
}
