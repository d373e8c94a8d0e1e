using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Dravidor.Windows
{
    /// <summary>
    /// The program's DataGridView. Its column layout (order, width, visibility) is loaded by
    /// Grid.Manager when its form is shown and saved when the form closes (GridClosing is raised
    /// first); a right-click on a column header offers the columns to show or hide.
    /// </summary>
    [ToolboxBitmap(typeof(DataGridView))]
    public class Grid : DataGridView, ISupportInitialize
    {
        private Form m_form;
        private bool m_settingsLoaded;
        private BindingSource m_bindingSource;

        /// <summary>
        /// Loads and saves the column layouts of all grids (set by InitialiseHelper).
        /// </summary>
        public static IGridManager Manager { get; set; }

        public Grid()
        {
            BackgroundColor = SystemColors.Window;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToOrderColumns = true;
        }

        /// <summary>
        /// Key of the saved layout; worked out from the owner and the grid's name when not set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Id { get; set; }

        /// <summary>
        /// Set while the grid's data is loading.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLoading { get; set; }

        /// <summary>
        /// Whether a saved column layout was applied.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSettingsLoaded { get; private set; }

        /// <summary>
        /// The column layout is neither loaded nor saved.
        /// </summary>
        [DefaultValue(false)]
        public bool DoNotLoadSettings { get; set; }

        /// <summary>
        /// No show/hide columns menu on the column headers.
        /// </summary>
        [DefaultValue(false)]
        public bool DoNotShowMenuColumns { get; set; }

        /// <summary>
        /// Enter does not move to the next row (so the form's accept button takes it).
        /// </summary>
        [DefaultValue(false)]
        public bool SuppressEnterKey { get; set; }

        /// <summary>
        /// Raised when the grid's form closes, before the layout is saved.
        /// </summary>
        public event EventHandler GridClosing;

        public void BeginInit() => ISupportInitializeHelper.InvokeBaseBeginInit(this);

        public void EndInit() => ISupportInitializeHelper.InvokeBaseEndInit(this);

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (DesignMode) return;
            Form form = FindForm();
            if (form == m_form) return;
            if (m_form != null)
            {
                m_form.Shown -= OnFormShown;
                m_form.FormClosing -= OnFormClosing;
            }
            m_form = form;
            if (m_form == null) return;
            m_form.Shown += OnFormShown;
            m_form.FormClosing += OnFormClosing;
            if (m_form.Visible) LoadSettings();
        }

        /// <summary>
        /// Makes sure GridClosing is raised when the grid's form closes.
        /// </summary>
        public void SubscribeFormClosing()
        {
            if (m_form != null) return;
            m_form = FindForm();
            if (m_form == null) return;
            m_form.Shown += OnFormShown;
            m_form.FormClosing += OnFormClosing;
        }

        /// <summary>
        /// For a grid that joins its form after the form was shown (e.g. inside a user control
        /// shown later): hooks the form and applies the saved column layout now.
        /// </summary>
        public void InitialiseMenuAndSettings()
        {
            SubscribeFormClosing();
            LoadSettings();
        }

        private void OnFormShown(object sender, EventArgs e) => LoadSettings();

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.Cancel) return;
            GridClosing?.Invoke(this, EventArgs.Empty);
            if (!DoNotLoadSettings && m_settingsLoaded) Manager?.SaveSettings(this);
        }

        private void LoadSettings()
        {
            if (m_settingsLoaded || DoNotLoadSettings || Manager == null) return;
            m_settingsLoaded = true;
            try
            {
                IsSettingsLoaded = Manager.LoadSettings(this);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
            OnSettingsLoaded();
        }

        /// <summary>
        /// Called once the saved layout has been applied (or there was none).
        /// </summary>
        protected virtual void OnSettingsLoaded()
        {
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (SuppressEnterKey && (keyData & Keys.KeyCode) == Keys.Enter && (keyData & Keys.Modifiers) == Keys.None)
                return FindForm()?.AcceptButton is IButtonControl button ? PerformAccept(button) : true;
            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (SuppressEnterKey && e.KeyCode == Keys.Enter && e.Modifiers == Keys.None)
                return FindForm()?.AcceptButton is IButtonControl button ? PerformAccept(button) : true;
            return base.ProcessDataGridViewKey(e);
        }

        private static bool PerformAccept(IButtonControl button)
        {
            button.PerformClick();
            return true;
        }

        /// <summary>
        /// Mono's DataGridView finds the item property of each column's DataPropertyName only when it
        /// binds, not when the binding source it is bound to takes a list of other items (Windows'
        /// does), so a grid bound before its data came showed every cell blank, or another
        /// property's value: it binds again when the binding source says its item properties changed.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            if (m_bindingSource != null) m_bindingSource.ListChanged -= OnBindingSourceListChanged;
            m_bindingSource = DataSource as BindingSource;
            if (m_bindingSource != null) m_bindingSource.ListChanged += OnBindingSourceListChanged;
            // Its current row's fields, bound by the designer too, follow changes after a move.
            m_bindingSource?.FollowCurrentItemChanges();
        }

        // A DataGridView binds again when its binding context changes.
        private void OnBindingSourceListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged) OnBindingContextChanged(EventArgs.Empty);
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (e.Button != MouseButtons.Right || DoNotShowMenuColumns) return;
            var menu = new ContextMenuStrip();
            foreach (DataGridViewColumn column in Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
            {
                if (string.IsNullOrEmpty(column.HeaderText)) continue;
                var item = new ToolStripMenuItem(column.HeaderText) { Checked = column.Visible, CheckOnClick = true, Tag = column };
                item.CheckedChanged += (s, a) => ((DataGridViewColumn)((ToolStripMenuItem)s).Tag).Visible = ((ToolStripMenuItem)s).Checked;
                menu.Items.Add(item);
            }
            if (menu.Items.Count == 0) { menu.Dispose(); return; }
            menu.Closed += (s, a) => BeginInvoke(new MethodInvoker(menu.Dispose));
            Rectangle header = GetCellDisplayRectangle(e.ColumnIndex, -1, false);
            menu.Show(this, new Point(header.Left + e.X, header.Top + e.Y));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_form != null)
            {
                m_form.Shown -= OnFormShown;
                m_form.FormClosing -= OnFormClosing;
                m_form = null;
            }
            base.Dispose(disposing);
        }
    }
}
