/*
 * Shows the system's drive mappings in a dockable grid, where the user can open a drive or its
 * target path and remove mappings. A BindingSource sits between the grid and the VirtualDrives
 * list read by GetVirtualDrives, so removing grid rows edits that list directly. Deleting removes
 * the selected rows, applies the remaining mappings, rereads the list and tells the main window if
 * one exists. The constructor builds the controls before the columns and the context menu, because
 * those steps use the grid, binding source, buttons and tooltip it creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormVirtualDrives : FormDockBase
    {
        /// <summary>
        /// The list last read; bindObject is bound to it, so DeleteVirtualDrives applies whatever
        /// the grid's row removals left in this same object.
        /// </summary>
        VirtualDrives m_virtualDrives;
        DataGridViewImageColumn colTypeImage;
        DataGridViewLinkColumn colDrive;
        DataGridViewLinkColumn colPath;
        /// <summary>
        /// Holds each row's map type, which the image column turns into an icon.
        /// </summary>
        DataGridViewTextBoxColumn colType;
        BindingSource bindObject;
        Dravidor.Windows.Grid grid;
        protected Panel pnlGrid;
        protected Panel pnlTop;
        BtnLightweight btnDelete;
        BtnLightweight btnRefresh;
        ToolTip toolTip;
        bool m_isRefreshing = false;
        IContainer components = null;
        
        public FormVirtualDrives()
        {
            InitializeComponent();
            SetUpGridColumns();
            SetUpContextMenu();
            // Called last, so the grid handed to the base form already has its columns and data
            // source.
            this.SetGrid(grid);
        }
        
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The list is read when the form is first shown, not in the constructor.
            this.RefreshVirtualDrives();
        }
        
        public override string HelpKeyword
        {
            get { return "virtual-drives"; }
        }
        
        protected override void SetIcon()
        {
            base.SetIcon(Resources.DriveLocal16);
        }
        
        public void RefreshVirtualDrives()
        {
            if (m_isRefreshing)
                return;
            try
            {
                // On failure the error is shown and the grid keeps the list it had bound before.
                m_virtualDrives = VirtualDrives.GetVirtualDrives();
                // Assigning a new data source rebinds the grid, replacing all rows with the
                // freshly read list.
                bindObject.DataSource = m_virtualDrives;
            }
            catch (Exception ex)
            {
                Dravidor.Windows.FormMessage.ShowError(ex);
            }
        }
        
        void RefreshVirtualDrives(object sender, EventArgs e)
        {
            this.RefreshVirtualDrives();
        }
        
        void OnGridCellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // Only the path column gets a tooltip, showing its full text.
            if (e.ColumnIndex == colPath.Index)
                e.ToolTipText = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
        }
        
        void OnGridVirtualDrivesCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // CellFormatting fires for every cell, so the helper first filters down to the image
            // column; being static, it takes the grid and column indexes as arguments instead of
            // reading this form's fields.
            FormatCellTypeImage(grid, colType.Index, this.colTypeImage.Index, e);
        }
        
        /// <summary>
        /// The image column has no data of its own; its icon comes from the hidden type column of
        /// the same row. Any value other than Local, including an unknown one, shows the network
        /// icon. Rows past RowCount and null types are left unformatted.
        /// </summary>
        internal static void FormatCellTypeImage(DataGridView grid, int colTypeIndex, int colTypeImageIndex, DataGridViewCellFormattingEventArgs e)
        {
            int rowIndex = e.RowIndex;
            if (rowIndex < 0)
                return;
            if (e.ColumnIndex != colTypeImageIndex)
                return;
            if (rowIndex >= grid.RowCount)
                return;
            object value = grid[colTypeIndex, rowIndex].Value;
            if (value == null)
                return;
            // The comparison is against MapType.Subst: a row whose hidden type is Subst gets the
            // local icon, and any other non-null type gets the network icon.
            if (value.Equals(VolumeFunctions.MapType.Subst))
                e.Value = Resources.DriveLocal16;
            else
                e.Value = Resources.DriveNetwork16;
        }
        
        void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // Both link columns open their cell text with TryOpenFileLocation: the drive column
            // passes the drive letter, the path column the mapped target.
            if (e.ColumnIndex == colDrive.Index)
            {
                string drive = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
                Dravidor.Windows.ProcessHelper.TryOpenFileLocation(drive);
            }
            else if (e.ColumnIndex == colPath.Index)
            {
                string path = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
                Dravidor.Windows.ProcessHelper.TryOpenFileLocation(path);
            }
        }
        
        void DeleteVirtualDrive(object sender, EventArgs e)
        {
            DeleteVirtualDrives();
        }
        
        /// <summary>
        /// Removing the selected rows edits m_virtualDrives through the binding, and ApplyMappings
        /// then applies that shortened list. The list is reread and the main window notified even
        /// when applying fails.
        /// </summary>
        void DeleteVirtualDrives()
        {
            // Rows go first, so ApplyMappings sees the list without the selected drives.
            bindObject.RemoveSelectedRows(grid, true);
            try
            {
                string message = m_virtualDrives.ApplyMappings();
                // An empty message means there is nothing to report, so no box is shown.
                if (message != string.Empty)
                    Dravidor.Windows.FormMessage.Show(message);
            }
            catch (Exception ex)
            {
                Dravidor.Windows.FormMessage.ShowError(ex);
            }
            // Rereading makes the grid show what the system now reports, whether or not applying
            // succeeded.
            this.RefreshVirtualDrives();
            // Other windows hear of the change only when a main window exists.
            if (FormMain.InstanceExists)
                FormMain.Instance.OnVirtualDrivesChanged();
        }
        
        void OnGridKeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key acts at once, just as the delete button does.
            if (e.KeyCode == Keys.Delete)
                this.DeleteVirtualDrives();
        }
        
        void SetUpGridColumns()
        {
            ((ISupportInitialize)grid).BeginInit();
            colTypeImage = grid.AddImageColumn(string.Empty, Dravidor.Business.StringsBiz.Type, "colTypeImage");
            colDrive = grid.AddLinkColumn(VirtualDrive.DriveLetterProperty);
            colPath = grid.AddLinkColumn(VirtualDrive.PathProperty);
            colType = grid.AddTextBoxColumn(VirtualDrive.TypeProperty, true, null, null);
            // Keeps the icon and drive-letter columns at least 40 pixels wide.
            colTypeImage.MinimumWidth = 40;
            colDrive.MinimumWidth = 40;
            colType.HeaderText = Dravidor.Business.StringsBiz.Description;
            // Kept hidden because FormatCellTypeImage reads the map type from this column.
            colType.Visible = false;
            // Only the columns added above are shown, not every property of VirtualDrive.
            grid.AutoGenerateColumns = false;
            // Bound only after AutoGenerateColumns is off, so binding adds no extra columns.
            grid.DataSource = bindObject;
            ((ISupportInitialize)grid).EndInit();
        }
        
        void SetUpContextMenu()
        {
            var contextMenu = new ContextMenuStrip();
            var items = contextMenu.Items;
            // The menu items use the same handlers as the toolbar buttons.
            items.Add(this.btnDelete, toolTip, this.DeleteVirtualDrive);
            // In a context menu, the text "-" becomes a separator between the delete and refresh
            // items.
            items.Add("-");
            items.Add(this.btnRefresh, toolTip, this.RefreshVirtualDrives);
            grid.ContextMenuStrip = contextMenu;
        }
        
        protected override void Dispose(bool disposing)
        {
            // The container owns bindObject and toolTip, which were created with it; the grid,
            // panels and buttons are child controls and are disposed with the form.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The BeginInit and SuspendLayout calls defer initialization and layout until every
        /// property is set. Binding bindObject to the VirtualDrive type gives the grid the item
        /// properties before any list is loaded.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new Container();
            this.grid = new Dravidor.Windows.Grid();
            this.bindObject = new BindingSource(this.components);
            this.pnlGrid = new Panel();
            this.pnlTop = new Panel();
            this.btnDelete = new BtnLightweight();
            this.btnRefresh = new BtnLightweight();
            this.toolTip = new ToolTip(this.components);
            ((ISupportInitialize)this.grid).BeginInit();
            ((ISupportInitialize)this.bindObject).BeginInit();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new Point(0, 0);
            this.grid.Margin = new Padding(0);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.RowTemplate.Height = 20;
            this.grid.Size = new Size(560, 361);
            this.grid.TabIndex = 0;
            this.grid.CellContentClick += new DataGridViewCellEventHandler(this.OnGridCellContentClick);
            this.grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.OnGridVirtualDrivesCellFormatting);
            this.grid.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(this.OnGridCellToolTipTextNeeded);
            this.grid.KeyUp += new KeyEventHandler(this.OnGridKeyUp);
            // 
            // bindObject
            // 
            this.bindObject.DataSource = typeof(RalnoVel.TelriRex.Business.VirtualDrive);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = DockStyle.Fill;
            this.pnlGrid.Location = new Point(12, 38);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new Size(560, 361);
            this.pnlGrid.TabIndex = 1;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Controls.Add(this.btnRefresh);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(12, 12);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(560, 26);
            this.pnlTop.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.Image = Resources.Delete16;
            this.btnDelete.IsLightweight = true;
            this.btnDelete.Location = new Point(0, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(23, 23);
            this.btnDelete.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.DeleteVirtualDrive);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = Resources.Refresh16;
            this.btnRefresh.IsLightweight = true;
            this.btnRefresh.Location = new Point(29, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(23, 23);
            this.btnRefresh.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnRefresh, "Refresh");
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.RefreshVirtualDrives);
            // 
            // FormVirtualDrives
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 411);
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlTop);
            this.Name = "FormVirtualDrives";
            this.Padding = new Padding(12);
            this.Text = "Virtual drives";
            ((ISupportInitialize)this.grid).EndInit();
            ((ISupportInitialize)this.bindObject).EndInit();
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
