/*
 * Provides a WinForms editor panel for filed emails that binds business objects through one
 * central BindingSource (bindObject), with recipients and attachments bound as child lists that
 * follow its current item. In list mode an Emails collection is wrapped in a sortable, filterable
 * list shown in the grid. In single mode one Email is bound directly and the grid and top bar are
 * hidden. BindUI opens an edit level and RebindUIAsync closes it by saving or cancelling,
 * optionally rebinding and carrying sort and filter over. Changes made to the current email
 * (category, archived flag, notes, tags and category folder edits) are repeated on the other
 * selected rows, some at once and some after a short timer delay.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Business;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using Csla.Core;
using Dravidor.Windows.Csla;
using Dravidor.SqlClient;
using Control = System.Windows.Forms.Control;

#endregion //Using

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// Editor panel for filed emails. It works in one of two modes: a list of Emails shown in a
    /// filterable grid, or a single Email with the grid and top bar hidden. The detail controls
    /// always show the Email property.
    /// </summary>
    public class CtlEmailEdit : UserControlBase, IHasPreviewHandler
    {
        #region Events

        #region EventHandling

        /// <summary>
        /// Raised by OnCurrentItemChanged with this control as sender and EventArgs.Empty. It fires
        /// after edits to the current email, its recipients or its attachments, and at the end of
        /// every RebindUIAsync call.
        /// </summary>
        public event EventHandler CurrentItemChanged;

        #endregion //EventHandling

        #region OnLoad

        /// <summary>
        /// OnLoad can run more than once, for example when the control is re-parented. The guard
        /// stops columns, bindings, menu items and event handlers from being added twice.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base class load runs on every call. Only this class's own setup below is skipped
            // on repeat calls.
            base.OnLoad(e);

            if (m_isLoaded)
            {
                return;
            }

            // Only the recipient and attachment grids get their columns here. The main grid's
            // columns wait for the first list-mode BindUI, because single mode never needs them.
            SetUpGridColumns();
            SetUpBindings();
            SetUpContextMenu();
            // Until this runs, tabs.ImageList is null, and CheckTabsIsValid returns without
            // touching any tab.
            CreateTabsImageList();

            // The flag is set only after all four setup steps have run.
            m_isLoaded = true;
        }

        #endregion //OnLoad

        #region SetUpBindings

        private void SetUpBindings()
        {
            // Each bound control follows bindObject.Current, so in list mode the detail pane
            // always edits the row selected in the grid.
            ctlCategory.Bind(bindObject, Email.CategoryProperty);
            // The Id box is read-only in the designer, so this binding only displays the value.
            txtId.Bind(bindObject, Email.IdProperty);
            txtFromName.Bind(bindObject, Email.FromNameProperty);
            txtFromAddress.Bind(bindObject, Email.FromAddressProperty);
            txtSubject.Bind(bindObject, Email.SubjectProperty);
            // The received date and from-address boxes are also read-only in the designer, so only
            // the name, subject, body, notes, category and archived flag are edited here.
            txtReceivedDate.Bind(bindObject, Email.DateReceivedProperty);
            // The link shows FilePath, and clicking it runs OpenFile on whichever email is
            // current.
            lnkFilePath.Bind(bindObject, Email.FilePathProperty);
            // Besides this binding, chkIsArchived raises CheckedChanged into
            // OnIsArchivedCheckedChanged, which schedules the delayed copy to other selected rows.
            chkIsArchived.Bind(bindObject, Email.IsArchivedProperty);
            txtBody.Bind(bindObject, Email.BodyProperty);
            txtNotes.Bind(bindObject, Email.NotesProperty);

            // These panels take their enabled state from CanEdit, so an email that cannot be
            // edited locks the whole editing area at once.
            splitPreview.Panel1.Bind(bindObject, Email.CanEditProperty);
            splitTagsNotes.Panel1.Bind(bindObject, Email.CanEditProperty);
            splitTagsNotes.Panel2.Bind(bindObject, Email.CanEditProperty);

            // A change of row must commit child edits and refresh the preview. An edit within the
            // current row only needs the validity icons and the count refreshed.
            bindObject.CurrentChanged += OnCurrentChanged;
            // BindingSource.CurrentItemChanged is raised when a property of the current item
            // changes. CurrentChanged is raised when the position moves to a different item.
            bindObject.CurrentItemChanged += OnCurrentItemChanged;

            // Edits to recipients or attachments can change whether those collections are valid,
            // so they also trigger the tab icon refresh.
            bindRecipients.CurrentItemChanged += OnCurrentItemChanged;
            bindAttachments.CurrentItemChanged += OnCurrentItemChanged;
        }

        #endregion //SetUpBindings

        #region OnShown

        public override void OnShown()
        {
            // The base OnShown runs before the grid settings and the sync below.
            base.OnShown();

            gridRecipients.InitialiseMenuAndSettings();

            // Syncs the enabled state, the preview and the tags editor with whatever is current
            // once the control is visible.
            OnCurrentChanged();
        }

        #endregion //OnShown

        #region GetHelpKeyword

        /// <summary>
        /// Returns the lower-case form of nameof(Email), so the keyword is "email".
        /// </summary>
        internal string GetHelpKeyword()
        {
            return nameof(Email).ToLower();
        }

        #endregion //GetHelpKeyword

        #region OnBeforeClose

        public override void OnBeforeClose()
        {
            // The base teardown runs first, and the timer and grids are released after it.
            base.OnBeforeClose();

            // The timer is stopped and unhooked so that a pending delayed copy cannot fire against
            // selected rows after the control has started closing.
            m_timerCopyValue.Stop();
            // Stop alone would leave the subscription in place, and a later Start from
            // CopyValueToSelectedItems could still reach it. Removing the handler makes the
            // pending tick harmless.
            m_timerCopyValue.Tick -= OnDelayedCopyValueToSelectedItems;

            // Detaching the grids stops them from reading from the binding sources while the
            // control is being torn down.
            grid.DataSource = null;
            gridRecipients.DataSource = null;
            gridAttachments.DataSource = null;
        }

        #endregion //OnBeforeClose

        #region OnGridCellFormatting

        /// <summary>
        /// Runs for every cell of the main grid. The bound HasBrokenRules value of the icon column
        /// is replaced by an image.
        /// </summary>
        private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // GetEmail returns null for every column except the broken-rules column, so only that
            // column gets an icon.
            var email = GetEmail(e.ColumnIndex, e.RowIndex);

            if (e.ColumnIndex == colHasBrokenRules.Index)
            {
                // When GetEmail returned null (a header row, a vanished row, or an unreadable
                // DataBoundItem), GetIcon gives the blank bitmap.
                e.Value = GetIcon(email);
            }
        }

        #endregion //OnGridCellFormatting

        #region GetIcon

        /// <summary>
        /// Returns the error icon for an invalid email and a blank 16x16 bitmap otherwise, so the
        /// image column never shows the default missing-image glyph. Both bitmaps are created on
        /// first use and reused after that.
        /// </summary>
        private Image GetIcon(Email email)
        {
            // The blank bitmap is made even for valid rows, because every cell of the column needs
            // some image.
            if (m_blankIco == null)
            {
                m_blankIco = new Bitmap(16, 16);
            }

            if (email != null)
            {
                if (!email.IsValid)
                {
                    if (m_errorIco == null)
                    {
                        // The provider's error icon is converted once, and every invalid row
                        // shares that same bitmap.
                        m_errorIco = ewiObject.Icon.ToBitmap();
                    }

                    return m_errorIco;
                }
            }

            return m_blankIco;
        }

        #endregion //GetIcon

        #region OnGridCellToolTipTextNeeded

        /// <summary>
        /// Only the broken-rules column gets tooltip text, since GetEmail returns null for every
        /// other column. Other cells keep the grid's default tooltip behaviour.
        /// </summary>
        private void OnGridCellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            var email = GetEmail(e.ColumnIndex, e.RowIndex);

            if (email != null)
            {
                // BrokenRules is taken from the email as it stands, so the tooltip shows the rules
                // broken at the moment the mouse rests on the cell.
                e.ToolTipText = email.BrokenRules;
            }
        }

        #endregion //OnGridCellToolTipTextNeeded

        #region GetEmail

        /// <summary>
        /// Returns null for any other column, for the header row (index -1), and for an index
        /// beyond the current row count. The count can shrink while formatting events are still
        /// queued after a filter change.
        /// </summary>
        private Email GetEmail(int columnIndex, int rowIndex)
        {
            // colHasBrokenRules stays null until SetUpGridEmailColumns runs on the first list-mode
            // bind. In single mode it is never created.
            if (colHasBrokenRules == null)
            {
                return null;
            }

            if (columnIndex != colHasBrokenRules.Index)
            {
                return null;
            }

            if (rowIndex < 0)
            {
                return null;
            }

            // The row collection is read once, so the count check and the indexer below use the
            // same collection.
            var rows = grid.Rows;

            if (rowIndex >= rows.Count)
            {
                return null;
            }

            // DataBoundItem can throw while the underlying list is being rebound, so in that case
            // no email is reported.
            try
            {
                return rows[rowIndex].DataBoundItem as Email;
            } 
            catch
            {
                return null;
            }
        }

        #endregion //GetEmail

        #region CreateTabsImageList

        /// <summary>
        /// A 32-bit colour depth with a 16x16 image size keeps the icons' transparency when they
        /// are drawn on the tab headers.
        /// </summary>
        private void CreateTabsImageList()
        {
            var images = new ImageList
            {
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new Size(16, 16),
                TransparentColor = Color.Transparent
            };

            // The order matters. Index 0 is the error icon and index 1 is the warning icon, and
            // CheckTabsIsValid relies on index 0.
            images.Images.Add(ewiObject.Icon);
            images.Images.Add(ewiObject.IconWarning);

            // Assigning the list is what lets CheckTabsIsValid start setting tab images.
            tabs.ImageList = images;
        }

        #endregion //CreateTabsImageList

        #region CheckTabsIsValid

        /// <summary>
        /// Called through OnCurrentItemChanged. It only updates the Recipients and Attachments
        /// tabs. The Email and Tags + notes tabs never get an icon here.
        /// </summary>
        private void CheckTabsIsValid()
        {
            if (tabs.ImageList == null)
            {
                return;
            }

            // Email is read once. In single mode it is the bound email, and in list mode it is the
            // grid's current row.
            var email = Email;

            if (email == null)
            {
                // With no current email, both tabs keep whatever icon they had before.
                return;
            }

            // ImageIndex -1 removes the icon. Index 0 marks a tab whose collection has broken
            // rules.
            if (!email.Recipients.IsValid)
            {
                tabRecipients.ImageIndex = 0;
            }
            else
            {
                tabRecipients.ImageIndex = -1;
            }

            if (!email.Attachments.IsValid)
            {
                tabAttachments.ImageIndex = 0;
            }
            else
            {
                tabAttachments.ImageIndex = -1;
            }
        }

        #endregion //CheckTabsIsValid

        #region SetUpControlsForSingleEmail

        /// <summary>
        /// Single-email mode hides the grid, the top bar and the copy buttons, because there are no
        /// other selected rows to copy values to.
        /// </summary>
        private void SetUpControlsForSingleEmail()
        {
            // The constructor already collapsed this panel. Only BindUI(Emails) opens it, so in
            // single mode it stays closed.
            split.Panel1Collapsed = true;

            // The top bar holds the search box, the count label, the open buttons and the More
            // menu, so single mode loses all of them. The file link in the detail pane is still
            // available.
            pnlTop.Visible = false;

            btnCopyCategory.Visible = false;
            btnCopyIsArchived.Visible = false;
            btnCopyTags.Visible = false;
            btnCopyNotes.Visible = false;
        }

        #endregion //SetUpControlsForSingleEmail
        
        #endregion //Events

        #region Properties

        #region Emails

        /// <summary>
        /// Null in single mode. After a successful save in RebindUIAsync it returns the object that
        /// SaveAsync returned, not the one passed to BindUI.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public Emails Emails => m_emails;

        #endregion //Emails

        #region Email

        /// <summary>
        /// The single email takes priority. In list mode m_email stays null and the current grid
        /// row is used.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public Email Email => m_email ?? bindObject.Current as Email;

        #endregion //Email

        #endregion //Properties

        #region Fields

        /// <summary>
        /// Set only by BindUI(Emails) and replaced by RebindUIAsync after a save. BindUI() takes
        /// the list path whenever this is not null.
        /// </summary>
        private Emails m_emails;
        /// <summary>
        /// Set only by RebindUIAsync. BindUI reads it to carry sort and filter to the new list.
        /// </summary>
        private FilterableBindingList<Email> m_oldFilterSearchBox = null;
        /// <summary>
        /// The sorted, filterable view that bindObject and the search box share in list mode. Its
        /// handlers are detached at the start of every BindUI.
        /// </summary>
        private FilterableBindingList<Email> m_filterSearchBox = null;
        /// <summary>
        /// Column filter lists filled as an out parameter by BindAutoFilterColumns. The first
        /// BindUI passes it to the unsubscribe helper while it is still null.
        /// </summary>
        private FilterableBindingList<Email>[] m_filters = null;

        /// <summary>
        /// Once this is set, BindUI(Email) treats later calls as swaps rather than a first bind.
        /// </summary>
        private Email m_email;
        
        /// <summary>
        /// Holds the designer's format text, so each SetLblCountText call formats from the original
        /// pattern and not from the last result.
        /// </summary>
        private string m_lblCountText = null;

        /// <summary>
        /// Read and set only by OnLoad.
        /// </summary>
        private bool m_isLoaded = false;

        #endregion //Fields

        #region Constructors

        public CtlEmailEdit()
        {
            // Creates all child controls and wires the designer event handlers, so everything
            // below can refer to them.
            InitializeComponent();
            
            // The designer text is a format string ("{0} of {1}"). It is captured here before
            // SetLblCountText overwrites the label.
            m_lblCountText = lblCount.Text;

            // The grid area starts hidden. It is opened by BindUI(Emails) and stays closed for a
            // single email.
            split.Panel1Collapsed = true;

            //Move copy button to each relevant control
            pnlEmailTop.Controls.Remove(btnCopyCategory);
            // The category copy button is moved into the category editor's own button panel so
            // that it sits beside that editor.
            ctlCategory.pnlButtons.Controls.Add(btnCopyCategory);
            // WinForms uses z-order among docked siblings to decide their docking order, so the
            // z-order is changed before docking the button at the top of the button panel.
            btnCopyCategory.BringToFront();
            btnCopyCategory.Dock = DockStyle.Top;

            // A committed category value takes the delayed copy path. Folder insert, delete and
            // rename are applied to the other selected rows at once.
            ctlCategory.ValueCommitted += OnCategoryValueCommitted;
            ctlCategory.FolderInserted += OnCategoryFolderInserted;
            ctlCategory.FolderDeleted += OnCategoryFolderDeleted;
            ctlCategory.FolderRenamed += OnCategoryFolderRenamed;

            // Each tag event is replayed at once, with no delay, on every other selected email.
            ctlTagsEdit.TagAdded += OnTagAdded;
            ctlTagsEdit.TagEdited += OnTagEdited;
            ctlTagsEdit.TagRemoved += OnTagRemoved;
            ctlTagsEdit.TagMovedUp += OnTagMovedUp;
            ctlTagsEdit.TagMovedDown += OnTagMovedDown;
        }

        #endregion //Constructors

        #region BindUI

        /// <summary>
        /// List mode. Categories and tags load in the background without being awaited. Each loader
        /// shows its own errors, so binding continues even if loading fails.
        /// </summary>
        internal void BindUI(Emails emails)
        {
            // Stored before BindUI() runs, because BindUI() branches on this field.
            m_emails = emails;

            // Bindings are built before the loaders start, so the grid and detail pane appear
            // without waiting for categories or tags.
            BindUI();

            // The tasks are discarded. Any failure is handled inside each loader, so nothing is
            // observed here.
            _ = TryLoadCategoriesAsync(emails.EmailBoxId);
            _ = TryLoadTagsAsync(emails.EmailBoxId);

            // Opens the grid area that the constructor collapsed.
            split.Panel1Collapsed = false;
            
            // Syncs the enabled state, preview and tags editor with the current row of the new
            // list.
            OnCurrentChanged();
        }

        /// <summary>
        /// The first call switches the control to single-email mode. Later calls swap in the new
        /// email and rebind with save off, which cancels any edits made to the email shown before.
        /// </summary>
        internal void BindUI(Email email)
        {
            // A null email leaves the control showing whatever it already had.
            if (email == null) { return; }

            if (m_email == null)
            {
                m_email = email;

                // Hiding the list controls happens before binding, so the single-mode layout is in
                // place when the data arrives.
                SetUpControlsForSingleEmail();

                BindUI();

                _ = TryLoadCategoriesAsync(email.EmailBoxId);
                _ = TryLoadTagsAsync(email.EmailBoxId);

            } else
            {
                // With saveObject false, RebindUIAsync reaches no await, so it finishes
                // synchronously here. It cancels the old email's edits before the field is
                // replaced, and its finally block does not rebind because rebind is false.
                _ = RebindUIAsync(false, false);

                m_email = email;

                // Opens a new edit level on the new email and points bindObject at it.
                BindUI();
            }
        }

        /// <summary>
        /// Rebuilds the bindings for the current m_emails or m_email. Handlers on the previous
        /// filter lists are removed first so that a rebind never subscribes the same handler twice.
        /// </summary>
        private void BindUI()
        {
            //Clear out old Filters
            if (m_filterSearchBox != null)
            {
                m_filterSearchBox.FilterChanging -= OnFilterOrSortChanging;
                m_filterSearchBox.SortChanging -= OnFilterOrSortChanging;
            }

            // Removes the same handler from the previous column filter lists. It is subscribed
            // again below once the new lists exist.
            FilterableBindingList.UnsubscribeFilterOrSortChanging(m_filters, OnFilterOrSortChanging);

            //Bind to new Filters
            if (m_emails == null && m_email == null)
            {
                // With nothing to show, a BindingSource given a Type exposes an empty list of that
                // type. The bound controls keep their schema, and Email becomes null.
                bindObject.DataSource = typeof(Email);
            }
            else
            {
                if (m_emails != null)
                {
                    // BeginEdit opens the edit level that RebindUIAsync later applies or cancels.
                    // In list mode it applies to the whole collection.
                    m_emails.BeginEdit();

                    // Columns are only created on the first call. After that this returns at once.
                    SetUpGridEmailColumns();
                    SetGrid(grid);

                    // The returned objects list and the m_filters lists come back from one call.
                    // The property list matches the filterable columns created in
                    // SetUpGridEmailColumns.
                    var objects = grid.BindAutoFilterColumns(
                        m_emails,
                        out m_filters,
                        Email.NumberOfAttachmentsProperty,
                        Email.CategorySortProperty,
                        Email.SubjectProperty,
                        Email.FromNameOrAddressProperty,
                        Email.FromAddressProperty,
                        Email.FromNameProperty,
                        Email.DateReceivedProperty,
                        Email.ToOneLineProperty,
                        Email.BodyProperty,
                        Email.FileNameProperty,
                        Email.TagsProperty,
                        Email.NotesProperty,
                        Email.AttachmentsOneLineProperty);

                    searchBox.AddSearchOptions(grid);

                    // bindObject.Count on this view is the visible row count that SetLblCountText
                    // sets against m_emails.Count.
                    m_filterSearchBox = FilterFactory.GetSortedFilter(objects);

                    // After a rebind the previous sort is restored. The previous filter is only
                    // restored when the search box still holds non-blank text, so an emptied box
                    // leaves the list unfiltered.
                    if (m_oldFilterSearchBox != null)
                    {
                        if (m_oldFilterSearchBox.IsSorted)
                        {
                            // Sort is restored whenever the previous list was sorted, even when
                            // the search box is empty.
                            m_filterSearchBox.ApplySort(m_oldFilterSearchBox.SortProperty, m_oldFilterSearchBox.SortDirection);
                        }

                        if (m_oldFilterSearchBox.IsFiltered)
                        {
                            var filterText = searchBox.Text.Trim();

                            if (filterText != string.Empty)
                            {
                                // The old list's filter properties are reused with the current
                                // search text, so the search applies to the same columns as
                                // before.
                                m_filterSearchBox.ApplyFilter(m_oldFilterSearchBox.FilterProperties, filterText);
                            }
                        }
                    } else
                    {
                        // On the first bind the newest emails are shown first.
                        m_filterSearchBox.ApplySort(Email.DateReceivedProperty.Name, ListSortDirection.Descending);
                    }

                    // bindObject is given the view before the search box, so the search box
                    // filters the same list the grid shows.
                    bindObject.DataSource = m_filterSearchBox;
                    searchBox.Filter = m_filterSearchBox;

                    // Recipients and attachments are bound as child lists of bindObject, so they
                    // follow the current email.
                    SetDataSourcesAndMembers();

                    //Subscribe Events

                    m_filterSearchBox.SortChanging += OnFilterOrSortChanging;
                    // Subscribing only after the sort and filter were restored means those
                    // restoring calls do not trigger OnFilterOrSortChanging.
                    m_filterSearchBox.FilterChanging += OnFilterOrSortChanging;

                    FilterableBindingList.SubscribeFilterOrSortChanging(m_filters, OnFilterOrSortChanging);
                }
                else
                {
                    // Single mode opens the edit level on the email itself. RebindUIAsync applies
                    // or cancels it on m_email.
                    m_email.BeginEdit();

                    // A BindingSource given a single object exposes it as a one-item list, so
                    // Current is that email.
                    bindObject.DataSource = m_email;

                    SetDataSourcesAndMembers();
                }
            }
        }

        private void SetDataSourcesAndMembers()
        {
            // Mono's BindingSource resets its list at a new DataSource and again at its DataMember,
            // even while RaiseListChangedEvents is off (Windows' raises no ListChanged then), so the
            // chained sources wait (BeginInit) for both, rather than list the emails in between.
            var chained = new ISupportInitialize[] { bindRecipients, bindAttachments };
            Array.ForEach(chained, source => source.BeginInit());
            bindRecipients.DataSource = bindObject;
            bindRecipients.DataMember = Email.RecipientsProperty.Name;

            bindAttachments.DataSource = bindObject;
            bindAttachments.DataMember = Email.AttachmentsProperty.Name;
            // EndInit applies DataSource and DataMember together for both chained sources.
            Array.ForEach(chained, source => source.EndInit());
        }

        /// <summary>
        /// Pending edits are committed before the list re-sorts or re-filters. Otherwise the
        /// current row could move away with its edit still open. Child sources are committed before
        /// the parent.
        /// </summary>
        private void OnFilterOrSortChanging(object sender, EventArgs e)
        {
            // Called before the view re-sorts or re-filters. EndEdit pushes pending grid edits
            // into the current objects.
            bindRecipients.EndEdit();
            bindAttachments.EndEdit();
            bindObject.EndEdit();
        }

        #endregion //BindUI

        #region SetLblCountText

        /// <summary>
        /// Shows the visible row count against the total, for example "12 of 40" when a filter
        /// hides 28 of 40 emails.
        /// </summary>
        private void SetLblCountText()
        {
            if (m_emails == null)
            {
                return; //No label for Email objects, just Emails collection
            }

            // For example, with the designer pattern and 12 rows left after a search in a 40-email
            // collection, the label reads "12 of 40". bindObject.Count counts only the filtered
            // view.
            lblCount.Text = string.Format(
                m_lblCountText,
                bindObject.Count,
                m_emails.Count);

            // Both labels start hidden in the designer. The first list-mode call shows them, and
            // nothing here hides them again.
            lblCount.Visible = true;
            lblViewIcon.Visible = true;

            // Changes the icon's z-order among the right-docked controls in the top bar, which
            // decides where it sits next to the count.
            lblViewIcon.BringToFront();
        }

        #endregion //SetLblCountText

        #region TryLoadCategoriesAsync

        /// <summary>
        /// An empty mailbox id skips the fetch. On a failure the error is shown. In both cases the
        /// category editor still receives the empty list.
        /// </summary>
        private async Task TryLoadCategoriesAsync(Guid emailBoxId)
        {
            // Defaults to an empty array, so every exit path has a value to hand to the editor.
            string[] categories = new string[0];

            try
            {
                // An empty mailbox id makes no call at all.
                if (emailBoxId.IsNotEmpty())
                {
                    categories = await EmailBox.GetAllCategoriesAsync(emailBoxId);
                }
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }

            // Runs after the try/catch, so it is reached on success, on a skipped fetch and after
            // an error.
            ctlCategory.SetVirtualFolders(categories);
        }

        #endregion //TryLoadCategoriesAsync

        #region TryLoadTagsAsync

        /// <summary>
        /// Unlike the category loader, this one does not check for an empty mailbox id. On failure
        /// the tag combo keeps its previous data source.
        /// </summary>
        private async Task TryLoadTagsAsync(Guid emailBoxId)
        {
            try
            {
                var tags = await Email.GetTagsAsync(emailBoxId);

                ctlTagsEdit.cboTags.SuspendBindingsAndSetDataSource(tags);
            }
            catch (Exception ex)
            {
                FormMessage.ShowError(ex);
            }
        }

        #endregion //TryLoadTagsAsync

        #region RebindUIAsync

        /// <summary>
        /// Ends the current edit session. A true saveObject applies and saves; false cancels.
        /// Returns true only when the save or cancel succeeded. The UI is rebound when rebind is
        /// true or when the operation failed, so that a failed save leaves the edits still bound
        /// and editable.
        /// </summary>
        internal async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
        {
            // Stays false unless the save succeeds or the cancel completes. The finally block uses
            // it to decide whether to rebind.
            var operationCompleted = false;

            // List change events stay off while the sources are unbound and rebound, so the grids
            // do not repaint against half-detached data. They are turned back on in finally.
            bindObject.RaiseListChangedEvents = false;
            bindRecipients.RaiseListChangedEvents = false;
            bindAttachments.RaiseListChangedEvents = false;

            try
            {
                // The current filter list is kept so that BindUI can carry its sort and filter
                // over to the new one. Without a rebind it is cleared, so the default sort applies
                // next time.
                m_oldFilterSearchBox = rebind ? (bindObject.DataSource as FilterableBindingList<Email>) : null;

                // Child sources are unbound before the parent, because they take their data from
                // bindObject.
                bindRecipients.Unbind(saveObject);

                // Clearing DataSource after Unbind stops the child source from following
                // bindObject while the parent is unbound.
                bindRecipients.DataSource = null;

                bindAttachments.Unbind(saveObject);

                bindAttachments.DataSource = null;

                // The parent is unbound last, after both child lists have been released.
                bindObject.Unbind(saveObject);

                if (saveObject)
                {
                    if (m_emails != null)
                    {
                        // ApplyEdit must close the BeginEdit level opened in BindUI before
                        // SaveAsync is called.
                        m_emails.ApplyEdit();
                    }
                    else
                    {
                        // In single mode the edit level opened on m_email by BindUI is closed
                        // here.
                        m_email.ApplyEdit();
                    }

                    // Only the save itself is caught. If it fails, the error is shown,
                    // operationCompleted stays false and finally rebinds. The applied values stay
                    // in the object, and BindUI opens a new edit level for further editing.
                    try
                    {
                        if (m_emails != null)
                        {
                            // SaveAsync returns the saved object, so the field is replaced. The
                            // old reference must not be used after this point.
                            m_emails = await m_emails.SaveAsync();

                            // Other listeners are told of the saved object, which is the instance
                            // now held in m_emails.
                            ObjectEventHelper.Instance.OnObjectSaved(this, m_emails);
                        }
                        else
                        {
                            // The saved email replaces m_email, so later binds and saves use the
                            // returned instance.
                            m_email = await m_email.SaveAsync();

                            ObjectEventHelper.Instance.OnObjectSaved(this, m_email);
                        }

                        operationCompleted = true;
                    }
                    catch (Exception ex)
                    {
                        FormMessage.ShowError(ex);
                    }
                }
                else
                {
                    if (m_emails != null)
                    {
                        // Cancelling returns the collection to its state at the BeginEdit call in
                        // BindUI.
                        m_emails.CancelEdit();
                    }
                    else
                    {
                        m_email.CancelEdit();
                    }

                    // A cancel counts as completed. With rebind false, the sources stay detached
                    // after this call.
                    operationCompleted = true;
                }
            }
            finally
            {
                // BindUI must run before events are turned back on, so that ResetBindings
                // refreshes the grids against the new sources.
                if (rebind || !operationCompleted)
                {
                    BindUI();
                }

                bindObject.RaiseListChangedEvents = true;
                bindRecipients.RaiseListChangedEvents = true;
                bindAttachments.RaiseListChangedEvents = true;

                if (rebind || !operationCompleted)
                {
                    // ResetBindings(false) refreshes the lists without reporting a schema change.
                    // The children are reset before the parent.
                    bindRecipients.ResetBindings(false);
                    bindAttachments.ResetBindings(false);
                    bindObject.ResetBindings(false);
                }

                // Runs on every path, including a successful call without a rebind, so tab icons,
                // listeners and the count always get a refresh.
                OnCurrentItemChanged();
            }

            // An exception from Unbind, ApplyEdit or CancelEdit is not caught above. It still
            // passes through finally, which rebinds because operationCompleted is false, and then
            // reaches the caller.
            return operationCompleted;
        }

        #endregion //RebindUIAsync

        #region OpenFile

        private void OpenFile()
        {
            // Email resolves to the single email or the grid's current row, so the button, link
            // and context menu all act on the same item.
            var email = Email;

            if (email == null) { return; }

            ProcessHelper.TryOpen(email.FilePath);
        }

        /// <summary>
        /// Adapter for the file link's LinkClicked event.
        /// </summary>
        private void OpenFile(
            object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            OpenFile();
        }

        /// <summary>
        /// Adapter for the button Click and the context menu item.
        /// </summary>
        private void OpenFile(
            object sender,
            EventArgs e)
        {
            OpenFile();
        }

        #endregion //OpenFile

        #region OpenFileLocation

        private void OpenFileLocation(
            object sender,
            EventArgs e)
        {
            // Like OpenFile, this does nothing when no email is current.
            var email = Email;

            if (email == null) { return; }

            ProcessHelper.TryOpenFileLocation(email.FilePath);
        }

        #endregion //OpenFileLocation

        #region CopyRelativeEmailBoxFolderToCategory

        /// <summary>
        /// All selected emails take the folder path of the first selected one, and each converts it
        /// to its own category.
        /// </summary>
        private void CopyRelativeEmailBoxFolderToCategory(object sender, EventArgs e)
        {
            // GetSelectedItems never returns null, so only the empty case needs a check.
            var selectedItems = GetSelectedItems();

            if (selectedItems.Length == 0)
            {
                return;
            }

            // The path comes from whichever email GetSelectedItems returns first.
            var folderPath = selectedItems[0].EmailBoxFolderPath;

            foreach (var item in selectedItems)
            {
                // Unlike DoActionToSelectedItems, this loop includes the current email, so every
                // selected row is converted.
                item.CopyRelativeFolderToCategory(folderPath);
            }
        }

        #endregion //CopyRelativeEmailBoxFolderToCategory

        #region CopyCategory

        private void CopyCategory(object sender, EventArgs e)
        {
            // No selection-count check here. With one row selected, DoActionToSelectedItems skips
            // the current email and changes nothing.
            CopyValueToSelectedItemsNow(ValueToCopy.Category);
        }

        #endregion //CopyCategory

        #region CopyIsArchived

        private void CopyIsArchived(object sender, EventArgs e)
        {
            CopyValueToSelectedItemsNow(ValueToCopy.IsArchived);
        }

        #endregion //CopyIsArchived

        #region CopyTags

        private void CopyTags(object sender, EventArgs e)
        {
            CopyValueToSelectedItemsNow(ValueToCopy.Tags);
        }

        #endregion //CopyTags

        #region CopyNotes

        private void CopyNotes(object sender, EventArgs e)
        {
            CopyValueToSelectedItemsNow(ValueToCopy.Notes);
        }
        #endregion //CopyNotes

        #region CopyValueToSelectedItems

        /// <summary>
        /// Debounced copy for controls that change often, such as notes keystrokes and the archived
        /// toggle. Each call cancels the pending copy and restarts a 475 ms wait, so one copy runs
        /// after the user pauses. Nothing is scheduled unless at least two rows are selected.
        /// </summary>
        private void CopyValueToSelectedItems(ValueToCopy valueToCopy)
        {
            // Cleared first, so a call that returns early leaves no stale value for a later tick.
            m_valueToCopy = ValueToCopy.None;

            m_timerCopyValue.Stop();

            // In single mode the grid has no rows, so the delayed copy is never scheduled.
            if (grid.SelectedRows.Count < 2)
            {
                return;
            }

            m_valueToCopy = valueToCopy;

            // The handler is removed before it is added, so repeated calls keep exactly one
            // subscription.
            m_timerCopyValue.Tick -= OnDelayedCopyValueToSelectedItems;
            m_timerCopyValue.Tick += OnDelayedCopyValueToSelectedItems;
            // For example, notes typed with keys 100 ms apart restart the wait on each key
            // release, and the copy runs once, 475 ms after the last key.
            m_timerCopyValue.Interval = 475;
            m_timerCopyValue.Start();
        }

        /// <summary>
        /// The timer is a WinForms Timer, so Tick runs on the UI thread. It is stopped first so
        /// each schedule copies only once.
        /// </summary>
        private void OnDelayedCopyValueToSelectedItems(object sender, EventArgs e)
        {
            m_timerCopyValue.Stop();

            // The value to copy was chosen when the copy was scheduled. The value itself is read
            // from the controls now, so the latest text or state is copied.
            CopyValueToSelectedItemsNow();
        }

        /// <summary>
        /// The copy buttons bypass the delay and copy right away.
        /// </summary>
        private void CopyValueToSelectedItemsNow(ValueToCopy valueToCopy)
        {
            m_valueToCopy = valueToCopy;
            CopyValueToSelectedItemsNow();
        }

        private void CopyValueToSelectedItemsNow()
        {
            DoActionToSelectedItems(ActionType.CopyValue);
        }

        /// <summary>
        /// Applies an action to every selected email except the current one. The current email is
        /// already changed through its bound controls.
        /// </summary>
        private void DoActionToSelectedItems(ActionType action, int folderIndex = -1, string folderName = null)
        {
            var emails = GetSelectedItems();

            if (emails == null)
            {
                return;
            }

            // The current email is read once, before the loop, so every iteration compares against
            // the same item.
            var currentEmail = this.Email;

            foreach(var email in emails)
            {
                if (email == currentEmail)
                {
                    continue;
                }

                switch (action)
                {
                    case ActionType.CopyValue:
                        // Which property is copied depends on m_valueToCopy. With None, nothing
                        // changes.
                        CopyValue(currentEmail, email);
                        break;

                    case ActionType.CategoryFolderInsert:
                        // Each email's own category string is changed at the folder position and
                        // name given by the event, so emails with different categories each keep
                        // their other folders.
                        email.Category = CtlVirtualFolderEdit.InsertFolder(email.Category, folderIndex, folderName);
                        break;

                    case ActionType.CategoryFolderDelete:
                        email.Category = CtlVirtualFolderEdit.DeleteFolder(email.Category, folderIndex, folderName);
                        break;

                    case ActionType.CategoryFolderRename:
                        email.Category = CtlVirtualFolderEdit.RenameFolder(email.Category, folderIndex, folderName);
                        break;
                }
            }
        }

        /// <summary>
        /// Category, archived state and notes are read from the controls, which may hold values not
        /// yet pushed into the current email. Tags are read from the current email object.
        /// </summary>
        private void CopyValue(Email from, Email to)
        {
            // Reads m_valueToCopy rather than a parameter, so callers set it first.
            switch(m_valueToCopy)
            {
                case ValueToCopy.Category:
                    to.Category = ctlCategory.Value;
                    break;

                case ValueToCopy.IsArchived:
                    to.IsArchived = chkIsArchived.Checked;
                    break;

                case ValueToCopy.Tags:
                    // Only tags come from the current email object, because the tags editor has
                    // already written its change into it.
                    to.Tags = from.Tags;
                    break;

                case ValueToCopy.Notes:
                    // The text box is read directly, so text not yet pushed through its binding is
                    // still copied.
                    to.Notes = txtNotes.Text;
                    break;
            }
        }

        /// <summary>
        /// Never returns null. It returns an empty array when disposed or when the grid cannot be
        /// read. In single-email mode it returns just the shown email.
        /// </summary>
        public Email[] GetSelectedItems()
        {
            if (IsDisposed)
            {
                return new Email[0];
            }

            if (m_emails != null)
            {
                try
                {
                    // The grid can throw while its list is being rebound, in which case an empty
                    // selection is reported.
                    return grid.GetSelectedDataBoundItems<Email>(true);
                }
                catch
                {
                    return new Email[0];
                }
            } else
            {
                // In single mode the selection is the one email this control shows.
                return new Email[] { Email };
            }
        }

        #endregion //CopyValueToSelectedItems

        #region ActionType

        /// <summary>
        /// Chooses the branch in DoActionToSelectedItems. Only the folder actions use the folder
        /// index and name.
        /// </summary>
        private enum ActionType
        {
            CopyValue,
            CategoryFolderInsert,
            CategoryFolderDelete,
            CategoryFolderRename
        }

        #endregion //ActionType

        #region ValueToCopy

        /// <summary>
        /// None means nothing is pending. CopyValue ignores it.
        /// </summary>
        private enum ValueToCopy
        {
            None,
            Category,
            IsArchived,
            Tags,
            Notes
        }

        #endregion //ValueToCopy

        #region OnCategoryValueCommitted

        /// <summary>
        /// Takes the delayed path, so a committed category is copied once the user pauses.
        /// </summary>
        private void OnCategoryValueCommitted(object sender, EventArgs e)
        {
            CopyValueToSelectedItems(ValueToCopy.Category);
        }

        #endregion //OnCategoryValueCommitted

        #region OnCategoryFolderInserted

        private void OnCategoryFolderInserted(object sender, VirtualFolderEventArgs e)
        {
            // Folder changes are applied at once, with no delay and no check for two selected
            // rows.
            DoActionToSelectedItems(ActionType.CategoryFolderInsert, e.FolderIndex, e.FolderName);
        }

        #endregion //OnCategoryFolderInserted

        #region OnCategoryFolderDeleted

        private void OnCategoryFolderDeleted(object sender, VirtualFolderEventArgs e)
        {
            DoActionToSelectedItems(ActionType.CategoryFolderDelete, e.FolderIndex, e.FolderName);
        }

        #endregion //OnCategoryFolderDeleted

        #region OnCategoryFolderRenamed

        private void OnCategoryFolderRenamed(object sender, VirtualFolderEventArgs e)
        {
            DoActionToSelectedItems(ActionType.CategoryFolderRename, e.FolderIndex, e.FolderName);
        }

        #endregion //OnCategoryFolderRenamed

        #region OnIsArchivedCheckedChanged

        private void OnIsArchivedCheckedChanged(object sender, EventArgs e)
        {
            // Any change of the toggle's checked state reaches this handler, including changes not
            // made by a click.
            CopyValueToSelectedItems(ValueToCopy.IsArchived);
        }

        #endregion //OnIsArchivedCheckedChanged

        #region OnTagAdded

        /// <summary>
        /// The tags editor has already changed the current email, so this handler and those below
        /// repeat the same tag change on the other selected emails.
        /// </summary>
        private void OnTagAdded(object sender, TagEventArgs e)
        {
            var selectedItems = GetSelectedItems();

            if (selectedItems == null)
            {
                return;
            }

            var currentEmail = this.Email;

            foreach (var email in selectedItems)
            {
                if (email == currentEmail)
                {
                    continue;
                }

                // The tag from the event is added to each other selected email.
                email.AddTag(e.Tag);
            }
        }

        #endregion //OnTagAdded

        #region OnTagEdited

        private void OnTagEdited(object sender, TagEditedEventArgs e)
        {
            var selectedItems = GetSelectedItems();

            if (selectedItems == null)
            {
                return;
            }

            var currentEmail = this.Email;

            foreach (var email in selectedItems)
            {
                if (email == currentEmail)
                {
                    continue;
                }

                // Both the old and the new tag from the event are passed, so each other email
                // edits the same tag value.
                email.EditTag(e.OldTag, e.NewTag);
            }
        }

        #endregion //OnTagEdited

        #region OnTagRemoved

        private void OnTagRemoved(object sender, TagEventArgs e)
        {
            var selectedItems = GetSelectedItems();

            if (selectedItems == null)
            {
                return;
            }

            var currentEmail = this.Email;

            foreach (var email in selectedItems)
            {
                if (email == currentEmail)
                {
                    continue;
                }

                // The same tag is removed from each other selected email.
                email.RemoveTag(e.Tag);
            }
        }

        #endregion //OnTagRemoved

        #region OnTagMovedUp

        private void OnTagMovedUp(object sender, TagEventArgs e)
        {
            var selectedItems = GetSelectedItems();

            if (selectedItems == null)
            {
                return;
            }

            var currentEmail = this.Email;

            foreach (var email in selectedItems)
            {
                if (email == currentEmail)
                {
                    continue;
                }

                // The named tag is moved up within each other selected email's own tag list.
                email.MoveTagUp(e.Tag);
            }
        }

        #endregion //OnTagMovedUp

        #region OnTagMovedDown

        private void OnTagMovedDown(object sender, TagEventArgs e)
        {
            var selectedItems = GetSelectedItems();

            if (selectedItems == null)
            {
                return;
            }

            var currentEmail = this.Email;

            foreach (var email in selectedItems)
            {
                if (email == currentEmail)
                {
                    continue;
                }

                // The named tag is moved down within each other selected email's own tag list.
                email.MoveTagDown(e.Tag);
            }
        }

        #endregion //OnTagMovedDown

        #region Notes

        private void OnNotesKeyUp(object sender, KeyEventArgs e)
        {
            // KeyUp fires for every key, arrows included, and each one restarts the delayed copy.
            CopyValueToSelectedItems(ValueToCopy.Notes);
        }

        #endregion //Notes

        #region OnCurrentItemChanged

        private void OnCurrentItemChanged(object sender, EventArgs e)
        {
            // Adapter so the BindingSource events and RebindUIAsync share one routine.
            OnCurrentItemChanged();
        }

        /// <summary>
        /// Order matters. The tab icons are refreshed before listeners are told of the change, and
        /// the count label is refreshed last.
        /// </summary>
        private void OnCurrentItemChanged()
        {
            CheckTabsIsValid();

            // Checked for null because raising an event with no subscribers would throw.
            if (CurrentItemChanged != null)
            {
                CurrentItemChanged(this, EventArgs.Empty);
            }

            SetLblCountText();
        }

        #endregion //OnCurrentItemChanged

        #region OnCurrentChanged

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            // Adapter for bindObject.CurrentChanged. OnShown and BindUI call the parameterless
            // form directly.
            OnCurrentChanged();
        }

        /// <summary>
        /// Pending recipient and attachment edits are committed before the controls move to the new
        /// email.
        /// </summary>
        private void OnCurrentChanged()
        {
            bindRecipients.EndEdit();
            bindAttachments.EndEdit();

            // With no current email, for example when a filter leaves no rows, the detail panel is
            // disabled.
            pnlEmail.Enabled = Email != null;

            // Refreshes the preview pane for the email that is now current.
            ctlPreviewHandlerMenu.HandlePreview();

            // The tags editor is given Email even when it is null, for example when a filter
            // leaves no rows.
            ctlTagsEdit.BindUI(Email);
        }

        #endregion //OnCurrentChanged

        #region SetUpContextMenu

        private void SetUpContextMenu()
        {
            var menu = new ContextMenuStrip();

            var items = menu.Items;

            // The grid's right-click menu is built from the top-bar open buttons and the same
            // handlers, so it acts on the current row just as the buttons do.
            items.Add(btnOpenFile, toolTip, OpenFile);
            items.Add(btnOpenFileLocation, toolTip, OpenFileLocation);

            // Only the main grid gets this menu.
            grid.ContextMenuStrip = menu;
        }

        #endregion //SetUpContextMenu

        #region GetFileNames

        /// <summary>
        /// Returns null when there is no email, so that no file is previewed.
        /// </summary>
        string[] IHasPreviewHandler.GetFileNames(CtlPreviewHandler ctlPreviewHandler)
        {
            // The preview reads the same Email as the detail pane.
            var email = Email;

            if (email == null)
            {
                return null;
            }
            
            // Returns a one-element array with the email's file path.
            return new string[] { email.FilePath };
        }

        #endregion //GetFileNames

        #region SetUpGridColumns

        private void SetUpGridColumns()
        {
            // Each child grid is bound to its own chained BindingSource, so it follows the current
            // email.
            SetUpGridRecipientsColumns();
            SetUpGridAttachmentsColumns();
        }

        /// <summary>
        /// Columns for the main grid are only created once, on the first list-mode bind.
        /// Single-email mode never creates them.
        /// </summary>
        private void SetUpGridEmailColumns()
        {
            // Any existing column means this already ran, which also stops the two grid handlers
            // from being attached twice.
            if (grid.Columns.Count > 0)
            {
                return;
            }

            ((ISupportInitialize)grid).BeginInit();

            // The broken-rules column shows only an icon, which comes from OnGridCellFormatting,
            // and its header is blank.
            colHasBrokenRules = grid.AddImageColumn(Email.HasBrokenRulesProperty, string.Empty, string.Empty);
            colNumberOfAttachments = grid.AddAutoFilterSortValueItemColumn(Email.NumberOfAttachmentsProperty);
            colCategorySort = grid.AddAutoFilterCategorySortColumn(Email.CategorySortProperty);
            colFromNameOrAddress = grid.AddAutoFilterStringColumn(Email.FromNameOrAddressProperty, true, true);
            colFromAddress = grid.AddAutoFilterStringColumn(Email.FromAddressProperty, true, false);
            colFromName = grid.AddAutoFilterStringColumn(Email.FromNameProperty, true, false);
            colSubject = grid.AddAutoFilterSortValueItemColumn(Email.SubjectProperty);
            colReceivedDate = grid.AddAutoFilterDateTimeColumn(Email.DateReceivedProperty);
            colTo = grid.AddAutoFilterTagsValueItemColumn(Email.ToOneLineProperty);
            colBody = grid.AddAutoFilterStringColumn(Email.BodyProperty, true, false);
            colFileName = grid.AddAutoFilterStringColumn(Email.FileNameProperty, true, false);
            colTags = grid.AddAutoFilterTagsValueItemColumn(Email.TagsValueItemProperty);
            colNotes = grid.AddAutoFilterStringColumn(Email.NotesProperty, true, true);
            colAttachments = grid.AddAutoFilterTagsValueItemColumn(Email.AttachmentsOneLineProperty);

            // Automatic sort mode lets this column sort by its header like the others. A width of
            // 20 fits the 16-pixel icon.
            colHasBrokenRules.SortMode = DataGridViewColumnSortMode.Automatic;
            colHasBrokenRules.Width = 20;
            colNumberOfAttachments.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The attachment-count column has no header text. Its tooltip shows the property's
            // friendly name.
            colNumberOfAttachments.HeaderText = string.Empty;
            colNumberOfAttachments.ToolTipText = EmailInfo.NumberOfAttachmentsProperty.FriendlyName;
            colReceivedDate.SetUpCellFormatter();

            // A blank column takes up the remaining width after the data columns.
            grid.AddBlankFillColumn();

            grid.AutoGenerateColumns = false;
            // AutoGenerateColumns is off so that only the columns added above are shown.
            grid.DataSource = bindObject;

            // The formatting and tooltip handlers exist only in list mode, and only after this
            // first call.
            grid.CellFormatting += OnGridCellFormatting;
            grid.CellToolTipTextNeeded += OnGridCellToolTipTextNeeded;

            ((ISupportInitialize)grid).EndInit();
        }

        private void SetUpGridRecipientsColumns()
        {
            var g = gridRecipients;

            ((ISupportInitialize)g).BeginInit();

            // Recipient columns show the type, name and address of each recipient.
            colRecToCcBcc = g.AddTextBoxColumn(EmailRecipient.ToCcBccDisplayProperty);
            colRecName = g.AddTextBoxColumn(EmailRecipient.NameProperty);
            colRecAddress = g.AddTextBoxColumn(EmailRecipient.AddressProperty);

            // The type column gets a short header from StringsBiz.Type. The full friendly name is
            // kept for its tooltip.
            colRecToCcBcc.HeaderText = StringsBiz.Type;
            colRecToCcBcc.ToolTipText = EmailRecipient.ToCcBccDisplayProperty.FriendlyName;

            g.AddBlankFillColumn();

            g.AutoGenerateColumns = false;
            // Bound to bindRecipients, which SetDataSourcesAndMembers chains to the Recipients
            // list of the current email.
            g.DataSource = bindRecipients;

            ((ISupportInitialize)g).EndInit();
        }

        private void SetUpGridAttachmentsColumns()
        {
            var g = gridAttachments;

            ((ISupportInitialize)g).BeginInit();

            colAttFileName = g.AddTextBoxColumn(EmailAttachment.FileNameProperty);
            // The single file-name column fills the grid, so no blank fill column is added.
            colAttFileName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            g.AutoGenerateColumns = false;
            // Bound to bindAttachments, which is chained to the Attachments list of the current
            // email.
            g.DataSource = bindAttachments;

            ((ISupportInitialize)g).EndInit();
        }

        #endregion //SetUpGridColumns

        #region Fields

        /// <summary>
        /// Cached by GetIcon and reused for every cell of the broken-rules column.
        /// </summary>
        private Image m_blankIco = null;
        private Image m_errorIco = null;

        /// <summary>
        /// Created with the control, before InitializeComponent. It is stopped and unhooked in
        /// OnBeforeClose.
        /// </summary>
        private Timer m_timerCopyValue = new Timer();
        /// <summary>
        /// Stays None except while a delayed copy is pending or a copy button has just set it.
        /// </summary>
        private ValueToCopy m_valueToCopy = ValueToCopy.None;
        
        #endregion //Fields

        #region Designer

        private IContainer components = null;

        #region Designer Disposing

        /// <summary>
        /// The components container holds the BindingSources, the tooltip, the More menu and the
        /// error provider, since each was created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion //Designer Disposing

        #region Designer InitializeComponent

        /// <summary>
        /// Besides layout, the designer wires the copy buttons, open buttons, file link, More menu
        /// item, archived toggle and notes KeyUp handlers. It also sets the count label's format
        /// text and gives bindObject its Email type before any data is bound.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            split = new SpltContainer();
            grid = new Grid();
            splitPreview = new SpltContainer();
            tabs = new TabControl();
            tabEmail = new TabPage();
            pnlEmail = new Panel();
            pnlEmailBody = new Panel();
            txtBody = new TxtTextBox();
            pnlEmailTop = new Panel();
            btnCopyIsArchived = new BtnLightweight();
            btnCopyCategory = new BtnLightweight();
            lblFilePath = new LblLabel();
            lnkFilePath = new LnkLabel();
            lblId = new LblLabel();
            lblArchived = new LblLabel();
            txtId = new TxtTextBox();
            chkIsArchived = new ChkToggle();
            lblSubject = new LblLabel();
            txtReceivedDate = new TxtTextBox();
            txtSubject = new TxtTextBox();
            lblReceivedDate = new LblLabel();
            ctlPreviewHandlerMenu = new CtlPreviewHandlerMenu();
            ctlPreviewHandler = new CtlPreviewHandler();
            txtFromAddress = new TxtTextBox();
            lblCategory = new LblLabel();
            lblFromAddress = new LblLabel();
            ctlCategory = new CtlVirtualFolderEdit();
            txtFromName = new TxtTextBox();
            lblFromName = new LblLabel();
            tabTagsNotes = new TabPage();
            splitTagsNotes = new SpltContainer();
            pnlTags = new Panel();
            pnlTagsFill = new Panel();
            ctlTagsEdit = new CtlTagsEdit();
            pnlTagsTop = new Panel();
            btnCopyTags = new BtnLightweight();
            lblTags = new LblHeadingMed();
            pnlNotes = new Panel();
            pnlNotesFill = new Panel();
            txtNotes = new TxtTextBox();
            pnlNotesTop = new Panel();
            btnCopyNotes = new BtnLightweight();
            lblNotes = new LblHeadingMed();
            tabRecipients = new TabPage();
            pnlRecipients = new Panel();
            gridRecipients = new Grid();
            tabAttachments = new TabPage();
            pnlAttachments = new Panel();
            gridAttachments = new Grid();
            pnlTop = new Panel();
            lblViewIcon = new LblLabel();
            lblCount = new LblLabel();
            btnOpenFileLocation = new BtnLightweight();
            btnOpenFile = new BtnLightweight();
            btnMenuMore = new BtnDropDown();
            menuMore = new ContextMenuStrip(components);
            menuCopyRelativeEmailBoxFolderToCategory = new ToolStripMenuItem();
            searchBox = new SearchBox();
            ewiObject = new ErrorWarningInformationProvider(components);
            bindObject = new BindingSource(components);
            toolTip = new ToolTip(components);
            bindRecipients = new BindingSource(components);
            bindAttachments = new BindingSource(components);
            btnCopyRelativeEmailBoxFolderToCategory = new BtnLightweight();
            ((ISupportInitialize)split).BeginInit();
            split.Panel1.SuspendLayout();
            split.Panel2.SuspendLayout();
            split.SuspendLayout();
            ((ISupportInitialize)grid).BeginInit();
            ((ISupportInitialize)splitPreview).BeginInit();
            splitPreview.Panel1.SuspendLayout();
            splitPreview.Panel2.SuspendLayout();
            splitPreview.SuspendLayout();
            tabs.SuspendLayout();
            tabEmail.SuspendLayout();
            pnlEmail.SuspendLayout();
            pnlEmailBody.SuspendLayout();
            pnlEmailTop.SuspendLayout();
            tabTagsNotes.SuspendLayout();
            ((ISupportInitialize)splitTagsNotes).BeginInit();
            splitTagsNotes.Panel1.SuspendLayout();
            splitTagsNotes.Panel2.SuspendLayout();
            splitTagsNotes.SuspendLayout();
            pnlTags.SuspendLayout();
            pnlTagsFill.SuspendLayout();
            pnlTagsTop.SuspendLayout();
            pnlNotes.SuspendLayout();
            pnlNotesFill.SuspendLayout();
            pnlNotesTop.SuspendLayout();
            tabRecipients.SuspendLayout();
            pnlRecipients.SuspendLayout();
            ((ISupportInitialize)gridRecipients).BeginInit();
            tabAttachments.SuspendLayout();
            pnlAttachments.SuspendLayout();
            ((ISupportInitialize)gridAttachments).BeginInit();
            pnlTop.SuspendLayout();
            menuMore.SuspendLayout();
            ((ISupportInitialize)ewiObject).BeginInit();
            ((ISupportInitialize)bindObject).BeginInit();
            ((ISupportInitialize)bindRecipients).BeginInit();
            ((ISupportInitialize)bindAttachments).BeginInit();
            SuspendLayout();
            // 
            // split
            // 
            split.Dock = DockStyle.Fill;
            split.Location = new Point(0, 32);
            split.Name = "split";
            split.Orientation = Orientation.Horizontal;
            // 
            // split.Panel1
            // 
            split.Panel1.Controls.Add(grid);
            split.Panel1.Padding = new Padding(6, 0, 6, 0);
            // 
            // split.Panel2
            // 
            split.Panel2.Controls.Add(splitPreview);
            split.Panel2.Padding = new Padding(6, 1, 0, 0);
            split.Size = new Size(780, 548);
            split.SplitterDistance = 94;
            split.TabIndex = 0;
            // 
            // grid
            // 
            grid.Dock = DockStyle.Fill;
            grid.Location = new Point(6, 0);
            grid.MultiSelect = true;
            grid.Name = "grid";
            grid.Size = new Size(768, 94);
            grid.TabIndex = 2;
            // 
            // splitPreview
            // 
            splitPreview.Dock = DockStyle.Fill;
            splitPreview.FixedPanel = FixedPanel.Panel1;
            splitPreview.Location = new Point(6, 1);
            splitPreview.Name = "splitPreview";
            // 
            // splitPreview.Panel1
            // 
            splitPreview.Panel1.Controls.Add(tabs);
            splitPreview.Panel1.Padding = new Padding(0, 1, 4, 5);
            // 
            // splitPreview.Panel2
            // 
            splitPreview.Panel2.Controls.Add(ctlPreviewHandler);
            splitPreview.Panel2.Padding = new Padding(0, 0, 6, 6);
            splitPreview.Size = new Size(774, 449);
            splitPreview.SplitterDistance = 630;
            splitPreview.TabIndex = 0;
            // 
            // tabs
            // 
            tabs.Controls.Add(tabEmail);
            tabs.Controls.Add(tabTagsNotes);
            tabs.Controls.Add(tabRecipients);
            tabs.Controls.Add(tabAttachments);
            tabs.Dock = DockStyle.Fill;
            tabs.Location = new Point(0, 1);
            tabs.Name = "tabs";
            tabs.SelectedIndex = 0;
            tabs.Size = new Size(626, 443);
            tabs.TabIndex = 0;
            // 
            // tabEmail
            // 
            tabEmail.Controls.Add(pnlEmail);
            tabEmail.Location = new Point(4, 24);
            tabEmail.Name = "tabEmail";
            tabEmail.Padding = new Padding(0, 2, 2, 1);
            tabEmail.Size = new Size(618, 415);
            tabEmail.TabIndex = 0;
            tabEmail.Text = "Email";
            tabEmail.UseVisualStyleBackColor = true;
            // 
            // pnlEmail
            // 
            pnlEmail.Controls.Add(pnlEmailBody);
            pnlEmail.Controls.Add(pnlEmailTop);
            pnlEmail.Dock = DockStyle.Fill;
            pnlEmail.Location = new Point(0, 2);
            pnlEmail.Name = "pnlEmail";
            pnlEmail.Size = new Size(616, 412);
            pnlEmail.TabIndex = 0;
            // 
            // pnlEmailBody
            // 
            pnlEmailBody.Controls.Add(txtBody);
            pnlEmailBody.Dock = DockStyle.Fill;
            pnlEmailBody.Location = new Point(0, 318);
            pnlEmailBody.Name = "pnlEmailBody";
            pnlEmailBody.Padding = new Padding(6, 3, 6, 6);
            pnlEmailBody.Size = new Size(616, 94);
            pnlEmailBody.TabIndex = 1;
            // 
            // txtBody
            // 
            txtBody.Dock = DockStyle.Fill;
            txtBody.Editable = true;
            txtBody.Location = new Point(6, 3);
            txtBody.MaxLength = int.MaxValue;
            txtBody.Multiline = true;
            txtBody.Name = "txtBody";
            txtBody.ScrollBars = ScrollBars.Vertical;
            txtBody.Size = new Size(604, 85);
            txtBody.TabIndex = 0;
            // 
            // pnlEmailTop
            // 
            pnlEmailTop.Controls.Add(btnCopyRelativeEmailBoxFolderToCategory);
            pnlEmailTop.Controls.Add(btnCopyIsArchived);
            pnlEmailTop.Controls.Add(btnCopyCategory);
            pnlEmailTop.Controls.Add(lblFilePath);
            pnlEmailTop.Controls.Add(lnkFilePath);
            pnlEmailTop.Controls.Add(lblId);
            pnlEmailTop.Controls.Add(lblArchived);
            pnlEmailTop.Controls.Add(txtId);
            pnlEmailTop.Controls.Add(chkIsArchived);
            pnlEmailTop.Controls.Add(lblSubject);
            pnlEmailTop.Controls.Add(txtReceivedDate);
            pnlEmailTop.Controls.Add(txtSubject);
            pnlEmailTop.Controls.Add(lblReceivedDate);
            pnlEmailTop.Controls.Add(ctlPreviewHandlerMenu);
            pnlEmailTop.Controls.Add(txtFromAddress);
            pnlEmailTop.Controls.Add(lblCategory);
            pnlEmailTop.Controls.Add(lblFromAddress);
            pnlEmailTop.Controls.Add(ctlCategory);
            pnlEmailTop.Controls.Add(txtFromName);
            pnlEmailTop.Controls.Add(lblFromName);
            pnlEmailTop.Dock = DockStyle.Top;
            pnlEmailTop.Location = new Point(0, 0);
            pnlEmailTop.Name = "pnlEmailTop";
            pnlEmailTop.Size = new Size(616, 318);
            pnlEmailTop.TabIndex = 0;
            // 
            // btnCopyIsArchived
            // 
            btnCopyIsArchived.Image = Resources.Copy16;
            btnCopyIsArchived.IsLightweight = true;
            btnCopyIsArchived.Location = new Point(225, 292);
            btnCopyIsArchived.Margin = new Padding(0, 3, 16, 3);
            btnCopyIsArchived.Name = "btnCopyIsArchived";
            btnCopyIsArchived.Size = new Size(23, 23);
            btnCopyIsArchived.TabIndex = 19;
            toolTip.SetToolTip(btnCopyIsArchived, "Copy Archived");
            btnCopyIsArchived.UseVisualStyleBackColor = true;
            btnCopyIsArchived.Click += CopyIsArchived;
            // 
            // btnCopyCategory
            // 
            btnCopyCategory.Image = Resources.Copy16;
            btnCopyCategory.IsLightweight = true;
            btnCopyCategory.Location = new Point(573, 34);
            btnCopyCategory.Margin = new Padding(0, 3, 16, 3);
            btnCopyCategory.Name = "btnCopyCategory";
            btnCopyCategory.Size = new Size(23, 23);
            btnCopyCategory.TabIndex = 5;
            toolTip.SetToolTip(btnCopyCategory, "Copy Category");
            btnCopyCategory.UseVisualStyleBackColor = true;
            btnCopyCategory.Click += CopyCategory;
            // 
            // lblFilePath
            // 
            lblFilePath.AutoSize = true;
            lblFilePath.Location = new Point(3, 236);
            lblFilePath.Name = "lblFilePath";
            lblFilePath.Size = new Size(61, 15);
            lblFilePath.TabIndex = 15;
            lblFilePath.Text = "File name:";
            // 
            // lnkFilePath
            // 
            lnkFilePath.AutoEllipsis = true;
            lnkFilePath.Location = new Point(147, 236);
            lnkFilePath.Name = "lnkFilePath";
            lnkFilePath.Size = new Size(400, 45);
            lnkFilePath.TabIndex = 16;
            lnkFilePath.TabStop = true;
            lnkFilePath.Text = "(File path)";
            lnkFilePath.LinkClicked += OpenFile;
            // 
            // lblId
            // 
            lblId.AutoSize = true;
            lblId.Location = new Point(3, 8);
            lblId.Name = "lblId";
            lblId.Size = new Size(20, 15);
            lblId.TabIndex = 0;
            lblId.Text = "Id:";
            // 
            // lblArchived
            // 
            lblArchived.AutoSize = true;
            lblArchived.Location = new Point(3, 295);
            lblArchived.Name = "lblArchived";
            lblArchived.Size = new Size(57, 15);
            lblArchived.TabIndex = 17;
            lblArchived.Text = "Archived:";
            // 
            // txtId
            // 
            txtId.BackColor = SystemColors.Window;
            txtId.BorderStyle = BorderStyle.None;
            txtId.Editable = false;
            txtId.Font = new Font("Consolas", 9F);
            txtId.Location = new Point(150, 9);
            txtId.Margin = new Padding(3, 3, 0, 3);
            txtId.Name = "txtId";
            txtId.ReadOnly = true;
            txtId.Size = new Size(400, 15);
            txtId.TabIndex = 1;
            txtId.TabStop = false;
            // 
            // chkIsArchived
            // 
            chkIsArchived.BackColor = SystemColors.Control;
            chkIsArchived.Location = new Point(150, 292);
            chkIsArchived.Name = "chkIsArchived";
            chkIsArchived.Size = new Size(75, 23);
            chkIsArchived.TabIndex = 18;
            chkIsArchived.Text = "No";
            chkIsArchived.TextDisplay = Dravidor.Business.BoolDisplay.YesNo;
            chkIsArchived.UseVisualStyleBackColor = false;
            chkIsArchived.CheckedChanged += OnIsArchivedCheckedChanged;
            // 
            // lblSubject
            // 
            lblSubject.AutoSize = true;
            lblSubject.Location = new Point(3, 178);
            lblSubject.Name = "lblSubject";
            lblSubject.Size = new Size(49, 15);
            lblSubject.TabIndex = 11;
            lblSubject.Text = "Subject:";
            // 
            // txtReceivedDate
            // 
            txtReceivedDate.Editable = false;
            txtReceivedDate.Location = new Point(150, 204);
            txtReceivedDate.Margin = new Padding(3, 3, 0, 3);
            txtReceivedDate.MaxLength = 255;
            txtReceivedDate.Name = "txtReceivedDate";
            txtReceivedDate.ReadOnly = true;
            txtReceivedDate.Size = new Size(400, 23);
            txtReceivedDate.TabIndex = 14;
            // 
            // txtSubject
            // 
            txtSubject.Editable = true;
            txtSubject.Location = new Point(150, 175);
            txtSubject.Margin = new Padding(3, 3, 0, 3);
            txtSubject.MaxLength = 255;
            txtSubject.Name = "txtSubject";
            txtSubject.Size = new Size(400, 23);
            txtSubject.TabIndex = 12;
            // 
            // lblReceivedDate
            // 
            lblReceivedDate.AutoSize = true;
            lblReceivedDate.Location = new Point(3, 207);
            lblReceivedDate.Name = "lblReceivedDate";
            lblReceivedDate.Size = new Size(83, 15);
            lblReceivedDate.TabIndex = 13;
            lblReceivedDate.Text = "Received date:";
            // 
            // ctlPreviewHandlerMenu
            // 
            ctlPreviewHandlerMenu.CtlPreviewHandler = ctlPreviewHandler;
            ctlPreviewHandlerMenu.Font = new Font("Segoe UI", 9F);
            ctlPreviewHandlerMenu.Location = new Point(550, 6);
            ctlPreviewHandlerMenu.Margin = new Padding(0, 3, 3, 3);
            ctlPreviewHandlerMenu.Name = "ctlPreviewHandlerMenu";
            ctlPreviewHandlerMenu.Size = new Size(23, 23);
            ctlPreviewHandlerMenu.SplitContainer = splitPreview;
            ctlPreviewHandlerMenu.TabIndex = 2;
            // 
            // ctlPreviewHandler
            // 
            ctlPreviewHandler.Dock = DockStyle.Fill;
            ctlPreviewHandler.Location = new Point(0, 0);
            ctlPreviewHandler.Name = "ctlPreviewHandler";
            ctlPreviewHandler.Size = new Size(134, 443);
            ctlPreviewHandler.TabIndex = 0;
            // 
            // txtFromAddress
            // 
            txtFromAddress.Editable = false;
            txtFromAddress.Location = new Point(150, 146);
            txtFromAddress.Margin = new Padding(3, 3, 0, 3);
            txtFromAddress.MaxLength = 255;
            txtFromAddress.Name = "txtFromAddress";
            txtFromAddress.ReadOnly = true;
            txtFromAddress.Size = new Size(400, 23);
            txtFromAddress.TabIndex = 10;
            // 
            // lblCategory
            // 
            lblCategory.AutoSize = true;
            lblCategory.Location = new Point(3, 37);
            lblCategory.Name = "lblCategory";
            lblCategory.Size = new Size(58, 15);
            lblCategory.TabIndex = 3;
            lblCategory.Text = "Category:";
            // 
            // lblFromAddress
            // 
            lblFromAddress.AutoSize = true;
            lblFromAddress.Location = new Point(3, 149);
            lblFromAddress.Name = "lblFromAddress";
            lblFromAddress.Size = new Size(81, 15);
            lblFromAddress.TabIndex = 9;
            lblFromAddress.Text = "From address:";
            // 
            // ctlCategory
            // 
            ctlCategory.Font = new Font("Segoe UI", 9F);
            ctlCategory.Location = new Point(150, 34);
            ctlCategory.Name = "ctlCategory";
            ctlCategory.Size = new Size(439, 77);
            ctlCategory.TabIndex = 4;
            ctlCategory.Value = "";
            // 
            // txtFromName
            // 
            txtFromName.Editable = true;
            txtFromName.Location = new Point(150, 117);
            txtFromName.Margin = new Padding(3, 3, 0, 3);
            txtFromName.MaxLength = 255;
            txtFromName.Name = "txtFromName";
            txtFromName.Size = new Size(400, 23);
            txtFromName.TabIndex = 8;
            // 
            // lblFromName
            // 
            lblFromName.AutoSize = true;
            lblFromName.Location = new Point(3, 120);
            lblFromName.Name = "lblFromName";
            lblFromName.Size = new Size(71, 15);
            lblFromName.TabIndex = 7;
            lblFromName.Text = "From name:";
            // 
            // tabTagsNotes
            // 
            tabTagsNotes.Controls.Add(splitTagsNotes);
            tabTagsNotes.Location = new Point(4, 24);
            tabTagsNotes.Name = "tabTagsNotes";
            tabTagsNotes.Padding = new Padding(0, 2, 2, 1);
            tabTagsNotes.Size = new Size(618, 415);
            tabTagsNotes.TabIndex = 1;
            tabTagsNotes.Text = "Tags + notes";
            tabTagsNotes.UseVisualStyleBackColor = true;
            // 
            // splitTagsNotes
            // 
            splitTagsNotes.Dock = DockStyle.Fill;
            splitTagsNotes.FixedPanel = FixedPanel.Panel1;
            splitTagsNotes.Location = new Point(0, 2);
            splitTagsNotes.Name = "splitTagsNotes";
            // 
            // splitTagsNotes.Panel1
            // 
            splitTagsNotes.Panel1.Controls.Add(pnlTags);
            splitTagsNotes.Panel1.Padding = new Padding(0, 0, 1, 0);
            // 
            // splitTagsNotes.Panel2
            // 
            splitTagsNotes.Panel2.Controls.Add(pnlNotes);
            splitTagsNotes.Panel2.Padding = new Padding(1, 0, 0, 0);
            splitTagsNotes.Size = new Size(616, 412);
            splitTagsNotes.SplitterDistance = 237;
            splitTagsNotes.TabIndex = 1;
            // 
            // pnlTags
            // 
            pnlTags.Controls.Add(pnlTagsFill);
            pnlTags.Controls.Add(pnlTagsTop);
            pnlTags.Dock = DockStyle.Fill;
            pnlTags.Location = new Point(0, 0);
            pnlTags.Name = "pnlTags";
            pnlTags.Padding = new Padding(0, 0, 0, 6);
            pnlTags.Size = new Size(236, 412);
            pnlTags.TabIndex = 0;
            // 
            // pnlTagsFill
            // 
            pnlTagsFill.Controls.Add(ctlTagsEdit);
            pnlTagsFill.Dock = DockStyle.Fill;
            pnlTagsFill.Location = new Point(0, 29);
            pnlTagsFill.Name = "pnlTagsFill";
            pnlTagsFill.Padding = new Padding(6, 0, 0, 0);
            pnlTagsFill.Size = new Size(236, 377);
            pnlTagsFill.TabIndex = 39;
            // 
            // ctlTagsEdit
            // 
            ctlTagsEdit.Dock = DockStyle.Fill;
            ctlTagsEdit.Font = new Font("Segoe UI", 9F);
            ctlTagsEdit.Location = new Point(6, 0);
            ctlTagsEdit.Name = "ctlTagsEdit";
            ctlTagsEdit.Size = new Size(230, 377);
            ctlTagsEdit.TabIndex = 38;
            // 
            // pnlTagsTop
            // 
            pnlTagsTop.Controls.Add(btnCopyTags);
            pnlTagsTop.Controls.Add(lblTags);
            pnlTagsTop.Dock = DockStyle.Top;
            pnlTagsTop.Location = new Point(0, 0);
            pnlTagsTop.Name = "pnlTagsTop";
            pnlTagsTop.Padding = new Padding(0, 3, 0, 3);
            pnlTagsTop.Size = new Size(236, 29);
            pnlTagsTop.TabIndex = 0;
            // 
            // btnCopyTags
            // 
            btnCopyTags.Dock = DockStyle.Right;
            btnCopyTags.Image = Resources.Copy16;
            btnCopyTags.IsLightweight = true;
            btnCopyTags.Location = new Point(213, 3);
            btnCopyTags.Name = "btnCopyTags";
            btnCopyTags.Size = new Size(23, 23);
            btnCopyTags.TabIndex = 2;
            toolTip.SetToolTip(btnCopyTags, "Copy Tags to selected emails");
            btnCopyTags.Click += CopyTags;
            // 
            // lblTags
            // 
            lblTags.AutoSize = true;
            lblTags.Location = new Point(3, 4);
            lblTags.Name = "lblTags";
            lblTags.Size = new Size(40, 21);
            lblTags.TabIndex = 0;
            lblTags.Text = "Tags";
            // 
            // pnlNotes
            // 
            pnlNotes.Controls.Add(pnlNotesFill);
            pnlNotes.Controls.Add(pnlNotesTop);
            pnlNotes.Dock = DockStyle.Fill;
            pnlNotes.Location = new Point(1, 0);
            pnlNotes.Name = "pnlNotes";
            pnlNotes.Padding = new Padding(0, 0, 6, 6);
            pnlNotes.Size = new Size(374, 412);
            pnlNotes.TabIndex = 0;
            // 
            // pnlNotesFill
            // 
            pnlNotesFill.Controls.Add(txtNotes);
            pnlNotesFill.Dock = DockStyle.Fill;
            pnlNotesFill.Location = new Point(0, 29);
            pnlNotesFill.Name = "pnlNotesFill";
            pnlNotesFill.Size = new Size(368, 377);
            pnlNotesFill.TabIndex = 1;
            // 
            // txtNotes
            // 
            txtNotes.AcceptsReturn = true;
            txtNotes.Dock = DockStyle.Fill;
            txtNotes.Editable = true;
            txtNotes.Font = new Font("Consolas", 9F);
            txtNotes.Location = new Point(0, 0);
            txtNotes.Multiline = true;
            txtNotes.Name = "txtNotes";
            txtNotes.ScrollBars = ScrollBars.Vertical;
            txtNotes.Size = new Size(368, 377);
            txtNotes.TabIndex = 36;
            txtNotes.KeyUp += OnNotesKeyUp;
            // 
            // pnlNotesTop
            // 
            pnlNotesTop.Controls.Add(btnCopyNotes);
            pnlNotesTop.Controls.Add(lblNotes);
            pnlNotesTop.Dock = DockStyle.Top;
            pnlNotesTop.Location = new Point(0, 0);
            pnlNotesTop.Name = "pnlNotesTop";
            pnlNotesTop.Padding = new Padding(0, 3, 0, 3);
            pnlNotesTop.Size = new Size(368, 29);
            pnlNotesTop.TabIndex = 1;
            // 
            // btnCopyNotes
            // 
            btnCopyNotes.Dock = DockStyle.Right;
            btnCopyNotes.Image = Resources.Copy16;
            btnCopyNotes.IsLightweight = true;
            btnCopyNotes.Location = new Point(345, 3);
            btnCopyNotes.Name = "btnCopyNotes";
            btnCopyNotes.Size = new Size(23, 23);
            btnCopyNotes.TabIndex = 38;
            toolTip.SetToolTip(btnCopyNotes, "Copy Notes to selected emails");
            btnCopyNotes.Click += CopyNotes;
            // 
            // lblNotes
            // 
            lblNotes.AutoSize = true;
            lblNotes.Location = new Point(-3, 4);
            lblNotes.Name = "lblNotes";
            lblNotes.Size = new Size(51, 21);
            lblNotes.TabIndex = 0;
            lblNotes.Text = "Notes";
            // 
            // tabRecipients
            // 
            tabRecipients.Controls.Add(pnlRecipients);
            tabRecipients.Location = new Point(4, 24);
            tabRecipients.Name = "tabRecipients";
            tabRecipients.Padding = new Padding(0, 2, 2, 1);
            tabRecipients.Size = new Size(618, 415);
            tabRecipients.TabIndex = 2;
            tabRecipients.Text = "Recipients";
            tabRecipients.UseVisualStyleBackColor = true;
            // 
            // pnlRecipients
            // 
            pnlRecipients.Controls.Add(gridRecipients);
            pnlRecipients.Dock = DockStyle.Fill;
            pnlRecipients.Location = new Point(0, 2);
            pnlRecipients.Name = "pnlRecipients";
            pnlRecipients.Padding = new Padding(6);
            pnlRecipients.Size = new Size(616, 412);
            pnlRecipients.TabIndex = 0;
            // 
            // gridRecipients
            // 
            gridRecipients.Dock = DockStyle.Fill;
            gridRecipients.Location = new Point(6, 6);
            gridRecipients.Name = "gridRecipients";
            gridRecipients.Size = new Size(604, 400);
            gridRecipients.TabIndex = 0;
            // 
            // tabAttachments
            // 
            tabAttachments.Controls.Add(pnlAttachments);
            tabAttachments.Location = new Point(4, 24);
            tabAttachments.Name = "tabAttachments";
            tabAttachments.Padding = new Padding(0, 2, 2, 1);
            tabAttachments.Size = new Size(618, 415);
            tabAttachments.TabIndex = 3;
            tabAttachments.Text = "Attachments";
            tabAttachments.UseVisualStyleBackColor = true;
            // 
            // pnlAttachments
            // 
            pnlAttachments.Controls.Add(gridAttachments);
            pnlAttachments.Dock = DockStyle.Fill;
            pnlAttachments.Location = new Point(0, 2);
            pnlAttachments.Name = "pnlAttachments";
            pnlAttachments.Padding = new Padding(6);
            pnlAttachments.Size = new Size(616, 412);
            pnlAttachments.TabIndex = 1;
            // 
            // gridAttachments
            // 
            gridAttachments.Dock = DockStyle.Fill;
            gridAttachments.Location = new Point(6, 6);
            gridAttachments.Name = "gridAttachments";
            gridAttachments.Size = new Size(604, 400);
            gridAttachments.TabIndex = 0;
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(lblViewIcon);
            pnlTop.Controls.Add(lblCount);
            pnlTop.Controls.Add(btnOpenFileLocation);
            pnlTop.Controls.Add(btnOpenFile);
            pnlTop.Controls.Add(btnMenuMore);
            pnlTop.Controls.Add(searchBox);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Padding = new Padding(6, 6, 6, 3);
            pnlTop.Size = new Size(780, 32);
            pnlTop.TabIndex = 1;
            // 
            // lblViewIcon
            // 
            lblViewIcon.Dock = DockStyle.Right;
            lblViewIcon.Enabled = false;
            lblViewIcon.ForeColor = SystemColors.GrayText;
            lblViewIcon.Image = Resources.View16;
            lblViewIcon.Location = new Point(453, 6);
            lblViewIcon.Name = "lblViewIcon";
            lblViewIcon.Size = new Size(16, 23);
            lblViewIcon.TabIndex = 5;
            lblViewIcon.Visible = false;
            // 
            // lblCount
            // 
            lblCount.AutoSize = true;
            lblCount.Dock = DockStyle.Right;
            lblCount.ForeColor = SystemColors.GrayText;
            lblCount.Location = new Point(469, 6);
            lblCount.MinimumSize = new Size(0, 23);
            lblCount.Name = "lblCount";
            lblCount.Size = new Size(52, 23);
            lblCount.TabIndex = 4;
            lblCount.Text = "{0} of {1}";
            lblCount.TextAlign = ContentAlignment.MiddleLeft;
            lblCount.Visible = false;
            // 
            // btnOpenFileLocation
            // 
            btnOpenFileLocation.Image = Resources.OpenFileLocation16;
            btnOpenFileLocation.IsLightweight = true;
            btnOpenFileLocation.Location = new Point(29, 6);
            btnOpenFileLocation.Margin = new Padding(0, 3, 3, 3);
            btnOpenFileLocation.Name = "btnOpenFileLocation";
            btnOpenFileLocation.Size = new Size(23, 23);
            btnOpenFileLocation.TabIndex = 1;
            toolTip.SetToolTip(btnOpenFileLocation, "Open file location");
            btnOpenFileLocation.UseVisualStyleBackColor = false;
            btnOpenFileLocation.Click += OpenFileLocation;
            // 
            // btnOpenFile
            // 
            btnOpenFile.Image = Resources.Open16;
            btnOpenFile.IsLightweight = true;
            btnOpenFile.Location = new Point(6, 6);
            btnOpenFile.Margin = new Padding(3, 3, 0, 3);
            btnOpenFile.Name = "btnOpenFile";
            btnOpenFile.Size = new Size(23, 23);
            btnOpenFile.TabIndex = 0;
            toolTip.SetToolTip(btnOpenFile, "Open message file");
            btnOpenFile.UseVisualStyleBackColor = false;
            btnOpenFile.Click += OpenFile;
            // 
            // btnMenuMore
            // 
            btnMenuMore.Dock = DockStyle.Right;
            btnMenuMore.DropDownMenu = menuMore;
            btnMenuMore.DropDownMenuAlignRight = true;
            btnMenuMore.Image = Resources.Menu16;
            btnMenuMore.IsLightweight = true;
            btnMenuMore.Location = new Point(521, 6);
            btnMenuMore.Margin = new Padding(3, 0, 3, 3);
            btnMenuMore.Name = "btnMenuMore";
            btnMenuMore.Size = new Size(23, 23);
            btnMenuMore.TabIndex = 5;
            toolTip.SetToolTip(btnMenuMore, "Open menu");
            btnMenuMore.UseVisualStyleBackColor = false;
            // 
            // menuMore
            // 
            menuMore.Items.AddRange(new ToolStripItem[] { menuCopyRelativeEmailBoxFolderToCategory });
            menuMore.Name = "menu";
            menuMore.Size = new Size(295, 26);
            // 
            // menuCopyRelativeEmailBoxFolderToCategory
            // 
            menuCopyRelativeEmailBoxFolderToCategory.Name = "menuCopyRelativeEmailBoxFolderToCategory";
            menuCopyRelativeEmailBoxFolderToCategory.Size = new Size(294, 22);
            menuCopyRelativeEmailBoxFolderToCategory.Text = "Copy relative email box folder to category";
            menuCopyRelativeEmailBoxFolderToCategory.Click += CopyRelativeEmailBoxFolderToCategory;
            // 
            // searchBox
            // 
            searchBox.BackColor = Color.Transparent;
            searchBox.Dock = DockStyle.Right;
            searchBox.Font = new Font("Segoe UI", 9F);
            searchBox.Location = new Point(544, 6);
            searchBox.MinimumSize = new Size(100, 23);
            searchBox.Name = "searchBox";
            searchBox.Size = new Size(230, 23);
            searchBox.TabIndex = 10;
            // 
            // ewiObject
            // 
            ewiObject.ContainerControl = this;
            ewiObject.DataSource = bindObject;
            // 
            // bindObject
            // 
            bindObject.DataSource = typeof(Email);
            // 
            // bindRecipients
            // 
            bindRecipients.DataSource = typeof(RalnoVel.TelriRex.Business.EmailRecipient);
            // 
            // bindAttachments
            // 
            bindAttachments.DataSource = typeof(RalnoVel.TelriRex.Business.EmailAttachment);
            // 
            // btnCopyRelativeEmailBoxFolderToCategory
            // 
            btnCopyRelativeEmailBoxFolderToCategory.Image = Resources.Reset16;
            btnCopyRelativeEmailBoxFolderToCategory.IsLightweight = true;
            btnCopyRelativeEmailBoxFolderToCategory.Location = new Point(550, 80);
            btnCopyRelativeEmailBoxFolderToCategory.Margin = new Padding(0, 3, 16, 3);
            btnCopyRelativeEmailBoxFolderToCategory.Name = "btnCopyRelativeEmailBoxFolderToCategory";
            btnCopyRelativeEmailBoxFolderToCategory.Size = new Size(23, 23);
            btnCopyRelativeEmailBoxFolderToCategory.TabIndex = 6;
            toolTip.SetToolTip(btnCopyRelativeEmailBoxFolderToCategory, "Copy relative email box folder to Category");
            btnCopyRelativeEmailBoxFolderToCategory.UseVisualStyleBackColor = true;
            btnCopyRelativeEmailBoxFolderToCategory.Click += CopyRelativeEmailBoxFolderToCategory;
            // 
            // CtlEmailEdit
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(split);
            Controls.Add(pnlTop);
            Name = "CtlEmailEdit";
            Size = new Size(780, 580);
            split.Panel1.ResumeLayout(false);
            split.Panel2.ResumeLayout(false);
            ((ISupportInitialize)split).EndInit();
            split.ResumeLayout(false);
            ((ISupportInitialize)grid).EndInit();
            splitPreview.Panel1.ResumeLayout(false);
            splitPreview.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitPreview).EndInit();
            splitPreview.ResumeLayout(false);
            tabs.ResumeLayout(false);
            tabEmail.ResumeLayout(false);
            pnlEmail.ResumeLayout(false);
            pnlEmailBody.ResumeLayout(false);
            pnlEmailBody.PerformLayout();
            pnlEmailTop.ResumeLayout(false);
            pnlEmailTop.PerformLayout();
            tabTagsNotes.ResumeLayout(false);
            splitTagsNotes.Panel1.ResumeLayout(false);
            splitTagsNotes.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitTagsNotes).EndInit();
            splitTagsNotes.ResumeLayout(false);
            pnlTags.ResumeLayout(false);
            pnlTagsFill.ResumeLayout(false);
            pnlTagsTop.ResumeLayout(false);
            pnlTagsTop.PerformLayout();
            pnlNotes.ResumeLayout(false);
            pnlNotesFill.ResumeLayout(false);
            pnlNotesFill.PerformLayout();
            pnlNotesTop.ResumeLayout(false);
            pnlNotesTop.PerformLayout();
            tabRecipients.ResumeLayout(false);
            pnlRecipients.ResumeLayout(false);
            ((ISupportInitialize)gridRecipients).EndInit();
            tabAttachments.ResumeLayout(false);
            pnlAttachments.ResumeLayout(false);
            ((ISupportInitialize)gridAttachments).EndInit();
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            menuMore.ResumeLayout(false);
            ((ISupportInitialize)ewiObject).EndInit();
            ((ISupportInitialize)bindObject).EndInit();
            ((ISupportInitialize)bindRecipients).EndInit();
            ((ISupportInitialize)bindAttachments).EndInit();
            ResumeLayout(false);
        }

        #endregion //Designer InitializeComponent

        #region Columns

        /// <summary>
        /// Typed as the base column class because AddImageColumn returns it. It stays null until
        /// list mode first binds.
        /// </summary>
        private DataGridViewColumn colHasBrokenRules;
        /// <summary>
        /// Main grid columns assigned in SetUpGridEmailColumns.
        /// </summary>
        private DataGridViewAutoFilterSortValueItemColumn colNumberOfAttachments;
        private DataGridViewAutoFilterCategorySortColumn colCategorySort;
        private DataGridViewAutoFilterStringColumn colFromNameOrAddress;
        private DataGridViewAutoFilterStringColumn colFromAddress;
        private DataGridViewAutoFilterStringColumn colFromName;
        private DataGridViewAutoFilterSortValueItemColumn colSubject;
        private DataGridViewAutoFilterDateTimeColumn colReceivedDate;
        private DataGridViewAutoFilterTagsValueItemColumn colTo;
        private DataGridViewAutoFilterStringColumn colBody;
        private DataGridViewAutoFilterStringColumn colFileName;
        private DataGridViewAutoFilterTagsValueItemColumn colTags;
        private DataGridViewAutoFilterStringColumn colNotes;
        private DataGridViewAutoFilterTagsValueItemColumn colAttachments;

        /// <summary>
        /// Recipient grid columns assigned in SetUpGridRecipientsColumns.
        /// </summary>
        private DataGridViewTextBoxColumn colRecToCcBcc;
        private DataGridViewTextBoxColumn colRecName;
        private DataGridViewTextBoxColumn colRecAddress;

        /// <summary>
        /// The only attachment grid column, set to fill the grid's width.
        /// </summary>
        private DataGridViewTextBoxColumn colAttFileName;

        #endregion //Columns

        #region Controls

        private SpltContainer split;
        private Panel pnlTop;
        private SpltContainer splitPreview;
        private TabControl tabs;
        private TabPage tabEmail;
        private TabPage tabTagsNotes;
        private TabPage tabRecipients;
        private TabPage tabAttachments;
        private CtlPreviewHandler ctlPreviewHandler;
        private TxtTextBox txtId;
        private LblLabel lblId;
        private CtlPreviewHandlerMenu ctlPreviewHandlerMenu;
        private TxtTextBox txtSubject;
        private LblLabel lblSubject;
        private Panel pnlEmail;
        private CtlVirtualFolderEdit ctlCategory;
        private LblLabel lblCategory;
        private TxtTextBox txtFromAddress;
        private LblLabel lblFromAddress;
        private TxtTextBox txtFromName;
        private LblLabel lblFromName;
        private TxtTextBox txtReceivedDate;
        private LblLabel lblReceivedDate;
        private LblLabel lblArchived;
        private ChkToggle chkIsArchived;
        private Panel pnlEmailBody;
        private TxtTextBox txtBody;
        private Panel pnlEmailTop;
        private LblLabel lblFilePath;
        private LnkLabel lnkFilePath;
        /// <summary>
        /// Bound to bindObject in the designer. Its error and warning icons supply the grid and tab
        /// images.
        /// </summary>
        private ErrorWarningInformationProvider ewiObject;
        /// <summary>
        /// The central source. Every detail control, the CanEdit panels, the error provider and
        /// both chained child sources take their data from it.
        /// </summary>
        internal BindingSource bindObject;
        private ToolTip toolTip;
        /// <summary>
        /// Chained to bindObject through the Recipients member. It is unbound and cleared in
        /// RebindUIAsync before the parent.
        /// </summary>
        internal BindingSource bindRecipients;
        /// <summary>
        /// Chained to bindObject through the Attachments member, handled the same way as
        /// bindRecipients.
        /// </summary>
        internal BindingSource bindAttachments;
        private SpltContainer splitTagsNotes;
        private Panel pnlTags;
        private Panel pnlTagsFill;
        private CtlTagsEdit ctlTagsEdit;
        private Panel pnlTagsTop;
        private LblHeadingMed lblTags;
        private Panel pnlNotes;
        private Panel pnlNotesFill;
        private TxtTextBox txtNotes;
        private Panel pnlNotesTop;
        private LblHeadingMed lblNotes;
        private Panel pnlRecipients;
        private Grid gridRecipients;
        private Panel pnlAttachments;
        private Grid gridAttachments;
        /// <summary>
        /// Multi-select is on in the designer, which is what gives the copy-to-selected actions
        /// more than one row to work on.
        /// </summary>
        private Grid grid;
        /// <summary>
        /// Its Filter is set to the current filtered view in each list-mode BindUI. Its text
        /// decides whether a filter is restored after a rebind.
        /// </summary>
        private SearchBox searchBox;
        private BtnLightweight btnOpenFileLocation;
        private BtnLightweight btnOpenFile;
        private BtnLightweight btnCopyCategory;
        private BtnLightweight btnCopyIsArchived;
        private BtnLightweight btnCopyTags;
        private BtnLightweight btnCopyNotes;
        /// <summary>
        /// Hidden until the first list-mode count update.
        /// </summary>
        private LblLabel lblCount;
        private LblLabel lblViewIcon;
        private ContextMenuStrip menuMore;
        private ToolStripMenuItem menuCopyRelativeEmailBoxFolderToCategory;
        private BtnDropDown btnMenuMore;
        private BtnLightweight btnCopyRelativeEmailBoxFolderToCategory;

        #endregion //Controls

        #endregion //Designer
    }
}
