/*
 * Provides a search-option row for a date range: two CtlDateTimePicker controls hold the lower and
 * upper bounds, and a drop-down button's menu offers preset ranges. The constructor must run
 * InitializeComponent before SetUpDateRanges, because the menu is created there. Choosing a preset
 * writes its start and end into the two pickers, and the OnPropertyCheckedChangedTrue override
 * opens that menu after a short delay.
 */
using Csla.Core;
using Dravidor.Business;
using Dravidor.Windows;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class CtlSearchOptionDate : CtlSearchOptionBase
    {
        ContextMenuStrip menuDateRange;
        BtnDropDown btnDateRange;
        CtlDateTimePicker ctlDateMin;
        CtlDateTimePicker ctlDateMax;
        ToolTip toolTip;
        /// <summary>
        /// Created in InitializeComponent as the owner of the menu and the tooltip, so Dispose
        /// releases both through it.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        public CtlSearchOptionDate()
        {
            InitializeComponent();

            this.SetUpDateRanges();
        }

        public void BindUI(BindingSource bindingSource, IPropertyInfo searchProperty, IPropertyInfo minProperty, IPropertyInfo maxProperty, string displayName)
        {
            this.BindUI(bindingSource, searchProperty, displayName);
            // Unlike the Bool and Decimal rows, each picker receives searchProperty along with its
            // own bound value property.
            ctlDateMin.Bind(bindingSource, searchProperty, minProperty);
            ctlDateMax.Bind(bindingSource, searchProperty, maxProperty);
            btnDateRange.BindEnabled(bindingSource, searchProperty);
        }

        protected async override void OnPropertyCheckedChangedTrue()
        {
            // Waits 100 ms without blocking the UI thread before the menu is opened.
            await Task.Delay(100);
            btnDateRange.ShowDropDownMenu();
        }

        private void SetUpDateRanges()
        {
            SetUpDateRanges(menuDateRange, new EventHandler(SetDateRange));
        }

        /// <summary>
        /// Static and driven only by its parameters, it makes twelve DateRangeHelper.Add calls in
        /// current/previous pairs, each "-" entry becomes a ToolStripSeparator between pairs, and
        /// every preset shares the same click handler.
        /// </summary>
        private static void SetUpDateRanges(ContextMenuStrip menu, EventHandler onClick)
        {
            var menuItems = menu.Items;
            DateRangeHelper.Add(menuItems, DateRangeEnum.Today, onClick);
            DateRangeHelper.Add(menuItems, DateRangeEnum.Yesterday, onClick);
            menuItems.Add("-");
            DateRangeHelper.Add(menuItems, DateRangeEnum.ThisWeek, onClick);
            DateRangeHelper.Add(menuItems, DateRangeEnum.LastWeek, onClick);
            menuItems.Add("-");
            DateRangeHelper.Add(menuItems, DateRangeEnum.ThisMonth, onClick);
            DateRangeHelper.Add(menuItems, DateRangeEnum.LastMonth, onClick);
            menuItems.Add("-");
            DateRangeHelper.Add(menuItems, DateRangeEnum.ThisQuarter, onClick);
            DateRangeHelper.Add(menuItems, DateRangeEnum.LastQuarter, onClick);
            menuItems.Add("-");
            DateRangeHelper.Add(menuItems, DateRangeEnum.ThisYear, onClick);
            DateRangeHelper.Add(menuItems, DateRangeEnum.LastYear, onClick);
            menuItems.Add("-");
            DateRangeHelper.Add(menuItems, DateRangeEnum.ThisFinancialYear, onClick);
            DateRangeHelper.Add(menuItems, DateRangeEnum.LastFinancialYear, onClick);
        }

        private void SetDateRange(object sender, EventArgs e)
        {
            // A sender that is not a ToolStripMenuItem leaves both pickers unchanged.
            var item = sender as ToolStripMenuItem;
            if (item == null)
                return;

            var range = DateRangeHelper.GetDateRange(item);
            this.ctlDateMin.Value = range.Start;
            this.ctlDateMax.Value = range.End;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuDateRange = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnDateRange = new BtnDropDown();
            this.ctlDateMin = new CtlDateTimePicker();
            this.ctlDateMax = new CtlDateTimePicker();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // chkProperty
            // 
            this.chkProperty.FlatAppearance.BorderSize = 0;
            // 
            // menuDateReceived
            // 
            this.menuDateRange.Name = "menuDateReceived";
            this.menuDateRange.Size = new System.Drawing.Size(61, 4);
            // 
            // btnDateRange
            // 
            this.btnDateRange.DropDownMenu = this.menuDateRange;
            this.btnDateRange.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Calendar16;
            this.btnDateRange.IsLightweight = true;
            this.btnDateRange.Location = new System.Drawing.Point(676, 3);
            this.btnDateRange.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnDateRange.Name = "btnDateRange";
            this.btnDateRange.Size = new System.Drawing.Size(23, 23);
            this.btnDateRange.TabIndex = 3;
            // 
            // ctlDateMin
            // 
            this.ctlDateMin.Location = new System.Drawing.Point(200, 3);
            this.ctlDateMin.Name = "ctlDateMin";
            this.ctlDateMin.Size = new System.Drawing.Size(230, 23);
            this.ctlDateMin.TabIndex = 1;
            // 
            // ctlDateMax
            // 
            this.ctlDateMax.Location = new System.Drawing.Point(446, 3);
            this.ctlDateMax.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.ctlDateMax.Name = "ctlDateMax";
            this.ctlDateMax.Size = new System.Drawing.Size(230, 23);
            this.ctlDateMax.TabIndex = 2;
            // 
            // CtlSearchOptionDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDateRange);
            this.Controls.Add(this.ctlDateMin);
            this.Controls.Add(this.ctlDateMax);
            this.Name = "CtlSearchOptionDate";
            this.Size = new System.Drawing.Size(720, 29);
            this.Controls.SetChildIndex(this.chkProperty, 0);
            this.Controls.SetChildIndex(this.ctlDateMax, 0);
            this.Controls.SetChildIndex(this.ctlDateMin, 0);
            this.Controls.SetChildIndex(this.btnDateRange, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
