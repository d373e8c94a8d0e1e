/*
 * Edits a reorderable list of phone numbers. A grid and the detail fields share one binding
 * source, so the row selected in the grid is the one the combo and text boxes edit.
 * BindUISortOrderList must be called to attach the list. It also starts loading description
 * suggestions in the background. The add, delete and move buttons act on the current item, and the
 * current-changed handler enables the editors and buttons from the row count. A move reorders the
 * sort-order list, re-sorts the bound view and makes the moved item current again.
 */
using RalnoVel.TelriRex.Business;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI.Controls
{
    public partial class CtlPhoneNumbers : UserControlBase
    {
        public CtlPhoneNumbers()
        {
            InitializeComponent();
            gridPhoneNumbers.Id = "PhoneNumbers";
            SetGrid(gridPhoneNumbers);
        }

        public ISortOrderList ISortOrderList { get; set; }
        public ISortable Sorted { get; set; }

        bool m_deletingPhoneNumber;

        public SortableBindingList<C> BindUISortOrderList<T, C>(SortOrderListBase<T, C> sortOrderList)
           where T : SortOrderListBase<T, C>
           where C : SortOrderBusinessBase<C>
        {
            // The task is discarded, so the suggestions arrive later; any failure is caught and
            // dumped inside the method instead of surfacing here.
            _ = TryLoadPhoneNumberDescriptionsAsync();
            SortableBindingList<C> sorted = bindPhoneNumbers.BindUISortOrderList(sortOrderList);
            // ISortOrderList and Sorted stay null until this runs, and the move handlers call
            // both.
            ISortOrderList = sortOrderList;
            Sorted = sorted;
            return sorted;
        }

        private async Task TryLoadPhoneNumberDescriptionsAsync()
        {
            try
            {
                var phoneNumberDescriptions = await CommonStrings.GetValuesAsync(CommonStringType.PhoneNumberType);
                cboPhoneNumberDescription.SuspendBindingsAndSetDataSource(phoneNumberDescriptions);
            }
            catch (Exception ex)
            {
                ex.Dump();
            }
        }

        private void NewPhoneNumber(object sender, EventArgs e)
        {
            // Mono's AddNew leaves the current row where it was (Windows' makes the new one current)
            // and raises no CurrentChanged for a first row, so both are done here.
            bindPhoneNumbers.SetPosition(bindPhoneNumbers.AddNew());
            OnBindPhoneNumbersCurrentChanged(bindPhoneNumbers, EventArgs.Empty);
            cboPhoneNumberDescription.Focus();
        }

        private void DeletePhoneNumber(object sender, EventArgs e)
        {
            if (bindPhoneNumbers.Count == 0)
                return;
            try
            {
                // This flag keeps the CurrentChanged raised during removal from setting delete
                // enablement. The finally block sets it once from the final count: removing the
                // only row leaves a count of 0 and disables delete.
                m_deletingPhoneNumber = true;
                bindPhoneNumbers.RemoveCurrent();
            }
            finally
            {
                m_deletingPhoneNumber = false;
                btnDeletePhoneNumber.Enabled = bindPhoneNumbers.Count > 0;
            }
        }

        #region Positioning

        private void OnBindPhoneNumbersCurrentChanged(object sender, EventArgs e)
        {
            bool hasCurrent = bindPhoneNumbers.Count > 0;
            cboPhoneNumberDescription.Enabled = hasCurrent;
            txtCountryCode.Enabled = hasCurrent;
            txtAreaCode.Enabled = hasCurrent;
            txtNumber.Enabled = hasCurrent;
            txtExtension.Enabled = hasCurrent;
            if (!m_deletingPhoneNumber)
                btnDeletePhoneNumber.Enabled = hasCurrent;

            // Moving needs at least two rows, so with a single current row both move buttons stay
            // disabled.
            bool canMove = bindPhoneNumbers.Count > 1;
            btnMoveUp.Enabled = canMove;
            btnMoveDown.Enabled = canMove;
        }

        ISortOrder Current
        {
            // This is null when there is no current row or the row is not ISortOrder, and the move
            // handlers then return early.
            get => bindPhoneNumbers.Current as ISortOrder;
        }

        private void MoveUp(object sender, EventArgs e)
        {
            var current = Current;
            if (current is null)
                return;

            ISortOrderList.MoveUp(current);
            SortAndReposition(current);
        }

        private void MoveDown(object sender, EventArgs e)
        {
            var current = Current;
            if (current is null)
                return;

            ISortOrderList.MoveDown(current);
            SortAndReposition(current);
        }

        private void SortAndReposition(ISortOrder current)
        {
            // The view is re-sorted so it shows the new order, then the moved item is selected by
            // reference so it stays current.
            Sorted.RefreshSort();
            bindPhoneNumbers.SetPosition(current);
        }

        #endregion Positioning
    }
}
