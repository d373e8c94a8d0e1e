/*
 * Edits a list of pay-sheet option items, with a grid listing them and a panel below editing the
 * current one, both driven by the single BindingSource bindList. The constructor loads the unit
 * choices, binds the edit controls, builds the grid columns and the context menu, then hands the
 * grid to SetGrid. Items arrive only through BindUI. Until an item is current the edit panel stays
 * disabled. Adding and deleting come from the toolbar buttons and from the grid's context menu,
 * which call the same handlers.
 */
using System;
using Csla;
using RalnoVel.TelriRex.Reports;
using Dravidor.Business;
using System.Windows.Forms;
using Dravidor.Windows;
using RalnoVel.TelriRex.WindowsUI.Properties;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class CtlMaterialListPaySheetOptionItemsEdit : UserControlBase
    {
        /// <summary>
        /// Lets the all-cells grid autosize in OnShown run once, on the first show only.
        /// </summary>
        private bool m_hasBeenShown = false;
        
        public CtlMaterialListPaySheetOptionItemsEdit()
        {
            InitializeComponent();

            cboUnit.SetDataSource(PaySheetUnitEnumExtensions.GetList());
            SetUpBindings();
            SetUpGridColumns();
            SetUpContextMenu();
            SetGrid(grid);
        }
        //-----------------------------------------------------------------
        private void SetUpBindings()
        {
            // In the designer nothing is bound and CurrentChanged is not hooked, so pnlEdit keeps
            // the disabled state set in InitializeComponent.
            if (IsDesignMode)
                return;

            txtNumber.Bind(bindList, MaterialListPaySheetOptionItem.NumberProperty);
            txtDescription.Bind(bindList, MaterialListPaySheetOptionItem.DescriptionProperty);
            txtKeyword.Bind(bindList, MaterialListPaySheetOptionItem.KeywordProperty);
            cboUnit.Bind(bindList, MaterialListPaySheetOptionItem.UnitProperty);
            chkLengthInRemark.Bind(bindList, MaterialListPaySheetOptionItem.IsLengthInRemarkProperty);
            // BindEnabled ties a control's Enabled to a flag on the current item. The remark
            // checkbox follows IsUnitMetre, the range checkbox follows IsUnitTonne, and both min
            // and max spinners follow HasKilogramsPerMetreRange, so turning the range off greys
            // them out together.
            chkLengthInRemark.BindEnabled(bindList, MaterialListPaySheetOptionItem.IsUnitMetreProperty);
            chkHasKilogramsPerMetreRange.Bind(bindList, MaterialListPaySheetOptionItem.HasKilogramsPerMetreRangeProperty);
            chkHasKilogramsPerMetreRange.BindEnabled(bindList, MaterialListPaySheetOptionItem.IsUnitTonneProperty);
            ctlMinKilogramsPerMetre.Bind(bindList, MaterialListPaySheetOptionItem.MinKilogramsPerMetreProperty);
            ctlMinKilogramsPerMetre.BindEnabled(bindList, MaterialListPaySheetOptionItem.HasKilogramsPerMetreRangeProperty);
            ctlMaxKilogramsPerMetre.Bind(bindList, MaterialListPaySheetOptionItem.MaxKilogramsPerMetreProperty);
            ctlMaxKilogramsPerMetre.BindEnabled(bindList, MaterialListPaySheetOptionItem.HasKilogramsPerMetreRangeProperty);
            txtDraftingCost.Bind(bindList, MaterialListPaySheetOptionItem.DraftingCostProperty);
            txtFabricationCost.Bind(bindList, MaterialListPaySheetOptionItem.FabricationCostProperty);

            bindList.CurrentChanged += OnBindListCurrentChanged;
        }
        //-----------------------------------------------------------------
        private void OnBindListCurrentChanged(object sender, EventArgs e)
        {
            // The panel is enabled only while an item is current, so an empty list leaves it off.
            pnlEdit.Enabled = bindList.Current != null;
        }
        //-----------------------------------------------------------------
        public override void OnShown()
        {
            base.OnShown();
            // OnShown may be called more than once. Later widths come only from the sizing call in
            // BindUI.
            if (!m_hasBeenShown)
            {
                grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCells(default(DataGridViewAutoSizeOption));
                m_hasBeenShown = true;
            }
        }
        //-----------------------------------------------------------------
        public void BindUI(MaterialListPaySheetOptionItems items)
        {
            // Call after construction to load the items. The grid and the edit panel then both
            // follow bindList's current item.
            bindList.BindUI(items, MaterialListPaySheetOptionItem.NumberProperty, grid, null);
            grid.SetAutoSizeModeNotSetAndWidthPlusMarginAllCellsIncreaseOnly();
        }
        //-----------------------------------------------------------------
        private void AddNew(object sender, EventArgs e)
        {
            // Mono's AddNew leaves the current item where it was and raises no CurrentChanged for a
            // list's first item (Windows' makes the new item current), so both are done here.
            bindList.SetPosition(bindList.AddNew());
            // The handler is called directly so pnlEdit is enabled even when no CurrentChanged is
            // raised. Focus then goes to Number, ready for the new item's first entry.
            OnBindListCurrentChanged(bindList, EventArgs.Empty);
            txtNumber.Focus();
        }
        //--------------------------------------------------------------------
        private void Delete(object sender, EventArgs e)
        {
            bindList.RemoveSelectedRows(grid, true);
        }
        //-----------------------------------------------------------------
        private void SetUpGridColumns()
        {
            // Column order here is the grid's display order. The blank fill column goes last so it
            // takes up the remaining width.
            grid.BeginInit();

            colNumber = grid.AddTextBoxColumn(MaterialListPaySheetOptionItem.NumberProperty);
            colDescription = grid.AddTextBoxColumn(MaterialListPaySheetOptionItem.DescriptionProperty);
            colKeyword = grid.AddTextBoxColumn(MaterialListPaySheetOptionItem.KeywordProperty);
            colUnitDisplay = grid.AddTextBoxColumn(MaterialListPaySheetOptionItem.UnitDisplayProperty);
            colIsLengthInRemark = grid.AddCheckBoxColumn(MaterialListPaySheetOptionItem.IsLengthInRemarkProperty);
            colMinKilogramsPerMetreDisplay = grid.AddTextBoxColumn(MaterialListPaySheetOptionItem.MinKilogramsPerMetreDisplayProperty);
            colMaxKilogramsPerMetreDisplay = grid.AddTextBoxColumn(MaterialListPaySheetOptionItem.MaxKilogramsPerMetreDisplayProperty);
            colDraftingCost = grid.AddTextBoxColumn(MaterialListPaySheetOptionItem.DraftingCostProperty);
            colFabricationCost = grid.AddTextBoxColumn(MaterialListPaySheetOptionItem.FabricationCostProperty);

            grid.AddBlankFillColumn();

            // Auto-generation is turned off before DataSource is set, so only the columns added
            // above appear and none are generated from the item's other properties.
            grid.AutoGenerateColumns = false;
            grid.DataSource = bindList;

            grid.EndInit();
        }
        //-----------------------------------------------------------------
        private void SetUpContextMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            ToolStripItemCollection items = menu.Items;
            // The menu entries run the same AddNew and Delete handlers as the toolbar buttons, so
            // both paths behave alike.
            items.Add(btnAddNew, toolTip, AddNew);
            items.Add(btnDelete, toolTip, Delete);

            grid.ContextMenuStrip = menu;
        }
        //-----------------------------------------------------------------
    }
}
