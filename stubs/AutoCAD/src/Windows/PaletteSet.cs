// Stand-in for AutoCAD: Autodesk.AutoCAD.Windows.PaletteSet, a tool window of the host; the stand-in
// hosts the palettes in a plain tool window form.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    [Flags]
    public enum PaletteSetStyles
    {
        NameEditable = 1,
        ShowPropertiesMenu = 2,
        ShowAutoHideButton = 4,
        ShowCloseButton = 8,
        Snappable = 16,
        ShowTabForSingle = 64,
        UsePaletteNameAsTitleForSingle = 128,
    }

    public sealed class Palette
    {
        internal Palette(string name, Control control) { Name = name; Control = control; }
        public string Name { get; set; }
        public Control Control { get; }
    }

    public class PaletteSet : IDisposable
    {
        private readonly Form _form;
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };

        public PaletteSet(string name) : this(name, null, Guid.Empty) { }
        public PaletteSet(string name, Guid toolId) : this(name, null, toolId) { }
        public PaletteSet(string name, string cmd, Guid toolId)
        {
            Name = name;
            Command = cmd;
            Id = toolId;
            _form = new Form { Text = name, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual };
            _form.Controls.Add(_tabs);
            _form.FormClosing += (s, e) =>
            {
                // Closing hides the palette set, as the host does.
                if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; _form.Hide(); }
            };
        }

        public string Name { get; set; }
        public string Command { get; }
        public Guid Id { get; }
        /// <summary>
        /// In this stub the styles are only stored and never change the window. In AutoCAD, they
        /// show or hide the close, auto-hide and properties controls they name.
        /// </summary>
        public PaletteSetStyles Style { get; set; }
        public Size MinimumSize { get => _form.MinimumSize; set => _form.MinimumSize = value; }
        public Size Size { get => _form.Size; set => _form.Size = value; }
        public Point Location { get => _form.Location; set => _form.Location = value; }
        public Icon Icon { get => _form.Icon; set => _form.Icon = value; }
        public bool KeepFocus { get; set; }
        public int Count => _tabs.TabPages.Count;
        public bool IsDisposed => _form.IsDisposed;
        public Palette this[int index] => new Palette(_tabs.TabPages[index].Text, _tabs.TabPages[index].Controls[0]);

        public bool Visible
        {
            get => _form.Visible;
            set { if (value) _form.Show(); else _form.Hide(); }
        }

        public Palette Add(string name, Control control)
        {
            var page = new TabPage(name);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            _tabs.TabPages.Add(page);
            return new Palette(name, control);
        }

        public void Activate(int index) => _tabs.SelectedIndex = index;

        public void Dispose() => _form.Dispose();
    }
}
