/*
 * Drawing group picker for several jobs, with optional DWG, PDF and DWF checkboxes whose states
 * are exposed as read-only flags. Callers set up the form and then call BindUI with the job ids.
 * BindUI fetches groups from the service only when the ids differ from the last set loaded;
 * otherwise it rebinds the list the base already holds.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using Dravidor.Windows.Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class FormOutIssueDrawingGroupSelect : FormDrawingGroupSelect
    {
        #region Members
        /// <summary>
        /// Job ids of the last successful load. Null means nothing has loaded yet, or the last load
        /// failed, and either way the next BindUI call reloads.
        /// </summary>
        private Guid[] m_jobIds;
        #endregion

        #region Constructors
        public FormOutIssueDrawingGroupSelect()
        {
            InitializeComponent();
        }

        public FormOutIssueDrawingGroupSelect(bool showCheckBoxes) : this()
        {
            // Hiding the panel only hides the checkboxes. The Selected properties still return
            // their current Checked values.
            pnlBottom.Visible = showCheckBoxes;
        }
        #endregion

        #region Functions

        // This cannot be done in constructor. Because SelectMultiple property depends on 
        // ShowCheckBoxes property. ShowCheckBoxes will be set after constructor is called.
        public void BindUI(Guid[] jobIds)
        {
            // Before assignment it. Check whether reload required.
            bool reloadRequired = IsReloadRequired(jobIds);

            // Assign jobIds to local member
            m_jobIds = jobIds;

            // if there are more than 1 jobs are selected. Need to show column headers
            // and qty and job number columns.
            if (jobIds.Length > 1)
                ShowColumnHeadersAndColJobNumber();

            try
            {
                // Starts from the list the base already holds, so unchanged job ids skip the
                // service call.
                DrawingGroupList drawingGroupListByJobs = m_drawingGroupList;

                // Only call service if required.
                if (reloadRequired)
                    drawingGroupListByJobs = DrawingGroupList.GetListByJobs(m_jobIds);

                base.BindUI(drawingGroupListByJobs);
            }
            catch (Exception ex)
            {
                // Clearing the ids makes IsReloadRequired return true next time, so a failed load
                // is retried, not reused.
                m_jobIds = null;
                FormMessage.ShowError(ex);
            }
        }

        /// <summary>
        /// A very basic check whether the job ids differ from those last loaded.
        /// </summary>
        private bool IsReloadRequired(Guid[] jobIds)
        {
            // Order does not matter: a previous [A,B] and a new [B,A] return false. Only length
            // and membership are compared, so a previous [A,B] and a new [A,A] also return false.
            if (m_jobIds == null)
                return true;

            if (m_jobIds.Length != jobIds.Length)
                return true;

            foreach (Guid id in jobIds)
            {
                if (!m_jobIds.Contains(id))
                    return true;
            }

            // Check passed assume reload isn't required.
            return false;
        }

        #endregion

        /// <summary>
        /// Reads the checkbox directly, so the value reflects the box at the moment this is read.
        /// </summary>
        public bool DwgSelected
        {
            get
            {
                return chkDwg.Checked;
            }
        }

        public bool PdfSelected
        {
            get
            {
                return chkPdf.Checked;
            }
        }

        public bool DwfSelected
        {
            get
            {
                return chkDwf.Checked;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.chkDwf = new System.Windows.Forms.ChkCheckBox();
            this.chkPdf = new System.Windows.Forms.ChkCheckBox();
            this.chkDwg = new System.Windows.Forms.ChkCheckBox();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Size = new System.Drawing.Size(792, 460);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 535);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(792, 35);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.chkDwf);
            this.pnlBottom.Controls.Add(this.chkPdf);
            this.pnlBottom.Controls.Add(this.chkDwg);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 460);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(792, 75);
            this.pnlBottom.TabIndex = 1;
            // 
            // chkDwf
            // 
            this.chkDwf.AutoSize = true;
            this.chkDwf.Location = new System.Drawing.Point(12, 46);
            this.chkDwf.Name = "chkDwf";
            this.chkDwf.Size = new System.Drawing.Size(85, 19);
            this.chkDwf.TabIndex = 2;
            this.chkDwf.Text = "Select DW&F";
            this.chkDwf.UseVisualStyleBackColor = true;
            // 
            // chkPdf
            // 
            this.chkPdf.AutoSize = true;
            this.chkPdf.Location = new System.Drawing.Point(12, 23);
            this.chkPdf.Name = "chkPdf";
            this.chkPdf.Size = new System.Drawing.Size(81, 19);
            this.chkPdf.TabIndex = 1;
            this.chkPdf.Text = "Select &PDF";
            this.chkPdf.UseVisualStyleBackColor = true;
            // 
            // chkDwg
            // 
            this.chkDwg.AutoSize = true;
            this.chkDwg.Location = new System.Drawing.Point(12, 0);
            this.chkDwg.Name = "chkDwg";
            this.chkDwg.Size = new System.Drawing.Size(87, 19);
            this.chkDwg.TabIndex = 0;
            this.chkDwg.Text = "Select &DWG";
            this.chkDwg.UseVisualStyleBackColor = true;
            // 
            // FormOutIssueDrawingGroupSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(792, 570);
            this.Controls.Add(this.pnlBottom);
            this.Name = "FormOutIssueDrawingGroupSelect";
            this.Text = "Select Drawing Group - TelriRex";
            this.Controls.SetChildIndex(this.pnlBottomBaseDialog, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Components
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlBottom;
        private ChkCheckBox chkDwf;
        private ChkCheckBox chkPdf;
        private ChkCheckBox chkDwg;
        #endregion
	}
}
