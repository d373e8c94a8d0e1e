/*
 * Lists saved SQL Server connection strings in a grid and lets the user create, edit, delete,
 * filter and test them. The list is loaded either from a folder or from a company and product
 * pair. Construction builds the grid columns and the context menu. When the form is shown,
 * BindUIAsync fetches the list, wraps it in a filterable binding list and binds that wrapper to
 * the grid and search box. The archive toggle filters the wrapper without reloading, while New and
 * Edit open a dialog and reload the whole list only when it returns OK.
 */
using Dravidor.SqlClient.Csla;
using Dravidor.Windows.Csla;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Dravidor.SqlClient.WindowsForms
{
    public class FormConnectionStringList : FormBaseListOnObjectXyz
    {
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMachineName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInstanceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDatabaseName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colIntegratedSecurity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colTrustedConnection;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colTrustServerCertificate;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEncrypt;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colMultipleActiveResultSets;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colIsArchived;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private Dravidor.Windows.Grid grid;
        private ChkLightweight chkShowArchived;
        private BtnButton btnTestConnection;

        /// <summary>
        /// One public constructor sets the company and product names and the other sets the folder;
        /// BindUIAsync uses the folder whenever it is non-null.
        /// </summary>
        private string m_companyName = null;
        private string m_productName = null;
        private string m_folder = null;
        /// <summary>
        /// Null until the first load completes; New reads its Folder, so New needs a finished load.
        /// </summary>
        private ConnectionStringList m_list = null;
        /// <summary>
        /// Rebuilt on every load, so the archive filter has to be applied again each time.
        /// </summary>
        private Business.FilterableBindingList<ConnectionStringInfo> m_filterIsArchived = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both public constructors chain here. InitializeComponent must run first because it
        /// creates the grid and button that the later setup calls use.
        /// </summary>
        protected FormConnectionStringList()
        {
            InitializeComponent();
            this.SetGrid(grid);
            SetUpGridColumns();
            SetUpContextMenu();
        }

        public FormConnectionStringList(string companyName, string productName) : this()
        {
            m_companyName = companyName;
            m_productName = productName;
        }

        public FormConnectionStringList(string folder) : this()
        {
            m_folder = folder;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Started without awaiting; BindUIAsync catches its own exceptions and shows them to
            // the user.
            Task task_BindUIAsync = BindUIAsync();
        }

        public override bool UseFormTextSuffix
        {
            get { return false; }
        }

        protected override void SetIcon()
        {
            this.Icon = Windows.Csla.Properties.Resources.Cog;
        }

        public override string HelpKeyword
        {
            get { return "database-connections"; }
        }

        /// <summary>
        /// BeforeLoading and AfterLoading bracket the load. Because the catch block swallows the
        /// exception, AfterLoading still runs after a failed fetch.
        /// </summary>
        protected override async System.Threading.Tasks.Task BindUIAsync()
        {
            this.BeforeLoading(true);
            try
            {
                if (m_folder != null) { m_list = await ConnectionStringList.GetListAsync(m_folder); }
                else { m_list = await ConnectionStringList.GetListAsync(m_companyName, m_productName); }
                // The new wrapper replaces the previous one, so the grid binds to freshly fetched
                // items after each reload.
                m_filterIsArchived = new Business.FilterableBindingList<ConnectionStringInfo>(m_list);
                this.bindList.BindUI(
                        m_filterIsArchived,
                        ConnectionStringInfo.NameProperty, 
                        this.grid, this.SearchBox
                    );
                // Brings the new wrapper in line with the current state of the Show archived
                // toggle.
                ApplyIsArchivedFilter();
                this.grid.SetAutoSizeModeNotSetAndWidthPlusMarginIfNoSettingsLoaded();
            }
            catch (Exception ex)
            {
                Dravidor.Windows.FormMessage.ShowError(ex);
            }
            this.AfterLoading(true);
        }

        private void ApplyIsArchivedFilter()
        {
            // The toggle can change before the first load finishes, and then there is nothing to
            // filter yet.
            if (m_filterIsArchived == null) return;
            // Checked shows every item; unchecked keeps only items whose IsArchived value is
            // false.
            if (chkShowArchived.Checked) m_filterIsArchived.RemoveFilter();
            else m_filterIsArchived.ApplyFilter(ConnectionStringInfo.IsArchivedProperty.Name, false);
        }
        private void ApplyIsArchivedFilter(object sender, EventArgs e)
        {
            ApplyIsArchivedFilter();
        }

        /// <summary>
        /// The new connection string is created in the folder of the loaded list, not in m_folder
        /// directly.
        /// </summary>
        protected override void New()
        {
            ConnectionString instance = ConnectionString.NewConnectionString(m_list.Folder);
            Edit(instance);
        }

        protected override void Edit()
        {
            // With no current row, for example an empty or fully filtered grid, nothing happens.
            ConnectionStringInfo current = this.bindList.Current as ConnectionStringInfo;
            if (current == null) return;
            try
            {
                // The editable object is loaded again from the item's file, so the dialog works on
                // a separate object and not on the grid row.
                ConnectionString instance = ConnectionString.GetConnectionString(current.FileName);
                Edit(instance);
            }
            catch (Exception ex)
            {
                Dravidor.Windows.FormMessage.ShowError(ex);
            }
        }

        private void Edit(ConnectionString instance)
        {
            FormConnectionStringEdit form = new FormConnectionStringEdit(instance);
            form.RegisteredProductName = this.RegisteredProductName; // supply registered product name
            form.SetAsCentredFormManualStartPosition(this);
            // A cancelled dialog leaves the grid as it is; only OK triggers a full reload.
            if (form.ShowDialog() != DialogResult.OK) return;
            Task task_BindUIAsync = BindUIAsync();
        }

        /// <summary>
        /// Items that are not ConnectionStringInfo are skipped. Each remaining item's file is
        /// deleted in order. An exception from one deletion ends the loop, leaves the later items
        /// in place, and passes to the caller.
        /// </summary>
        protected override void DeleteNoTryCatch(object[] items)
        {
            foreach (object item in items)
            {
                ConnectionStringInfo instance = item as ConnectionStringInfo;
                if (instance != null) ConnectionString.DeleteConnectionString(instance.FileName);
            }
        }

        private void TestConnection(object sender, EventArgs e)
        {
            try
            {
                ConnectionStringInfo info = this.bindList.Current as ConnectionStringInfo;
                if (info == null) return;
                // Builds the test string from the row's stored values, so unsaved edits in an open
                // dialog are not included.
                string testConnectionString = info.FormatConnectionString();
                string testInstanceDescription = info.FormatMachineInstanceDatabase();
                SqlUIHelper.TestConnectionStringWithBackgroundWorker(testConnectionString, testInstanceDescription, true);
            }
            catch (Exception ex)
            {
                Dravidor.Windows.FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// AutoGenerateColumns is false, so only these columns appear. IsArchived and Id are added
        /// but hidden, which keeps them bound without showing them.
        /// </summary>
        private void SetUpGridColumns()
        {
            grid.BeginInit();
            colName = grid.AddTextBoxColumn(ConnectionStringInfo.NameProperty, true);
            colMachineName = grid.AddTextBoxColumn(ConnectionStringInfo.MachineNameProperty, true);
            colInstanceName = grid.AddTextBoxColumn(ConnectionStringInfo.InstanceNameProperty, true);
            colDatabaseName = grid.AddTextBoxColumn(ConnectionStringInfo.DatabaseNameProperty, true);
            colIntegratedSecurity = grid.AddCheckBoxColumn(ConnectionStringInfo.IntegratedSecurityProperty, true, true);
            colUserName = grid.AddTextBoxColumn(ConnectionStringInfo.UserNameProperty, true);
            colTrustedConnection = grid.AddCheckBoxColumn(ConnectionStringInfo.TrustedConnectionProperty, true, true);
            colTrustServerCertificate = grid.AddCheckBoxColumn(ConnectionStringInfo.TrustServerCertificateProperty, true, true);
            colEncrypt = grid.AddCheckBoxColumn(ConnectionStringInfo.EncryptProperty, true, true);
            colMultipleActiveResultSets = grid.AddCheckBoxColumn(ConnectionStringInfo.MultipleActiveResultSetsProperty, true, true);
            colIsArchived = grid.AddCheckBoxColumn(ConnectionStringInfo.IsArchivedProperty, true, true);
            colId = grid.AddTextBoxColumn(ConnectionStringInfo.IdProperty, true);
            colIsArchived.Visible = false;
            colId.Visible = false;
            grid.AutoGenerateColumns = false;
            grid.DataSource = this.bindList;
            grid.EndInit();
        }

        /// <summary>
        /// Adds a separator and a menu item that share the TestConnection handler with the toolbar
        /// button.
        /// </summary>
        private void SetUpContextMenu()
        {
            ToolStripItemCollection items = menuGrid.Items;
            items.Add(@"-");
            items.Add(btnTestConnection, toolTip, this.TestConnection);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the grid, archive toggle and test button inside the base form's panels, and
        /// connects the toggle's CheckedChanged and the button's Click to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid = new Dravidor.Windows.Grid();
            this.chkShowArchived = new System.Windows.Forms.ChkLightweight();
            this.btnTestConnection = new System.Windows.Forms.BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlGrid.SuspendLayout();
            this.pnlToolstrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(Dravidor.SqlClient.Csla.ConnectionStringInfo);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Size = new System.Drawing.Size(964, 523);
            // 
            // pnlToolstrip
            // 
            this.pnlToolstrip.Controls.Add(this.btnTestConnection);
            this.pnlToolstrip.Controls.Add(this.chkShowArchived);
            this.pnlToolstrip.Size = new System.Drawing.Size(964, 38);
            this.pnlToolstrip.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlToolstrip.Controls.SetChildIndex(this.btnEdit, 0);
            this.pnlToolstrip.Controls.SetChildIndex(this.btnDelete, 0);
            this.pnlToolstrip.Controls.SetChildIndex(this.btnRefresh, 0);
            this.pnlToolstrip.Controls.SetChildIndex(this.chkShowArchived, 0);
            this.pnlToolstrip.Controls.SetChildIndex(this.btnTestConnection, 0);
            // 
            // toolTip
            // 
            this.toolTip.SetToolTip(this.btnRefresh, "Refresh");
            this.toolTip.SetToolTip(this.btnDelete, "Delete");
            this.toolTip.SetToolTip(this.btnEdit, "Edit");
            this.toolTip.SetToolTip(this.btnNew, "New");
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(12, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(940, 511);
            this.grid.TabIndex = 0;
            // 
            // chkShowArchived
            // 
            this.chkShowArchived.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowArchived.Image = Windows.Csla.Properties.Resources.Archive16;
            this.chkShowArchived.Location = new System.Drawing.Point(145, 12);
            this.chkShowArchived.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chkShowArchived.Name = "chkShowArchived";
            this.chkShowArchived.Size = new System.Drawing.Size(23, 23);
            this.chkShowArchived.TabIndex = 5;
            this.toolTip.SetToolTip(this.chkShowArchived, "Show archived connection strings");
            this.chkShowArchived.UseVisualStyleBackColor = false;
            this.chkShowArchived.CheckedChanged += new System.EventHandler(this.ApplyIsArchivedFilter);
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Image = global::Dravidor.Windows.Csla.Properties.Resources.Database16;
            this.btnTestConnection.IsLightweight = true;
            this.btnTestConnection.Location = new System.Drawing.Point(116, 12);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(23, 23);
            this.btnTestConnection.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnTestConnection, "Test connection");
            this.btnTestConnection.UseVisualStyleBackColor = false;
            this.btnTestConnection.Click += new System.EventHandler(this.TestConnection);
            // 
            // FormConnectionStringList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 561);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormConnectionStringList";
            this.Text = "Database Connection Strings";
            this.Controls.SetChildIndex(this.pnlToolstrip, 0);
            this.Controls.SetChildIndex(this.pnlGrid, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlGrid.ResumeLayout(false);
            this.pnlToolstrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }


    }
}
