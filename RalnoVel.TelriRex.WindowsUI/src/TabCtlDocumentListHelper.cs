/*
 * Keeps one tab per document collection of an owner (project, company or contact) in a TabControl,
 * each hosting a CtlDocumentList whose documents load only when the tab is selected.
 * BindUIDocumentsAsync fetches the owner's collection list, adds tabs for new ids, removes tabs
 * whose collection is gone and refreshes names. The m_ctlDocumentLists dictionary maps each tab to
 * its control and is read and changed under a lock by every handler. Saved and deleted events from
 * ObjectEventHelper update single tabs in place, with a full rebind when a saved collection has no
 * tab. OnClosing detaches the handlers the constructor attaches.
 */
using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Windows;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class TabCtlDocumentListHelper
	{
		/// <summary>
		/// Subscribing to the singleton ObjectEventHelper keeps this helper reachable from it until
		/// OnClosing unsubscribes.
		/// </summary>
		public TabCtlDocumentListHelper(ISortTabPages iSortTabPages, TabControl tabs, TabPageGroupName tabGroup, ImageList imageList, Color backColor, Padding padding, OwnerType ownerType, Guid ownerId)
		{
			this.ISortTabPages = iSortTabPages;
			this.Tabs = tabs;
			this.TabGroup = tabGroup;
			this.ImageList = imageList;
			this.BackColor = backColor;
			this.Padding = padding;
			this.OwnerType = ownerType;
			this.OwnerId = ownerId;

			Tabs.SelectedIndexChanged += OnTabsSelectedIndexChanged;
			ObjectEventHelper.Instance.ObjectSaved += OnObjectSaved;
			ObjectEventHelper.Instance.ObjectDeleted += OnObjectDeleted;
		}
		/// <summary>
		/// Every use goes through ?. so a null sorter just skips sorting and BeginInit/EndInit.
		/// </summary>
		public ISortTabPages ISortTabPages { get; private set; }
		public TabControl Tabs { get; private set; }
		public TabPageGroupName TabGroup { get; private set; }
		public ImageList ImageList { get; private set; }
		public Color BackColor { get; private set; }
		public Padding Padding { get; private set; }
		public OwnerType OwnerType { get; private set; }
		public Guid OwnerId { get; private set; }
		/// <summary>
		/// Reverses the three subscriptions made in the constructor; call it when the owning form
		/// closes.
		/// </summary>
		public void OnClosing()
		{
			Tabs.SelectedIndexChanged -= OnTabsSelectedIndexChanged;
			ObjectEventHelper.Instance.ObjectSaved -= OnObjectSaved;
			ObjectEventHelper.Instance.ObjectDeleted -= OnObjectDeleted;
		}

		/// <summary>
		/// Tracks which collections already have a tab; its keys are the tab pages and its values
		/// the controls they host.
		/// </summary>
		private Dictionary<TabPage, CtlDocumentList> m_ctlDocumentLists = new Dictionary<TabPage, CtlDocumentList>();
		/// <summary>
		/// A call to BindUIDocumentsAsync made while another is running returns at once instead of
		/// queueing.
		/// </summary>
		private bool m_isLoadingDocumentLists = false;

		private void OnTabsSelectedIndexChanged(object sender, EventArgs e)
		{
			BindUIDocuments(Tabs.SelectedTab);
		}

		/// <summary>
		/// Reconciles the tab set with the owner's current collections; the documents inside each
		/// tab are not loaded here but on selection.
		/// </summary>
		async public Task BindUIDocumentsAsync()
		{
			if (m_isLoadingDocumentLists) return;

			m_isLoadingDocumentLists = true;

			try
			{
				// Disposing the animator at the end of the using block stops the animation on
				// every exit path, including the early returns.
				using (EllipsisAnimator _ = new EllipsisAnimator(TabGroup, null))
				{
					DocumentCollectionList list;

					// Load required at this point.
					try
					{
						switch (OwnerType)
						{
							case OwnerType.Project:
								list = await DocumentCollectionList.GetProjectListAsync(OwnerId, false);
								break;

							case OwnerType.Company:
								list = await DocumentCollectionList.GetCompanyListAsync(OwnerId, false);
								break;

							case OwnerType.Contact:
								list = await DocumentCollectionList.GetContactListAsync(OwnerId, false);
								break;

							// Other owner types have no collection list; the finally block still
							// clears the loading flag.
							default:
								return;
						}
					}
					catch (Exception ex)
					{
						// On a load failure the error is shown and the existing tabs are left
						// untouched.
						FormMessage.ShowError(ex);
						return;
					}

					List<Guid> existingIds = new List<Guid>();		// list of IDs we already have in the list
					TabControl.TabPageCollection tabPages = Tabs.TabPages;

					lock (m_ctlDocumentLists)
					{
						foreach (var item in m_ctlDocumentLists)
							existingIds.Add(item.Value.DocumentCollection.Id);
					}

					List<TabPage> tabsToAdd = new List<TabPage>();

					// Add any new tabs to the list
					foreach (DocumentCollectionInfo document in list)
					{
						// Only ids without a tab get a page; if the list holds A, B and C and A
						// already has a tab, two pages are built.
						if (existingIds.Contains(document.Id))
							continue;

						TabPage tab = new TabPage();
						tab.BackColor = BackColor;
						tab.Padding = Padding;
						tab.Size = new Size(640, 480);

						CtlDocumentList ctl = new CtlDocumentList(document);

						ctl.BackColor = Color.Transparent;
						ctl.Dock = DockStyle.Fill;
						ctl.Name = document.Id.ToString();

						tab.Text = document.Name.ToString();			// risk text doesn't update
						tab.SetImage(ImageList, CtUIHelper.GetImage(document.Icon));
						tab.Controls.Add(ctl);

						tabsToAdd.Add(tab);

						lock (m_ctlDocumentLists)
						{
							m_ctlDocumentLists[tab] = ctl;
						}
						// The binding source reports current-item changes back here, where the
						// sender is matched to its tab.
						ctl.bindList.CurrentItemChanged += OnBindDocumentsCurrentItemChanged;
					}

					if (tabsToAdd.Count > 0)
					{
						// BeginInit/EndInit wrap AddRange so the sorter sees the batch as one
						// change.
						ISortTabPages?.BeginInit();
						tabPages.AddRange(tabsToAdd.ToArray());
						ISortTabPages?.EndInit();
					}

					// Remove an tabs from the tab list if required
					lock (m_ctlDocumentLists)
					{
						// ToList iterates a copy because entries are removed from the dictionary
						// inside the loop.
						foreach (KeyValuePair<TabPage, CtlDocumentList> pair in m_ctlDocumentLists.ToList())
						{
							TabPage tab = pair.Key;
							CtlDocumentList ctl = pair.Value;

							DocumentCollectionInfo document = list.GetItem(ctl.DocumentCollection.Id);		// get the DocumentCollectionInfo now the list has been loaded above

							// Does the document exist
							if (document == null)
							{
								m_ctlDocumentLists.Remove(tab);
								tabPages.Remove(tab);
							}
							else
							{
								// Check the name hasn't changed
								string name = document.Name.ToString();
								if (tab.Text != name)
								{
									tab.Text = name;
									// The name also goes into Tag because SetTabDocumentsText
									// rewrites Text from Tag.
									tab.Tag = name;
								}

								// Refresh
								SetTabDocumentsText(tab, ctl);
							}
						}
					}
				}
			}
			finally
			{
				m_isLoadingDocumentLists = false;
			}
		}

		/// <summary>
		/// Tabs that were never selected have no DocumentList and stay unloaded until selected.
		/// </summary>
		public void ReloadDocumentCollectionsIfAlreadyLoaded()
		{
			lock (m_ctlDocumentLists)
			{
				foreach (KeyValuePair<TabPage, CtlDocumentList> pair in m_ctlDocumentLists)
				{
					TabPage tab = pair.Key;
					CtlDocumentList ctl = pair.Value;

					if (ctl.DocumentList != null)		// only reload document collections that have already been loaded once
						BindUIDocuments(tab, true);
				}
			}
		}

		public void ReloadDocumentCollection(Guid id)
		{
            TabPage tab = null;

			lock (m_ctlDocumentLists)
			{
				foreach (KeyValuePair<TabPage, CtlDocumentList> pair in m_ctlDocumentLists)
				{
					CtlDocumentList ctl = pair.Value;
					if (ctl.DocumentCollectionId == id)
					{
						tab = pair.Key;
						break;
					}
				}
			}

			// When no control has the id, tab stays null and BindUIDocuments returns without
			// effect.
			BindUIDocuments(tab, true);
		}

		/// <summary>
		/// Returns early when the tab is null or unknown, when its control is already loading, or
		/// when it is loaded and reload is false.
		/// </summary>
		private void BindUIDocuments(TabPage tab, bool reload = false)
		{
			if (tab == null)
				return;

			lock (m_ctlDocumentLists)
			{
				if (!m_ctlDocumentLists.TryGetValue(tab, out CtlDocumentList ctl))
					return;

				if (ctl.IsLoading)		// already loading
					return;

				if (!reload && ctl.DocumentList != null)		// already loaded
					return;

				using (EllipsisAnimator _ = new EllipsisAnimator(tab, null))
				{
					// The task is not awaited; once TryLoadAsync finishes, the continuation
					// refreshes the tab text and sort order, and the animator is disposed as soon
					// as the load starts.
					Task dummy = ctl.TryLoadAsync().ContinueWith(t => SetTabDocumentsText(tab, ctl));
				}
			}
		}

		private void OnBindDocumentsCurrentItemChanged(object sender, EventArgs e)
		{
			lock (m_ctlDocumentLists)
			{
				foreach (KeyValuePair<TabPage, CtlDocumentList> pair in m_ctlDocumentLists)
				{
					CtlDocumentList ctl = pair.Value;

					if (!ctl.bindList.Equals(sender))
						continue;

					// Update link to project/contact as listing might have changed
					if (!(ctl.Parent is TabPage tab))
						continue;

					SetTabDocumentsText(tab, ctl);
					break;
				}
			}
		}

		/// <summary>
		/// Callers include task continuations off the UI thread, so the work is marshalled with
		/// Invoke, which blocks until the UI thread has run it.
		/// </summary>
		private void SetTabDocumentsText(TabPage tab, CtlDocumentList ctl)
		{
			tab.Invoke(new MethodInvoker(() =>
			{
				if (tab.Tag != null)
					tab.Text = tab.Tag.ToString();

				ISortTabPages?.SortTabPages();
			}));
		}

		private void OnObjectSaved(object sender, ObjectSavedEventArgs e)
		{
			// Dispatches on the runtime type of the saved object; other types are ignored.
			if (e.Object is DocumentCollectionType)
				OnDocumentCollectionTypeSaved((DocumentCollectionType)e.Object);

			else if (e.Object is DocumentCollection)
				OnDocumentCollectionSaved((DocumentCollection)e.Object);
		}

		/// <summary>
		/// Stops at the first tab whose collection has the saved type's id.
		/// </summary>
		private void OnDocumentCollectionTypeSaved(DocumentCollectionType documentCollectionType)
		{
			lock (m_ctlDocumentLists)
			{
				foreach (KeyValuePair<TabPage, CtlDocumentList> pair in m_ctlDocumentLists)
				{
					TabPage tab = pair.Key;
					CtlDocumentList ctl = pair.Value;

					// Do types match
					if (ctl.DocumentCollection.DocumentCollectionTypeId != documentCollectionType.Id)
						continue;

					tab.SetImage(ImageList, CtUIHelper.GetImage(documentCollectionType.Icon));
					SetTabDocumentsText(tab, ctl);
					break;
				}
			}
		}

		private void OnDocumentCollectionSaved(DocumentCollection documentCollection)
		{
			// Do owner ids match
			if (documentCollection.OwnerId != OwnerId)
				return;

			lock (m_ctlDocumentLists)
			{
				foreach (KeyValuePair<TabPage, CtlDocumentList> pair in m_ctlDocumentLists)
				{
					TabPage tab = pair.Key;
					CtlDocumentList ctl = pair.Value;

					// Do ids match
					if (ctl.DocumentCollection.Id != documentCollection.Id)
						continue;

					// The new name goes into Tag and is applied by SetTabDocumentsText.
					tab.Tag = documentCollection.Name;
					SetTabDocumentsText(tab, ctl);
					return;
				}
			}

			// Document collection saved but there is no tab for it, so the list needs reloading
			_ = BindUIDocumentsAsync();
		}

		private void OnObjectDeleted(object sender, ObjectDeletedEventArgs e)
		{
			// Only deletions of DocumentCollection objects are handled.
			if (e.Type == typeof(DocumentCollection))
				OnDocumentCollectionDeleted(e.Id);
		}

		private void OnDocumentCollectionDeleted(Guid id)
		{
			lock (m_ctlDocumentLists)
			{
				TabPage tab = null;
				CtlDocumentList ctl = null;

				foreach (KeyValuePair<TabPage, CtlDocumentList> pair in m_ctlDocumentLists)
				{
					tab = pair.Key;
					ctl = pair.Value;

					// Do ids match
					if (ctl.DocumentCollection.Id == id)
						break;
				}

				// After the loop tab and ctl hold the last entry visited, so the id is checked
				// again: with no match that last entry is kept, and with an empty dictionary tab
				// is still null.
				if (tab != null && ctl.DocumentCollection.Id == id)
				{
					m_ctlDocumentLists.Remove(tab);
					Tabs.TabPages.Remove(tab);
				}
			}
		}
	}
}
