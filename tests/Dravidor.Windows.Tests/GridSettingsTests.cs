using System;
using System.IO;
using System.Windows.Forms;
using Dravidor.Windows.Base;
using Xunit;

namespace Dravidor.Windows.Tests
{
    /// <summary>A form with a three-column grid, as the program's list forms have.</summary>
    public class FormTestGrid : FormBase
    {
        public readonly Grid grid = new Grid { Name = "grid", Dock = DockStyle.Fill };

        public FormTestGrid()
        {
            RegisteredProductName = GridSettingsTests.PRODUCT;
            foreach (var name in new[] { "colA", "colB", "colC" })
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = name, HeaderText = name, Width = 80 });
            Controls.Add(grid);
        }
    }

    public class GridSettingsTests : IDisposable
    {
        public const string COMPANY = "Dravidor Tests";
        public const string PRODUCT = "Dravidor.Windows.Tests.Grid";

        private readonly SettingsGrid m_settings;

        public GridSettingsTests()
        {
            ControlOwnerHelper.RegisterControlOwnerType(PRODUCT, typeof(Form));
            m_settings = new SettingsGrid(COMPANY, PRODUCT, "Grid", ".config");
            m_settings.ResetDataSet();
            Grid.Manager = m_settings;
        }

        public void Dispose()
        {
            Grid.Manager = null;
            if (Directory.Exists(m_settings.Folder)) Directory.Delete(m_settings.Folder, true);
        }

        /// <summary>
        /// A grid's column widths and hidden columns are saved when its form closes and come
        /// back, from the settings file, the next time a form of that type shows the grid. (The
        /// column order is saved too, but Mono's DataGridView moves columns differently from
        /// .NET's when DisplayIndex is set, so it is not checked here.)
        /// </summary>
        [Fact]
        public void ColumnWidthsAndHiddenColumnsAreSavedOnCloseAndRestoredFromTheFile()
        {
            using (var form = new FormTestGrid())
            {
                form.Show();
                Application.DoEvents();
                Assert.False(form.grid.IsSettingsLoaded);
                form.grid.Columns["colA"].Width = 150;
                form.grid.Columns["colB"].Visible = false;
                form.Close();
            }
            m_settings.Save();
            Grid.Manager = new SettingsGrid(COMPANY, PRODUCT, "Grid", ".config");

            using (var form = new FormTestGrid())
            {
                form.Show();
                Application.DoEvents();
                Assert.True(form.grid.IsSettingsLoaded);
                Assert.Equal(150, form.grid.Columns["colA"].Width);
                Assert.False(form.grid.Columns["colB"].Visible);
                Assert.True(form.grid.Columns["colC"].Visible);
                form.Close();
            }
        }
    }
}
