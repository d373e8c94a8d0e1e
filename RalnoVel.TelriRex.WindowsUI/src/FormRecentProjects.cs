/*
 * Hosts one recent-projects control that fills a dockable window. The constructor builds that
 * control before setting the icon, and callers start loading the list through TryLoad.
 */
using System.ComponentModel;
using Dravidor.Windows;
using WeifenLuo.WinFormsUI.Docking;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Dockable panel hosting the recent-projects list; it starts auto-hidden on the right.
    /// </summary>
    public class FormRecentProjects : FormDockBase
    {
        #region Constructor

        public FormRecentProjects()
        {
            // InitializeComponent never assigns this container, so it stays null and Dispose skips
            // it.
            components = null;

            // This must run first, because it creates ctlRecentProjects, which TryLoad
            // dereferences.
            InitializeComponent();
            SetIcon();
        }

        #endregion

        #region Fields

        private System.ComponentModel.IContainer components;

        #endregion

        #region Control Event Handlers

        protected override void SetIcon()
        {
            base.SetIcon(Properties.Resources.ProjectRecent16);
        }

        public override string HelpKeyword
        {
            get {return "project";}
        }

        #endregion

        #region Public Methods

        public void TryLoad()
        {
            // Skips loading when hosted in the designer.
            if(DesignMode)
                return;
            
            // The returned task is discarded, so this returns before the list has loaded.
            _ = ctlRecentProjects.TryLoadRecentProjectsAsync();
        }

        #endregion

        #region Windows Forms Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Only the container is released here. The base call still disposes the child control
            // through the form's Controls collection.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        private CtlRecentProjects ctlRecentProjects;
        
        /// <summary>
        /// Sizes use 7x15 font-based scaling, so they grow with the system font.
        /// </summary>
        private void InitializeComponent()
        {
            ctlRecentProjects = new RalnoVel.TelriRex.WindowsUI.CtlRecentProjects();
            SuspendLayout();
            // 
            // ctlRecentProjects
            // 
            ctlRecentProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            ctlRecentProjects.Font = new System.Drawing.Font("Segoe UI", 9F);
            ctlRecentProjects.Location = new System.Drawing.Point(0, 0);
            ctlRecentProjects.Name = "ctlRecentProjects";
            ctlRecentProjects.Size = new System.Drawing.Size(292, 266);
            ctlRecentProjects.TabIndex = 0;
            // 
            // FormRecentProjects
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(292, 266);
            Controls.Add(ctlRecentProjects);
            DockHandler.ShowHint = DockState.DockRightAutoHide;
            Name = "FormRecentProjects";
            Text = "Recent projects";
            ResumeLayout(false);

        }

        #endregion
    }
}
