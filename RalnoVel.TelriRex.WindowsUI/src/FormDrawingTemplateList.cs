/*
 * Shows a project's drawing templates in a dockable list, keyed by the project id it exposes
 * through IHasId. When first shown, it puts the project's number and name into the caption and
 * then binds the list control. Both steps report their own errors in a message box instead of
 * throwing. When a saved Project is reported, the caption is rebuilt from that project's text.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDrawingTemplateList : FormDockBaseOnObjectXyz, IHasId
    {
        private Guid m_projectId;

        protected FormDrawingTemplateList()
        {
            InitializeComponent();
        }
        public FormDrawingTemplateList(Guid projectId) : this()
        {
            m_projectId = projectId;
        }

        protected async override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // The caption is loaded first, then the list. Each await finishes before the next step
            // starts.
            await TryLoadProjectNumberAndNameAsync();
            await TryLoadAsync();
        }
        
        protected override void SetIcon()
        {
            base.SetIcon(Properties.Resources.DrawingFolder16);
        }
        public override string HelpKeyword
        {
            get { return ctlDrawingTemplateList.HelpKeyword; }
        }

        Guid IHasId.Id
        {
            get { return m_projectId; }
        }

        private async Task TryLoadProjectNumberAndNameAsync()
        {
            // When IsEmpty holds for the id, the lookup is skipped and the designer caption stays.
            if (m_projectId.IsEmpty()) return;
            try
            {
                string numberAndName = await ProjectBase.GetNumberAndNameAsync(m_projectId);
                SetText(numberAndName);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }
        private void SetText(string projectNumberAndName)
        {
            // The template label is appended in lower case after a single space.
            Text = projectNumberAndName + " " + StringsCtb.DrawingTemplates.ToLower();
        }

        private async Task TryLoadAsync()
        {
            // The loading state is always closed at the end, because the catch block reports
            // binding errors without leaving the method.
            this.BeforeLoading(true);
            try 
            {
                await ctlDrawingTemplateList.BindUIAsync(m_projectId);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            this.AfterLoading(true);
        }

        public override void OnObjectSaved(object obj)
        {
            // Saves of any object other than a Project leave the caption unchanged.
            if (obj is Project project)
                SetText(project.ToString());
        }
        #region --- Windows Form Designer generated code ---

        private Panel pnlMain;
        private CtlDrawingTemplateList ctlDrawingTemplateList;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pnlMain = new Panel();
            ctlDrawingTemplateList = new CtlDrawingTemplateList();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(ctlDrawingTemplateList);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Padding = new Padding(6);
            pnlMain.Size = new System.Drawing.Size(464, 281);
            pnlMain.TabIndex = 0;
            // 
            // ctlDrawingTemplateList
            // 
            ctlDrawingTemplateList.Dock = DockStyle.Fill;
            ctlDrawingTemplateList.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlDrawingTemplateList.Location = new System.Drawing.Point(6, 6);
            ctlDrawingTemplateList.Name = "ctlDrawingTemplateList";
            ctlDrawingTemplateList.Size = new System.Drawing.Size(452, 269);
            ctlDrawingTemplateList.TabIndex = 0;
            // 
            // FormDrawingTemplateList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(464, 281);
            Controls.Add(pnlMain);
            MinimumSize = new System.Drawing.Size(480, 320);
            Name = "FormDrawingTemplateList";
            Text = "Drawing templates";
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
