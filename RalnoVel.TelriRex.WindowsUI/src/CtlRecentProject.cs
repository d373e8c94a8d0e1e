/*
 * One entry in the recent-projects list: a pin toggle next to a link label that carries a context
 * menu. Each action passes `Id` either to `FormMain.Instance` (start page, edit, set current) or
 * to `SettingsRecentProject` (pin, remove). `Id` must therefore be set before the pin state is set
 * or the user interacts with the control. The pin's `CheckedChanged` handler stores the new state
 * against `Id`, so setting `IsPinned` from code can also write the setting.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Single recent project in a list of recent projects. Control user control on form is to be read only mode.
    /// </summary>
    public class CtlRecentProject : UserControlBase
    {
        public LnkLabel lnkItem;
        private ToolTip toolTip;
        private ChkPin chkPin;
        private Panel pnlTop;
        private ContextMenuStrip menu;
        private ToolStripMenuItem menuProjectStartPage;
        private ToolStripMenuItem menuEditProject;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuRemoveFromList;
        private ToolStripMenuItem menuSetCurrentProject;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Construct a <see cref="CtlRecentProject"/> user control instance.
        /// </summary>
        public CtlRecentProject()
        {
            InitializeComponent();
            // The two strings are the tooltips for the pinned and unpinned states, in that order.
            chkPin.SetToolTip(toolTip, StringsCtw.UnpinRecentProject, StringsCtw.PinRecentProject);
            // `chkPin` also listens to mouse enter and leave on the link, so hovering the text
            // affects the pin button as well as hovering the button itself.
            chkPin.SubscribeMouseEnterAndLeave(lnkItem);
        }

        /// <summary>
        /// The identifier for the project this user control represents.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Text displayed in the link label.
        /// </summary>
        public string LinkText
        {
            get
            {
                return lnkItem.Text;
            }
            set
            {
                lnkItem.Text = value;
            }
        }

        /// <summary>
        /// When <see langword="true"/>, the recent project link is pinned; otherwise, <see langword="false"/>.
        /// </summary>
        public bool IsPinned
        {
            get
            {
                return chkPin.Checked;
            }
            set
            {
                chkPin.Checked = value;
            }
        }

        private void OnPinCheckedChanged(object sender, EventArgs e)
        {
            // The pin state is stored per project `Id`, and the result of the `Try` call is
            // ignored.
            SettingsRecentProject.TrySetIsPinned(Id, chkPin.Checked);
            // A checked pin is forced visible. Nothing in this method hides an unchecked pin.
            if (chkPin.Checked)
                chkPin.Visible = true;
        }

        // Show project start page.
        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only a left click opens the start page. A right click opens the context menu
            // instead.
            if (e.Button != MouseButtons.Left) return;
            ShowProjectStartPage();
        }

        /// <summary>
        /// This overload matches the menu item's `Click` signature and forwards to the
        /// parameterless version.
        /// </summary>
        private void ShowProjectStartPage(object sender, EventArgs e)
        {
            ShowProjectStartPage();
        }

        private void ShowProjectStartPage()
        {
            FormMain.Instance.ShowProjectStartPage(Id);
        }

        private void EditProject(object sender, EventArgs e)
        {
            FormMain.Instance.EditProject(Id);
        }

        private void SetCurrentProject(object sender, EventArgs e)
        {
            FormMain.Instance.SetCurrentProject(Id);
        }

        // Remove the recent project and this UI from the list (in the parent container).
        private void RemoveFromList(object sender, EventArgs e)
        {
            // The project is removed from the stored recent list first. The control then detaches
            // itself, which requires `Parent` to be non-null.
            SettingsRecentProject.TryRemoveProject(Id);
            Parent.Controls.Remove(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The pin button is docked on the left and the link fills the remaining width.
        /// `AutoEllipsis` truncates long project names.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lnkItem = new System.Windows.Forms.LnkLabel();
            this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuProjectStartPage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetCurrentProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuRemoveFromList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.chkPin = new System.Windows.Forms.ChkPin();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.menu.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lnkItem
            // 
            this.lnkItem.AutoEllipsis = true;
            this.lnkItem.ContextMenuStrip = this.menu;
            this.lnkItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkItem.Location = new System.Drawing.Point(23, 0);
            this.lnkItem.Name = "lnkItem";
            this.lnkItem.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lnkItem.Size = new System.Drawing.Size(281, 23);
            this.lnkItem.TabIndex = 1;
            this.lnkItem.TabStop = true;
            this.lnkItem.Text = "(Item)";
            this.toolTip.SetToolTip(this.lnkItem, "Project start page");
            this.lnkItem.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuProjectStartPage,
            this.menuEditProject,
            this.menuSetCurrentProject,
            this.toolStripSeparator1,
            this.menuRemoveFromList});
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(199, 98);
            // 
            // menuProjectStartPage
            // 
            this.menuProjectStartPage.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Hub16;
            this.menuProjectStartPage.Name = "menuProjectStartPage";
            this.menuProjectStartPage.Size = new System.Drawing.Size(198, 22);
            this.menuProjectStartPage.Text = "Open project start page";
            this.menuProjectStartPage.Click += new System.EventHandler(this.ShowProjectStartPage);
            // 
            // menuEditProject
            // 
            this.menuEditProject.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Edit16;
            this.menuEditProject.Name = "menuEditProject";
            this.menuEditProject.Size = new System.Drawing.Size(198, 22);
            this.menuEditProject.Text = "Edit project";
            this.menuEditProject.Click += new System.EventHandler(this.EditProject);
            // 
            // menuSetCurrentProject
            // 
            this.menuSetCurrentProject.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Success16;
            this.menuSetCurrentProject.Name = "menuSetCurrentProject";
            this.menuSetCurrentProject.Size = new System.Drawing.Size(198, 22);
            this.menuSetCurrentProject.Text = "Set current project";
            this.menuSetCurrentProject.Click += new System.EventHandler(this.SetCurrentProject);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(195, 6);
            // 
            // menuRemoveFromList
            // 
            this.menuRemoveFromList.Name = "menuRemoveFromList";
            this.menuRemoveFromList.Size = new System.Drawing.Size(198, 22);
            this.menuRemoveFromList.Text = "Remove from list";
            this.menuRemoveFromList.Click += new System.EventHandler(this.RemoveFromList);
            // 
            // chkPin
            // 
            this.chkPin.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkPin.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkPin.Image = null;
            this.chkPin.Location = new System.Drawing.Point(0, 0);
            this.chkPin.Name = "chkPin";
            this.chkPin.Size = new System.Drawing.Size(23, 23);
            this.chkPin.TabIndex = 0;
            this.chkPin.UseVisualStyleBackColor = true;
            this.chkPin.CheckedChanged += new System.EventHandler(this.OnPinCheckedChanged);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lnkItem);
            this.pnlTop.Controls.Add(this.chkPin);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(304, 23);
            this.pnlTop.TabIndex = 0;
            // 
            // CtlRecentProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlRecentProject";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.Size = new System.Drawing.Size(304, 27);
            this.menu.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
