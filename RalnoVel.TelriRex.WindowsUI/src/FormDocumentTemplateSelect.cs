/*
 * A dialog that lets the user pick a document template from a list control, with an optional
 * application type passed to that list's load. The constructor prepares the list for selection and
 * hooks double-clicks on its grid. When the form is first shown, the list is bound asynchronously
 * between loading-state calls. Selected then reads the chosen template straight from the list
 * control. A left double-click on a data row calls OKAsync.
 */
using System;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDocumentTemplateSelect : Dravidor.Windows.Base.FormBaseDialog
    {
        // Declarations
        #region Declarations

        private CtlDocumentTemplateList ctlDocumentTemplateList;
        /// <summary>
        /// Stays null with the parameterless constructor and is passed unchanged to BindUIAsync
        /// when the form is shown.
        /// </summary>
        private int? m_applicationType = null;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        #endregion

        // Constructors
        #region Constructors

        public FormDocumentTemplateSelect()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the list control and its grid are created
            // there.
            ctlDocumentTemplateList.SetUpSelectDialog();
            ctlDocumentTemplateList.grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
        }

        /// <summary>
        /// Chains to this(), so the list setup and handler wiring run before the application type
        /// is stored.
        /// </summary>
        public FormDocumentTemplateSelect(int applicationType)
            : this()
        {
            m_applicationType = applicationType;
        }

        #endregion

        // Implementation
        #region FormBaseDialog Implementation

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.BeforeLoading(true);
            // The finally block makes AfterLoading run even when binding throws, so the loading
            // state is always ended.
            try
            {
                await ctlDocumentTemplateList.BindUIAsync(m_applicationType);
            }
            finally
            {
                this.AfterLoading(true);
            }
        }

        protected override void SetIcon()
        {
            base.SetIcon(Properties.Resources.DocumentTemplate16);
        }

        #endregion

        // Properties
        #region Properties

        public Business.DocumentTemplateInfo Selected
        {
            // Nothing is cached here; each read returns whatever the list control currently holds.
            get { return ctlDocumentTemplateList.DocumentTemplateInfo; }
        }

        #endregion

        // Events Handling
        #region Events Handling

        private void OnGridCellMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            // RowIndex -1 is the column header, so only left-button double-clicks on data rows go
            // on to OKAsync.
            if (e.RowIndex == -1 || e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            OKAsync();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlDocumentTemplateList = new RalnoVel.TelriRex.WindowsUI.CtlDocumentTemplateList();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ctlDocumentTemplateList);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(6);
            this.pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            this.pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // ctlDocumentTemplateList
            // 
            this.ctlDocumentTemplateList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDocumentTemplateList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDocumentTemplateList.Location = new System.Drawing.Point(6, 6);
            this.ctlDocumentTemplateList.Name = "ctlDocumentTemplateList";
            this.ctlDocumentTemplateList.Size = new System.Drawing.Size(772, 514);
            this.ctlDocumentTemplateList.TabIndex = 0;
            // 
            // FormDocumentTemplateSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormDocumentTemplateSelect";
            this.RightToLeftLayout = true;
            this.Text = "Select Document Template";
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
