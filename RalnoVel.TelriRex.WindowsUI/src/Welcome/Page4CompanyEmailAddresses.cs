/*
 * Runs the wizard step for entering the company's general email addresses, showing one
 * CtlEmailAddressEdit per CompanyEmailAddress in pnlEmailAddresses. BindUI opens an edit on
 * Company and either rebinds the editor already kept in m_dictionary for each address or creates
 * one. UnbindUI releases each editor's binding before ApplyEdit commits that edit. The constructor
 * starts an unawaited load of address types, which later fills existing editors and the Add
 * drop-down menu. Adds, deletes and edits all feed OnCurrentItemChanged, which sets the wizard's
 * Back and Next buttons.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Csla;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Csla.Core;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.WindowsUI.Welcome
{
    // Fourth step of the wizard - add one or more general email addresses

    public class Page4CompanyEmailAddresses : PageBase
    {
        /// <summary>
        /// Null until the type load succeeds, and null for good if it fails, in which case editors
        /// get no type list.
        /// </summary>
        string[] m_emailAddressTypes = null;
        ContextMenuStrip m_menu = null;
        /// <summary>
        /// Maps CompanyEmailAddress.Id to its editor. Only DeleteEmailAddress removes entries, so
        /// editors survive UnbindUI and are reused on a later BindUI.
        /// </summary>
        Dictionary<Guid, CtlEmailAddressEdit> m_dictionary = new Dictionary<Guid, CtlEmailAddressEdit>();

        public Page4CompanyEmailAddresses()
        {
            InitializeComponent();
            Prompt = StringsCtw.EnterCompanyEmailAddresses;
            // Not awaited: until it finishes, btnAdd has no drop-down menu and m_emailAddressTypes
            // is null.
            Task loadTask = TryLoadEmailAddressTypesAsync();         // retrieve the list of email address types
            bindObject.CurrentItemChanged += OnCurrentItemChanged;
        }

        public override string HelpKeyword
        {
            get { return "email-addresses"; }
        }

        public override void BindUI()
        {
            base.BindUI();
            Company.BeginEdit();
            // An empty list gets one address with the Info description, which also receives the
            // website-derived email in AddEmailAddress.
            if (Company.EmailAddresses.Count == 0)                    // create one new info email address if they've not created any yet this time
                AddEmailAddress(StringsBiz.Info);
            else                                                    // otherwise create a CtlEmailAddress for each exist info email address
            {
                CtlEmailAddressEdit last = null;
                foreach (CompanyEmailAddress emailAddress in Company.EmailAddresses)
                {
                    CtlEmailAddressEdit ctl;
                    if (m_dictionary.TryGetValue(emailAddress.Id, out ctl))
                        ctl.BindUI(emailAddress);
                    else
                        ctl = SetUpEmailAddress(emailAddress);
                    // Set only on the first pass, so the first address in the list gets focus; the
                    // list is non-empty here, so this is never null afterwards.
                    if (last == null) last = ctl;
                }
                last.FocusDefaultField();
            }
        }

        public override void UnbindUI()
        {
            foreach (Control ctl in pnlEmailAddresses.Controls)
            {
                CtlEmailAddressEdit ctlEmailAddress = ctl as CtlEmailAddressEdit;
                if (ctlEmailAddress == null)
                    continue;
                ctlEmailAddress.bindEmailAddress.Unbind(true);
            }
            Company.ApplyEdit();
            base.UnbindUI();
        }

        #region Support Methods

        /// <summary>
        /// The sender's Tag is a type name for typed items and an empty string for the Other item.
        /// A sender without a Tag also falls back to an empty description.
        /// </summary>
        void AddEmailAddressWithDescription(object sender, System.EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null && item.Tag != null)
                AddEmailAddress(item.Tag.ToString());
            else
                AddEmailAddress("");
        }

        void AddEmailAddress(string description = "")
        {
            CompanyEmailAddress cea = Company.EmailAddresses.AddNew(); 
            cea.Description = description;
            CtlEmailAddressEdit ctlEditor = SetUpEmailAddress(cea);
            // Runs after SetUpEmailAddress has bound the editor; whatever string the editor
            // returns for Company.Website is stored as the new address's Email.
            cea.Email = ctlEditor.SetTextAndSelectNameAtDomainEmailAddress(Company.Website);
        }

        /// <summary>
        /// Creates the editor, hooks its change and delete events, binds it to the address and
        /// records it under the address's Id.
        /// </summary>
        CtlEmailAddressEdit SetUpEmailAddress(CompanyEmailAddress emailAddress)
        {
            CtlEmailAddressEdit ctl = new CtlEmailAddressEdit();
            if (m_emailAddressTypes != null)
                ctl.SetEmailAddressTypes(m_emailAddressTypes);
            ctl.bindEmailAddress.CurrentItemChanged += OnCurrentItemChanged;
            ctl.btnDelete.Tag = ctl;
            ctl.btnDelete.Click += DeleteEmailAddress;
            ctl.BindUI(emailAddress);
            ctl.Dock = DockStyle.Top;
            pnlEmailAddresses.Controls.Add(ctl);
            m_dictionary[emailAddress.Id] = ctl;
            // Docking processes the z-order from the back, so bringing the top-docked editor to
            // the front stacks each new one beneath the existing ones.
            ctl.BringToFront();
            ctl.FocusDefaultField();

            return ctl;
        }

        /// <summary>
        /// Finds the editor through the delete button's Tag set in SetUpEmailAddress, and does
        /// nothing if its DataSource is not an IEmailAddress.
        /// </summary>
        void DeleteEmailAddress(object sender, System.EventArgs e)
        {
            Button button = (Button)sender;
            CtlEmailAddressEdit ctlEmailAddress = (CtlEmailAddressEdit)button.Tag;
            IEmailAddress emailAddress = ctlEmailAddress.bindEmailAddress.DataSource as IEmailAddress;
            if (emailAddress == null) return;

            // The editor's binding and handlers are released before it leaves the panel,
            // m_dictionary and the business list.
            ctlEmailAddress.bindEmailAddress.Unbind(true);
            ctlEmailAddress.bindEmailAddress.CurrentItemChanged -= OnCurrentItemChanged;
            ctlEmailAddress.btnDelete.Click -= DeleteEmailAddress;
            pnlEmailAddresses.Controls.Remove(ctlEmailAddress);
            m_dictionary.Remove(emailAddress.Id);
            Company.EmailAddresses.Remove(emailAddress);
            // The removed editor will raise no further events, so validity is recomputed directly.
            OnCurrentItemChanged();
        }

        async Task TryLoadEmailAddressTypesAsync()
        {
            try
            {
                m_emailAddressTypes = await CommonStrings.GetValuesAsync(CommonStringType.EmailAddressType);
            }
            catch
            {
                /* silently fail; if anything goes wrong we simply don't include the custom email address types */
            }

            // build out the add menu
            m_menu = new ContextMenuStrip();
            btnAdd.DropDownMenu = m_menu;
            ToolStripItemCollection items = m_menu.Items;

            // first add any type-specific email addresses
            if (m_emailAddressTypes != null)
            {
                // Gives the type list to editors created before the load finished.
                foreach (Control ctl in pnlEmailAddresses.Controls)
                {
                    CtlEmailAddressEdit ctlEmailAddress = ctl as CtlEmailAddressEdit;
                    if (ctlEmailAddress == null)
                        continue;
                    ctlEmailAddress.SetEmailAddressTypes(m_emailAddressTypes);
                }

                foreach (string emailAddressType in m_emailAddressTypes)
                {
                    ToolStripMenuItem standardItem = items.Add(emailAddressType, AddEmailAddressWithDescription);
                    standardItem.Tag = emailAddressType;
                }
                // Separates the typed items from the Other item; added only when typed items
                // exist.
                items.Add("-");
            }

            // then add our generic types
            ToolStripMenuItem item = items.Add(StringsBiz.Other + "...", AddEmailAddressWithDescription);
            // The empty Tag gives the Other item a blank description.
            item.Tag = string.Empty;

            // resize item width to button to add
            if (m_menu.Width < btnAdd.Width)
            {
                // Makes the menu at least as wide as the 200-pixel button, e.g. a 140-pixel menu
                // grows to 200.
                m_menu.MinimumSize = new System.Drawing.Size(btnAdd.Width, 0);
                m_menu.Items.AutoSizeItemsManually(btnAdd.Width, false);
            }
        }

        // We need to listen to the current item options and trigger our own that takes
        // the page we're on into consideration.  The base OnCurrentItemChanged that looks
        // at the Rules and Busy properties is rendered void if we don't do this.
        void OnCurrentItemChanged(object sender, System.EventArgs e)
        {
            OnCurrentItemChanged();
        }

        void OnCurrentItemChanged()
        {
            // Back needs only the email address list to be valid; Next needs the whole Company to
            // be valid.
            Wizard.BackEnabled = Company.EmailAddresses.IsValid;
            Wizard.NextEnabled = Company.IsValid;
        }
        #endregion
        #region Windows Form Designer generated code
        private Panel pnlEmailAddresses;
        private BtnDropDown btnAdd;
        private Panel pnlTop;
        private LblLabel lblEmailAddressDescription;
        private LblLabel lblEmail;
        private LblLabel lblBlurb;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlEmailAddresses = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.BtnDropDown();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblEmailAddressDescription = new System.Windows.Forms.LblLabel();
            this.lblEmail = new System.Windows.Forms.LblLabel();
            this.lblBlurb = new System.Windows.Forms.LblLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlBlurb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.pnlEmailAddresses);
            this.pnlContent.Controls.Add(this.pnlTop);
            // 
            // pnlBlurb
            // 
            this.pnlBlurb.Controls.Add(this.lblBlurb);
            // 
            // pnlEmailAddresses
            // 
            this.pnlEmailAddresses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEmailAddresses.Location = new System.Drawing.Point(0, 68);
            this.pnlEmailAddresses.Name = "pnlEmailAddresses";
            this.pnlEmailAddresses.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.pnlEmailAddresses.Size = new System.Drawing.Size(640, 251);
            this.pnlEmailAddresses.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnAdd.IsDropDownButtonVisible = true;
            this.btnAdd.Location = new System.Drawing.Point(12, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(200, 29);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add an email address";
            this.btnAdd.UseVisualStyleBackColor = false;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblEmailAddressDescription);
            this.pnlTop.Controls.Add(this.lblEmail);
            this.pnlTop.Controls.Add(this.btnAdd);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(640, 68);
            this.pnlTop.TabIndex = 0;
            // 
            // lblEmailAddressDescription
            // 
            this.lblEmailAddressDescription.AutoSize = true;
            this.lblEmailAddressDescription.Location = new System.Drawing.Point(9, 50);
            this.lblEmailAddressDescription.Name = "lblEmailAddressDescription";
            this.lblEmailAddressDescription.Size = new System.Drawing.Size(70, 15);
            this.lblEmailAddressDescription.TabIndex = 3;
            this.lblEmailAddressDescription.Text = "Description:";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(225, 50);
            this.lblEmail.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(44, 15);
            this.lblEmail.TabIndex = 4;
            this.lblEmail.Text = "Email:";
            // 
            // lblBlurb
            // 
            this.lblBlurb.AutoSize = true;
            this.lblBlurb.Location = new System.Drawing.Point(9, 15);
            this.lblBlurb.Name = "lblBlurb";
            this.lblBlurb.Size = new System.Drawing.Size(504, 45);
            this.lblBlurb.TabIndex = 0;
            this.lblBlurb.Text = "Add general email addresses such as info, admin, accounts, document control, and" +
    " enquiries.\r\n\r\nWe\'ll add personal email addresses later when we set up contacts.";
            // 
            // Page4CompanyEmailAddresses
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Page4CompanyEmailAddresses";
            ((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlBlurb.ResumeLayout(false);
            this.pnlBlurb.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewiObject)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
