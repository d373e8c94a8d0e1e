/*
 * Edits a ProjectExcludedContacts list bound through bindList. Add gathers the project's company
 * id, when one is set, and the related companies' ids. It opens FormCompanyContactSelect for those
 * companies and adds one entry per contact ticked there. Remove takes out the rows selected in the
 * grid, which lists company, surname and first name without headers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// The contacts of the project's client and related companies that are excluded from the
    /// project (ProjectExcludedContacts): add picks them from those companies' contacts, remove
    /// takes the selected rows out.
    /// </summary>
    public class CtlProjectExcludedContactsEdit : UserControlBase
    {
        public BindingSource bindList;
        private Grid grid;
        private Panel pnlTop;
        private BtnLightweight btnAdd;
        private BtnLightweight btnRemove;
        private ToolTip toolTip;
        private IContainer components = null;

        public CtlProjectExcludedContactsEdit()
        {
            InitializeComponent();
            SetUpGridColumns();
        }

        /// <summary>
        /// The list is read back from bindList, so it is null until BindUI is given a
        /// ProjectExcludedContacts.
        /// </summary>
        private ProjectExcludedContacts ExcludedContacts => bindList.DataSource as ProjectExcludedContacts;

        public void BindUI(ProjectExcludedContacts excludedContacts)
        {
            bindList.DataSource = excludedContacts;
        }

        private void Add(object sender, EventArgs e)
        {
            var excludedContacts = ExcludedContacts;
            var project = excludedContacts?.Project;
            // Without a bound list or a project, Add does nothing.
            if (project == null) return;

            var companyIds = new List<Guid>();
            // Guid.Empty means no client company, and then only related companies are offered. For
            // example, a client plus two related companies gives three ids.
            if (project.CompanyId != Guid.Empty) companyIds.Add(project.CompanyId);
            companyIds.AddRange(project.RelatedCompanies.GetCompanyIds());

            var form = new FormCompanyContactSelect(companyIds.ToArray());
            form.StartPosition = FormStartPosition.CenterParent;
            // Nothing is added if the dialog is cancelled or returns no list.
            if (form.ShowDialog(this) != DialogResult.OK || form.CompanyContactList == null) return;

            // A contact already excluded for the same company is not added twice (AddNew returns
            // the existing item).
            foreach (CompanyContactInfo item in form.CompanyContactList.GetSelectedItems())
            {
                // Names are copied from the selected contact row, so the grid can show them
                // without another lookup.
                excludedContacts.AddNew(new ProjectExcludedContactDto
                {
                    ProjectId = project.Id,
                    CompanyId = item.CompanyId,
                    CompanyName = item.CompanyName,
                    ContactId = item.Id,
                    Surname = item.Surname,
                    FirstName = item.FirstName,
                });
            }
            // The items were added to the list itself, so bindList is reset to redraw the grid.
            bindList.ResetBindings(false);
        }

        private void Remove(object sender, EventArgs e)
        {
            if (ExcludedContacts == null) return;
            // MultiSelect is on, so several rows can be removed at once.
            bindList.RemoveSelectedRows(grid, false);
        }

        /// <summary>
        /// Only these columns are shown: company name, surname, first name and a blank filler.
        /// </summary>
        private void SetUpGridColumns()
        {
            ((ISupportInitialize)grid).BeginInit();
            grid.AddTextBoxColumn(ProjectExcludedContact.CompanyNameProperty);
            grid.AddTextBoxColumn(ProjectExcludedContact.SurnameProperty);
            grid.AddTextBoxColumn(ProjectExcludedContact.FirstNameProperty);
            grid.AddBlankFillColumn();
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;
            ((ISupportInitialize)grid).EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// typeof(ProjectExcludedContact) gives bindList its schema until BindUI. The grid hides
        /// its headers and skips saved settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlTop = new Panel();
            this.btnAdd = new BtnLightweight();
            this.btnRemove = new BtnLightweight();
            this.grid = new Grid();
            this.bindList = new BindingSource(this.components);
            this.toolTip = new ToolTip(this.components);
            this.pnlTop.SuspendLayout();
            ((ISupportInitialize)(this.grid)).BeginInit();
            ((ISupportInitialize)(this.bindList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnRemove);
            this.pnlTop.Controls.Add(this.btnAdd);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(400, 26);
            this.pnlTop.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = DockStyle.Left;
            this.btnAdd.Image = Resources.Plus16;
            this.btnAdd.IsLightweight = true;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(23, 23);
            this.btnAdd.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnAdd, "Exclude contacts");
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += this.Add;
            // 
            // btnRemove
            // 
            this.btnRemove.Dock = DockStyle.Left;
            this.btnRemove.Image = Resources.Minus16;
            this.btnRemove.IsLightweight = true;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(23, 23);
            this.btnRemove.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnRemove, "Remove selected contacts from the excluded contacts");
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += this.Remove;
            // 
            // bindList
            // 
            this.bindList.DataSource = typeof(ProjectExcludedContact);
            // 
            // grid
            // 
            this.grid.ColumnHeadersVisible = false;
            this.grid.Dock = DockStyle.Fill;
            this.grid.DoNotLoadSettings = true;
            this.grid.MultiSelect = true;
            this.grid.Name = "grid";
            this.grid.TabIndex = 1;
            // 
            // CtlProjectExcludedContactsEdit
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlProjectExcludedContactsEdit";
            this.Size = new Size(400, 180);
            this.pnlTop.ResumeLayout(false);
            ((ISupportInitialize)(this.grid)).EndInit();
            ((ISupportInitialize)(this.bindList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
