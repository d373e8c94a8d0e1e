/*
 * Shows the drawing groups of one project in a docked form that holds a single list control. When
 * the form is first shown, it loads the project's number and name into the title and then asks the
 * list control to bind to the project id. Each of these steps reports its own error, so a failure
 * loading the title does not stop the list from loading. The project id is also the form's
 * identity through IHasId, and a later save of a Project refreshes the title.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using Dravidor.Cooperative.Business;
using Dravidor.Business;
using Dravidor.Windows.Base;
using Csla;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormDrawingGroupList : FormDockBaseOnObjectXyz, IHasId
    {
        Guid m_projectId;
        private Panel pnlMain;
        private CtlDrawingGroupList ctlDrawingGroupList;
        private System.ComponentModel.IContainer components = null;

        protected FormDrawingGroupList()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The id is stored after the chained constructor has built the controls, and is read only
        /// later, when the form is shown.
        /// </summary>
        public FormDrawingGroupList(Guid projectId)
            : this()
        {
            m_projectId = projectId;
        }

        /// <summary>
        /// Awaits the title before the list, so the two loads run one after the other rather than
        /// at the same time.
        /// </summary>
        protected async override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            await TryLoadProjectNumberAndNameAsync();
            await TryLoadAsync();
        }

        protected override void SetIcon()
        {
            base.SetIcon(Properties.Resources.DrawingGroupFolder16);
        }

        public override string HelpKeyword
        {
            get
            {
                return ctlDrawingGroupList.HelpKeyword;
            }
        }

        Guid IHasId.Id
        {
            get { return m_projectId; }
        }

        private async Task TryLoadProjectNumberAndNameAsync()
        {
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
            // The title is the project text, a space, then the lowercased drawing-groups resource
            // text; for example, "12 Harbour" becomes "12 Harbour " followed by that lowercased
            // text.
            this.Text = projectNumberAndName + " " + StringsCtb.DrawingGroups.ToLower();
        }

        private async Task TryLoadAsync()
        {
            // AfterLoading is still reached when binding fails, because the catch shows the error
            // and falls through instead of rethrowing.
            this.BeforeLoading();
            try
            {
                await ctlDrawingGroupList.BindUIAsync(m_projectId);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
            this.AfterLoading();
        }

        public override void OnObjectSaved(object obj)
        {
            // Saves of any other object type leave the title unchanged; a saved Project's ToString
            // supplies the new title text.
            Project project = obj as Project;
            if (project != null)
                SetText(project.ToString());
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
            this.pnlMain = new Panel();
            this.ctlDrawingGroupList = new CtlDrawingGroupList();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ctlDrawingGroupList);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new Padding(6);
            this.pnlMain.Size = new Size(464, 281);
            this.pnlMain.TabIndex = 0;
            // 
            // ctlDrawingGroupList
            // 
            this.ctlDrawingGroupList.Dock = DockStyle.Fill;
            this.ctlDrawingGroupList.Font = new Font("Segoe UI", 9F);
            this.ctlDrawingGroupList.Location = new Point(6, 6);
            this.ctlDrawingGroupList.Name = "ctlDrawingGroupList";
            this.ctlDrawingGroupList.Size = new Size(452, 269);
            this.ctlDrawingGroupList.TabIndex = 0;
            // 
            // FormDrawingGroupList
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(464, 281);
            this.Controls.Add(this.pnlMain);
            this.MinimumSize = new Size(480, 320);
            this.Name = "FormDrawingGroupList";
            this.Text = "Drawing groups";
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
