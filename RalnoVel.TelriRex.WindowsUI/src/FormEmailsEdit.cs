/*
 * Provides a dialog that edits an Emails object through a hosted CtlEmailEdit control. The public
 * constructor stores the object and subscribes to the control's CurrentItemChanged event. OnLoad
 * binds the control to Emails and sets the Apply and OK button states. OK and Apply each call
 * RebindUIAsync, and only when it reports success do they copy the control's list back into
 * Emails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class FormEmailsEdit : FormBaseDialog
    {
        #region Fields

        private Panel pnlEmails;
        private CtlEmailEdit ctlEmails;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Construction

        public Emails Emails { get; private set; }

        /// <summary>
        /// Builds the controls and shows Apply only, leaving Emails unset and no CurrentItemChanged
        /// handler attached; the public constructor chains here first.
        /// </summary>
        protected FormEmailsEdit()
        {
            InitializeComponent();

            ApplyVisible = true;
        }

        public FormEmailsEdit(Emails emails)
            : this()
        {
            Emails = emails;

            // Keeps the Apply and OK flags in step with the item selected in the control.
            ctlEmails.CurrentItemChanged += OnCurrentItemChanged;
        }

        #endregion

        #region Properties

        public override string HelpKeyword { get => "multiple-emails-editor"; }

        #endregion

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // bind UI
            ctlEmails.BindUI(Emails);

            // set flags
            OnCurrentItemChanged();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ctlEmails.OnShown();
        }

        protected override async System.Threading.Tasks.Task OKAsync()
        {
            // Reset first so the dialog stays open when the control declines the rebind. OK is set
            // only after the control's list is saved.
            this.DialogResult = System.Windows.Forms.DialogResult.None;

            var applied = await ctlEmails.RebindUIAsync(true, false);
            if (!applied) return;

            OnSave();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        protected override async System.Threading.Tasks.Task ApplyAsync()
        {
            // BeforeRebindUI and AfterRebindUI bracket the rebind, and AfterRebindUI is told
            // whether it succeeded; on failure OnSave is skipped, so Emails keeps its previous
            // value.
            this.BeforeRebindUI(true);
            var applied = await ctlEmails.RebindUIAsync(true, true);

            if (applied) OnSave();
            this.AfterRebindUI(true, applied);
        }

        #endregion

        #region Methods

        void OnSave()
        {
            // Emails is replaced with the control's list, so after OK or Apply this property holds
            // that list, not necessarily the object passed in.
            Emails = ctlEmails.Emails;
        }

        void OnCurrentItemChanged(object sender, EventArgs e)
        {
            OnCurrentItemChanged();
        }

        /// <summary>
        /// With IsSavable false and IsDirty false, Apply is disabled and OK enabled; with IsSavable
        /// false and IsDirty true, both are disabled.
        /// </summary>
        void OnCurrentItemChanged()
        {
            var emails = ctlEmails.Emails;

            ApplyEnabled = emails.IsSavable;
            // OK stays usable for an untouched batch even if it is not savable. Dirty but
            // unsavable edits disable it.
            OKEnabled = ApplyEnabled || !emails.IsDirty;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only if it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlMain and pnlBottomBaseDialog are inherited; their heights of 646 and 35 add up to the
        /// 681-pixel client height set below.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlEmails = new Panel();
            this.ctlEmails = new CtlEmailEdit();
            this.pnlMain.SuspendLayout();
            this.pnlEmails.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlEmails);
            this.pnlMain.Size = new Size(964, 646);
            // 
            // pnlBottomBaseDialog
            // 
            this.pnlBottomBaseDialog.Location = new Point(0, 646);
            this.pnlBottomBaseDialog.Size = new Size(964, 35);
            // 
            // pnlEmails
            // 
            this.pnlEmails.Controls.Add(this.ctlEmails);
            this.pnlEmails.Dock = DockStyle.Fill;
            this.pnlEmails.Location = new Point(0, 0);
            this.pnlEmails.Name = "pnlEmails";
            this.pnlEmails.Padding = new Padding(6, 6, 6, 0);
            this.pnlEmails.Size = new Size(964, 646);
            this.pnlEmails.TabIndex = 0;
            // 
            // ctlEmails
            // 
            this.ctlEmails.Dock = DockStyle.Fill;
            this.ctlEmails.Font = new Font("Segoe UI", 9F);
            this.ctlEmails.Location = new Point(6, 6);
            this.ctlEmails.Name = "ctlEmails";
            this.ctlEmails.Size = new Size(952, 640);
            this.ctlEmails.TabIndex = 0;
            // 
            // FormEmailsEdit
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = null;
            this.ClientSize = new Size(964, 681);
            this.MinimumSize = new Size(800, 600);
            this.Name = "FormEmailsEdit";
            this.Text = "Multiple Emails Editor";
            this.pnlMain.ResumeLayout(false);
            this.pnlEmails.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
