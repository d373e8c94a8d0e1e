/*
 * Builds a 50x50 WinForms palette control that holds a single button. The button opens a context
 * menu on left or right click, and a middle click runs CTRK_TelriRex. Every menu item but one
 * sends a fixed CTRK_ command string through ExecuteCommand. The remaining item toggles the
 * UpdateItemsOnDwgSave setting and saves it. The button's tooltip is rebuilt on each popup from
 * the project and job ids in settings, and the last loaded Project and Job are cached in fields so
 * they are fetched again only when an id changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.ApplicationServices.Core;

namespace RalnoVel.TelriRex.AutoCAD {
    public class ToolPalette : Dravidor.Windows.Base.UserControlBase {

        BtnButton btnMenu;
        /// <summary>
        /// Set only while toolTip_Popup calls SetToolTip, so any Popup raised from inside that call
        /// returns at once instead of reloading settings and recursing.
        /// </summary>
        bool m_settingToolTip = false;
        /// <summary>
        /// Caches the last Project shown in the tooltip; it is replaced when the settings ProjectId
        /// differs from its Id.
        /// </summary>
        RalnoVel.TelriRex.Business.Project m_project = null;
        /// <summary>
        /// Caches the last Job shown in the tooltip, refreshed the same way from JobId.
        /// </summary>
        RalnoVel.TelriRex.Business.Job m_job = null;
        System.ComponentModel.IContainer components = null;
        ContextMenuStrip menu;
        ToolStripMenuItem menuAddBorder;
        ToolStripMenuItem menuCreateModel;
        ToolStripMenuItem menuRevUpDrawing;
        ToolStripMenuItem menuRevUpMultiple;
        ToolStripMenuItem menuEditDrawing;
        ToolStripMenuItem menuReNumberDrawing;
        ToolStripMenuItem menuReNumberMultiple;
        ToolStripMenuItem menuMoveDrawings;
        ToolStripMenuItem menuUpdateMaterials;
        ToolStripMenuItem menuRefreshBorder;
        ToolStripMenuItem menuRefreshMultiple;
        ToolStripMenuItem menuReplaceBorder;
        ToolStripMenuItem menuReplaceMultiple;
        ToolStripMenuItem menuSetupBorders;
        ToolStripMenuItem menuPlotSettings;
        ToolStripMenuItem menuPlotDrawings;
        ToolStripMenuItem menuImportDrawing;
        ToolStripMenuItem menuImportMultiple;
        ToolStripMenuItem menuPlotDrawing;    
        ToolTip toolTip;
        ToolStripSeparator toolStripSeparator10;
        ToolStripMenuItem menuLaunchTelriRex;
        ToolStripMenuItem menuPlotToPdf;
        ToolStripMenuItem menuPlotToDwf;
        ToolStripMenuItem menuShowConsole;
        ToolStripMenuItem menuResetConsolePosition;
        ToolStripSeparator toolStripSeparator11;
        ToolStripMenuItem menuUpdateItemsOnDWGSave;
        ToolStripMenuItem menuImportThisModel;
        ToolStripSeparator toolStripSeparator12;
        ToolStripMenuItem menuAuditIdentityData;

        public ToolPalette() {
           
            // Must run first, because menuUpdateItemsOnDWGSave is created here and is read on the
            // next line.
            InitializeComponent();
            
            try {
                // If the settings cannot be read, the exception is swallowed and the item keeps
                // its unchecked default.
                menuUpdateItemsOnDWGSave.Checked = Business.CtSettings.Default.UpdateItemsOnDwgSave;
            }
            catch { }
        }

        #region Tooltip
        private void toolTip_Popup(object sender, PopupEventArgs e) {

            if (m_settingToolTip) return;

            string projectName = Dravidor.Business.StringsBiz.NoneBrackets;
            string jobName = Dravidor.Business.StringsBiz.NoneBrackets;

            try {

                // The cache is invalidated on every popup, so the ids below come from a fresh
                // settings read rather than an earlier one.
                Business.CtSettings.InvalidateCache();
                Business.CtSettings settings = Business.CtSettings.Default;

                System.Guid projectId = settings.ProjectId;
                System.Guid jobId = settings.JobId;

                // On the first popup m_project is null and is loaded. A later popup with the same
                // id reuses it. If the id has changed, the project is fetched again.
                if (m_project == null || m_project.Id != projectId)
                    m_project = Business.Project.GetProject(projectId);

                if (m_job == null || m_job.Id != jobId)
                    m_job = Business.Job.GetJob(jobId);

                // If either lookup returned null, ToString throws here and the catch below handles
                // it.
                projectName = m_project.ToString();
                jobName = m_job.ToString();

            }
            catch {

                // Any failure while loading cancels the tooltip, so nothing is shown instead of
                // partial text.
                e.Cancel = true;
                return;
            }

            // Produces two tab-aligned lines, the Project label and project name and then the Job
            // label and job name.
            string previewText = string.Format("{0}:\t{1}",
                Dravidor.Business.StringsBiz.Project,
                projectName) + Environment.NewLine + string.Format("{0}:\t{1}",
                Dravidor.Cooperative.Business.StringsScb.Job, jobName); 

            m_settingToolTip = true;
            toolTip.SetToolTip(btnMenu, previewText);
            m_settingToolTip = false;
        }
        #endregion

        #region Document
        Document MdiActiveDocument {
            get { return AcApplication.DocumentManager.MdiActiveDocument; }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Every command-sending handler below routes through here, so this is the single point
        /// where palette commands reach Manager.
        /// </summary>
        private void ExecuteCommand(string command) {
            Manager.ExecuteCommand(command);
        }
        #endregion

        #region Menu
        /// <summary>
        /// Each handler passes its command string unchanged, so renaming a command means editing
        /// its string here.
        /// </summary>
        private void AddBorder(object sender, EventArgs e) {
            ExecuteCommand("CTRK_AddBorder");
        }
        private void CreateModel(object sender, EventArgs e) {
            ExecuteCommand("CTRK_CreateModel");
        }
        private void RevUpDrawing(object sender, EventArgs e) {
            ExecuteCommand("CTRK_RevUp");
        }
        private void RevUpMultiple(object sender, EventArgs e) {
            ExecuteCommand("CTRK_RevUpMultiple"); 
        }
        private void PlotDrawing(object sender, EventArgs e) {
            ExecuteCommand("CTRK_Plot");
        }
        private void PlotDrawings(object sender, EventArgs e) {
            ExecuteCommand("CTRK_PlotMultiple");
        }        
        private void PlotToDwf(object sender, EventArgs e) {
            ExecuteCommand("CTRK_PlotToDwf");
        }
        private void PlotToPdf(object sender, EventArgs e) {
            ExecuteCommand("CTRK_PlotToPdf");
        }
        private void EditDrawing(object sender, EventArgs e) {
            ExecuteCommand("CTRK_EditDrawing");
        }
        private void ReNumberDrawing(object sender, EventArgs e) {
            ExecuteCommand("CTRK_ReNumber");
        }
        private void ReNumberMultiple(object sender, EventArgs e) {
            ExecuteCommand("CTRK_ReNumberMultiple");
        }
        private void RefreshBorder(object sender, EventArgs e) {
            ExecuteCommand("CTRK_RefreshBorder");
        }
        private void RefreshMultiple(object sender, EventArgs e) {
            ExecuteCommand("CTRK_RefreshMultiple");
        }
        private void UpdateMaterials(object sender, EventArgs e) {
            ExecuteCommand("CTRK_UpdateMaterialsAndBolts");
        }
        private void ReplaceBorder(object sender, EventArgs e) {
            ExecuteCommand("CTRK_ReplaceBorder");
        }
        private void ReplaceMultiple(object sender, EventArgs e) {
            ExecuteCommand("CTRK_ReplaceMultiple");
        }
        private void MoveDrawings(object sender, EventArgs e) {
            ExecuteCommand("CTRK_MoveDwgs");
        }
        private void ImportDrawing(object sender, EventArgs e) {
            ExecuteCommand("CTRK_ImportDrawing");
        }
        private void ImportMultiple(object sender, EventArgs e) {
            ExecuteCommand("CTRK_ImportMultiple");
        }
        /// <summary>
        /// Wired to menuImportThisModel, not to a field named after this handler.
        /// </summary>
        private void ImportModel(object sender, EventArgs e) {
            ExecuteCommand("CTRK_ImportModel");
        }
        private void AuditIdentityData(object sender, EventArgs e) {
            ExecuteCommand("CTRK_AuditIdentityData");
        }
        private void SetupBorders(object sender, EventArgs e) {
            ExecuteCommand("CTRK_SetUpBorders");
        }
        private void PlotSettings(object sender, EventArgs e) {
            ExecuteCommand("CTRK_PlotSettings");
        }
        /// <summary>
        /// CheckOnClick already flips the item's check mark. This handler flips the stored setting
        /// from its own current value, not from Checked, and then saves it. Any error is shown in a
        /// message box.
        /// </summary>
        private void UpdateItemsOnDwgSave(object sender, EventArgs e) {
            
            try {
                Business.CtSettings settings = Business.CtSettings.Default;
                settings.UpdateItemsOnDwgSave = !settings.UpdateItemsOnDwgSave;
                settings.Save();
            }
            catch (Exception ex) {
                Dravidor.Windows.FormMessage.ShowError(ex);
            }
        }
        private void ShowConsole(object sender, EventArgs e) {
            ExecuteCommand("CTRK_Console");
        }
        private void ResetConsolePosition(object sender, EventArgs e) {
            ExecuteCommand("CTRK_ConsoleResetPosition");
        }
        /// <summary>
        /// Left click opens the menu at the click point relative to the button. Middle click does
        /// the same as Launch TelriRex. Right click is covered by btnMenu.ContextMenuStrip.
        /// </summary>
        private void btnMenu_MouseUp(object sender, MouseEventArgs e) {
            
            if (e.Button == MouseButtons.Left)
                menu.Show((Control)sender, e.X, e.Y);
            else if (e.Button == MouseButtons.Middle)
                ExecuteCommand("CTRK_TelriRex");
        }
        private void LaunchTelriRex(object sender, EventArgs e) {
            ExecuteCommand("CTRK_TelriRex");
        }

        #endregion

        /// <summary>
        /// The menu and the tooltip were created with components as their container, so disposing
        /// components releases both.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            
            if( disposing && components != null ) {
                
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Separators 1 to 9 are locals and only 10 to 12 are kept as fields. The AddRange array
        /// fixes the order in which items and separators appear in the menu. The layout is
        /// suspended around the setup and resumed at the end.
        /// </summary>
        private void InitializeComponent() {

            this.components = new System.ComponentModel.Container();
            this.menuAddBorder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCreateModel = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuRevUpDrawing = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRevUpMultiple = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            ToolStripSeparator toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            ToolStripSeparator toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPlotDrawings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditDrawing = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReNumberDrawing = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReNumberMultiple = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuRefreshBorder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRefreshMultiple = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUpdateMaterials = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuReplaceBorder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReplaceMultiple = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuMoveDrawings = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuImportDrawing = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportMultiple = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetupBorders = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlotSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMenu = new System.Windows.Forms.BtnButton();
            this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuPlotDrawing = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlotToDwf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlotToPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportThisModel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.menuAuditIdentityData = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuUpdateItemsOnDWGSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShowConsole = new System.Windows.Forms.ToolStripMenuItem();
            this.menuResetConsolePosition = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuLaunchTelriRex = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.menu.SuspendLayout();
            this.SuspendLayout();

            //
            // toolStripSeparator1
            //
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(293, 6);
            //
            // toolStripSeparator2
            //
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(293, 6);
            //
            // toolStripSeparator3
            //
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(293, 6);
            //
            // toolStripSeparator4
            //
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(293, 6);
            //
            // toolStripSeparator5
            //
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(293, 6);
            //
            // toolStripSeparator6
            //
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(293, 6);
            //
            // toolStripSeparator7
            //
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new System.Drawing.Size(293, 6);
            //
            // toolStripSeparator8
            //
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new System.Drawing.Size(293, 6);
            //
            // toolStripSeparator9
            //
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new System.Drawing.Size(293, 6);
            // 
            // menuAddBorder
            // 
            this.menuAddBorder.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Drawing16;
            this.menuAddBorder.Name = "menuAddBorder";
            this.menuAddBorder.Size = new System.Drawing.Size(296, 22);
            this.menuAddBorder.Text = "&Add border and create new drawing...";
            this.menuAddBorder.Click += new System.EventHandler(this.AddBorder);
            // 
            // menuCreateModel
            // 
            this.menuCreateModel.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Model16;
            this.menuCreateModel.Name = "menuCreateModel";
            this.menuCreateModel.Size = new System.Drawing.Size(296, 22);
            this.menuCreateModel.Text = "&Create new model...";
            this.menuCreateModel.Click += new System.EventHandler(this.CreateModel);
            // 
            // menuRevUpDrawing
            // 
            this.menuRevUpDrawing.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.RevUp16;
            this.menuRevUpDrawing.Name = "menuRevUpDrawing";
            this.menuRevUpDrawing.Size = new System.Drawing.Size(296, 22);
            this.menuRevUpDrawing.Text = "Re&v up this drawing...";
            this.menuRevUpDrawing.Click += new System.EventHandler(this.RevUpDrawing);
            // 
            // menuRevUpMultiple
            // 
            this.menuRevUpMultiple.Name = "menuRevUpMultiple";
            this.menuRevUpMultiple.Size = new System.Drawing.Size(296, 22);
            this.menuRevUpMultiple.Text = "Rev &up multiple drawings...";
            this.menuRevUpMultiple.Click += new System.EventHandler(this.RevUpMultiple);
            
            // 
            // menuPlotDrawings
            // 
            this.menuPlotDrawings.Name = "menuPlotDrawings";
            this.menuPlotDrawings.Size = new System.Drawing.Size(296, 22);
            this.menuPlotDrawings.Text = "Plot multiple drawings...";
            this.menuPlotDrawings.Click += new System.EventHandler(this.PlotDrawings);
            // 
            // menuEditDrawing
            // 
            this.menuEditDrawing.Name = "menuEditDrawing";
            this.menuEditDrawing.Size = new System.Drawing.Size(296, 22);
            this.menuEditDrawing.Text = "&Edit drawing details...";
            this.menuEditDrawing.Click += new System.EventHandler(this.EditDrawing);
            // 
            // menuReNumberDrawing
            // 
            this.menuReNumberDrawing.Name = "menuReNumberDrawing";
            this.menuReNumberDrawing.Size = new System.Drawing.Size(296, 22);
            this.menuReNumberDrawing.Text = "Re-&number this drawing...";
            this.menuReNumberDrawing.Click += new System.EventHandler(this.ReNumberDrawing);
            // 
            // menuReNumberMultiple
            // 
            this.menuReNumberMultiple.Name = "menuReNumberMultiple";
            this.menuReNumberMultiple.Size = new System.Drawing.Size(296, 22);
            this.menuReNumberMultiple.Text = "Re-number &multiple drawings...";
            this.menuReNumberMultiple.Click += new System.EventHandler(this.ReNumberMultiple);
            // 
            // menuRefreshBorder
            //             
            this.menuRefreshBorder.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Refresh16;
            this.menuRefreshBorder.Name = "menuRefreshBorder";
            this.menuRefreshBorder.Size = new System.Drawing.Size(296, 22);
            this.menuRefreshBorder.Text = "&Refresh this border";
            this.menuRefreshBorder.Click += new System.EventHandler(this.RefreshBorder);
            // 
            // menuRefreshMultiple
            // 
            this.menuRefreshMultiple.Name = "menuRefreshMultiple";
            this.menuRefreshMultiple.Size = new System.Drawing.Size(296, 22);
            this.menuRefreshMultiple.Text = "Re&fresh multiple borders...";
            this.menuRefreshMultiple.Click += new System.EventHandler(this.RefreshMultiple);
            // 
            // menuUpdateMaterials
            // 
            this.menuUpdateMaterials.Name = "menuUpdateMaterials";
            this.menuUpdateMaterials.Size = new System.Drawing.Size(296, 22);
            this.menuUpdateMaterials.Text = "Update mater&ials and bolts in this drawing";
            this.menuUpdateMaterials.Click += new System.EventHandler(this.UpdateMaterials);
            // 
            // menuReplaceBorder
            // 
            this.menuReplaceBorder.Name = "menuReplaceBorder";
            this.menuReplaceBorder.Size = new System.Drawing.Size(296, 22);
            this.menuReplaceBorder.Text = "Replace this &border...";
            this.menuReplaceBorder.Click += new System.EventHandler(this.ReplaceBorder);
            // 
            // menuReplaceMultiple
            // 
            this.menuReplaceMultiple.Name = "menuReplaceMultiple";
            this.menuReplaceMultiple.Size = new System.Drawing.Size(296, 22);
            this.menuReplaceMultiple.Text = "Replace mul&tiple borders...";
            this.menuReplaceMultiple.Click += new System.EventHandler(this.ReplaceMultiple);
            // 
            // menuMoveDrawings
            // 
            this.menuMoveDrawings.Name = "menuMoveDrawings";
            this.menuMoveDrawings.Size = new System.Drawing.Size(296, 22);
            this.menuMoveDrawings.Text = "Move &drawings...";
            this.menuMoveDrawings.Click += new System.EventHandler(this.MoveDrawings);
            // 
            // menuImportDrawing
            // 
            this.menuImportDrawing.Name = "menuImportDrawing";
            this.menuImportDrawing.Size = new System.Drawing.Size(296, 22);
            this.menuImportDrawing.Text = "Import this dra&wing...";
            this.menuImportDrawing.Click += new System.EventHandler(this.ImportDrawing);
            // 
            // menuImportMultiple
            // 
            this.menuImportMultiple.Name = "menuImportMultiple";
            this.menuImportMultiple.Size = new System.Drawing.Size(296, 22);
            this.menuImportMultiple.Text = "Import multiple drawin&gs...";
            this.menuImportMultiple.Click += new System.EventHandler(this.ImportMultiple);
            // 
            // menuSetupBorders
            // 
            this.menuSetupBorders.Name = "menuSetupBorders";
            this.menuSetupBorders.Size = new System.Drawing.Size(296, 22);
            this.menuSetupBorders.Text = "&Set up borders...";
            this.menuSetupBorders.Click += new System.EventHandler(this.SetupBorders);
            // 
            // menuPlotSettings
            // 
            this.menuPlotSettings.Name = "menuPlotSettings";
            this.menuPlotSettings.Size = new System.Drawing.Size(296, 22);
            this.menuPlotSettings.Text = "P&lot settings...";
            this.menuPlotSettings.Click += new System.EventHandler(this.PlotSettings);
            //
            // btnMenu
            // 
            this.btnMenu.ContextMenuStrip = this.menu;
            this.btnMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMenu.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.TelriRex48;
            this.btnMenu.Location = new System.Drawing.Point(0, 0);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(50, 50);
            this.btnMenu.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnMenu, "TelriRex");
            this.btnMenu.UseVisualStyleBackColor = true;
            this.btnMenu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMenu_MouseUp);
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAddBorder,
            this.menuCreateModel,
            toolStripSeparator1,
            this.menuRevUpDrawing,
            this.menuRevUpMultiple,
            toolStripSeparator2,
            this.menuPlotDrawing,
            this.menuPlotDrawings,
            this.menuPlotToDwf,
            this.menuPlotToPdf,
            toolStripSeparator3,
            this.menuEditDrawing,
            toolStripSeparator4,
            this.menuReNumberDrawing,
            this.menuReNumberMultiple,
            toolStripSeparator5,
            this.menuRefreshBorder,
            this.menuRefreshMultiple,
            this.menuUpdateMaterials,
            toolStripSeparator6,
            this.menuReplaceBorder,
            this.menuReplaceMultiple,
            toolStripSeparator7,
            this.menuMoveDrawings,
            toolStripSeparator8,
            this.menuImportDrawing,
            this.menuImportMultiple,
            this.menuImportThisModel,
            this.toolStripSeparator12,
            this.menuAuditIdentityData,            
            toolStripSeparator9,
            this.menuSetupBorders,
            this.menuPlotSettings,
            this.toolStripSeparator10,
            this.menuUpdateItemsOnDWGSave,
            this.menuShowConsole,
            this.menuResetConsolePosition,
            this.toolStripSeparator11,            
            this.menuLaunchTelriRex});
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(297, 692);
            // 
            // menuPlotDrawing
            // 
            this.menuPlotDrawing.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.Print16;
            this.menuPlotDrawing.Name = "menuPlotDrawing";
            this.menuPlotDrawing.Size = new System.Drawing.Size(296, 22);
            this.menuPlotDrawing.Text = "&Plot this drawing...";
            this.menuPlotDrawing.Click += new System.EventHandler(this.PlotDrawing);
            // 
            // menuPlotToDwf
            // 
            this.menuPlotToDwf.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.PrintToDwf16;
            this.menuPlotToDwf.Name = "menuPlotToDwf";
            this.menuPlotToDwf.Size = new System.Drawing.Size(296, 22);
            this.menuPlotToDwf.Text = "Plot to DWF";
            this.menuPlotToDwf.Click += new System.EventHandler(this.PlotToDwf);
            // 
            // menuPlotToPdf
            // 
            this.menuPlotToPdf.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.PrintToPdf16;
            this.menuPlotToPdf.Name = "menuPlotToPdf";
            this.menuPlotToPdf.Size = new System.Drawing.Size(296, 22);
            this.menuPlotToPdf.Text = "Plot to PDF";
            this.menuPlotToPdf.Click += new System.EventHandler(this.PlotToPdf);
            // 
            // menuImportThisModel
            // 
            this.menuImportThisModel.Name = "menuImportThisModel";
            this.menuImportThisModel.Size = new System.Drawing.Size(296, 22);
            this.menuImportThisModel.Text = "Import this model"; 
            this.menuImportThisModel.Click += new System.EventHandler(this.ImportModel);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(293, 6);
            // 
            // menuAuditIdentityData
            // 
            this.menuAuditIdentityData.Name = "menuAuditIdentityData";
            this.menuAuditIdentityData.Size = new System.Drawing.Size(296, 22);
            this.menuAuditIdentityData.Text = "Audit identity data";  
            this.menuAuditIdentityData.Click += new System.EventHandler(this.AuditIdentityData);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(293, 6);
            // 
            // menuUpdateItemsOnDWGSave
            // 
            this.menuUpdateItemsOnDWGSave.CheckOnClick = true;
            this.menuUpdateItemsOnDWGSave.Name = "menuUpdateItemsOnDWGSave";
            this.menuUpdateItemsOnDWGSave.Size = new System.Drawing.Size(296, 22);
            this.menuUpdateItemsOnDWGSave.Text = "Update items on DWG save";
            this.menuUpdateItemsOnDWGSave.Click += new System.EventHandler(this.UpdateItemsOnDwgSave);
            // 
            // menuShowConsole
            // 
            this.menuShowConsole.Name = "menuShowConsole";
            this.menuShowConsole.Size = new System.Drawing.Size(296, 22);
            this.menuShowConsole.Text = "Show console";
            this.menuShowConsole.Click += new EventHandler(ShowConsole);
            // 
            // menuResetConsolePosition
            // 
            this.menuResetConsolePosition.Name = "menuResetConsolePosition";
            this.menuResetConsolePosition.Size = new System.Drawing.Size(296, 22);
            this.menuResetConsolePosition.Text = "Reset console position";
            this.menuResetConsolePosition.Click += new EventHandler(ResetConsolePosition);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(293, 6);
            // 
            // menuLaunchTelriRex
            // 
            this.menuLaunchTelriRex.Image = global::RalnoVel.TelriRex.AutoCAD.Properties.Resources.TelriRex16;
            this.menuLaunchTelriRex.Name = "menuLaunchTelriRex";
            this.menuLaunchTelriRex.Size = new System.Drawing.Size(296, 22);
            this.menuLaunchTelriRex.Text = "&Launch TelriRex";
            this.menuLaunchTelriRex.Click += new System.EventHandler(this.LaunchTelriRex);
            // 
            // toolTip
            // 
            this.toolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_Popup);
            // 
            // ToolPalette
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.Controls.Add(this.btnMenu);
            this.Name = "ToolPalette";
            this.Size = new System.Drawing.Size(50, 50);
            this.menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
