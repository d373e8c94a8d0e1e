/*
 * Lets the user choose a new border drawing and review a job's drawings, then gives the caller the
 * border path, the matching-only choice and the loaded drawing list. The constructor sets up the
 * grid, OnLoad restores the show-redundant setting and starts loading the project name, and
 * OnShown awaits BindUIAsync, which fetches the drawings, wraps them in a chain of filters and
 * binds them. Secondary data then loads in the background and the grid is rebound. Each change to
 * the border name looks up a border id into m_borderId, validates the name and sets the OK button
 * from that id. Guid.Empty in m_borderId means no usable border.
 */
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using Dravidor.Windows.Csla;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.AutoCAD
{
    public class FormBorderReplaceMultiple : FormBaseDialogSelect
    {
        #region Fields

        /// <summary>
        /// Written only by GetBorderId and read through BorderExists; it stays Guid.Empty until a
        /// name is first looked up.
        /// </summary>
        private Guid m_borderId;
        private Job m_job;
        private SearchBox searchBox;
        private GridSelectable grid;
        /// <summary>
        /// Null until BindUIAsync runs, so ApplyIsRedundantFilter does nothing if the checkbox
        /// changes before the drawings load.
        /// </summary>
        private FilterableBindingList<DrawingInfo> m_filterIsRedundant;

        private const string MSG_BORDER_REQUIRED = "Border is required";
        private TxtTextBox txtProjectName;
        private TxtTextBox txtJobName;
        private OpenFileDialog dlgBrowseBorder;
        private System.ComponentModel.IContainer components = null;
        private TxtTextBox txtNewBorderName;
        private TxtTextBox txtNewBorderPath;
        private LblHeadingSml lblNewBorder;
        private BtnLightweight btnBrowse;
        private ToolTip toolTip;
        private CtlRadioButton ctlRadioButton2;
        private CtlRadioButton ctlOnlyMatchingBorders;
        private CtlDrawingsGridSelectable ctlDrawingsGridSelectable;
        private Panel pnlTop;
        private ErrorWarningInformationProvider ewiProvider;

        #endregion

        #region Constructors

        protected FormBorderReplaceMultiple()
        {
            InitializeComponent();
            // Keeps the grid and search box of the composite control so the rest of the form can
            // use them directly; the checkbox handler is attached before OnLoad restores its saved
            // state.
            searchBox = ctlDrawingsGridSelectable.searchBox;
            grid = ctlDrawingsGridSelectable.grid;
            ctlDrawingsGridSelectable.chkShowRedundant.CheckedChanged += ApplyRedundantFilter;

            // setup grid
            GridDrawing.AddColumnsAndSetDataSource(grid, bindList);
            GridDrawing.AddColDwgFileName(grid);
            GridDrawing.AddColBorderPath(grid);
            SetGrid(grid);
        }

        public FormBorderReplaceMultiple(Job job)
            : this()
        {
            m_job = job;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set by BindUIAsync and stays null if the fetch throws.
        /// </summary>
        public DrawingList DrawingList { get; private set; }

        #endregion

        #region Form events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SettingsCheckBox.TryLoadIsChecked(ctlDrawingsGridSelectable.chkShowRedundant);

            // The task is not awaited, so the form keeps loading while the project name is
            // fetched.
            TryLoadProjectNumberAndNameAsync();
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Awaited so the drawings are bound before the job name and border state are filled
            // in.
            await BindUIAsync();

            txtJobName.Text = m_job.ToString();
            // The name box is empty on first show, so this marks it required, and SetOKEnabled
            // turns OK off because m_borderId is still empty.
            ValidateBorderName();
            SetOKEnabled();
        }

        #endregion

        #region BindUI

        private async Task BindUIAsync()
        {
            try
            {
                // The finally block clears this even when the fetch or binding throws.
                grid.IsLoading = true;

                // Fetch drawings from server without secondary or revision data.
                DrawingList = await Business.DrawingList.GetListAsync(m_job, false, false, false);

                ctlDrawingsGridSelectable.SetJobId(m_job.Id);
                ctlDrawingsGridSelectable.SetDrawingList(DrawingList);

                // The redundant filter wraps the raw list, the grid's selection filter wraps that
                // and the auto-filter columns wrap the result, which is what gets bound; the
                // redundant filter is applied before the chain is built.
                m_filterIsRedundant = new FilterableBindingList<DrawingInfo>(DrawingList);
                ApplyIsRedundantFilter();
                var filterSelected = grid.CreateFilter(m_filterIsRedundant);

                // Create filters for the auto filter columns and show the bound drawings.
                var filterAuto = GridDrawing.BindAutoFilterColumns(grid, filterSelected);
                CtUIHelper.BindDrawings(filterAuto, bindList, grid, searchBox);

                // Not awaited, so IsLoading is cleared while secondary data is still loading.
                TryLoadSecondaryDataAsync();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            finally
            {
                grid.IsLoading = false;
            }
        }

        private async Task TryLoadSecondaryDataAsync()
        {
            // Happens when the fetch in BindUIAsync failed.
            if (DrawingList == null) return;
            try
            {
                // Explicitly call these here since we didn't ask for secondary data earlier.
                await DrawingList.LoadOutIssueNumbersAsync();
                await DrawingList.LoadDrawingSecondaryDataAsync();

                // Rebind
                bindList.ResetBindings(false);
                grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCellsIncreaseOnly();
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        #endregion

        #region Public methods

        public override string HelpKeyword => "replace-border";

        #endregion

        #region Private methods

        private void ApplyIsRedundantFilter()
        {
            if (m_filterIsRedundant == null) return;
            // Checked shows every drawing; unchecked keeps only drawings whose IsRedundant is
            // false.
            if (ctlDrawingsGridSelectable.chkShowRedundant.Checked)
                m_filterIsRedundant.RemoveFilter();
            else
                m_filterIsRedundant.ApplyFilter(DrawingInfo.IsRedundantProperty.Name, false);
        }

        private void ApplyRedundantFilter(object sender, EventArgs e)
        {
            ApplyIsRedundantFilter();
        }

        private async Task TryLoadProjectNumberAndNameAsync()
        {
            try
            {
                // Get the Project Number and name for display.
                txtProjectName.Text = await ProjectBase.GetNumberAndNameAsync(m_job.ProjectId);
            }
            catch (Exception ex)
            {
                // A failure is only dumped, so the project box stays empty and no message is
                // shown.
                ex.Dump();
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// New border path.
        /// </summary>
        public string NewBorderPath
        {
            // Empty after a failed validation clears the path box.
            get { return txtNewBorderPath.Text; }
        }

        /// <summary>
        /// Only replace borders that have the old and new border block names in common.
        /// </summary>
        public bool OnlyMatchingBorders
        {
            // False by default, because ctlRadioButton2 starts checked.
            get { return ctlOnlyMatchingBorders.Checked; }
        }

        #endregion

        #region Form control management

        /// <summary>
        /// Get the border id for the border name entered.
        /// </summary>
        private void GetBorderId()
        {
            try
            {
                // On failure m_borderId is cleared, so BorderExists reports no border.
                m_borderId = RalnoVel.TelriRex.Business.Border.GetId(txtNewBorderName.Text);
            }
            catch (Exception e)
            {
                m_borderId = Guid.Empty;
                FormMessage.ShowError(e);
            }
        }

        /// <summary>
        /// Is the border we've entered a valid one?
        /// </summary>
        private bool BorderExists
        {
            get { return m_borderId.IsNotEmpty(); }
        }

        /// <summary>
        /// Validate the border name.
        /// If it's invalid, prompt to create it then trigger the set up border dialog and/or clear the new border name and path.
        /// </summary>
        private void ValidateBorderName()
        {
            // Three outcomes: an empty name sets the required error; a missing border that the
            // user agrees to set up closes this form, stores the path in
            // FormBorderList.FilePathToEdit and runs the set-up command; a declined prompt clears
            // the name and path and sets the required error.
            if (txtNewBorderName.Text == string.Empty)
            {
                ewiProvider.SetError(txtNewBorderName, MSG_BORDER_REQUIRED);
            }
            else
            {
                if (BorderExists == false)
                {
                    FormMessage f = new FormMessage();
                    f.Caption = StringsCta.SetUpBorderCaption;
                    f.InstructionText = StringsCta.SetUpBorderNow;
                    f.MessageText = StringsCta.BorderNotSetUp;
                    f.IsYesVisible = true;
                    f.IsNoVisible = true;
                    f.SetAcceptButton(FormMessageStandardButton.Yes);
                    f.SetIconInformation();
                    // Returning here leaves the error provider unchanged because the form is
                    // already closing.
                    if (f.ShowDialog() == DialogResult.Yes)
                    {
                        Close();
                        FormBorderList.FilePathToEdit = this.txtNewBorderPath.Text;
                        Manager.ExecuteCommand("CTRK_SetUpBorders");
                        return;
                    }
                }

                var errorMsg = string.Empty;
                if (BorderExists == false)
                {
                    // Clearing the name raises TextChanged, which runs the validation handler
                    // again with empty text, so OK ends up disabled before this call finishes.
                    txtNewBorderName.Text = string.Empty;
                    txtNewBorderPath.Text = string.Empty;
                    errorMsg = MSG_BORDER_REQUIRED;
                }
                ewiProvider.SetError(txtNewBorderName, errorMsg);
            }
        }

        /// <summary>
        /// Set the state of the OK button.
        /// </summary>
        private void SetOKEnabled()
        {
            // Depends only on m_borderId, so GetBorderId must run first for the state to be
            // current.
            this.OKEnabled = BorderExists;
        }

        /// <summary>
        /// Browse for the border file.
        /// </summary>
        private void BrowseBorder(object sender, EventArgs e)
        {
            // A file path fails Directory.Exists, so the dialog keeps its default file name unless
            // the box holds an existing folder.
            if (Directory.Exists(txtNewBorderPath.Text))
                dlgBrowseBorder.FileName = txtNewBorderPath.Text;
            if (dlgBrowseBorder.ShowDialog(this) == DialogResult.OK)
            {
                txtNewBorderPath.Text = dlgBrowseBorder.FileName;
                // The name box is read-only, so browsing is the only way the user changes it;
                // setting it raises TextChanged and runs the full lookup and validation.
                txtNewBorderName.Text = RalnoVel.TelriRex.Business.Border.ExtractName(txtNewBorderPath.Text);
            }
        }

        /// <summary>
        /// Wired to the name box's TextChanged. The id lookup must come first, because both
        /// ValidateBorderName and SetOKEnabled read m_borderId.
        /// </summary>
        private void ValidateBorderName(object sender, EventArgs e)
        {
            GetBorderId();
            ValidateBorderName();
            SetOKEnabled();
        }

        #endregion

        #region Designer code

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the tooltip and the error provider.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The name and path boxes are read-only, the path is limited to 255 characters, the file
        /// dialog only shows .dwg files, and the name box's TextChanged runs the border validation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtProjectName = new System.Windows.Forms.TxtTextBox();
            this.txtJobName = new System.Windows.Forms.TxtTextBox();
            this.dlgBrowseBorder = new System.Windows.Forms.OpenFileDialog();
            this.txtNewBorderName = new System.Windows.Forms.TxtTextBox();
            this.txtNewBorderPath = new System.Windows.Forms.TxtTextBox();
            this.lblNewBorder = new System.Windows.Forms.LblHeadingSml();
            this.btnBrowse = new System.Windows.Forms.BtnLightweight();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ctlOnlyMatchingBorders = new System.Windows.Forms.CtlRadioButton();
            this.ctlRadioButton2 = new System.Windows.Forms.CtlRadioButton();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ctlDrawingsGridSelectable = new RalnoVel.TelriRex.WindowsUI.CtlDrawingsGridSelectable();
            this.ewiProvider = new Dravidor.Windows.Csla.ErrorWarningInformationProvider(this.components);
            System.Windows.Forms.LblLabel lblProject = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblJobName = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblNewBorderPath = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblNewBorderName = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblReplace = new System.Windows.Forms.LblLabel();
            System.Windows.Forms.LblLabel lblOnlyMatchingBordersDescription = new System.Windows.Forms.LblLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingList);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ctlDrawingsGridSelectable);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Size = new System.Drawing.Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 646);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(964, 35);
            // 
            // lblProject
            // 
            lblProject.AutoSize = true;
            lblProject.Location = new System.Drawing.Point(9, 15);
            lblProject.Name = "lblProject";
            lblProject.Size = new System.Drawing.Size(47, 15);
            lblProject.TabIndex = 0;
            lblProject.Text = "Project:";
            // 
            // lblJobName
            // 
            lblJobName.AutoSize = true;
            lblJobName.Location = new System.Drawing.Point(9, 44);
            lblJobName.Name = "lblJobName";
            lblJobName.Size = new System.Drawing.Size(28, 15);
            lblJobName.TabIndex = 2;
            lblJobName.Text = "Job:";
            // 
            // lblNewBorderPath
            // 
            lblNewBorderPath.AutoSize = true;
            lblNewBorderPath.Location = new System.Drawing.Point(9, 129);
            lblNewBorderPath.Name = "lblNewBorderPath";
            lblNewBorderPath.Size = new System.Drawing.Size(34, 15);
            lblNewBorderPath.TabIndex = 7;
            lblNewBorderPath.Text = "Path:";
            // 
            // lblNewBorderName
            // 
            lblNewBorderName.AutoSize = true;
            lblNewBorderName.Location = new System.Drawing.Point(9, 100);
            lblNewBorderName.Name = "lblNewBorderName";
            lblNewBorderName.Size = new System.Drawing.Size(42, 15);
            lblNewBorderName.TabIndex = 5;
            lblNewBorderName.Text = "Name:";
            // 
            // lblReplace
            // 
            lblReplace.AutoSize = true;
            lblReplace.Location = new System.Drawing.Point(9, 168);
            lblReplace.Name = "lblReplace";
            lblReplace.Size = new System.Drawing.Size(51, 15);
            lblReplace.TabIndex = 15;
            lblReplace.Text = "Replace:";
            // 
            // lblOnlyMatchingBordersDescription
            // 
            lblOnlyMatchingBordersDescription.AutoSize = true;
            lblOnlyMatchingBordersDescription.ForeColor = System.Drawing.SystemColors.GrayText;
            lblOnlyMatchingBordersDescription.Location = new System.Drawing.Point(27, 233);
            lblOnlyMatchingBordersDescription.Name = "lblOnlyMatchingBordersDescription";
            lblOnlyMatchingBordersDescription.Size = new System.Drawing.Size(520, 15);
            lblOnlyMatchingBordersDescription.TabIndex = 16;
            lblOnlyMatchingBordersDescription.Text = "Only borders with existing block names that match the new border\'s block name will" +
    " be replaced.";
            // 
            // txtProjectName
            // 
            this.txtProjectName.Location = new System.Drawing.Point(150, 12);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.ReadOnly = true;
            this.txtProjectName.Size = new System.Drawing.Size(400, 23);
            this.txtProjectName.TabIndex = 1;
            // 
            // txtJobName
            // 
            this.txtJobName.Location = new System.Drawing.Point(150, 41);
            this.txtJobName.Name = "txtJobName";
            this.txtJobName.ReadOnly = true;
            this.txtJobName.Size = new System.Drawing.Size(400, 23);
            this.txtJobName.TabIndex = 3;
            // 
            // dlgBrowseBorder
            // 
            this.dlgBrowseBorder.DefaultExt = "dwg";
            this.dlgBrowseBorder.Filter = "Drawing (*.dwg)|*.dwg";
            this.dlgBrowseBorder.Title = "Select the border drawing file";
            // 
            // txtNewBorderName
            // 
            this.txtNewBorderName.Location = new System.Drawing.Point(150, 97);
            this.txtNewBorderName.Name = "txtNewBorderName";
            this.txtNewBorderName.ReadOnly = true;
            this.txtNewBorderName.Size = new System.Drawing.Size(400, 23);
            this.txtNewBorderName.TabIndex = 6;
            this.txtNewBorderName.TextChanged += new System.EventHandler(this.ValidateBorderName);
            // 
            // txtNewBorderPath
            // 
            this.txtNewBorderPath.Location = new System.Drawing.Point(150, 126);
            this.txtNewBorderPath.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtNewBorderPath.MaxLength = 255;
            this.txtNewBorderPath.Multiline = true;
            this.txtNewBorderPath.Name = "txtNewBorderPath";
            this.txtNewBorderPath.ReadOnly = true;
            this.txtNewBorderPath.Size = new System.Drawing.Size(400, 39);
            this.txtNewBorderPath.TabIndex = 8;
            // 
            // lblNewBorder
            // 
            this.lblNewBorder.AutoSize = true;
            this.lblNewBorder.Location = new System.Drawing.Point(9, 79);
            this.lblNewBorder.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.lblNewBorder.Name = "lblBorder";
            this.lblNewBorder.Size = new System.Drawing.Size(69, 15);
            this.lblNewBorder.TabIndex = 4;
            this.lblNewBorder.Text = "New border";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Browse16;
            this.btnBrowse.IsLightweight = true;
            this.btnBrowse.Location = new System.Drawing.Point(550, 126);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(23, 23);
            this.btnBrowse.TabIndex = 9;
            this.toolTip.SetToolTip(this.btnBrowse, "Browse border");
            this.btnBrowse.Click += new System.EventHandler(this.BrowseBorder);
            // 
            // ctlOnlyMatchingBorders
            // 
            this.ctlOnlyMatchingBorders.AutoSize = true;
            this.ctlOnlyMatchingBorders.Location = new System.Drawing.Point(12, 211);
            this.ctlOnlyMatchingBorders.Name = "ctlOnlyMatchingBorders";
            this.ctlOnlyMatchingBorders.Size = new System.Drawing.Size(119, 19);
            this.ctlOnlyMatchingBorders.TabIndex = 11;
            this.ctlOnlyMatchingBorders.Text = "Matching borders";
            this.ctlOnlyMatchingBorders.UseVisualStyleBackColor = true;
            // 
            // ctlRadioButton2
            // 
            this.ctlRadioButton2.AutoSize = true;
            this.ctlRadioButton2.Checked = true;
            this.ctlRadioButton2.Location = new System.Drawing.Point(12, 186);
            this.ctlRadioButton2.Name = "ctlRadioButton2";
            this.ctlRadioButton2.Size = new System.Drawing.Size(82, 19);
            this.ctlRadioButton2.TabIndex = 10;
            this.ctlRadioButton2.TabStop = true;
            this.ctlRadioButton2.Text = "All borders";
            this.ctlRadioButton2.UseVisualStyleBackColor = true;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.txtProjectName);
            this.pnlTop.Controls.Add(lblOnlyMatchingBordersDescription);
            this.pnlTop.Controls.Add(lblJobName);
            this.pnlTop.Controls.Add(lblReplace);
            this.pnlTop.Controls.Add(lblProject);
            this.pnlTop.Controls.Add(this.ctlRadioButton2);
            this.pnlTop.Controls.Add(this.txtJobName);
            this.pnlTop.Controls.Add(this.ctlOnlyMatchingBorders);
            this.pnlTop.Controls.Add(lblNewBorderName);
            this.pnlTop.Controls.Add(this.btnBrowse);
            this.pnlTop.Controls.Add(lblNewBorderPath);
            this.pnlTop.Controls.Add(this.lblNewBorder);
            this.pnlTop.Controls.Add(this.txtNewBorderPath);
            this.pnlTop.Controls.Add(this.txtNewBorderName);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(964, 262);
            this.pnlTop.TabIndex = 0;
            // 
            // ctlDrawingsGridSelectable
            // 
            this.ctlDrawingsGridSelectable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDrawingsGridSelectable.Location = new System.Drawing.Point(0, 262);
            this.ctlDrawingsGridSelectable.Name = "ctlDrawingsGridSelectable";
            this.ctlDrawingsGridSelectable.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            this.ctlDrawingsGridSelectable.Size = new System.Drawing.Size(964, 384);
            this.ctlDrawingsGridSelectable.TabIndex = 1;
            // 
            // ewiProvider
            // 
            this.ewiProvider.ContainerControl = this;
            // 
            // FormBorderReplaceMultiple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(964, 681);
            this.MinimumSize = new System.Drawing.Size(720, 480);
            this.Name = "FormBorderReplaceMultiple";
            this.Text = "Replace Multiple Borders";
            ((System.ComponentModel.ISupportInitialize)(this.bindList)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
