/*
 * Base edit dialog for a CSLA business object: a derived form sets BusinessObject and overrides
 * RebindUIAsync, and OK, Apply, Cancel, Ctrl+S and closing all go through that method. Changes
 * raised by bindObject, by the object's children or by any BindingSource passed to
 * SubscribeOnCurrentItemChanged refresh the title and the enabled state of OK and Apply. Two flags
 * keep closing consistent. One stops a second save from starting while a save is awaited. The
 * other records that a close was already handled, so OnClosed does not cancel again.
 */
using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Windows;
using Dravidor.Business;
using Dravidor.Windows.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Dravidor.Windows.Csla
{
	public class FormBaseEdit : FormBaseDialog, IHasId, IOnCurrentItemChanged
	{
		protected BindingSource bindObject;
		protected ErrorWarningInformationProvider ewiProvider;
		private IContainer components = null;

		public FormBaseEdit()
			: base()
		{
			// Mono closes a modal form as soon as its DialogResult is set, which the OK button (the
			// accept button until InitializeComponent clears that) does before its Click runs;
			// Windows closes it only if the result is still set after the click. So a dialog whose
			// save is refused would close: OKAsync sets the result itself.
			AcceptButton.DialogResult = DialogResult.None;
			InitializeComponent();
			// With no business object yet, nothing is savable or dirty, so Apply starts off and OK
			// starts on.
			SetOKApplyEnabled();
		}

		#region Set up and Unset Business Object (Object to edit)
		

		/// <summary>
		/// Derived forms return false to keep the title unchanged for new objects.
		/// </summary>
		protected virtual bool ReplaceEditWithNewOnShown
		{
			get { return true; }
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// Replace Edit with New, if object is new
			if (ReplaceEditWithNewOnShown)
			{
				var bo = BusinessObject;
				if (bo != null)
				{
					if (bo.IsNew)
					{
						// Only the Edit word followed by a space is swapped, so a title of Edit, a
						// space and a name becomes New, a space and that name; a title holding
						// Edit without the space passes the check but stays as it is.
						if (Text.Contains(StringsBiz.Edit))
							Text = Text.Replace(StringsBiz.Edit + " ", StringsBiz.New + " ");
					}
				}
			}
		}

		/// <summary>
		/// OK and Apply follow the changes of the object's children too: Mono raises a child list's
		/// CurrentItemChanged, which they follow, only while its CurrencyManager edits the current
		/// row (Windows' on every change of the current row); Dravidor.Windows's FollowCurrentItemChanges sets it
		/// editing again after each move, not after an ended edit (EndEdit).
		/// </summary>
		protected IEditableBusinessObject BusinessObject
		{
			get { return m_businessObject; }
			set
			{
				// Detaching from the old object first stops a replaced object from updating this
				// form, and assigning the same object again still leaves one subscription; objects
				// that are not BusinessBase get none.
				if (m_businessObject is BusinessBase old) old.ChildChanged -= OnCurrentItemChanged;
				m_businessObject = value;
				if (value is BusinessBase edited) edited.ChildChanged += OnCurrentItemChanged;
			}
		}
		private IEditableBusinessObject m_businessObject;

		#endregion Set up and Unset Business Object (Object to edit)

		#region OKAsync, SaveAndCloseAsync, CancelAsync, ApplyAsync

		/// <summary>
		/// Stays set for the whole of SaveAndCloseAsync, so a second OK while the save is awaited
		/// returns at once.
		/// </summary>
		private bool m_isProcessingSaveAndClose = false;
		/// <summary>
		/// Set once CancelAsync or the applied-OK path has already rebound and closed the form, so
		/// OnClosed does not run CancelAsync a second time.
		/// </summary>
		private bool m_cancelProcessed = false;

		protected override async Task OKAsync()
		{
			if (BusinessObject == null)
			{
				// This is probably a programming error.
				await CancelAsync();
				return;
			}
			if (BusinessObject.IsSavable)
			{
				// The result is cleared before the await so the form does not close before the
				// save's outcome is known; only a successful save sets OK again.
				DialogResult = DialogResult.None;
				await SaveAndCloseAsync();
			}
			else
			{
				// Nothing is left to save: after an earlier successful Apply the form closes with
				// OK, but only if RebindUIAsync(false, false) succeeds; without an Apply, OK
				// behaves like Cancel.
				if (HasBeenApplied)
				{
					if (await RebindUIAsync(false, false))
					{
						m_cancelProcessed = true;
						DialogResult = DialogResult.OK;
						Close();
					}
				}
				else
				{
					await CancelAsync();
				}
			}
		}

		protected async Task SaveAndCloseAsync()
		{
			if (m_isProcessingSaveAndClose) return;
			m_isProcessingSaveAndClose = true;
			try
			{
				if (await RebindUIAsync(true, false))
				{
					DialogResult = DialogResult.OK;
					Close();
				}
				else
				{
					// A refused save keeps the dialog open and rebinds without saving, so editing
					// can go on.
					DialogResult = DialogResult.None;
					await RebindUIAsync(false, true);
				}
			}
			finally
			{
				// Reset in finally, so an exception from RebindUIAsync does not block every later
				// save.
				m_isProcessingSaveAndClose = false;
			}
		}

		protected override async Task CancelAsync()
		{
			if (BusinessObject != null)
			{
				// If undoing or rebinding fails, the form stays open and no result is set.
				if (!await RebindUIAsync(false, false)) return;
			}
			m_cancelProcessed = true;
			DialogResult = DialogResult.Cancel;
			Close();
		}

		protected override async Task ApplyAsync()
		{
			// Saves and rebinds in place; a success lets a later OK close with OK even when
			// nothing more is savable.
			bool result = await RebindUIAsync(true, true);
			if (result)
				HasBeenApplied = true;
		}

		/// <summary>
		/// Derived forms must override this, because the base version throws. Callers pass
		/// saveObject true to save and rebind true when the form stays open, and they read the
		/// result as success.
		/// </summary>
		protected virtual Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			throw new NotSupportedException();
		}

		protected virtual void BeforeLoading()
		{
			this.BeforeLoading(true);
		}

		protected virtual void AfterLoading()
		{
			// After loading, the title and OK and Apply are refreshed from the current
			// BusinessObject.
			this.AfterLoading(true);
			SetFormTextWithBusinessObject();
			SetOKApplyEnabled();
		}

		protected virtual void BeforeRebindUI(bool saveObject)
		{
			FormExtensions.BeforeRebindUI(this, saveObject);
		}

		protected virtual void AfterRebindUI(bool saveObject, bool success)
		{
			FormExtensions.AfterRebindUI(this, saveObject, success);
		}

		protected bool HasBeenApplied { get; set; }

		#endregion OKAsync, SaveAndClose, CancelAsync, ApplyAsync

		#region Save and Refocus, Control

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Save
			if (keyData == (Keys.S | Keys.Control))
			{
				Task task = SaveAndRefocusControlAsync();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private async Task SaveAndRefocusControlAsync()
		{
			// The focused control and its text selection are captured before the save, so they can
			// be restored after it succeeds.
			Control control = this.GetFocusedControl();
			int selectionLength = -1;
			int selectionStart = -1;
			var txt = control as TextBox;
			var cbo = control as ComboBox;
			if (txt != null)
			{
				selectionLength = txt.SelectionLength;
				selectionStart = txt.SelectionStart;
			}
			else if (cbo != null)
			{
				selectionLength = cbo.SelectionLength;
				selectionStart = cbo.SelectionStart;
			}
			bool result = await RebindUIAsync(true, true);
			if (result)
			{
				if (control != null)
				{
					control.Focus();
					if (txt != null)
					{
						// Start is restored only when above zero, and length only when the old
						// range ends before the text's end: with start 2 and length 3, a
						// 10-character text gets both back, while a 5-character text keeps start 2
						// but no length.
						if (selectionStart > 0)
							txt.SelectionStart = selectionStart;
						if (selectionLength > 0)
						{
							if (selectionStart + selectionLength < txt.Text.Length)
								txt.SelectionLength = selectionLength;
						}
					}
					else if (cbo != null)
					{
						if (selectionStart > 0)
							cbo.SelectionStart = selectionStart;
						if (selectionLength > 0)
						{
							if (selectionStart + selectionLength < cbo.Text.Length)
								cbo.SelectionLength = selectionLength;
						}
					}
				}
			}
		}

		#endregion Save, Refocus, Control

		#region OnCurrentItemChanged, SubscribeOnCurrentItemChanged, UnsubscribeOnCurrentItemChanged

		/// <summary>
		/// One handler serves bindObject, child changes and subscribed binding sources; derived
		/// forms react through the parameterless overload.
		/// </summary>
		protected void OnCurrentItemChanged(object sender, EventArgs e)
		{
			SetFormTextWithBusinessObject();
			SetOKApplyEnabled();
			OnCurrentItemChanged();
		}

		protected virtual void OnCurrentItemChanged()
		{
		}

		/// <summary>
		/// Lets other binding sources, such as child lists, drive the same refresh;
		/// UnsubscribeOnCurrentItemChanged detaches them.
		/// </summary>
		public void SubscribeOnCurrentItemChanged(params BindingSource[] bindingSources)
		{
			bindingSources.SubscribeOnCurrentItemChanged(OnCurrentItemChanged);
		}

		public void UnsubscribeOnCurrentItemChanged(params BindingSource[] bindingSources)
		{
			bindingSources.UnsubscribeOnCurrentItemChanged(OnCurrentItemChanged);
		}

		#endregion OnCurrentItemChanged, SubscribeOnCurrentItemChanged, UnsubscribeOnCurrentItemChanged

		#region SetOKApplyEnabled

		protected void SetOKApplyEnabled()
		{
			bool isSavable = false;
			bool isDirty = false;
			if (BusinessObject != null)
			{
				isSavable = BusinessObject.IsSavable;
				isDirty = BusinessObject.IsDirty;
			}
			base.ApplyEnabled = isSavable;
			// OK is on when the object can be saved or has no changes. A dirty but invalid object
			// therefore turns both buttons off, while a clean object gives Apply off and OK on.
			base.OKEnabled = isSavable || !isDirty;
		}

		#endregion SetOKApplyEnabled

		#region SetFormTextWithBusinessObject

		protected virtual void SetFormTextWithBusinessObject()
		{
			if (BusinessObject == null)
				return;
			SetFormTextWithBusinessObject(BusinessObject, BusinessObject.IsDirty);
			
		}

		#endregion SetFormTextWithBusinessObject

		/// <summary>
		/// Routes PropertyChanged events into the same refresh path.
		/// </summary>
		protected void OnCurrentItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnCurrentItemChanged(sender, e);
		}

		#region OnClosed, Id

		protected override async void OnClosed(EventArgs e)
		{
			// && binds tighter than ||, so CancelAsync runs when no result was set, or when the
			// result is Cancel but no close path handled it, as when the window's close box closes
			// a modal form.
			if (DialogResult == DialogResult.None || DialogResult == DialogResult.Cancel && !m_cancelProcessed)
				await CancelAsync();
			base.OnClosed(e);
		}

		Guid IHasId.Id
		{
			get
			{
				IHasId bo = BusinessObject as IHasId;
				if (bo != null) return bo.Id;
				// Guid.Empty is returned when there is no object or it does not implement IHasId.
				return Guid.Empty;
			}
		}

		#endregion OnClosed, Id

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				// components owns bindObject and ewiProvider, so disposing it releases both.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.bindObject = new BindingSource(this.components);
			this.ewiProvider = new ErrorWarningInformationProvider(this.components);
			((ISupportInitialize)(this.bindObject)).BeginInit();
			((ISupportInitialize)(this.ewiProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.CurrentItemChanged += new EventHandler(this.OnCurrentItemChanged);
			// 
			// ewiProvider
			// 
			this.ewiProvider.ContainerControl = this;
			this.ewiProvider.DataSource = this.bindObject;
			// 
			// FormBaseEdit
			// 
			this.AcceptButton = null;
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.ClientSize = new Size(624, 441);
			this.Name = "FormBaseEdit";
			this.Text = "FormBaseEdit";
			((ISupportInitialize)(this.bindObject)).EndInit();
			((ISupportInitialize)(this.ewiProvider)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
