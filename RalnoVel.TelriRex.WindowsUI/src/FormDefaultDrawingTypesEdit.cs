using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Csla;
using Dravidor.Windows;


namespace RalnoVel.TelriRex.WindowsUI
{
	public partial class FormDefaultDrawingTypesEdit : WindowsUI.Base.FormDockBaseEditCollection
	{
		private DefaultDrawingTypes m_drawingTypes;

		public FormDefaultDrawingTypesEdit()
		{
			InitializeComponent();

			ctlDrawingTypesEdit.SetBindingSource(bindObject);

			bindBorderFileName.CurrentItemChanged += OnCurrentItemChanged;
			bindSitePlotSettings.CurrentItemChanged += OnCurrentItemChanged;
			// Mono raises CurrentItemChanged only while the list's CurrencyManager edits the current
			// row (Dravidor.Windows FollowCurrentItemChanges: again after each move, not after an EndEdit; Windows'
			// on every change of the current row), so OK follows their changes from here too.
			bindBorderFileName.ListChanged += OnCurrentItemChanged;
			bindSitePlotSettings.ListChanged += OnCurrentItemChanged;

		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Not awaited; TryLoadAsync reports its own exceptions, so none escape from the shown
			// event.
			_ = TryLoadAsync();
		}

		public override string HelpKeyword
		{
			get { return "drawing-types"; }
		}

		async Task TryLoadAsync()
		{
			BeforeLoading();

			try
			{
				// Cleared before fetching so this load does not reuse border data cached earlier.
				BorderList.InvalidateCache();
				m_drawingTypes = await DefaultDrawingTypes.GetDrawingTypesAsync();
				Collection = m_drawingTypes;

				await ctlDrawingTypesEdit.TryLoadAsync();

				BindUI();
			}
			catch (Exception ex)
			{
				FormMessage.ShowError(ex);
			}

			AfterLoading();
		}

		private BindingSource bindBorderFileName => ctlDrawingTypesEdit.bindBorderFileName;

		private BindingSource bindSitePlotSettings => ctlDrawingTypesEdit.bindSitePlotSettings;

		#region FormBaseEditCollection Members

		protected override void BindUI()
		{
			if (DesignMode) return;

			// We must have a current object, everything can be bound onto
			((BusinessBindingListBase<DefaultDrawingTypes, DrawingType>)m_drawingTypes).BeginEdit();

			ctlDrawingTypesEdit.BindUI<DefaultDrawingTypes>(m_drawingTypes);

			SetFormTextWithBusinessObject();
		}

		protected override async Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			BeforeRebindUI(saveObject);
			bool operationCompleted = false;

			// Disable events
			bindObject.RaiseListChangedEvents = false;
			bindBorderFileName.RaiseListChangedEvents = false;
			bindSitePlotSettings.RaiseListChangedEvents = false;

			try
			{
				// Child sources are unbound before bindObject, with events off, so they are
				// detached before the parent list is committed or reverted.
				bindBorderFileName.Unbind(saveObject);
				bindSitePlotSettings.Unbind(saveObject);
				bindObject.Unbind(saveObject);

				if (saveObject)
				{
					((BusinessBindingListBase<DefaultDrawingTypes, DrawingType>)m_drawingTypes).ApplyEdit();

					try
					{
						var saved = await ((BusinessBindingListBase<DefaultDrawingTypes, DrawingType>)m_drawingTypes).SaveAsync();
						// SaveAsync returns a new list instance, so both the field and Collection
						// must point to it; keeping the old reference would leave the form bound
						// to the pre-save copy.
						Collection = m_drawingTypes = saved;
						operationCompleted = true;
					}
					catch (Exception ex)
					{
						FormMessage.ShowError(ex);
					}
				}
				else
				{
					((BusinessBindingListBase<DefaultDrawingTypes, DrawingType>)m_drawingTypes).CancelEdit();
					operationCompleted = true;
				}
			}
			finally
			{
				// Enable events again
				if (rebind || !operationCompleted)  // must rebind the whole thing in case we were unable to save
					BindUI();

				bindObject.RaiseListChangedEvents = true;
				bindBorderFileName.RaiseListChangedEvents = true;
				bindSitePlotSettings.RaiseListChangedEvents = true;

				// Resets run only after list-changed events are re-enabled, otherwise the controls
				// would miss the reset notifications.
				if (rebind || !operationCompleted)
				{
					// The current object has changed - rebind all to it...
					bindObject.ResetBindings(false);
					bindBorderFileName.ResetBindings(false);
					bindSitePlotSettings.ResetBindings(false);
				}

				AfterRebindUI(saveObject, operationCompleted);
			}
			return operationCompleted;
		}

		#endregion

		public void RevalidateBorderFileName(string name)
		{
			// Null until a load succeeds.
			if (m_drawingTypes == null) return;
			foreach (var editor in m_drawingTypes)
			{
				string editorName = Border.ExtractName(editor.BorderFileName.FileName);
				// Matches the extracted name, ignoring case under the current culture.
				if (editorName.Equals(name, System.StringComparison.CurrentCultureIgnoreCase))
					editor.ValidateBorderFileName();
			}
		}

	}
}
