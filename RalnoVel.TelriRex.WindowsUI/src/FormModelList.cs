/*
 * Hosts a model list control for one project in a dockable form. When shown, it binds the control
 * once from a cloned model list and an optional tree node path, then builds its tab text from the
 * control's category and the project number. The clone and path serve only that first load and are
 * cleared afterwards, so later reloads bind by project id alone. Category changes and saves of the
 * same project rebuild the title, and a deletion whose id matches the project closes the form.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Business;
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormModelList : FormDockBaseOnObjectXyz, IHasId
    {
        #region FIELDS
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CtlModelList ctlModelList;

        /// <summary>
        /// Used only by the first load in TryLoadAsync, which sets this and the clone to null
        /// afterwards.
        /// </summary>
        private string m_treeNodeFullPathToSelect = null;
        private ModelList m_clonedModelList = null;
        /// <summary>
        /// Cached project number; null means not fetched yet. SetText fills it from the project, or
        /// OnObjectSaved from a saved project.
        /// </summary>
        private string m_projectNumber = null;
        #endregion

        #region CONSTRUCT & LOAD
        protected FormModelList()
        {
            InitializeComponent();

            // Subscribed in the protected constructor, which the public constructor chains to, so
            // every instance gets it.
            ctlModelList.ctlCategoryTree.CategoryChanged += OnCategoryChanged;
        }

        public FormModelList(ModelList clonedModelList, string treeNodeFullPathToSelect = null)
            : this()
        {
            m_clonedModelList = clonedModelList;
            m_treeNodeFullPathToSelect = treeNodeFullPathToSelect;
        }

        protected override async void OnShown(System.EventArgs e)
        {
            base.OnShown(e);

            // Awaited before SetText so the title reads the project id and category from the bound
            // control.
            await TryLoadAsync();

            await SetText();
        }

        protected override void SetIcon()
        {
            SetIcon(global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Model16);
        }

        public override string HelpKeyword
        {
            get
            {
                return ctlModelList.HelpKeyword;
            }
        }

        Guid IHasId.Id => ctlModelList.ProjectId;
        #endregion

        #region PRIVATE
        private async Task SetText()
        {
            // For example, with the category setting on, category "Pumps" and number "P12", the
            // text becomes "P12 Pumps".
            string name = StringsCtb.Models.ToLower();

            if (UISettings.Instance.ShowCategoryInCollectionTabName)
            {
                string category = ctlModelList.Category;

                if (category != string.Empty)
                    name = category;
            }

            if (m_projectNumber == null)
            {
                try
                {
                    // A failed fetch is dumped and leaves the number null, so this title has no
                    // number and the next call tries again.
                    m_projectNumber = await Project.GetNumberAsync(ctlModelList.ProjectId);
                }
                catch (System.Exception ex)
                {
                    ex.Dump();
                }
            }

            if (m_projectNumber != null)
                name = $"{m_projectNumber} {name}";

            Text = name;
        }

        private async Task TryLoadAsync()
        {
            this.BeforeLoading();

            try
            {
                await ctlModelList.BindUIAsync(m_clonedModelList, m_treeNodeFullPathToSelect);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            // Cleared whether or not binding threw, so the form holds no reference to the clone
            // after loading.
            m_clonedModelList = null;
            m_treeNodeFullPathToSelect = null;

            this.AfterLoading();
        }
        #endregion

        #region EVENTS      
        public async Task ReloadList()
        {
            // Skips the reload while the control is still loading.
            if (ctlModelList.IsLoading)
                return;

            this.BeforeLoading();

            await ctlModelList.BindUIAsync(ctlModelList.ProjectId, null);

            this.AfterLoading();
        }
        #endregion

        #region EVENTS
        private void OnCategoryChanged(object sender, EventArgs e)
        {
            // The returned task is not awaited, so the event handler returns before the title is
            // set.
            var task = SetText();
        }
        #endregion


        public override void OnObjectSaved(object obj)
        {
            var project = obj as Project;

            if (project != null)
            {
                // Saves of other projects are ignored; a matching save supplies the number
                // directly, so SetText needs no fetch.
                if (project.Id != ctlModelList.ProjectId)
                    return;

                m_projectNumber = project.Number;

                var task = SetText();
            }
        }

        public override void OnObjectDeleted(object sender, Type type, System.Guid id, object obj)
        {
            // Deletions this form raised itself are ignored.
            if (sender == this)
                return;

            if (id.IsNotEmpty())
            {
                if (ctlModelList.ProjectId == id)
                    Close();
            }
        }


        #region DISPOSE & INITIALIZE
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlModelList = new RalnoVel.TelriRex.WindowsUI.CtlModelList();
            this.SuspendLayout();
            // 
            // ctlModelList
            // 
            this.ctlModelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlModelList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlModelList.Location = new System.Drawing.Point(6, 6);
            this.ctlModelList.Name = "ctlModelList";
            this.ctlModelList.Size = new System.Drawing.Size(612, 429);
            this.ctlModelList.TabIndex = 0;
            // 
            // FormModelList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.ctlModelList);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormModelList";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Text = "Model list";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
