/*
 * A user control that stacks a top strip over a fill-docked tickable grid: the strip holds the
 * redundant toggle on the left and the search box on the right. The job id and drawing lists are
 * only stored here for the hosting form to read back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// A grid of drawings with a tick per row, a search box and the show-redundant toggle, for the
    /// dialogs that pick drawings of one job (rev up, move, select). The hosting form adds the
    /// columns, binds the list and applies the redundant filter.
    /// </summary>
    public class CtlDrawingsGridSelectable : UserControlBase
    {
        public Panel pnlTop;
        public ChkLightweight chkShowRedundant;
        public SearchBox searchBox;
        public GridSelectable grid;
        private ToolTip toolTip;
        private IContainer components = null;

        public CtlDrawingsGridSelectable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The job whose drawings are listed.
        /// </summary>
        public Guid JobId { get; private set; }

        /// <summary>
        /// The drawings listed, when the host lists a DrawingList.
        /// </summary>
        public DrawingList DrawingList { get; private set; }

        /// <summary>
        /// The drawings listed, when the host lists a DrawingLiteList.
        /// </summary>
        public DrawingLiteList DrawingLiteList { get; private set; }

        /// <summary>
        /// The setters are the only way to assign these properties. Nothing in this control reads
        /// the stored values.
        /// </summary>
        public void SetJobId(Guid jobId)
        {
            JobId = jobId;
        }

        public void SetDrawingList(DrawingList drawingList)
        {
            DrawingList = drawingList;
        }

        public void SetDrawingLiteList(DrawingLiteList drawingLiteList)
        {
            DrawingLiteList = drawingLiteList;
        }

        protected override void Dispose(bool disposing)
        {
            // The container is created in InitializeComponent and owns the tool tip, so disposing
            // it releases the tool tip too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is added before pnlTop, which puts pnlTop behind it in z-order. WinForms docks
        /// back-most controls first, so pnlTop claims the top 29 pixels and the grid fills the
        /// rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlTop = new Panel();
            this.chkShowRedundant = new ChkLightweight();
            this.searchBox = new SearchBox();
            this.grid = new GridSelectable();
            this.toolTip = new ToolTip(this.components);
            this.pnlTop.SuspendLayout();
            ((ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.searchBox);
            this.pnlTop.Controls.Add(this.chkShowRedundant);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new Padding(0, 0, 0, 6);
            this.pnlTop.Size = new Size(800, 29);
            this.pnlTop.TabIndex = 0;
            // 
            // chkShowRedundant
            // 
            this.chkShowRedundant.Appearance = Appearance.Button;
            this.chkShowRedundant.Dock = DockStyle.Left;
            this.chkShowRedundant.Image = Resources.Archive16;
            this.chkShowRedundant.Name = "chkShowRedundant";
            this.chkShowRedundant.Size = new Size(23, 23);
            this.chkShowRedundant.TabIndex = 0;
            this.toolTip.SetToolTip(this.chkShowRedundant, "Show redundant drawings");
            // 
            // searchBox
            // 
            this.searchBox.BackColor = Color.Transparent;
            this.searchBox.Dock = DockStyle.Right;
            this.searchBox.MinimumSize = new Size(100, 23);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new Size(231, 23);
            this.searchBox.TabIndex = 1;
            // 
            // grid
            // 
            this.grid.Dock = DockStyle.Fill;
            this.grid.Name = "grid";
            this.grid.TabIndex = 1;
            // 
            // CtlDrawingsGridSelectable
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlDrawingsGridSelectable";
            this.Size = new Size(800, 400);
            this.pnlTop.ResumeLayout(false);
            ((ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
