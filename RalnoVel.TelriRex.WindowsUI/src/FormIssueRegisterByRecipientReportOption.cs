/*
 * Dialog that collects options for the issue register by recipient report: an issue date range
 * with an optional start and end, and either all projects or only those ticked in a project list.
 * When shown, it first fills the project list asynchronously, then creates a new option object in
 * edit mode and binds the controls to it. RebindUIAsync then either commits the edit and copies
 * the ticked project ids into the object, or cancels the edit.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dravidor.Windows.Csla;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using Csla;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormIssueRegisterByRecipientReportOption : FormBaseEdit
    {
        private System.Windows.Forms.ChkCheckBox chkHasDateFrom;
        private System.Windows.Forms.CtlDateTimePicker ctlDateFrom;
        private System.Windows.Forms.LblHeadingMed lblIssueDate;
        private System.Windows.Forms.ChkCheckBox chkHasDateTo;
        private System.Windows.Forms.CtlDateTimePicker ctlDateTo;
        private System.Windows.Forms.Panel pnlDateRange;
        private System.Windows.Forms.Panel pnlEmailBoxes;
        private System.Windows.Forms.LblHeadingMed lblProjects;
        private System.Windows.Forms.CtlRadioButton ctlAllProjects;
        private System.Windows.Forms.CtlRadioButton ctlSelectedProjects;
        private CtlProjectList ctlProjectList;
        private System.ComponentModel.IContainer components = null;

        public FormIssueRegisterByRecipientReportOption()
        {
            InitializeComponent();
            SetUpBindings();
        }

        private void SetUpBindings()
        {
            chkHasDateFrom.Bind(bindObject, IssueRegisterByRecipientReportOption.HasDateFromProperty);
            // Each picker is bound to its flag property as well as its date, which ties it to the
            // checkbox above it.
            ctlDateFrom.Bind(bindObject, IssueRegisterByRecipientReportOption.HasDateFromProperty, IssueRegisterByRecipientReportOption.DateFromProperty);
            chkHasDateTo.Bind(bindObject, IssueRegisterByRecipientReportOption.HasDateToProperty);
            ctlDateTo.Bind(bindObject, IssueRegisterByRecipientReportOption.HasDateToProperty, IssueRegisterByRecipientReportOption.DateToProperty);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                this.BackColor = UISettings.TryGetThemeColour();
                // The grid's disabled colour matches the form, so the list blends in while it is
                // disabled, as it is by default.
                ctlProjectList.grid.DisabledColor = this.BackColor;
            }
        }

        protected async override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (DesignMode)
                return;
            BeforeLoading();
            // The project list is filled before BindUI creates the option object. Because the
            // method is async void, any exception goes to the UI synchronization context.
            await ctlProjectList.BindUIAsync();
            BindUI();
            AfterLoading();
        }

        /// <summary>
        /// Left empty, so the caption stays as the Text set in InitializeComponent.
        /// </summary>
        protected override void SetFormTextWithBusinessObject()
        {
        }

        public IssueRegisterByRecipientReportOption IssueRegisterByRecipientReportOption
        {
            // Returns null if BusinessObject is not this type, for example before BindUI has run.
            get { return BusinessObject as IssueRegisterByRecipientReportOption; }
        }

        private void BindUI()
        {
            var ireportOption = IssueRegisterByRecipientReportOption.NewIssueRegisterByRecipientReportOption();
            // BeginEdit starts an edit level, which RebindUIAsync later closes with ApplyEdit or
            // CancelEdit.
            ireportOption.BeginEdit();
            BusinessObject = ireportOption;
            bindObject.DataSource = ireportOption;
        }

        protected override System.Threading.Tasks.Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            bool success = false;
            // List change events are suppressed while the controls are unbound and the object may
            // be replaced. The finally block turns them back on.
            bindObject.RaiseListChangedEvents = false;
            try
            {
                bindObject.Unbind(saveObject);
                var ireportOption = IssueRegisterByRecipientReportOption;
                if (saveObject)
                {
                    ireportOption.ApplyEdit();
                    // Project ids are copied only in selected-projects mode, and after ApplyEdit.
                    // In all-projects mode ProjectIds is left untouched.
                    if (ctlSelectedProjects.Checked)
                        ireportOption.ProjectIds = ctlProjectList.ProjectList.GetSelectedIds();
                }
                else
                    ireportOption.CancelEdit();
                success = true;
            }
            finally
            {
                // If a step threw, success is still false, so a new object is bound and the
                // bindings are reset before the exception leaves the method.
                if (rebind || !success)
                    BindUI();
                bindObject.RaiseListChangedEvents = true;
                if (rebind || !success)
                    bindObject.ResetBindings(false);
            }
            // All the work is synchronous, so a completed task is returned.
            return System.Threading.Tasks.Task.FromResult(success);
        }

        private void OnSelectedProjectsCheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share a panel, so this handler also runs when the selection moves
            // back to all projects, which disables the list.
            ctlProjectList.Enabled = ctlSelectedProjects.Checked;
        }


        #region Windows Form Designer generated code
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

        private void InitializeComponent()
        {
            chkHasDateFrom = new System.Windows.Forms.ChkCheckBox();
            ctlDateFrom = new System.Windows.Forms.CtlDateTimePicker();
            lblIssueDate = new System.Windows.Forms.LblHeadingMed();
            chkHasDateTo = new System.Windows.Forms.ChkCheckBox();
            ctlDateTo = new System.Windows.Forms.CtlDateTimePicker();
            pnlDateRange = new System.Windows.Forms.Panel();
            pnlEmailBoxes = new System.Windows.Forms.Panel();
            lblProjects = new System.Windows.Forms.LblHeadingMed();
            ctlAllProjects = new System.Windows.Forms.CtlRadioButton();
            ctlSelectedProjects = new System.Windows.Forms.CtlRadioButton();
            ctlProjectList = new CtlProjectList();
            ((System.ComponentModel.ISupportInitialize)bindObject).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ewiProvider).BeginInit();
            pnlMain.SuspendLayout();
            pnlDateRange.SuspendLayout();
            pnlEmailBoxes.SuspendLayout();
            SuspendLayout();
            // 
            // bindObject
            // 
            bindObject.DataSource = typeof(IssueRegisterByRecipientReportOption);
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(ctlProjectList);
            pnlMain.Controls.Add(pnlEmailBoxes);
            pnlMain.Controls.Add(pnlDateRange);
            pnlMain.Size = new System.Drawing.Size(784, 526);
            // 
            // pnlBottomBaseDialog
            // 
            pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 526);
            pnlBottomBaseDialog.Size = new System.Drawing.Size(784, 35);
            // 
            // chkHasDateFrom
            // 
            chkHasDateFrom.AutoSize = true;
            chkHasDateFrom.FlatAppearance.BorderSize = 0;
            chkHasDateFrom.Location = new System.Drawing.Point(12, 36);
            chkHasDateFrom.Name = "chkHasDateFrom";
            chkHasDateFrom.Size = new System.Drawing.Size(57, 19);
            chkHasDateFrom.TabIndex = 1;
            chkHasDateFrom.Text = "From:";
            chkHasDateFrom.UseVisualStyleBackColor = false;
            // 
            // ctlDateFrom
            // 
            ctlDateFrom.Location = new System.Drawing.Point(150, 33);
            ctlDateFrom.Name = "ctlDateFrom";
            ctlDateFrom.Size = new System.Drawing.Size(230, 23);
            ctlDateFrom.TabIndex = 2;
            // 
            // lblIssueDate
            // 
            lblIssueDate.AutoSize = true;
            lblIssueDate.Location = new System.Drawing.Point(8, 9);
            lblIssueDate.Name = "lblIssueDate";
            lblIssueDate.Size = new System.Drawing.Size(79, 21);
            lblIssueDate.TabIndex = 0;
            lblIssueDate.Text = "Issue date";
            // 
            // chkHasDateTo
            // 
            chkHasDateTo.AutoSize = true;
            chkHasDateTo.FlatAppearance.BorderSize = 0;
            chkHasDateTo.Location = new System.Drawing.Point(12, 65);
            chkHasDateTo.Name = "chkHasDateTo";
            chkHasDateTo.Size = new System.Drawing.Size(42, 19);
            chkHasDateTo.TabIndex = 3;
            chkHasDateTo.Text = "To:";
            chkHasDateTo.UseVisualStyleBackColor = false;
            // 
            // ctlDateTo
            // 
            ctlDateTo.Location = new System.Drawing.Point(150, 62);
            ctlDateTo.Name = "ctlDateTo";
            ctlDateTo.Size = new System.Drawing.Size(230, 23);
            ctlDateTo.TabIndex = 4;
            // 
            // pnlDateRange
            // 
            pnlDateRange.Controls.Add(lblIssueDate);
            pnlDateRange.Controls.Add(chkHasDateTo);
            pnlDateRange.Controls.Add(ctlDateFrom);
            pnlDateRange.Controls.Add(ctlDateTo);
            pnlDateRange.Controls.Add(chkHasDateFrom);
            pnlDateRange.Dock = DockStyle.Top;
            pnlDateRange.Location = new System.Drawing.Point(0, 0);
            pnlDateRange.Name = "pnlDateRange";
            pnlDateRange.Size = new System.Drawing.Size(784, 88);
            pnlDateRange.TabIndex = 0;
            // 
            // pnlEmailBoxes
            // 
            pnlEmailBoxes.Controls.Add(lblProjects);
            pnlEmailBoxes.Controls.Add(ctlAllProjects);
            pnlEmailBoxes.Controls.Add(ctlSelectedProjects);
            pnlEmailBoxes.Dock = DockStyle.Top;
            pnlEmailBoxes.Location = new System.Drawing.Point(0, 88);
            pnlEmailBoxes.Name = "pnlEmailBoxes";
            pnlEmailBoxes.Size = new System.Drawing.Size(784, 80);
            pnlEmailBoxes.TabIndex = 1;
            // 
            // lblProjects
            // 
            lblProjects.AutoSize = true;
            lblProjects.Location = new System.Drawing.Point(8, 3);
            lblProjects.Name = "lblProjects";
            lblProjects.Size = new System.Drawing.Size(65, 21);
            lblProjects.TabIndex = 0;
            lblProjects.Text = "Projects";
            // 
            // ctlAllProjects
            // 
            ctlAllProjects.AutoSize = true;
            ctlAllProjects.Checked = true;
            ctlAllProjects.Location = new System.Drawing.Point(12, 30);
            ctlAllProjects.Name = "ctlAllProjects";
            ctlAllProjects.Size = new System.Drawing.Size(169, 19);
            ctlAllProjects.TabIndex = 1;
            ctlAllProjects.TabStop = true;
            ctlAllProjects.Text = "Include all relevant projects";
            ctlAllProjects.UseVisualStyleBackColor = true;
            // 
            // ctlSelectedProjects
            // 
            ctlSelectedProjects.AutoSize = true;
            ctlSelectedProjects.Location = new System.Drawing.Point(12, 55);
            ctlSelectedProjects.Name = "ctlSelectedProjects";
            ctlSelectedProjects.Size = new System.Drawing.Size(184, 19);
            ctlSelectedProjects.TabIndex = 2;
            ctlSelectedProjects.Text = "Include selected projects only:";
            ctlSelectedProjects.UseVisualStyleBackColor = true;
            ctlSelectedProjects.CheckedChanged += new EventHandler(OnSelectedProjectsCheckedChanged);
            // 
            // ctlProjectList
            // 
            ctlProjectList.AddSelectedColumn = true;
            ctlProjectList.Dock = DockStyle.Fill;
            ctlProjectList.Enabled = false;
            ctlProjectList.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlProjectList.IsBtnDeleteVisible = false;
            ctlProjectList.IsBtnEditVisible = false;
            ctlProjectList.IsBtnNewVisible = false;
            ctlProjectList.IsBtnReloadListVisible = false;
            ctlProjectList.IsBtnStartPageVisible = false;
            ctlProjectList.IsGridFooterVisible = false;
            ctlProjectList.IsLblSpacerRefreshVisible = false;
            ctlProjectList.IsLblSpacerShowArchivedVisible = false;
            ctlProjectList.Location = new System.Drawing.Point(0, 168);
            ctlProjectList.Name = "ctlProjectList";
            ctlProjectList.Padding = new Padding(6, 0, 6, 6);
            ctlProjectList.Size = new System.Drawing.Size(784, 358);
            ctlProjectList.TabIndex = 2;
            // 
            // FormIssueRegisterByRecipientReportOption
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 561);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormIssueRegisterByRecipientReportOption";
            ShowIcon = false;
            Text = "Issue Register By Recipient Report Options";
            ((System.ComponentModel.ISupportInitialize)bindObject).EndInit();
            ((System.ComponentModel.ISupportInitialize)ewiProvider).EndInit();
            pnlMain.ResumeLayout(false);
            pnlDateRange.ResumeLayout(false);
            pnlDateRange.PerformLayout();
            pnlEmailBoxes.ResumeLayout(false);
            pnlEmailBoxes.PerformLayout();
            ResumeLayout(false);

        }
        #endregion
    }
}
