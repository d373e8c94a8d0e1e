/*
 * Lets a user edit a collection of drawing types through a top grid and a detail panel, and each
 * type's per-site plot settings through a nested grid with its own edit panel. SetBindingSource
 * must run before BindUI, because it binds the controls to bindList and points
 * bindSitePlotSettings at the current drawing type's site list through DataMember. TryLoadAsync
 * fills the plot setting and site name choices, and the site grid gets its columns only when that
 * load succeeds. When the current drawing type changes, pending edits are committed and the border
 * file editor is rebound. The site edit panel is enabled only while a site row is current.
 */
using Csla;
using Csla.Core;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Edits a collection of drawing types: a grid of types, a detail panel for the current one,
    /// and a nested grid of per-site plot settings.
    /// </summary>
    public class CtlDrawingTypesEdit : CtlBaseEditCollection
    {
        /// <summary>
        /// Builds the designer controls, sets the border file filter and gives the main grid its
        /// context menu; the grid's columns are added later, in SetBindingSource.
        /// </summary>
        public CtlDrawingTypesEdit()
        {
            InitializeComponent();

            // The border file picker offers only .dwg files.
            ctlBorderFileName.SetFilters("Drawings (*.dwg)|*.dwg");

            SetUpContextMenu(grid);
        }

        /// <summary>
        /// Order matters. The base call supplies bindList, which the bindings and grid columns use,
        /// and the grid is handed to the base only once its columns exist.
        /// </summary>
        public override void SetBindingSource(BindingSource bindingSource)
        {
            base.SetBindingSource(bindingSource);
            SetUpBindings();
            SetUpGridColumns();
            SetGrid(grid);
        }

        /// <summary>
        /// Binds the detail controls to bindList and the site edit controls to
        /// bindSitePlotSettings, so edits go to the current drawing type or the current site row.
        /// </summary>
        private void SetUpBindings()
        {
            // Site plot settings grid
            bindSitePlotSettings.DataSource = bindList;
            // Through DataMember, this source follows the current drawing type's site list and
            // switches whenever bindList moves.
            bindSitePlotSettings.DataMember = DrawingType.SitePlotSettingsProperty.Name;

            // Drawing type
            txtName.Bind(bindList, DrawingType.NameProperty);
            // These combos bind to id properties, with Id as ValueMember and Name as DisplayMember
            // from the designer; their item lists arrive later, in TryLoadAsync.
            cboPdf.Bind(bindList, DrawingType.PdfPlotSettingIdProperty);
            cboDwf.Bind(bindList, DrawingType.DwfPlotSettingIdProperty);
            cboDefault.Bind(bindList, DrawingType.DefaultPlotSettingIdProperty);

            // Site plot setting editing
            cboSiteName.Bind(bindSitePlotSettings, DrawingTypeSitePlotSetting.SiteNameProperty);
            // Stores the site row's plot setting as an id, paired with Name for display just like
            // the drawing type combos.
            cboSitePlotSetting.Bind(bindSitePlotSettings, DrawingTypeSitePlotSetting.PlotSettingIdProperty);

            // Site settings editing panel enable/disable
            bindSitePlotSettings.CurrentChanged += OnSitePlotSettingsCurrentChanged;
            // Mono raises no CurrentChanged when the drawing type's new list leaves no current item.
            bindSitePlotSettings.ListChanged += (sender, e) => { if (e.ListChangedType == System.ComponentModel.ListChangedType.Reset) OnSitePlotSettingsCurrentChanged(sender, e); };
        }

        /// <summary>
        /// Runs when bindList's current drawing type changes; the base handling comes first, then
        /// the commit and the rebind.
        /// </summary>
        protected override void OnBindListCurrentChanged()
        {
            base.OnBindListCurrentChanged();

            // Commit pending edits in the border file editor and the site grid before BindUI below
            // rebinds the editor. Without this, an unfinished edit could be lost or land on the
            // wrong drawing type.
            bindBorderFileName.EndEdit();
            bindSitePlotSettings.EndEdit();

            DrawingType drawingType = Current;
            // No current drawing type, for example when the list is empty, so there is nothing to
            // bind.
            if (drawingType == null) return;
            // When there is no current drawing type, the return above leaves the editor on its
            // previous binding.
            ctlBorderFileName.BindUI(drawingType.BorderFileName);
        }

        /// <summary>
        /// Called from CurrentChanged, from ListChanged resets, and directly after a row is added.
        /// </summary>
        private void OnSitePlotSettingsCurrentChanged(object sender, EventArgs e)
        {
            // The site edit controls start disabled and are enabled only while a site row is
            // current, so with no rows there is nothing to edit into.
            pnlSitePlotSettingsEdit.Enabled = bindSitePlotSettings.Current != null;
        }

        /// <summary>
        /// Errors are shown to the user and not rethrown, so a caller can await this without its
        /// own try.
        /// </summary>
        public async Task TryLoadAsync()
        {
            // Site names have their own try, so a failure there shows its error and plot settings
            // still load.
            await TryLoadSiteNamesAsync();

            try
            {
                // Physical plotters
                m_physicalPlotSettingList = await PlotSettingList.GetListAsync(includeNoneValue: true, includePlotToFile: false, includePlotToReal: true);

                // The PDF and DWF choices come from plot-to-file settings, and the default and
                // site choices come from the physical list above; both requests include the none
                // value.
                PlotSettingList filePlotters = await PlotSettingList.GetListAsync(includeNoneValue: true, includePlotToFile: true, includePlotToReal: false);
                // Each control gets its own Clone() result instead of the shared list. Controls
                // bound to one list instance share a CurrencyManager, so choosing a PDF setting
                // would also move the DWF combo and the grid column.
                cboPdf.DataSource = filePlotters.Clone();
                cboDwf.DataSource = filePlotters.Clone();

                cboDefault.DataSource = m_physicalPlotSettingList.Clone();
                cboSitePlotSetting.DataSource = m_physicalPlotSettingList.Clone();

                // The grid columns look up names through their own sources, separate from the
                // detail combos' copies, for the same currency reason.
                bindColPdfPlotSetting.DataSource = filePlotters.Clone();
                bindColDwfPlotSetting.DataSource = filePlotters.Clone();
                bindColDefaultPlotSetting.DataSource = m_physicalPlotSettingList.Clone();
                bindColSitePlotSetting.DataSource = m_physicalPlotSettingList.Clone();

                // The site grid's combo column needs bindColSitePlotSetting to have items, so the
                // grid is built only after the lists load. If loading throws, the site grid gets
                // no columns or context menu.
                SetUpGridSitePlotSettingsColumns();
                SetUpGridSitePlotSettingsContextMenu();
            }
            catch (Exception ex)
            {
                // Reached when either request or the site grid setup fails; controls that already
                // got a DataSource before the failure keep it.
                FormMessage.ShowError(ex);
            }
        }

        private async Task TryLoadSiteNamesAsync()
        {
            try
            {
                // If this call throws, cboSiteName keeps the choices it had, and a name can still
                // be typed.
                string[] siteNames = await SiteConfigurationBase.GetNamesAsync();

                // Exclude default
                siteNames = (from s in siteNames where s != SiteConfigurationBase.NAME_DEFAULT select s).ToArray();

                // The site name combo allows free text with autocomplete from these names, so a
                // typed name need not be in the list.
                cboSiteName.SuspendBindingsAndSetDataSource(siteNames);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// Physical plotter settings, kept so the default and site controls can each get their own
        /// clone.
        /// </summary>
        private PlotSettingList m_physicalPlotSettingList = null;

        /// <summary>
        /// Null when no row is current or the current item is not a DrawingType.
        /// </summary>
        private DrawingType Current
        {
            get { return bindList.Current as DrawingType; }
        }

        /// <summary>
        /// Lets OnBindListCurrentChanged end the border file editor's pending edit before rebinding
        /// it.
        /// </summary>
        public BindingSource bindBorderFileName
        {
            get { return ctlBorderFileName.bindObject; }
        }

        /// <summary>
        /// Binds the given drawing types into a sortable list and returns that list to the caller.
        /// </summary>
        public SortableBindingList<DrawingType> BindUI<T>(DrawingTypesBase<T> drawingTypes)
            where T : DrawingTypesBase<T>
        {
            // Mono's site list reads the current drawing type while the new list's position is
            // still -1 (IndexOutOfRangeException "list position"), so it waits for the bind.
            ((System.ComponentModel.ISupportInitialize)bindSitePlotSettings).BeginInit();
            // T is the concrete collection type, and its items are handled as DrawingType. While
            // bindSitePlotSettings is inside BeginInit it does not follow bindList, and EndInit
            // lets it catch up once the list is bound.
            SortableBindingList<DrawingType> drawingTypeList = BindUISortOrderList<T, DrawingType>(drawingTypes);
            ((System.ComponentModel.ISupportInitialize)bindSitePlotSettings).EndInit();
            return drawingTypeList;
        }

        /// <summary>
        /// Called after a new drawing type is added, so typing can start in the name box.
        /// </summary>
        protected override void AfterAddNew()
        {
            txtName.Focus();
        }

        /// <summary>
        /// Click handler of btnRevalidateBorderFileName; it asks the current drawing type to check
        /// its border file name again.
        /// </summary>
        private void RevalidateBorderFileName(object sender, EventArgs e)
        {
            DrawingType drawingType = Current;
            // No current drawing type, for example when the list is empty, so there is nothing to
            // validate.
            if (drawingType == null) return;
            drawingType.ValidateBorderFileName();
        }

        #region Sites

        /// <summary>
        /// Wired to the add button and, through SetUpGridSitePlotSettingsContextMenu, to the site
        /// grid's context menu.
        /// </summary>
        private void AddSitePlotSetting(object sender, EventArgs e)
        {
            // The new site row becomes current, which enables the edit panel before focus moves to
            // the site name. Mono's AddNew leaves the current row where it was and raises no
            // CurrentChanged for a first row (Windows' does both), so both are done here.
            bindSitePlotSettings.SetPosition(bindSitePlotSettings.AddNew());
            OnSitePlotSettingsCurrentChanged(bindSitePlotSettings, EventArgs.Empty);
            cboSiteName.Focus();
        }

        private void DeleteSitePlotSetting(object sender, EventArgs e)
        {
            // Wired to the delete button and to the site grid's context menu.
            bindSitePlotSettings.RemoveSelectedRows(gridSitePlotSettings, true);
        }
        #endregion

        #region Grid
        /// <summary>
        /// Builds the main grid's columns by hand between BeginInit and EndInit. Each combo column
        /// stores an id and shows the matching PlotSettingInfo name looked up through its own
        /// bindCol source.
        /// </summary>
        private void SetUpGridColumns()
        {
            grid.BeginInit();
            colName = grid.AddTextBoxColumn(DrawingType.NameProperty);
            colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // The grid shows BorderFilePathProperty, while the detail panel edits the border file
            // through ctlBorderFileName.
            colBorderPath = grid.AddTextBoxColumn(DrawingType.BorderFilePathProperty);
            colBorderPath.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colPdfPlotSetting = grid.AddComboBoxColumn(DrawingType.PdfPlotSettingIdProperty, bindColPdfPlotSetting, ReadOnlyBaseHasId<PlotSettingInfo>.IdProperty, PlotSettingInfo.NameProperty);
            colDwfPlotSetting = grid.AddComboBoxColumn(DrawingType.DwfPlotSettingIdProperty, bindColDwfPlotSetting, ReadOnlyBaseHasId<PlotSettingInfo>.IdProperty, PlotSettingInfo.NameProperty);
            colDefaultPlotSetting = grid.AddComboBoxColumn(DrawingType.DefaultPlotSettingIdProperty, bindColDefaultPlotSetting, ReadOnlyBaseHasId<PlotSettingInfo>.IdProperty, PlotSettingInfo.NameProperty);
            grid.AddBlankFillColumn();
            // Automatic columns are turned off before DataSource is set, so binding adds no
            // columns beyond those above.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;
            grid.EndInit();
        }

        /// <summary>
        /// Same pattern for the nested grid, bound to bindSitePlotSettings so it lists the current
        /// drawing type's site rows. It is called from TryLoadAsync only after the lists load.
        /// </summary>
        private void SetUpGridSitePlotSettingsColumns()
        {
            // Inside this method, this local named grid hides the main grid field.
            Dravidor.Windows.Grid grid = gridSitePlotSettings;
            grid.BeginInit();
            colSiteName = grid.AddTextBoxColumn(DrawingTypeSitePlotSetting.SiteNameProperty);
            colSiteName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colSitePlotSetting = grid.AddComboBoxColumn(DrawingTypeSitePlotSetting.PlotSettingIdProperty, bindColSitePlotSetting, ReadOnlyBaseHasId<PlotSettingInfo>.IdProperty, PlotSettingInfo.NameProperty);
            grid.AddBlankFillColumn();
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindSitePlotSettings;
            grid.EndInit();
        }

        private void SetUpGridSitePlotSettingsContextMenu()
        {
            // Hands over the same buttons and handlers the buttons use on Click, so the menu and
            // the buttons act alike.
            gridSitePlotSettings.SetUpContextMenu(toolTip, btnAddSitePlotSetting, AddSitePlotSetting, btnDeleteSitePlotSetting, DeleteSitePlotSetting);
        }
        #endregion

        #region Clean up

        /// <summary>
        /// The designer container owns the tool tip, both error providers and all of the binding
        /// sources created with it, so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grid = new Dravidor.Windows.Grid();
            this.lblName = new System.Windows.Forms.LblLabel();
            this.txtName = new System.Windows.Forms.TxtTextBox();
            this.btnRevalidateBorderFileName = new System.Windows.Forms.BtnLightweight();
            this.lblBorderPath = new System.Windows.Forms.LblLabel();
            this.lblSites = new System.Windows.Forms.LblHeadingMed();
            this.cboDefault = new System.Windows.Forms.CboComboBox();
            this.lblPdf = new System.Windows.Forms.LblLabel();
            this.cboPdf = new System.Windows.Forms.CboComboBox();
            this.cboDwf = new System.Windows.Forms.CboComboBox();
            this.lblDwf = new System.Windows.Forms.LblLabel();
            this.pnlSitePlotSettings = new System.Windows.Forms.Panel();
            this.pnlSitePlotSettingsGrid = new System.Windows.Forms.Panel();
            this.gridSitePlotSettings = new Dravidor.Windows.Grid();
            this.pnlSitePlotSettingsEdit = new System.Windows.Forms.Panel();
            this.lblSiteName = new System.Windows.Forms.LblLabel();
            this.cboSiteName = new System.Windows.Forms.CboComboBox();
            this.cboSitePlotSetting = new System.Windows.Forms.CboComboBox();
            this.lblSitePlotSetting = new System.Windows.Forms.LblLabel();
            this.pnlSitePlotSettingsTop = new System.Windows.Forms.Panel();
            this.btnDeleteSitePlotSetting = new System.Windows.Forms.BtnButton();
            this.btnAddSitePlotSetting = new System.Windows.Forms.BtnButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblDefault = new System.Windows.Forms.LblLabel();
            this.lblPlotSettings = new System.Windows.Forms.LblHeadingLrg();
            this.epSitePlotSettings = new System.Windows.Forms.ErrorProvider(this.components);
            this.bindSitePlotSettings = new System.Windows.Forms.BindingSource(this.components);
            this.bindColSitePlotSetting = new System.Windows.Forms.BindingSource(this.components);
            this.lnkCopyStandardDrawingTypes = new System.Windows.Forms.LnkLabel();
            this.ctlBorderFileName = new Dravidor.Cooperative.WindowsUI.CtlFileNameEditor();
            this.bindColPdfPlotSetting = new System.Windows.Forms.BindingSource(this.components);
            this.bindColDwfPlotSetting = new System.Windows.Forms.BindingSource(this.components);
            this.bindColDefaultPlotSetting = new System.Windows.Forms.BindingSource(this.components);
            this.pnlEdit.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epDrawingTypes)).BeginInit();
            this.pnlTopFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlSitePlotSettings.SuspendLayout();
            this.pnlSitePlotSettingsGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSitePlotSettings)).BeginInit();
            this.pnlSitePlotSettingsEdit.SuspendLayout();
            this.pnlSitePlotSettingsTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epSitePlotSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindSitePlotSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindColSitePlotSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindColPdfPlotSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindColDwfPlotSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindColDefaultPlotSetting)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlEdit
            // 
            this.pnlEdit.Controls.Add(this.btnRevalidateBorderFileName);
            this.pnlEdit.Controls.Add(this.ctlBorderFileName);
            this.pnlEdit.Controls.Add(this.lblDefault);
            this.pnlEdit.Controls.Add(this.txtName);
            this.pnlEdit.Controls.Add(this.lblName);
            this.pnlEdit.Controls.Add(this.pnlSitePlotSettings);
            this.pnlEdit.Controls.Add(this.lblBorderPath);
            this.pnlEdit.Controls.Add(this.lblSites);
            this.pnlEdit.Controls.Add(this.cboDefault);
            this.pnlEdit.Controls.Add(this.lblPdf);
            this.pnlEdit.Controls.Add(this.cboPdf);
            this.pnlEdit.Controls.Add(this.cboDwf);
            this.pnlEdit.Controls.Add(this.lblDwf);
            this.pnlEdit.Controls.Add(this.lblPlotSettings);
            this.pnlEdit.Location = new System.Drawing.Point(0, 110);
            this.pnlEdit.Size = new System.Drawing.Size(640, 430);
            this.pnlEdit.TabIndex = 1;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Size = new System.Drawing.Size(640, 78);
            this.pnlGrid.TabIndex = 0;
            // 
            // pnlTopFill
            // 
            this.pnlTopFill.Controls.Add(this.lnkCopyStandardDrawingTypes);
            this.pnlTopFill.Size = new System.Drawing.Size(472, 23);
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(6, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(628, 75);
            this.grid.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(3, 6);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(42, 15);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Editable = true;
            this.txtName.Location = new System.Drawing.Point(150, 3);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(230, 23);
            this.txtName.TabIndex = 1;
            // 
            // btnRevalidateBorderFileName
            // 
            this.btnRevalidateBorderFileName.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Refresh16;
            this.btnRevalidateBorderFileName.IsLightweight = true;
            this.btnRevalidateBorderFileName.Location = new System.Drawing.Point(573, 61);
            this.btnRevalidateBorderFileName.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnRevalidateBorderFileName.Name = "btnRevalidateBorderFileName";
            this.btnRevalidateBorderFileName.Size = new System.Drawing.Size(23, 23);
            this.btnRevalidateBorderFileName.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnRevalidateBorderFileName, "Re-validate border file name");
            this.btnRevalidateBorderFileName.UseVisualStyleBackColor = false;
            this.btnRevalidateBorderFileName.Click += new System.EventHandler(this.RevalidateBorderFileName);
            // 
            // lblBorderPath
            // 
            this.lblBorderPath.AutoSize = true;
            this.lblBorderPath.Location = new System.Drawing.Point(3, 35);
            this.lblBorderPath.Name = "lblBorderPath";
            this.lblBorderPath.Size = new System.Drawing.Size(97, 15);
            this.lblBorderPath.TabIndex = 2;
            this.lblBorderPath.Text = "Border file name:";
            // 
            // lblSites
            // 
            this.lblSites.AutoSize = true;
            this.lblSites.Location = new System.Drawing.Point(2, 195);
            this.lblSites.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.lblSites.Name = "lblSites";
            this.lblSites.Size = new System.Drawing.Size(43, 21);
            this.lblSites.TabIndex = 10;
            this.lblSites.Text = "Sites";
            // 
            // cboDefault
            // 
            this.cboDefault.DisplayMember = "Name";
            this.cboDefault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDefault.FormattingEnabled = true;
            this.cboDefault.Location = new System.Drawing.Point(150, 219);
            this.cboDefault.Name = "cboDefault";
            this.cboDefault.Size = new System.Drawing.Size(230, 23);
            this.cboDefault.TabIndex = 12;
            this.cboDefault.ValueMember = "Id";
            // 
            // lblPdf
            // 
            this.lblPdf.AutoSize = true;
            this.lblPdf.Location = new System.Drawing.Point(3, 140);
            this.lblPdf.Name = "lblPdf";
            this.lblPdf.Size = new System.Drawing.Size(31, 15);
            this.lblPdf.TabIndex = 6;
            this.lblPdf.Text = "PDF:";
            // 
            // cboPdf
            // 
            this.cboPdf.DisplayMember = "Name";
            this.cboPdf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPdf.FormattingEnabled = true;
            this.cboPdf.Location = new System.Drawing.Point(150, 137);
            this.cboPdf.Name = "cboPdf";
            this.cboPdf.Size = new System.Drawing.Size(230, 23);
            this.cboPdf.TabIndex = 7;
            this.cboPdf.ValueMember = "Id";
            // 
            // cboDwf
            // 
            this.cboDwf.DisplayMember = "Name";
            this.cboDwf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDwf.FormattingEnabled = true;
            this.cboDwf.Location = new System.Drawing.Point(150, 166);
            this.cboDwf.Name = "cboDwf";
            this.cboDwf.Size = new System.Drawing.Size(230, 23);
            this.cboDwf.TabIndex = 9;
            this.cboDwf.ValueMember = "Id";
            // 
            // lblDwf
            // 
            this.lblDwf.AutoSize = true;
            this.lblDwf.Location = new System.Drawing.Point(3, 169);
            this.lblDwf.Name = "lblDwf";
            this.lblDwf.Size = new System.Drawing.Size(35, 15);
            this.lblDwf.TabIndex = 8;
            this.lblDwf.Text = "DWF:";
            // 
            // pnlSitePlotSettings
            // 
            this.pnlSitePlotSettings.Controls.Add(this.pnlSitePlotSettingsGrid);
            this.pnlSitePlotSettings.Controls.Add(this.pnlSitePlotSettingsEdit);
            this.pnlSitePlotSettings.Controls.Add(this.pnlSitePlotSettingsTop);
            this.pnlSitePlotSettings.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSitePlotSettings.Location = new System.Drawing.Point(0, 248);
            this.pnlSitePlotSettings.Name = "pnlSitePlotSettings";
            this.pnlSitePlotSettings.Size = new System.Drawing.Size(640, 182);
            this.pnlSitePlotSettings.TabIndex = 18;
            // 
            // pnlSitePlotSettingsGrid
            // 
            this.pnlSitePlotSettingsGrid.Controls.Add(this.gridSitePlotSettings);
            this.pnlSitePlotSettingsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSitePlotSettingsGrid.Location = new System.Drawing.Point(0, 26);
            this.pnlSitePlotSettingsGrid.Name = "pnlSitePlotSettingsGrid";
            this.pnlSitePlotSettingsGrid.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlSitePlotSettingsGrid.Size = new System.Drawing.Size(640, 92);
            this.pnlSitePlotSettingsGrid.TabIndex = 1;
            // 
            // gridSitePlotSettings
            // 
            this.gridSitePlotSettings.AllowUserToOrderColumns = false;
            this.gridSitePlotSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSitePlotSettings.Location = new System.Drawing.Point(6, 0);
            this.gridSitePlotSettings.Name = "gridSitePlotSettings";
            this.gridSitePlotSettings.Size = new System.Drawing.Size(628, 92);
            this.gridSitePlotSettings.TabIndex = 0;
            // 
            // pnlSitePlotSettingsEdit
            // 
            this.pnlSitePlotSettingsEdit.Controls.Add(this.lblSiteName);
            this.pnlSitePlotSettingsEdit.Controls.Add(this.cboSiteName);
            this.pnlSitePlotSettingsEdit.Controls.Add(this.cboSitePlotSetting);
            this.pnlSitePlotSettingsEdit.Controls.Add(this.lblSitePlotSetting);
            this.pnlSitePlotSettingsEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSitePlotSettingsEdit.Enabled = false;
            this.pnlSitePlotSettingsEdit.Location = new System.Drawing.Point(0, 118);
            this.pnlSitePlotSettingsEdit.Name = "pnlSitePlotSettingsEdit";
            this.pnlSitePlotSettingsEdit.Size = new System.Drawing.Size(640, 64);
            this.pnlSitePlotSettingsEdit.TabIndex = 2;
            // 
            // lblSiteName
            // 
            this.lblSiteName.AutoSize = true;
            this.lblSiteName.Location = new System.Drawing.Point(3, 9);
            this.lblSiteName.Name = "lblSiteName";
            this.lblSiteName.Size = new System.Drawing.Size(62, 15);
            this.lblSiteName.TabIndex = 0;
            this.lblSiteName.Text = "Site name:";
            // 
            // cboSiteName
            // 
            this.cboSiteName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboSiteName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboSiteName.FormattingEnabled = true;
            this.cboSiteName.Location = new System.Drawing.Point(150, 6);
            this.cboSiteName.Name = "cboSiteName";
            this.cboSiteName.Size = new System.Drawing.Size(230, 23);
            this.cboSiteName.TabIndex = 1;
            // 
            // cboSitePlotSetting
            // 
            this.cboSitePlotSetting.DisplayMember = "Name";
            this.cboSitePlotSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSitePlotSetting.FormattingEnabled = true;
            this.cboSitePlotSetting.Location = new System.Drawing.Point(150, 35);
            this.cboSitePlotSetting.Name = "cboSitePlotSetting";
            this.cboSitePlotSetting.Size = new System.Drawing.Size(230, 23);
            this.cboSitePlotSetting.TabIndex = 3;
            this.cboSitePlotSetting.ValueMember = "Id";
            // 
            // lblSitePlotSetting
            // 
            this.lblSitePlotSetting.AutoSize = true;
            this.lblSitePlotSetting.Location = new System.Drawing.Point(3, 38);
            this.lblSitePlotSetting.Name = "lblSitePlotSetting";
            this.lblSitePlotSetting.Size = new System.Drawing.Size(70, 15);
            this.lblSitePlotSetting.TabIndex = 2;
            this.lblSitePlotSetting.Text = "Plot setting:";
            // 
            // pnlSitePlotSettingsTop
            // 
            this.pnlSitePlotSettingsTop.Controls.Add(this.btnDeleteSitePlotSetting);
            this.pnlSitePlotSettingsTop.Controls.Add(this.btnAddSitePlotSetting);
            this.pnlSitePlotSettingsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSitePlotSettingsTop.Location = new System.Drawing.Point(0, 0);
            this.pnlSitePlotSettingsTop.Name = "pnlSitePlotSettingsTop";
            this.pnlSitePlotSettingsTop.Size = new System.Drawing.Size(640, 26);
            this.pnlSitePlotSettingsTop.TabIndex = 0;
            // 
            // btnDeleteSitePlotSetting
            // 
            this.btnDeleteSitePlotSetting.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Delete16;
            this.btnDeleteSitePlotSetting.IsLightweight = true;
            this.btnDeleteSitePlotSetting.Location = new System.Drawing.Point(29, 0);
            this.btnDeleteSitePlotSetting.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnDeleteSitePlotSetting.Name = "btnDeleteSitePlotSetting";
            this.btnDeleteSitePlotSetting.Size = new System.Drawing.Size(23, 23);
            this.btnDeleteSitePlotSetting.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnDeleteSitePlotSetting, "Delete site plot setting");
            this.btnDeleteSitePlotSetting.UseVisualStyleBackColor = false;
            this.btnDeleteSitePlotSetting.Click += new System.EventHandler(this.DeleteSitePlotSetting);
            // 
            // btnAddSitePlotSetting
            // 
            this.btnAddSitePlotSetting.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Plus16;
            this.btnAddSitePlotSetting.IsLightweight = true;
            this.btnAddSitePlotSetting.Location = new System.Drawing.Point(6, 0);
            this.btnAddSitePlotSetting.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnAddSitePlotSetting.Name = "btnAddSitePlotSetting";
            this.btnAddSitePlotSetting.Size = new System.Drawing.Size(23, 23);
            this.btnAddSitePlotSetting.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnAddSitePlotSetting, "Add site plot setting");
            this.btnAddSitePlotSetting.UseVisualStyleBackColor = false;
            this.btnAddSitePlotSetting.Click += new System.EventHandler(this.AddSitePlotSetting);
            // 
            // lblDefault
            // 
            this.lblDefault.AutoSize = true;
            this.lblDefault.Location = new System.Drawing.Point(3, 222);
            this.lblDefault.Name = "lblDefault";
            this.lblDefault.Size = new System.Drawing.Size(69, 15);
            this.lblDefault.TabIndex = 11;
            this.lblDefault.Text = "Default site:";
            // 
            // lblPlotSettings
            // 
            this.lblPlotSettings.AutoSize = true;
            this.lblPlotSettings.Location = new System.Drawing.Point(0, 102);
            this.lblPlotSettings.Name = "lblPlotSettings";
            this.lblPlotSettings.Size = new System.Drawing.Size(135, 32);
            this.lblPlotSettings.TabIndex = 5;
            this.lblPlotSettings.Text = "Plot settings";
            // 
            // epSitePlotSettings
            // 
            this.epSitePlotSettings.ContainerControl = this;
            this.epSitePlotSettings.DataSource = this.bindSitePlotSettings;
            // 
            // bindSitePlotSettings
            // 
            this.bindSitePlotSettings.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingTypeSitePlotSetting);
            // 
            // bindColSitePlotSetting
            // 
            this.bindColSitePlotSetting.DataSource = typeof(RalnoVel.TelriRex.Business.PlotSettingInfo);
            // 
            // lnkCopyStandardDrawingTypes
            // 
            this.lnkCopyStandardDrawingTypes.AutoSize = true;
            this.lnkCopyStandardDrawingTypes.Location = new System.Drawing.Point(3, 4);
            this.lnkCopyStandardDrawingTypes.Name = "lnkCopyStandardDrawingTypes";
            this.lnkCopyStandardDrawingTypes.Size = new System.Drawing.Size(170, 15);
            this.lnkCopyStandardDrawingTypes.TabIndex = 0;
            this.lnkCopyStandardDrawingTypes.TabStop = true;
            this.lnkCopyStandardDrawingTypes.Text = "Copy standard drawing types...";
            this.lnkCopyStandardDrawingTypes.Visible = false;
            // 
            // ctlBorderFileName
            // 
            this.ctlBorderFileName.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlBorderFileName.Location = new System.Drawing.Point(150, 32);
            this.ctlBorderFileName.Name = "ctlBorderFileName";
            this.ctlBorderFileName.Size = new System.Drawing.Size(423, 67);
            this.ctlBorderFileName.TabIndex = 3;
            // 
            // bindColPdfPlotSetting
            // 
            this.bindColPdfPlotSetting.DataSource = typeof(RalnoVel.TelriRex.Business.PlotSettingInfo);
            // 
            // bindColDwfPlotSetting
            // 
            this.bindColDwfPlotSetting.DataSource = typeof(RalnoVel.TelriRex.Business.PlotSettingInfo);
            // 
            // bindColDefaultPlotSetting
            // 
            this.bindColDefaultPlotSetting.DataSource = typeof(RalnoVel.TelriRex.Business.PlotSettingInfo);
            // 
            // CtlDrawingTypesEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtlDrawingTypesEdit";
            this.Size = new System.Drawing.Size(640, 540);
            this.pnlEdit.ResumeLayout(false);
            this.pnlEdit.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.epDrawingTypes)).EndInit();
            this.pnlTopFill.ResumeLayout(false);
            this.pnlTopFill.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlSitePlotSettings.ResumeLayout(false);
            this.pnlSitePlotSettingsGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSitePlotSettings)).EndInit();
            this.pnlSitePlotSettingsEdit.ResumeLayout(false);
            this.pnlSitePlotSettingsEdit.PerformLayout();
            this.pnlSitePlotSettingsTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.epSitePlotSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindSitePlotSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindColSitePlotSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindColPdfPlotSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindColDwfPlotSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindColDefaultPlotSetting)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Assigned in SetUpGridColumns; null until SetBindingSource runs.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBorderPath;
        private System.Windows.Forms.DataGridViewComboBoxColumn colPdfPlotSetting;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDwfPlotSetting;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDefaultPlotSetting;
        /// <summary>
        /// Assigned in SetUpGridSitePlotSettingsColumns; they stay null if TryLoadAsync fails
        /// before that call.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colSiteName;
        private System.Windows.Forms.DataGridViewComboBoxColumn colSitePlotSetting;

        private Dravidor.Windows.Grid grid;
        private System.Windows.Forms.TxtTextBox txtName;
        private System.Windows.Forms.LblLabel lblName;
        private System.Windows.Forms.BtnLightweight btnRevalidateBorderFileName;
        private System.Windows.Forms.LblLabel lblBorderPath;
        private System.Windows.Forms.LblHeadingMed lblSites;
        private System.Windows.Forms.CboComboBox cboDefault;
        private System.Windows.Forms.LblLabel lblPdf;
        private System.Windows.Forms.CboComboBox cboPdf;
        private System.Windows.Forms.CboComboBox cboDwf;
        private System.Windows.Forms.LblLabel lblDwf;
        private System.Windows.Forms.Panel pnlSitePlotSettings;
        private System.Windows.Forms.BtnButton btnAddSitePlotSetting;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.LblHeadingLrg lblPlotSettings;
        private System.Windows.Forms.LblLabel lblDefault;
        private System.Windows.Forms.Panel pnlSitePlotSettingsGrid;
        private Dravidor.Windows.Grid gridSitePlotSettings;
        private System.Windows.Forms.Panel pnlSitePlotSettingsTop;
        /// <summary>
        /// Its DataSource and DataMember are replaced in SetUpBindings, so the designer's type-only
        /// DataSource serves just as a schema.
        /// </summary>
        public System.Windows.Forms.BindingSource bindSitePlotSettings;
        private System.Windows.Forms.BindingSource bindColSitePlotSetting;
        private System.Windows.Forms.Panel pnlSitePlotSettingsEdit;
        private System.Windows.Forms.LblLabel lblSiteName;
        private System.Windows.Forms.CboComboBox cboSiteName;
        private System.Windows.Forms.CboComboBox cboSitePlotSetting;
        private System.Windows.Forms.LblLabel lblSitePlotSetting;
        /// <summary>
        /// Shows errors for the rows of bindSitePlotSettings, its DataSource in the designer.
        /// </summary>
        private System.Windows.Forms.ErrorProvider epSitePlotSettings;
        private System.Windows.Forms.BtnButton btnDeleteSitePlotSetting;
        /// <summary>
        /// Hidden in the designer and public; this control attaches no handler to it.
        /// </summary>
        public System.Windows.Forms.LnkLabel lnkCopyStandardDrawingTypes;
        private Dravidor.Cooperative.WindowsUI.CtlFileNameEditor ctlBorderFileName;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Lookup sources for the main grid's combo columns, filled with their own clones in
        /// TryLoadAsync.
        /// </summary>
        private System.Windows.Forms.BindingSource bindColPdfPlotSetting;
        private System.Windows.Forms.BindingSource bindColDwfPlotSetting;
        private System.Windows.Forms.BindingSource bindColDefaultPlotSetting;

        #endregion
    }
}
