using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Xunit;

namespace Dravidor.Windows.Tests
{
    public class CurrentRowChangesTests
    {
        public class Row : INotifyPropertyChanged
        {
            private string m_name;
            private bool m_isEditable;

            public string Name { get => m_name; set { m_name = value; OnPropertyChanged(); } }
            public bool IsEditable { get => m_isEditable; set { m_isEditable = value; OnPropertyChanged(); } }

            public event PropertyChangedEventHandler PropertyChanged;
            private void OnPropertyChanged([CallerMemberName] string name = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// After the current row has moved, a change of its values still reaches the detail panel
        /// and CurrentItemChanged: a box bound in the designer's way to a list shown in a Grid (the
        /// document editor's related file name), and one bound by the Bind helpers (the import's
        /// option boxes).
        /// </summary>
        [Fact]
        public void BoundFieldsFollowTheCurrentRowAfterItMoved()
        {
            using (var form = new Form())
            {
                var files = new BindingList<Row> { new Row(), new Row() };
                var options = new BindingList<Row> { new Row(), new Row() };
                var bindFiles = new BindingSource { DataSource = files };
                var bindOptions = new BindingSource { DataSource = options };
                var grid = new Grid();
                var txtFileName = new TextBox();
                var txtPrefix = new TextBox();
                form.Controls.AddRange(new Control[] { grid, txtFileName, txtPrefix });
                grid.DataSource = bindFiles;
                txtFileName.DataBindings.Add(new Binding("Text", bindFiles, "Name", true, DataSourceUpdateMode.OnPropertyChanged));
                txtPrefix.BindEnabled(bindOptions, "IsEditable");
                int currentItemChanged = 0;
                bindFiles.CurrentItemChanged += (s, e) => currentItemChanged++;
                form.Show();

                bindFiles.Position = 1;
                bindOptions.Position = 1;
                currentItemChanged = 0;
                files[1].Name = "b.pdf";
                options[1].IsEditable = true;

                Assert.Equal("b.pdf", txtFileName.Text);
                Assert.NotEqual(0, currentItemChanged);
                Assert.True(txtPrefix.Enabled);
            }
        }
    }
}
