using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Windows;

using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
	/// <summary>
	/// Handles the ability to display a list of emails within a tab control.
	/// ctlEmailList was originally design to display an email list within the tab control itself,
	/// however, there was too much complexity with loading the email list.  Atually ciontrols are
	/// designed to work without tab pages, so it was easier to create one ctlEmailList control for each tab.
	/// </summary>
	public class TabCtlEmailListHelper
	{
		/// <summary>
		/// Maps each tab page to the one CtlEmailList it hosts. It is always accessed while locked
		/// on itself, because task continuations also reach it.
		/// </summary>
		private Dictionary<TabPage, CtlEmailList> m_ctlEmailLists = new Dictionary<TabPage, CtlEmailList>();
		/// <summary>
		/// Makes BindUIEmailsAsync skip, not queue, a call made while a load is running. It is
		/// cleared in finally, so a failed or empty load never blocks later ones.
		/// </summary>
		private bool m_isLoadingEmailLists = false;

		public ISortTabPages ISortTabPages { get; private set; }
		public TabControl Tabs { get; private set; }
		public TabPageGroupName TabGroup { get; private set; }
		public ImageList ImageList { get; private set; }
		public Color BackColor { get; private set; }
		public Padding Padding { get; private set; }
		public OwnerType Type { get; private set; }
		public Guid OwnerId { get; private set; }

		public TabCtlEmailListHelper(ISortTabPages iSortTabPages, TabControl tabs, TabPageGroupName tabGroup, ImageList imageList, Color backColor, Padding padding, OwnerType type, Guid ownerId)
		{
			ISortTabPages = iSortTabPages;
			Tabs = tabs;
			TabGroup = tabGroup;
			ImageList = imageList;
			BackColor = backColor;
			Padding = padding;
			Type = type;
			OwnerId = ownerId;

			// ObjectEventHelper.Instance is static and outlives this helper. Every handler added
			// here must be removed in OnClosing, or it keeps firing for a closed owner.
			Tabs.SelectedIndexChanged += OnTabsSelectedIndexChanged;
			ObjectEventHelper.Instance.ObjectSaved += OnObjectSaved;
			ObjectEventHelper.Instance.ObjectDeleted += OnObjectDeleted;
		}

		public void OnClosing()
		{
			Tabs.SelectedIndexChanged -= OnTabsSelectedIndexChanged;
			ObjectEventHelper.Instance.ObjectSaved -= OnObjectSaved;
			ObjectEventHelper.Instance.ObjectDeleted -= OnObjectDeleted;
		}

		private void OnTabsSelectedIndexChanged(object sender, EventArgs e)
		{
			BindUIEmails(Tabs.SelectedTab);
		}

		/// <summary>
		/// Loads the email boxes and creates tabs and an associated emailBox for each item.
		/// This method will only load new email boxes if they are not already there.
		/// To reload an email box, use ReloadEmailBoxes() or ReloadEmailBox().
		/// </summary>
		public async Task BindUIEmailsAsync()
		{
			// don't allow this operation to run concurrently
			if (m_isLoadingEmailLists) return;
			m_isLoadingEmailLists = true;

			try
			{
				using (new EllipsisAnimator(TabGroup))
				{
					EmailBoxList emailBoxList;
					try
					{
						switch (Type)
						{
							case OwnerType.Project:
								emailBoxList = await EmailBoxList.GetProjectListAsync(OwnerId, false);
								break;

							case OwnerType.Company:
								emailBoxList = await EmailBoxList.GetCompanyListAsync(OwnerId, false);
								break;

							case OwnerType.Contact:
								emailBoxList = await EmailBoxList.GetContactListAsync(OwnerId, false);
								break;

							// An unknown owner type loads nothing. The using block and finally
							// still stop the animator and clear the flag.
							default:
								return;
						}
					}
					catch(Exception ex)
					{
						// A failed fetch is reported, and the existing tabs are left untouched.
						FormMessage.ShowError(ex);
						return;
					}

					// create a list of existing Ids
					List<Guid> existingIds = new List<Guid>();
					TabControl.TabPageCollection tabPages =  Tabs.TabPages;

					lock (m_ctlEmailLists)
					{
						foreach (KeyValuePair<TabPage, CtlEmailList> item in m_ctlEmailLists)
							existingIds.Add(item.Value.EmailBoxId);
					}

					// create emailbox controls for any that haven't already been added
					List<TabPage> tabsToAdd = new List<TabPage>();

					foreach (EmailBoxInfo emailBox in emailBoxList)
					{
						if (existingIds.Contains(emailBox.Id))
							continue;

						TabPage tab = new TabPage();
						tab.BackColor = BackColor;
						tab.Size = new Size(640, 480);

						CtlEmailList ctl = new CtlEmailList(emailBox.Id);
						ctl.BackColor = Color.Transparent;
						ctl.Dock = DockStyle.Fill;
						ctl.Name = emailBox.Id.ToString();
						ctl.Padding = Padding;

						tab.Text = emailBox.Name.ToString();
						tab.SetImage(ImageList, Properties.Resources.EmailBox16);
						tab.Controls.Add(ctl);

						tabsToAdd.Add(tab);

						lock (m_ctlEmailLists)
						{
							m_ctlEmailLists[tab] = ctl;
						}

						ctl.bindList.CurrentItemChanged += OnBindEmailsCurrentItemChanged;
					}

					if (tabsToAdd.Count > 0)
					{
						ISortTabPages?.BeginInit();
						tabPages.AddRange(tabsToAdd.ToArray());
						ISortTabPages?.EndInit();
					}

					// now update each tab; this will handle any that were just added, plus any that might have changed
					lock (m_ctlEmailLists)
					{
						// Iterate over a copy, since deleted boxes are removed from the dictionary
						// inside the loop.
						foreach (KeyValuePair<TabPage, CtlEmailList> item in new List<KeyValuePair<TabPage, CtlEmailList>>(m_ctlEmailLists))
						{
							TabPage tab = item.Key;
							CtlEmailList ctl = item.Value;

							EmailBoxInfo emailBox = emailBoxList.GetItem(ctl.EmailBoxId);

							// if emailBox is null, then it must have been deleted
							if (emailBox == null)
							{
								m_ctlEmailLists.Remove(tab);
								tabPages.Remove(tab);
							}
							else
							{
								tab.Text = emailBox.Name.ToString();
								// Tag holds the display name; SetTabEmailsText copies it back into
								// Text before sorting.
								tab.Tag = tab.Text;
								SetTabEmailsText(tab, ctl);
							}
						}
					}
				}
			}
			finally
			{
				m_isLoadingEmailLists = false;
			}
		}

		/// <summary>
		/// Reloads tab control plus all child controls to refresh information after some modifications were made elsewhere.
		/// </summary>
		public void ReloadEmailBoxes()
		{
			// Not awaited; fetch errors are reported by BindUIEmailsAsync itself.
			_ = BindUIEmailsAsync();
		}

		/// <summary>
		/// Reloads the email list associated with one specific emailBox only.
		/// </summary>
		public void ReloadEmailBox(Guid id)
		{
			TabPage tab = null;

			lock (m_ctlEmailLists)
			{
				foreach (KeyValuePair<TabPage, CtlEmailList> item in m_ctlEmailLists)
				{
					CtlEmailList ctl = item.Value;
					if (ctl.EmailBoxId == id)
					{
						tab = item.Key;
						break;
					}
				}
			}

			// If no tab matches the id, tab is still null and BindUIEmails returns at once.
			BindUIEmails(tab, true);
		}

		private void BindUIEmails(TabPage tab, bool reload = false)
		{
			if (tab == null) return;

			// fetch the actual control
			lock (m_ctlEmailLists)
			{
				if (!m_ctlEmailLists.TryGetValue(tab, out CtlEmailList ctl))
					return;

				// don't allow this operation to start while the control is already busy loading
				if (ctl.IsLoading) return;

				// unless we're reloading the content, don't load the email list if it is already there
				if (!reload && ctl.EmailList != null)
					return;

				// load the email list
				using (new EllipsisAnimator(tab))
				{
					// The continuation may run off the UI thread, which is why SetTabEmailsText
					// goes through Invoke.
					_ = ctl.BindUIAsync()
						.ContinueWith(t => SetTabEmailsText(tab, ctl));
				}
			}
		}

		#region Event Handling

		private void OnBindEmailsCurrentItemChanged(object sender, EventArgs e)
		{
			lock (m_ctlEmailLists)
			{
				foreach (KeyValuePair<TabPage, CtlEmailList> item in m_ctlEmailLists)
				{
					CtlEmailList ctl = item.Value;
					if (!ctl.bindList.Equals(sender))
						continue;

					// Each control is expected to sit directly on its tab page.
					if (!(ctl.Parent is TabPage tab))
					{
						Debug.Assert(false);
						continue;
					}

					SetTabEmailsText(tab, ctl);
					return;
				}
			}
		}

		private void SetTabEmailsText(TabPage tab, CtlEmailList ctl)
		{
			// first update the tab label, then allow the parent (layout) control to perform a sort.
			tab.Invoke((MethodInvoker)(() =>
			{
				if (tab.Tag != null)
					tab.Text = tab.Tag.ToString();

				ISortTabPages?.SortTabPages();
			}));
		}

		private void OnObjectSaved(object sender, ObjectSavedEventArgs e)
		{
			if (e.Object is EmailBox)
				OnEmailBoxSaved((EmailBox)e.Object);
		}

		private void OnEmailBoxSaved(EmailBox emailBox)
		{
			// ignore any other owners
			if (emailBox.OwnerId != OwnerId)
				return;

			// find the email list to update
			lock (m_ctlEmailLists)
			{
				foreach (KeyValuePair<TabPage, CtlEmailList> item in m_ctlEmailLists)
				{
					TabPage tab = item.Key;
					CtlEmailList ctl = item.Value;
					if (ctl.EmailBoxId != emailBox.Id)
						continue;

					// The saved name goes into Tag, so the label shows it even before the next
					// full bind.
					tab.Tag = emailBox.Name;
					SetTabEmailsText(tab, ctl);
					return;
				}
			}

			// not found; it must have just been saved, so reload all tabs and emailLists
			_ = BindUIEmailsAsync();
		}

		private void OnObjectDeleted(object sender, ObjectDeletedEventArgs e)
		{
			if (e.Type == typeof(EmailBox))
				OnEmailBoxDeleted(e.Id);
		}

		private void OnEmailBoxDeleted(Guid id)
		{
			lock (m_ctlEmailLists)
			{
				TabPage tab = null;
				CtlEmailList ctl = null;

				// find tab with the specified id
				foreach (KeyValuePair<TabPage, CtlEmailList> item in m_ctlEmailLists)
				{
					if (item.Value.EmailBoxId == id)
					{
						tab = item.Key;
						ctl = item.Value;
						break;
					}
				}

				if (tab != null)
				{
					m_ctlEmailLists.Remove(tab);
					// The tab is dropped directly, with no reload, since the box no longer exists.
					Tabs.TabPages.Remove(tab);
				}
			}
		}
		#endregion
	}
}
