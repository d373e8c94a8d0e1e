/*
 * Hosts one CtlProjectTemplateList that fills a padded dockable window and takes its help keyword
 * from that control. When the form is shown, it wraps the control's asynchronous binding in
 * BeforeLoading and AfterLoading calls, then passes the shown event on to the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormProjectTemplateList : FormDockBase
    {
      private CtlProjectTemplateList ctlProjectTemplateList;
      private IContainer components = null;

      public FormProjectTemplateList()
      {
        InitializeComponent();
      }

      protected override async void OnShown(EventArgs e)
      {
        base.OnShown(e);

        this.BeforeLoading();
        await ctlProjectTemplateList.BindUIAsync();
        this.AfterLoading();

        // Runs only after binding has finished, because the await suspends OnShown until
        // BindUIAsync completes.
        ctlProjectTemplateList.OnShown();
      }

      public override string HelpKeyword
      {
        get { return ctlProjectTemplateList.HelpKeyword; }
      }

      protected override void SetIcon()
      {
        SetIcon(Properties.Resources.Project16);
      }

      protected override void Dispose(bool disposing)
      {
        if (disposing && components != null)
          components.Dispose();
        base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
        ctlProjectTemplateList = new CtlProjectTemplateList();
        SuspendLayout();

        ctlProjectTemplateList.Dock = DockStyle.Fill;
        ctlProjectTemplateList.Font = new Font("Segoe UI", 9F);
        ctlProjectTemplateList.Location = new Point(6, 6);
        ctlProjectTemplateList.Name = "ctlProjectTemplateList";
        ctlProjectTemplateList.Size = new Size(612, 429);
        ctlProjectTemplateList.TabIndex = 0;

        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(624, 441);
        Controls.Add(ctlProjectTemplateList);
        Name = "FormProjectTemplateList";
        Padding = new Padding(6);
        Text = "Project templates";
        ResumeLayout(false);
      }
    }
}
