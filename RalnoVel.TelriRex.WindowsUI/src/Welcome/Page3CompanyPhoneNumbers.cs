/*
 * Runs the wizard step for entering the company's general phone numbers, with one
 * CtlPhoneNumberEdit per CompanyPhoneNumber inside pnlPhoneNumbers. BindUI opens an edit on
 * Company and creates or rebinds an editor for each number. UnbindUI releases every editor's
 * binding and then commits with ApplyEdit, so the two calls go in pairs. Phone number types load
 * asynchronously from the constructor, and the Add drop-down menu is built only after that load
 * ends. Any add, delete or edit recomputes the wizard's Back and Next buttons from the business
 * objects' validity.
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
    // Third step of the wizard - add one or more general company phone numbers

    public class Page3CompanyPhoneNumbers : PageBase
    {
        /// <summary>
        /// Stays null until the asynchronous load succeeds, and for good if it fails; editors
        /// created while it is null get no type list from SetUpPhoneNumber.
        /// </summary>
        string[] m_phoneNumberTypes = null;
        ContextMenuStrip m_menu = null;
        /// <summary>
        /// Keyed by CompanyPhoneNumber.Id. Entries are added in SetUpPhoneNumber and removed only
        /// in DeletePhoneNumber, so editors outlive UnbindUI and are rebound, not duplicated, on
        /// the next BindUI.
        /// </summary>
        Dictionary<Guid, CtlPhoneNumberEdit> m_dictionary = new Dictionary<Guid, CtlPhoneNumberEdit>();

        public Page3CompanyPhoneNumbers()
        {
            InitializeComponent();
            Prompt = StringsCtw.EnterCompanyPhoneNumbers;
            // The task is not awaited, so the constructor returns before the types and the Add
            // menu exist; load failures are caught inside the method.
            Task loadTask = TryLoadPhoneNumberTypesAsync();         // retrieve the list of phone number types
            bindObject.CurrentItemChanged += OnCurrentItemChanged;
        }

        public override string HelpKeyword
        {
            get { return "phone-numbers"; }
        }

        public override void BindUI()
        {
            base.BindUI();
            Company.BeginEdit();
            if (Company.PhoneNumbers.Count == 0)                    // create one new office phone number if they've not created any yet this time
                AddPhoneNumber(StringsBiz.Office);
            else                                                    // otherwise create a CtlPhoneNumber for each exist office phone number
            {
                CtlPhoneNumberEdit last = null;
                foreach (CompanyPhoneNumber phoneNumber in Company.PhoneNumbers)
                {
                    CtlPhoneNumberEdit ctl;
                    if (m_dictionary.TryGetValue(phoneNumber.Id, out ctl))
                        ctl.BindUI(phoneNumber);
                    else
                        ctl = SetUpPhoneNumber(phoneNumber);
                    // Only the first assignment sticks, so after the loop this holds the editor
                    // for the first number in the list; the list is non-empty here, so it is never
                    // null at the focus call.
                    if (last == null) last = ctl;
                }
                last.FocusDefaultField();
            }
        }

        public override void UnbindUI()
        {
            foreach (Control ctl in pnlPhoneNumbers.Controls)
            {
                CtlPhoneNumberEdit ctlPhoneNumber = ctl as CtlPhoneNumberEdit;
                if (ctlPhoneNumber == null)
                    continue;
                ctlPhoneNumber.bindPhoneNumber.Unbind(true);
            }
            Company.ApplyEdit();
            base.UnbindUI();
        }

        #region Support Methods

        /// <summary>
        /// Shared handler for every Add menu item. The Tag holds a type name for typed items and an
        /// empty string for the Other item, so either way AddPhoneNumber receives the description.
        /// </summary>
        void AddPhoneNumberWithDescription(object sender, System.EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null && item.Tag != null)
                AddPhoneNumber(item.Tag.ToString());
            else
                AddPhoneNumber("");
        }

        void AddPhoneNumber(string description = "")
        {
            CompanyPhoneNumber cpn = Company.PhoneNumbers.AddNew();
            cpn.Description = description;
            SetUpPhoneNumber(cpn);
        }

        /// <summary>
        /// Builds, wires and shows the editor for one number and records it in m_dictionary,
        /// overwriting any earlier entry with the same Id.
        /// </summary>
        CtlPhoneNumberEdit SetUpPhoneNumber(CompanyPhoneNumber phoneNumber)
        {
            CtlPhoneNumberEdit ctl = new CtlPhoneNumberEdit();
            if (m_phoneNumberTypes != null)
                ctl.SetPhoneNumberTypes(m_phoneNumberTypes);
            ctl.bindPhoneNumber.CurrentItemChanged += OnCurrentItemChanged;
            ctl.btnDelete.Tag = ctl;
            ctl.btnDelete.Click += DeletePhoneNumber;
            ctl.BindUI(phoneNumber);
            ctl.Dock = DockStyle.Top;
            pnlPhoneNumbers.Controls.Add(ctl);
            m_dictionary[phoneNumber.Id] = ctl;
            // Docked controls are laid out from the back of the z-order, so bringing the
            // top-docked editor to the front places it below the editors already shown.
            ctl.BringToFront();
            ctl.FocusDefaultField();

            return ctl;
        }

        /// <summary>
        /// The delete button's Tag was set to its own editor in SetUpPhoneNumber; if that editor's
        /// DataSource is not an IPhoneNumber, nothing is removed.
        /// </summary>
        void DeletePhoneNumber(object sender, System.EventArgs e)
        {
            Button button = (Button)sender;
            CtlPhoneNumberEdit ctlPhoneNumber = (CtlPhoneNumberEdit)button.Tag;
            IPhoneNumber phoneNumber = ctlPhoneNumber.bindPhoneNumber.DataSource as IPhoneNumber;
            if (phoneNumber == null) return;

            ctlPhoneNumber.bindPhoneNumber.Unbind(true);
            ctlPhoneNumber.bindPhoneNumber.CurrentItemChanged -= OnCurrentItemChanged;
            ctlPhoneNumber.btnDelete.Click -= DeletePhoneNumber;
            pnlPhoneNumbers.Controls.Remove(ctlPhoneNumber);
            m_dictionary.Remove(phoneNumber.Id);
            Company.PhoneNumbers.Remove(phoneNumber);
            // The removed editor can no longer raise CurrentItemChanged, so button state is
            // recomputed here for the shorter list.
            OnCurrentItemChanged();
        }

        async Task TryLoadPhoneNumberTypesAsync()
        {
            try
            {
                m_phoneNumberTypes = await CommonStrings.GetValuesAsync(CommonStringType.PhoneNumberType);
            }
            catch
            {
                /* silently fail; if anything goes wrong we simply don't include the custom phone number types */
            }

            // build out the add menu
            m_menu = new ContextMenuStrip();
            btnAdd.DropDownMenu = m_menu;
            ToolStripItemCollection items = m_menu.Items;

            // first add any type-specific phone numbers
            if (m_phoneNumberTypes != null)
            {
                // Editors created before the types arrived receive them now.
                foreach (Control ctl in pnlPhoneNumbers.Controls)
                {
                    CtlPhoneNumberEdit ctlPhoneNumber = ctl as CtlPhoneNumberEdit;
                    if (ctlPhoneNumber == null)
                        continue;
                    ctlPhoneNumber.SetPhoneNumberTypes(m_phoneNumberTypes);
                }

                foreach (string phoneNumberType in m_phoneNumberTypes)
                {
                    ToolStripMenuItem standardItem = items.Add(phoneNumberType, AddPhoneNumberWithDescription);
                    standardItem.Tag = phoneNumberType;
                }
                items.Add("-");
            }

            // then add our generic types
            ToolStripMenuItem item = items.Add(StringsBiz.Other + "...", AddPhoneNumberWithDescription);
            // An empty Tag makes the Other item add a number with no description.
            item.Tag = string.Empty;

            // resize item width to button to add
            if (m_menu.Width < btnAdd.Width)
            {
                // Stretches the menu to the button's width, e.g. a 150-pixel menu under the
                // 200-pixel button becomes 200 wide.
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
            // Back needs only the phone number list to be valid, while Next needs the whole
            // Company to be valid.
            Wizard.BackEnabled = Company.PhoneNumbers.IsValid;
            Wizard.NextEnabled = Company.IsValid;
        }
        #endregion

        #region Windows Form Designer generated code
        private Panel pnlPhoneNumbers;
        private BtnDropDown btnAdd;
        private LblLabel lblPhoneNumberDescription;
        private LblLabel lblExtension;
        private LblLabel lblAreaCode;
        private LblLabel lblCountryCode;
        private LblLabel lblNumber;
        private Panel pnlTop;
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
            this.btnAdd = new System.Windows.Forms.BtnDropDown();
            this.pnlPhoneNumbers = new System.Windows.Forms.Panel();
            this.lblPhoneNumberDescription = new System.Windows.Forms.LblLabel();
            this.lblExtension = new System.Windows.Forms.LblLabel();
            this.lblAreaCode = new System.Windows.Forms.LblLabel();
            this.lblCountryCode = new System.Windows.Forms.LblLabel();
            this.lblNumber = new System.Windows.Forms.LblLabel();
            this.pnlTop = new System.Windows.Forms.Panel();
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
            this.pnlContent.Controls.Add(this.pnlPhoneNumbers);
            this.pnlContent.Controls.Add(this.pnlTop);
            // 
            // pnlBlurb
            // 
            this.pnlBlurb.Controls.Add(this.lblBlurb);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnAdd.IsDropDownButtonVisible = true;
            this.btnAdd.Location = new System.Drawing.Point(12, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(200, 29);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add a phone number";
            this.btnAdd.UseVisualStyleBackColor = false;
            // 
            // pnlPhoneNumbers
            // 
            this.pnlPhoneNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPhoneNumbers.Location = new System.Drawing.Point(0, 68);
            this.pnlPhoneNumbers.Name = "pnlPhoneNumbers";
            this.pnlPhoneNumbers.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.pnlPhoneNumbers.Size = new System.Drawing.Size(640, 251);
            this.pnlPhoneNumbers.TabIndex = 1;
            // 
            // lblPhoneNumberDescription
            // 
            this.lblPhoneNumberDescription.AutoSize = true;
            this.lblPhoneNumberDescription.Location = new System.Drawing.Point(9, 50);
            this.lblPhoneNumberDescription.Name = "lblPhoneNumberDescription";
            this.lblPhoneNumberDescription.Size = new System.Drawing.Size(70, 15);
            this.lblPhoneNumberDescription.TabIndex = 1;
            this.lblPhoneNumberDescription.Text = "Description:";
            // 
            // lblExtension
            // 
            this.lblExtension.AutoSize = true;
            this.lblExtension.Location = new System.Drawing.Point(513, 50);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new System.Drawing.Size(60, 15);
            this.lblExtension.TabIndex = 5;
            this.lblExtension.Text = "Extension:";
            // 
            // lblAreaCode
            // 
            this.lblAreaCode.AutoSize = true;
            this.lblAreaCode.Location = new System.Drawing.Point(301, 50);
            this.lblAreaCode.Name = "lblAreaCode";
            this.lblAreaCode.Size = new System.Drawing.Size(34, 15);
            this.lblAreaCode.TabIndex = 3;
            this.lblAreaCode.Text = "Area:";
            // 
            // lblCountryCode
            // 
            this.lblCountryCode.AutoSize = true;
            this.lblCountryCode.Location = new System.Drawing.Point(225, 50);
            this.lblCountryCode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblCountryCode.Name = "lblCountryCode";
            this.lblCountryCode.Size = new System.Drawing.Size(53, 15);
            this.lblCountryCode.TabIndex = 2;
            this.lblCountryCode.Text = "Country:";
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.Location = new System.Drawing.Point(377, 50);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(54, 15);
            this.lblNumber.TabIndex = 4;
            this.lblNumber.Text = "Number:";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnAdd);
            this.pnlTop.Controls.Add(this.lblExtension);
            this.pnlTop.Controls.Add(this.lblPhoneNumberDescription);
            this.pnlTop.Controls.Add(this.lblAreaCode);
            this.pnlTop.Controls.Add(this.lblNumber);
            this.pnlTop.Controls.Add(this.lblCountryCode);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(640, 68);
            this.pnlTop.TabIndex = 0;
            // 
            // lblBlurb
            // 
            this.lblBlurb.AutoSize = true;
            this.lblBlurb.Location = new System.Drawing.Point(9, 15);
            this.lblBlurb.Name = "lblBlurb";
            this.lblBlurb.Size = new System.Drawing.Size(448, 45);
            this.lblBlurb.TabIndex = 0;
            this.lblBlurb.Text = "Add general phone numbers such as office and fax for each of your office location" +
    "s.\r\n\r\nWe\'ll add mobile or personal phone numbers later when we set up contacts.";
            // 
            // Page3CompanyPhoneNumbers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Page3CompanyPhoneNumbers";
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
