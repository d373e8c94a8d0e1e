/*
 * Provides a wizard page for editing a company's list of addresses, showing one CtlAddressEdit per
 * CompanyAddress in a scrolling panel. The constructor starts an asynchronous load of address type
 * strings that fills the Add button's drop-down menu, and each menu item adds a new address whose
 * description is that item's tag. BindUI begins an edit on the company and creates or rebinds an
 * editor for each address through a dictionary keyed by address Id. UnbindUI unbinds every editor
 * and then applies the edit, so the two calls must come in pairs. Binding changes and deletions
 * re-check validity to enable the wizard's Back and Next buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Csla;

namespace RalnoVel.TelriRex.WindowsUI.Welcome
{
	public class Page5CompanyAddresses : PageBase
	{
		/// <summary>
		/// Stays null if the load fails, in which case editors get no type list and the menu holds
		/// only the Other item.
		/// </summary>
		private string[] m_addressTypes = null;

		private ContextMenuStrip m_menu = null;

		private Panel pnlAddresses;

		private BtnDropDown btnAdd;

		private Panel pnlTop;

		private LblLabel lblBlurb;

		/// <summary>
		/// Lets BindUI rebind an existing editor instead of adding a duplicate; SetUpAddress adds
		/// entries and DeleteAddress removes them.
		/// </summary>
		private Dictionary<Guid, CtlAddressEdit> m_dictionary = new Dictionary<Guid, CtlAddressEdit>();

		private IContainer components = null;

		public Page5CompanyAddresses()
		{
			this.InitializeComponent();
			base.Prompt = StringsCtw.EnterCompanyAddresses;
			// The task is not awaited, so editors may be created before or after the types arrive;
			// SetUpAddress and the loop in TryLoadAddressTypesAsync between them give the types to
			// both kinds.
			Task task = this.TryLoadAddressTypesAsync();
			this.bindObject.CurrentItemChanged += this.OnCurrentItemChanged;
		}

		private void AddAddress(string description = "")
		{
			CompanyAddress companyAddress = base.Company.Addresses.AddNew();
			companyAddress.Description = description;
			this.SetUpAddress(companyAddress);
		}

		/// <summary>
		/// A sender that is not a ToolStripItem, or one with no tag, adds an address with an empty
		/// description.
		/// </summary>
		private void AddAddressWithDescription(object sender, EventArgs e)
		{
			ToolStripItem toolStripItem = sender as ToolStripItem;
			if (toolStripItem == null || toolStripItem.Tag == null)
			{
				this.AddAddress("");
			}
			else
			{
				this.AddAddress(toolStripItem.Tag.ToString());
			}
		}

		private async Task TryLoadAddressTypesAsync()
		{
			try
			{
				// Any failure is swallowed and the menu is still built below.
				this.m_addressTypes = await CommonStrings.GetValuesAsync(CommonStringType.AddressType);
			}
			catch
			{
			}
			this.m_menu = new ContextMenuStrip();
			this.btnAdd.DropDownMenu = this.m_menu;
			ToolStripItemCollection items = this.m_menu.Items;
			if (this.m_addressTypes != null)
			{
				foreach (Control control in this.pnlAddresses.Controls)
				{
					CtlAddressEdit ctlAddressEdit = control as CtlAddressEdit;
					if (ctlAddressEdit == null)
					{
						continue;
					}
					ctlAddressEdit.SetAddressTypes(this.m_addressTypes);
				}
				string[] strArrays = this.m_addressTypes;
				for (int i = 0; i < (int)strArrays.Length; i++)
				{
					string str = strArrays[i];
					ToolStripMenuItem toolStripMenuItem = items.Add(str, new EventHandler(this.AddAddressWithDescription));
					toolStripMenuItem.Tag = str;
				}
				// Separates the loaded types from the Other item.
				items.Add("-");
			}
			ToolStripMenuItem otherItem = items.Add(string.Concat(Dravidor.Business.StringsBiz.Other, "..."), new EventHandler(this.AddAddressWithDescription));
			// The empty tag makes the Other item add an address with an empty description.
			otherItem.Tag = string.Empty;
			// Widens a narrow menu to the button's width; for example, a 150-pixel menu under a
			// 200-pixel button gets items 200 pixels wide.
			if (this.m_menu.Width < this.btnAdd.Width)
			{
				int height = this.m_menu.Height;
				this.m_menu.MinimumSize = new System.Drawing.Size(this.btnAdd.Width, 0);
				this.m_menu.Items.AutoSizeItemsManually(this.btnAdd.Width, false);
			}
		}

		public override void BindUI()
		{
			base.BindUI();
			// Matched by ApplyEdit in UnbindUI.
			base.Company.BeginEdit();
			// An empty list gets a single Office address and returns early; SetUpAddress focuses
			// that editor.
			if (base.Company.Addresses.Count == 0)
			{
				this.AddAddress(Dravidor.Business.StringsBiz.Office);
				return;
			}
			CtlAddressEdit ctlAddressEdit = null;
			foreach (CompanyAddress address in base.Company.Addresses)
			{
				CtlAddressEdit addressEdit = null;
				if (!this.m_dictionary.TryGetValue(address.Id, out addressEdit))
				{
					addressEdit = this.SetUpAddress(address);
				}
				else
				{
					addressEdit.BindUI(address);
				}
				// Keeps the first editor in list order so that focus lands on it after the loop.
				if (ctlAddressEdit == null)
				{
					ctlAddressEdit = addressEdit;
				}
			}
			ctlAddressEdit.FocusLine1();
		}

		public override void UnbindUI()
		{
			foreach (Control control in this.pnlAddresses.Controls)
			{
				CtlAddressEdit ctlAddressEdit = control as CtlAddressEdit;
				if (ctlAddressEdit == null)
				{
					continue;
				}
				// Editors are unbound before ApplyEdit commits the company's edit.
				ctlAddressEdit.bindAddress.Unbind(true);
			}
			base.Company.ApplyEdit();
			base.UnbindUI();
		}

		private void DeleteAddress(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			// SetUpAddress stores the owning editor in the delete button's Tag.
			CtlAddressEdit ctlAddressEdit = (CtlAddressEdit)button.Tag;
			// Nothing is removed if the editor is not bound to a CompanyAddress.
			if (!(ctlAddressEdit.bindAddress.DataSource is CompanyAddress dataSource))
			{
				return;
			}
			ctlAddressEdit.bindAddress.Unbind(true);
			// Handlers are detached before removal so the discarded editor no longer calls back
			// into this page.
			ctlAddressEdit.bindAddress.CurrentItemChanged -= this.OnCurrentItemChanged;
			ctlAddressEdit.btnDelete.Click -= new EventHandler(this.DeleteAddress);
			this.pnlAddresses.Controls.Remove(ctlAddressEdit);
			this.m_dictionary.Remove(dataSource.Id);
			base.Company.Addresses.Remove(dataSource);
			this.OnCurrentItemChanged();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		public override string HelpKeyword
		{
			get
			{
				return "company-addresses";
			}
		}

		private void InitializeComponent()
		{
			this.pnlAddresses = new Panel();
			this.pnlTop = new Panel();
			this.btnAdd = new BtnDropDown();
			this.lblBlurb = new LblLabel();
			((ISupportInitialize)this.bindObject).BeginInit();
			this.pnlContent.SuspendLayout();
			this.pnlBlurb.SuspendLayout();
			((ISupportInitialize)this.ewiObject).BeginInit();
			this.pnlTop.SuspendLayout();
			base.SuspendLayout();
			this.pnlContent.Controls.Add(this.pnlAddresses);
			this.pnlContent.Controls.Add(this.pnlTop);
			this.pnlBlurb.Controls.Add(this.lblBlurb);
			this.pnlAddresses.AutoScroll = true;
			this.pnlAddresses.Dock = DockStyle.Fill;
			this.pnlAddresses.Location = new System.Drawing.Point(0, 68);
			this.pnlAddresses.Name = "pnlAddresses";
			this.pnlAddresses.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.pnlAddresses.Size = new System.Drawing.Size(640, 251);
			this.pnlAddresses.TabIndex = 1;
			this.pnlTop.Controls.Add(this.btnAdd);
			this.pnlTop.Dock = DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(640, 68);
			this.pnlTop.TabIndex = 0;
			this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
			this.btnAdd.Font = new System.Drawing.Font("Segoe UI", 12f);
			this.btnAdd.IsDropDownButtonVisible = true;
			this.btnAdd.Location = new System.Drawing.Point(12, 12);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(200, 29);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "Add an address";
			this.btnAdd.UseVisualStyleBackColor = false;
			this.lblBlurb.AutoSize = true;
			this.lblBlurb.Location = new System.Drawing.Point(9, 15);
			this.lblBlurb.Name = "lblBlurb";
			this.lblBlurb.Size = new System.Drawing.Size(364, 15);
			this.lblBlurb.TabIndex = 1;
			this.lblBlurb.Text = "Add office and/or postal addresses for each of your office locations.";
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Name = "Page5CompanyAddresses";
			((ISupportInitialize)this.bindObject).EndInit();
			this.pnlContent.ResumeLayout(false);
			this.pnlBlurb.ResumeLayout(false);
			this.pnlBlurb.PerformLayout();
			((ISupportInitialize)this.ewiObject).EndInit();
			this.pnlTop.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void OnCurrentItemChanged(object sender, EventArgs e)
		{
			this.OnCurrentItemChanged();
		}

		private void OnCurrentItemChanged()
		{
			// Back depends only on the address list being valid, while Next depends on the whole
			// company.
			base.Wizard.BackEnabled = base.Company.Addresses.IsValid;
			base.Wizard.NextEnabled = base.Company.IsValid;
		}

		private CtlAddressEdit SetUpAddress(CompanyAddress address)
		{
			CtlAddressEdit ctlAddressEdit = new CtlAddressEdit();
			ctlAddressEdit.Height = ctlAddressEdit.Height + 18;
			if (this.m_addressTypes != null)
			{
				ctlAddressEdit.SetAddressTypes(this.m_addressTypes);
			}
			ctlAddressEdit.bindAddress.CurrentItemChanged += this.OnCurrentItemChanged;
			ctlAddressEdit.btnDelete.Tag = ctlAddressEdit;
			ctlAddressEdit.btnDelete.Click += new EventHandler(this.DeleteAddress);
			ctlAddressEdit.BindUI(address);
			// Each new editor is docked Top and then moved to the front of the z-order, so it
			// docks last and appears below the earlier ones.
			ctlAddressEdit.Dock = DockStyle.Top;
			this.pnlAddresses.Controls.Add(ctlAddressEdit);
			this.m_dictionary[address.Id] = ctlAddressEdit;
			ctlAddressEdit.BringToFront();
			ctlAddressEdit.FocusLine1();
			return ctlAddressEdit;
		}
	}
}
