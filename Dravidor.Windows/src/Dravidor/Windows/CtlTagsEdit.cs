/*
 * Edits the tag list of one IHasTags object as a wrapping panel of CtlTag chips under a combo box.
 * Enter, comma, leaving the combo or committing a list choice adds a tag. Each chip's context menu
 * edits, deletes or moves its tag, and the select button opens a checklist form that replaces the
 * whole set. Changes go to the IHasTags object first. The chips are rebuilt or patched, and a
 * matching event raised, when the object reports success. m_dictionary maps tag text to its chip
 * and is refilled by SetUpControls, and BindUI supplies the object every handler works on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dravidor.Business;
using Dravidor.Windows.Base;

namespace Dravidor.Windows
{
	public class CtlTagsEdit: UserControlBase
	{
		/// <summary>
		/// The object whose tags are shown. It is null until BindUI, and then SetUpControls shows
		/// no chips and AddTag does nothing.
		/// </summary>
		public IHasTags IHasTags { get; private set; }
		public bool IsFormShowing { get; private set; }

		/// <summary>
		/// Margin given to each new chip; changing it affects only chips created afterwards, such
		/// as on the next SetUpControls.
		/// </summary>
		private Padding m_defaultCtlTagDeleteMargin = new Padding(3);
		/// <summary>
		/// Chip lookup by tag text, used by the edit and delete handlers to find the control for a
		/// menu item's Tag.
		/// </summary>
		private Dictionary<string, CtlTag> m_dictionary = new Dictionary<string, CtlTag>();
		/// <summary>
		/// DateTime tick stamps of the last cancelled checklist close and of the last mouse-down on
		/// the select button; zero means not yet set.
		/// </summary>
		private long m_onClosedTicks, m_onMouseDownTicks;

		#region Constructor
		public CtlTagsEdit()
		{
			InitializeComponent();

			SetMaxWidth();
		}

		public void SetPnlFlowBackColor(Color color)
		{
			pnlFlow.BackColor = color;
		}

		public void RemoveBorder()
		{
			pnlBorder.Padding = Padding.Empty;

			// Border and flow padding both feed MaxCtlTagDeleteWidth, so chip widths are
			// recomputed after either changes.
			SetMaxWidth();
		}

		public void SetPnlFlowPadding(Padding padding)
		{
			pnlFlow.Padding = padding;

			SetMaxWidth();
		}

		public void SetDefaultCtlTagDeleteMargin(Padding padding)
		{
			m_defaultCtlTagDeleteMargin = padding;
		}

		public void SetSelectTagsToolTip(string text, bool appendEllipsis = true)
		{
			// Text already ending in a full stop is left as is, so "Select tags" becomes "Select
			// tags..." but "Select tags..." is not extended again.
			if (appendEllipsis && !text.EndsWith("."))
				text += "...";

			toolTip.SetToolTip(btnSelectTags, text);
		}

		protected override void OnClientSizeChanged(EventArgs e)
		{
			base.OnClientSizeChanged(e);

			SetMaxWidth();
		}

		/// <summary>
		/// Caps every chip at MaxCtlTagDeleteWidth and lays the panel out so the scroll bar state
		/// is current. It then sets the right padding to the left padding when the vertical bar
		/// shows, or to the left padding plus the bar width when it does not, so chips wrap at the
		/// same width either way.
		/// </summary>
		private void SetMaxWidth()
		{
			int width = MaxCtlTagDeleteWidth;
			foreach (var kvp in m_dictionary)
				kvp.Value.SetMaximumWidth(width);

			pnlFlow.PerformLayout();

			var padding = pnlFlow.Padding;

			if (pnlFlow.VerticalScroll.Visible)
				pnlFlow.Padding = new Padding(padding.Left, padding.Top, padding.Left, padding.Bottom);
			else
				pnlFlow.Padding = new Padding(padding.Left, padding.Top, padding.Left + SystemInformation.VerticalScrollBarWidth, padding.Bottom);
		}

		/// <summary>
		/// Panel width less the left padding counted twice, one scroll bar width and both side
		/// paddings of the border. With the designer sizes (398 wide, padding 3, border 1 and 1)
		/// and a 17-pixel bar this is 398 - 6 - 17 - 1 - 1 = 373. Only the left padding is used
		/// because SetMaxWidth rewrites the right one.
		/// </summary>
		private int MaxCtlTagDeleteWidth
		{
			get
			{
				int width = pnlFlow.Width -
					(2 * pnlFlow.Padding.Left) -
					SystemInformation.VerticalScrollBarWidth -
					pnlBorder.Padding.Left -
					pnlBorder.Padding.Right;

				return width;
			}
		}
		#endregion

		#region BindUI
		/// <summary>
		/// Moves the optional handler from the old object to the new one, detaching before IHasTags
		/// is replaced and attaching after, then rebuilds the chips. A null handler skips both
		/// steps, and an object without INotifyPropertyChanged gets no subscription.
		/// </summary>
		public void BindUI(IHasTags iHasTags, PropertyChangedEventHandler onPropertyChanged = null)
		{
			UnsubscribePropertyChanged(onPropertyChanged);

			IHasTags = iHasTags;

			SubscribePropertyChanged(onPropertyChanged);

			SetUpControls(false);
		}

		public void UnsubscribePropertyChanged(PropertyChangedEventHandler onPropertyChanged)
		{
			if (onPropertyChanged == null)
				return;

			var inpc = IHasTags as INotifyPropertyChanged;

			if (inpc != null)
				inpc.PropertyChanged -= onPropertyChanged;
		}

		public void SubscribePropertyChanged(PropertyChangedEventHandler onPropertyChanged)
		{
			if (onPropertyChanged == null)
				return;

			var inpc = IHasTags as INotifyPropertyChanged;

			if (inpc != null)
				inpc.PropertyChanged += onPropertyChanged;
		}

		/// <summary>
		/// Rebuilds every chip from IHasTags.SplitTags(false). The scroll position is read before
		/// the panel is cleared and put back when maintainScrollValue is true, so edits and moves
		/// keep the view in place.
		/// </summary>
		public void SetUpControls(bool maintainScrollValue = false)
		{
			int scrollValue = pnlFlow.VerticalScroll.Value;

			pnlFlow.SuspendLayout();

			var oldControls = new List<Control>();
			// Controls are copied out first so they are disposed after the panel's collection is
			// cleared rather than while it is being enumerated.
			foreach (Control control in pnlFlow.Controls)
				oldControls.Add(control);

			pnlFlow.Controls.Clear();

			foreach (var control in oldControls)
				control.Dispose();

			m_dictionary.Clear();

			if (IHasTags != null)
			{
				string[] tags = IHasTags.SplitTags(false);

				foreach (string tag in tags)
					AddCtlTag(tag);
			}

			if (maintainScrollValue)
				pnlFlow.VerticalScroll.Value = scrollValue;

			pnlFlow.ResumeLayout();
			pnlFlow.PerformLayout();
		}
		#endregion

		#region Add CtlTag
		/// <summary>
		/// Creates a chip for one tag and stores the tag text on each menu item, which the handlers
		/// read back as the dictionary key. A repeated tag replaces the dictionary entry while the
		/// earlier chip stays in the panel.
		/// </summary>
		private CtlTag AddCtlTag(string tag)
		{
			var ctl = new CtlTag();
			ctl.TagText = tag;
			ctl.Margin = m_defaultCtlTagDeleteMargin;

			ctl.menuEdit.Tag = tag;
			ctl.menuEdit.Click += EditTag;

			ctl.menuDelete.Tag = tag;
			ctl.menuDelete.Click += DeleteTag;

			ctl.menuMoveUp.Tag = tag;
			ctl.menuMoveUp.Click += MoveTagUp;

			ctl.menuMoveDown.Tag = tag;
			ctl.menuMoveDown.Click += MoveTagDown;

			m_dictionary[tag] = ctl;

			ctl.SetMaximumWidth(MaxCtlTagDeleteWidth);
			pnlFlow.Controls.Add(ctl);

			// A new chip may bring in the scroll bar, so the padding is rechecked.
			SetMaxWidth();

			return ctl;
		}
		#endregion

		#region Edit Tag
		/// <summary>
		/// Opens a non-modal editor over the chip, at its screen position and width. The old tag
		/// travels in form.Tag, and the result is applied in EditTagOnFormClosed.
		/// </summary>
		private void EditTag(object sender, EventArgs e)
		{
			var menu = sender as ToolStripMenuItem;

			if (menu == null)
				return;

			if (menu.Tag == null)
				return;

			string tag = menu.Tag.ToString();

			if (!m_dictionary.TryGetValue(tag, out CtlTag ctlTag))
				return;

			var form = new FormStringEditLightweight(tag);
			form.Location = ctlTag.PointToScreen(new Point());
			form.Width = ctlTag.Width;
			form.Tag = tag;
			form.FormClosed += EditTagOnFormClosed;
			form.CheckIsOnAnyScreen();
			form.Show();
		}

		private void EditTagOnFormClosed(object sender, FormClosedEventArgs e)
		{
			var form = sender as FormStringEditLightweight;

			if (form == null)
				return;

			// The handler detaches itself so the closed form keeps no reference to this control.
			form.FormClosed -= EditTagOnFormClosed;

			if (form.DialogResult != DialogResult.OK)
				return;

			string oldTag = form.Tag.ToString();
			// The edited text is sanitised like typed tags. IHasTags.EditTag decides whether the
			// change is accepted, and only then are the chips rebuilt with the scroll kept and
			// TagEdited raised.
			string newTag = form.Value.SanitiseTag();

			if (IHasTags.EditTag(oldTag, newTag))
			{
				SetUpControls(true);

				OnTagEdited(oldTag, newTag);
			}
		}
		#endregion

		#region Delete Tag
		/// <summary>
		/// Removes the tag from the model before looking up its chip, so the model changes even if
		/// no chip is found. The chip is then taken out in place rather than rebuilding the panel,
		/// with the scroll value restored around the removal.
		/// </summary>
		private void DeleteTag(object sender, EventArgs e)
		{
			var menu = sender as ToolStripMenuItem;

			if (menu == null)
				return;

			if (menu.Tag == null)
				return;

			string tag = menu.Tag.ToString();
			IHasTags.RemoveTag(tag);

			if (!m_dictionary.TryGetValue(tag, out CtlTag ctlTag))
				return;

			int scrollValue = pnlFlow.VerticalScroll.Value;

			pnlFlow.SuspendLayout();
			pnlFlow.Controls.Remove(ctlTag);
			pnlFlow.VerticalScroll.Value = scrollValue;
			pnlFlow.ResumeLayout();

			SetMaxWidth();

			OnTagRemoved(tag);
		}
		#endregion

		#region Move Tag
		/// <summary>
		/// Moves run only if the model reports that the tag moved, then rebuild all chips keeping
		/// the scroll position.
		/// </summary>
		private void MoveTagUp(object sender, EventArgs e)
		{
			var menu = sender as ToolStripMenuItem;

			if (menu == null)
				return;

			if (menu.Tag == null)
				return;

			string tag = menu.Tag.ToString();

			if (IHasTags.MoveTagUp(tag))
			{
				SetUpControls(true);

				OnTagMovedUp(tag);
			}
		}

		private void MoveTagDown(object sender, EventArgs e)
		{
			var menu = sender as ToolStripMenuItem;

			if (menu == null)
				return;

			if (menu.Tag == null)
				return;

			string tag = menu.Tag.ToString();

			if (IHasTags.MoveTagDown(tag))
			{
				SetUpControls(true);

				OnTagMovedDown(tag);
			}
		}
		#endregion

		#region Add Tag
		/// <summary>
		/// Takes the selected list item or the typed text, sanitises it and stops if nothing is
		/// left. The combo text is cleared before the model is asked, so a tag the model refuses is
		/// cleared too. An accepted tag gets a new chip, is scrolled into view and raises TagAdded.
		/// </summary>
		private void AddTag(bool useSelectedItem = false)
		{
			if (IHasTags == null)
				return;

			string tag = string.Empty;

			if (useSelectedItem)
			{
				if (cboTags.SelectedItem != null)
					tag = cboTags.SelectedItem.ToString();
			}
			else
				tag = cboTags.Text;

			tag = tag.SanitiseTag();

			if (tag == string.Empty)
				return;

			cboTags.Text = string.Empty;

			if (IHasTags.AddTag(tag))
			{
				CtlTag ctl = AddCtlTag(tag);

				pnlFlow.ScrollControlIntoView(ctl);

				OnTagAdded(tag);
			}
		}

		private void OnDropDownKeyDown(object sender, KeyEventArgs e)
		{
			// Only comma and Enter add; marking the key handled and suppressing the key press
			// keeps the comma out of the combo text.
			if (e.KeyCode != Keys.Oemcomma && e.KeyCode != Keys.Enter)
				return;

			e.Handled = true;
			e.SuppressKeyPress = true;

			AddTag();
		}

		/// <summary>
		/// A committed list choice is read from SelectedItem rather than the typed text.
		/// </summary>
		private void OnDropDownSelectionChangeCommitted(object sender, EventArgs e)
		{
			AddTag(true);
		}

		private void OnDropDownLeave(object sender, EventArgs e)
		{
			// Leaving the combo adds whatever was typed, so text left in the box still becomes a
			// tag.
			AddTag();
		}

		private void SortAscending(object sender, EventArgs e)
		{
			// Sorting rebuilds without keeping the scroll value.
			IHasTags.SortTags();

			SetUpControls();
		}
		#endregion

		#region ShowDropDown
		private void Edit(object sender, EventArgs e)
		{
			ShowDropDown();
		}

		/// <summary>
		/// Opens the checklist of current tags plus the combo's data source entries, unless the
		/// button's mouse-down came right after the form was cancelled. The form starts far off
		/// screen at the combo's width and is placed beside the button only in OnFormShown.
		/// </summary>
		public void ShowDropDown()
		{
			if (WasClosedOnMouseDown)
				return;

			IsFormShowing = true;

			btnSelectTags.IsDroppedDown = true;

			var form = new FormTagsSelectLightweight(IHasTags, cboTags.DataSource as IEnumerable<string>);
			form.Location = new Point(-int.MaxValue, -int.MaxValue);
			form.Width = cboTags.Width;
			form.FormClosed += OnFormClosed;
			form.Shown += OnFormShown;
			form.Show();
		}

		private void OnFormShown(object sender, EventArgs e)
		{
			var form = (Form)sender;

			// The point -Width left of the button's origin, in screen coordinates, puts the form's
			// right edge against the button's left edge.
			form.Location = btnSelectTags.PointToScreen(new Point(-form.Width, 0));
		}

		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			IsFormShowing = false;

			btnSelectTags.IsDroppedDown = false;

			var form = (FormTagsSelectLightweight)sender;

			if (form.DialogResult != DialogResult.OK)
			{
				// NOTE: If the grid is clicked, the form closes, then the control gets a mousedown event and re-opens the form.
				// The solution is to check for a combination of a mouse down timestamp shortly followed by
				// a form closed timestamp with the ctl setting IsDroppedDown = false on form closees, without resulting popping open the form
				m_onClosedTicks = DateTime.Now.Ticks;
			}
			else
			{
				// An OK close replaces the whole tag set with the form's checked values and
				// rebuilds the chips.
				IHasTags.SetTags(form.SelectedTags);

				SetUpControls();
			}
		}

		/// <summary>
		/// True when both stamps are set and the mouse-down came less than 500,000 ticks after the
		/// last cancelled close. For example, a close at 1,000,000 and a mouse-down at 1,300,000
		/// differ by 300,000, so the button's click does not reopen the form. The stamps are not
		/// reset, so a click well after the window passes.
		/// </summary>
		private bool WasClosedOnMouseDown
		{
			get
			{
				// not yet set
				if (m_onMouseDownTicks == 0)
					return false;

				// not yet set
				if (m_onClosedTicks == 0)
					return false;

				// Happens within a split second? (0.05 sec = 500,000 ticks)
				return m_onMouseDownTicks - m_onClosedTicks < 500000;
			}
		}

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			m_onMouseDownTicks = DateTime.Now.Ticks;
		}
		#endregion

		#region Events
		/// <summary>
		/// TagAdded, TagEdited and the move events follow a successful model call; TagRemoved
		/// follows removal of the chip.
		/// </summary>
		public event TagEventHandler TagAdded;
		public event TagEditedEventHandler TagEdited;
		public event TagEventHandler TagRemoved;
		public event TagEventHandler TagMovedUp;
		public event TagEventHandler TagMovedDown;

		private void OnTagAdded(string tag)
		{
			TagAdded?.Invoke(this, new TagEventArgs(tag));
		}

		private void OnTagEdited(string oldTag, string newTag)
		{
			TagEdited?.Invoke(this, new TagEditedEventArgs(oldTag, newTag));
		}

		private void OnTagRemoved(string tag)
		{
			TagRemoved?.Invoke(this, new TagEventArgs(tag));
		}

		private void OnTagMovedUp(string tag)
		{
			TagMovedUp?.Invoke(this, new TagEventArgs(tag));
		}

		private void OnTagMovedDown(string tag)
		{
			TagMovedDown?.Invoke(this, new TagEventArgs(tag));
		}
		#endregion

		#region Component Designer generated code
		private IContainer components = null;
		private Panel pnlBorder;
		private Panel pnlDropDown;
		private ToolTip toolTip;
		public CboCue cboTags;
		private ContextMenuStrip menu;
		private ToolStripMenuItem menuSortAscending;
		private FlowLayoutPanel pnlFlow;
		private Panel pnlMain;
		private Panel pnlRight;
		private BtnDropDown btnSelectTags;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout puts the combo on top and the chip panel below it, inside a one-pixel border on
		/// the left, right and bottom. The select button sits in a right-hand strip, and the outer
		/// panel is capped at 423 pixels wide.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.menu = new ContextMenuStrip(this.components);
			this.menuSortAscending = new ToolStripMenuItem();
			this.pnlFlow = new FlowLayoutPanel();
			this.cboTags = new CboCue();
			this.pnlBorder = new Panel();
			this.pnlDropDown = new Panel();
			this.toolTip = new ToolTip(this.components);
			this.btnSelectTags = new BtnDropDown();
			this.pnlMain = new Panel();
			this.pnlRight = new Panel();
			this.menu.SuspendLayout();
			this.pnlBorder.SuspendLayout();
			this.pnlDropDown.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// menu
			// 
			this.menu.Items.AddRange(new ToolStripItem[] {
			this.menuSortAscending});
			this.menu.Name = "menu";
			this.menu.Size = new Size(121, 26);
			// 
			// menuSortAscending
			// 
			this.menuSortAscending.Image = Properties.Resources.SortAscending16;
			this.menuSortAscending.Name = "menuSortAscending";
			this.menuSortAscending.Size = new Size(120, 22);
			this.menuSortAscending.Text = "Sort tags";
			this.menuSortAscending.Click += new EventHandler(this.SortAscending);
			// 
			// pnlFlow
			// 
			this.pnlFlow.AutoScroll = true;
			this.pnlFlow.BackColor = SystemColors.Control;
			this.pnlFlow.ContextMenuStrip = this.menu;
			this.pnlFlow.Dock = DockStyle.Fill;
			this.pnlFlow.Location = new Point(1, 0);
			this.pnlFlow.Name = "pnlFlow";
			this.pnlFlow.Padding = new Padding(3);
			this.pnlFlow.Size = new Size(398, 122);
			this.pnlFlow.TabIndex = 0;
			// 
			// cboTags
			// 
			this.cboTags.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.cboTags.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.cboTags.Cue = "";
			this.cboTags.Dock = DockStyle.Fill;
			this.cboTags.Font = new Font("Segoe UI", 9F);
			this.cboTags.ForeColor = SystemColors.GrayText;
			this.cboTags.FormattingEnabled = true;
			this.cboTags.Location = new Point(0, 0);
			this.cboTags.Name = "cboTags";
			this.cboTags.Size = new Size(400, 23);
			this.cboTags.TabIndex = 0;
			this.toolTip.SetToolTip(this.cboTags, "Press Enter or comma to add a value");
			this.cboTags.SelectionChangeCommitted += new EventHandler(this.OnDropDownSelectionChangeCommitted);
			this.cboTags.KeyDown += new KeyEventHandler(this.OnDropDownKeyDown);
			this.cboTags.Leave += new EventHandler(this.OnDropDownLeave);
			// 
			// pnlBorder
			// 
			this.pnlBorder.BackColor = SystemColors.ControlDark;
			this.pnlBorder.Controls.Add(this.pnlFlow);
			this.pnlBorder.Dock = DockStyle.Fill;
			this.pnlBorder.Location = new Point(0, 23);
			this.pnlBorder.Name = "pnlBorder";
			this.pnlBorder.Padding = new Padding(1, 0, 1, 1);
			this.pnlBorder.Size = new Size(400, 123);
			this.pnlBorder.TabIndex = 2;
			// 
			// pnlDropDown
			// 
			this.pnlDropDown.Controls.Add(this.cboTags);
			this.pnlDropDown.Dock = DockStyle.Top;
			this.pnlDropDown.Location = new Point(0, 0);
			this.pnlDropDown.Name = "pnlDropDown";
			this.pnlDropDown.Size = new Size(400, 23);
			this.pnlDropDown.TabIndex = 0;
			// 
			// btnSelectTags
			// 
			this.btnSelectTags.Image = Properties.Resources.CheckBoxList16;
			this.btnSelectTags.IsLightweight = true;
			this.btnSelectTags.Location = new Point(0, 0);
			this.btnSelectTags.Name = "btnSelectTags";
			this.btnSelectTags.Size = new Size(23, 23);
			this.btnSelectTags.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnSelectTags, "Select tags...");
			this.btnSelectTags.Click += new EventHandler(this.Edit);
			this.btnSelectTags.MouseDown += new MouseEventHandler(this.OnMouseDown);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlBorder);
			this.pnlMain.Controls.Add(this.pnlDropDown);
			this.pnlMain.Controls.Add(this.pnlRight);
			this.pnlMain.Dock = DockStyle.Fill;
			this.pnlMain.Location = new Point(0, 0);
			this.pnlMain.MaximumSize = new Size(423, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new Size(423, 146);
			this.pnlMain.TabIndex = 0;
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.Add(this.btnSelectTags);
			this.pnlRight.Dock = DockStyle.Right;
			this.pnlRight.Location = new Point(400, 0);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new Size(23, 146);
			this.pnlRight.TabIndex = 1;
			// 
			// CtlTagsEdit
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pnlMain);
			this.Name = "CtlTagsEdit";
			this.Size = new Size(423, 146);
			this.menu.ResumeLayout(false);
			this.pnlBorder.ResumeLayout(false);
			this.pnlDropDown.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}

	public delegate void TagEventHandler(object sender, TagEventArgs e);
	/// <summary>
	/// Carries the tag text for add, remove and move events.
	/// </summary>
	public class TagEventArgs: EventArgs
	{
		public string Tag { get; private set; }

		public TagEventArgs(string tag)
		{
			Tag = tag;
		}
	}

	public delegate void TagEditedEventHandler(object sender, TagEditedEventArgs e);
	/// <summary>
	/// Carries the tag before and after an edit; the new one is already sanitised.
	/// </summary>
	public class TagEditedEventArgs : EventArgs
	{
		public string OldTag { get; private set; }
		public string NewTag { get; private set; }

		public TagEditedEventArgs(string oldTag, string newTag)
		{
			OldTag = oldTag;
			NewTag = newTag;
		}
	}
}
