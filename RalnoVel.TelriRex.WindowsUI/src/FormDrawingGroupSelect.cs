/*
 * Lets the user pick drawing groups of one job from a checkbox grid, and can use those picks to
 * tick matching rows in a list the caller passed in. On load it fetches the job's drawing group
 * list and binds it to the grid through a filterable wrapper; if the fetch fails, the dialog
 * reports the error and closes. On OK, each chosen group is loaded in full, and every caller row
 * whose Id matches one of that group's items gets Selected set to true before the base dialog
 * completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDrawingGroupSelect : FormBaseDialog
    {
        Guid m_jobId;
        protected DrawingGroupList m_drawingGroupList;
        private GridSelectable grid;
        private BindingSource bindList;
        private DataGridViewCheckBoxColumn colSelected;
        private DataGridViewTextBoxColumn colJobNumber;
        private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        /// <summary>
        /// These are the rows supplied by the caller; when the list is null, OK marks nothing and
        /// goes straight to the base completion.
        /// </summary>
        IList m_drawings = null;
        private IContainer components = null;

        protected FormDrawingGroupSelect() : base()
        {
            InitializeComponent();
            this.SetGrid(this.grid);
        }

        public FormDrawingGroupSelect(Guid jobId)
            : this()
        {
            m_jobId = jobId;
        }

        public FormDrawingGroupSelect(Guid jobId, IList drawings)
            : this(jobId)
        {
            m_drawings = drawings;
        }

        protected async override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode) return;

            await TryLoadDrawingGroupListAsync();
            // A failed fetch leaves the list null, so binding is skipped.
            if (m_drawingGroupList != null) BindUI(m_drawingGroupList);
        }

        private async Task TryLoadDrawingGroupListAsync()
        {
            try { m_drawingGroupList = await DrawingGroupList.GetListByJobAsync(m_jobId); }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
                this.Close();
            }
        }

        protected void BindUI(DrawingGroupList drawingGroupList)
        {
            // When rebinding to a different list, ticks carry over by Id, so a group selected in
            // the old list stays selected in the new one. On the first bind from OnLoad, both
            // references are the same object, so nothing is copied.
            if (m_drawingGroupList != null && !Object.ReferenceEquals(m_drawingGroupList, drawingGroupList))
            {
                foreach (DrawingGroupInfo discInfo in m_drawingGroupList)
                {
                    DrawingGroupInfo discInfo2 = drawingGroupList.GetDrawingGroupInfo(discInfo.Id);
                    if (discInfo2 != null)
                        discInfo2.Selected = discInfo.Selected;
                }
            }
            m_drawingGroupList = drawingGroupList;
            FilterableBindingList<DrawingGroupInfo> list = this.grid.CreateFilter<DrawingGroupInfo>(m_drawingGroupList);
            this.bindList.DataSource = list;
            this.grid.AutoGenerateColumns = false;
            this.grid.DataSource = this.bindList;
        }

        public DrawingGroupInfo[] SelectedDrawingGroups
        {
            get { return m_drawingGroupList.GetSelectedItems(); }
        }

        protected override Task OKAsync()
        {
            DrawingGroupInfo[] drawingGroupInfos = this.SelectedDrawingGroups;
            // Rows are only set to true here and never cleared, so ticks the caller already made
            // survive; if no groups are chosen, nothing is loaded.
            if (m_drawings != null && drawingGroupInfos.Length > 0)
            {
                try
                {
                    foreach (DrawingGroupInfo info in drawingGroupInfos)
                    {
                        DrawingGroup discGroup = DrawingGroup.GetDrawingGroup(info.Id);
                        foreach (ISelectableHasId row in m_drawings)
                            if (discGroup.Items.GetDrawingGroupItem(row.Id) != null)
                                row.Selected = true;
                    }
                }
                catch (Exception ex)
                {
                    // A load failure shows a message but still lets OK proceed, and rows marked
                    // before the failure keep their ticks.
                    UIHelper.ShowLoadFailedMessage(StringsCtb.DrawingGroup, ex);
                }
            }

            return base.OKAsync();
        }

        protected void ShowColumnHeadersAndColJobNumber()
        {
            this.grid.ColumnHeadersVisible = true;
            this.colJobNumber.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.grid = new GridSelectable();
            this.colSelected = new DataGridViewCheckBoxColumn();
            this.colJobNumber = new DataGridViewTextBoxColumn();
            this.nameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.bindList = new BindingSource(this.components);
            this.pnlMain.SuspendLayout();
            ((ISupportInitialize)(this.grid)).BeginInit();
            ((ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grid);
            this.pnlMain.Padding = new Padding(12, 12, 12, 6);
            this.pnlMain.Size = new Size(472, 415);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Size = new Size(472, 35);
            // 
            // grid
            // 
            this.grid.AutoGenerateColumns = false;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Columns.AddRange(new DataGridViewColumn[] {
                this.colSelected,
                this.colJobNumber,
                this.nameDataGridViewTextBoxColumn});
            this.grid.DataPropertyName = "Selected";
            this.grid.DataSource = this.bindList;
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new Point(12, 12);
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.ReadOnly = false;
            this.grid.Size = new Size(448, 397);
            this.grid.TabIndex = 0;
            // 
            // colSelected
            // 
            this.colSelected.DataPropertyName = "Selected";
            this.colSelected.HeaderText = "";
            this.colSelected.Name = "colSelected";
            this.colSelected.ToolTipText = "Click for more options";
            this.colSelected.Width = 40;
            // 
            // colJobNumber
            // 
            this.colJobNumber.DataPropertyName = "JobNumber";
            this.colJobNumber.HeaderText = "Job";
            this.colJobNumber.Name = "colJobNumber";
            this.colJobNumber.ReadOnly = true;
            this.colJobNumber.Visible = false;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Drawing group";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(RalnoVel.TelriRex.Business.DrawingGroupInfo);
            // 
            // FormDrawingGroupSelect
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.ClientSize = new Size(472, 450);
            this.MinimumSize = new Size(350, 250);
            this.Name = "FormDrawingGroupSelect";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Drawing Groups";
            this.pnlMain.ResumeLayout(false);
            ((ISupportInitialize)(this.grid)).EndInit();
            ((ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
