/*
 * Lets the user pick one of the available new document property types, narrowed by data type, and
 * edit its display name and text-list options. The public constructor builds the candidate list
 * from the given property types, then the protected one wires bindings and grid columns. OnLoad
 * counts candidates per data type to fill the radio-button labels, then wraps the list in a
 * filterable list bound to the grid and search box. Checking a data-type radio button re-filters
 * that list, and Selected reads the current row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Dravidor.Business;
using Dravidor.Windows.Base;

using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public partial class FormDocumentPropertyTypeAdd : FormBaseDialog
    {
        public DocumentPropertyTypeNews DocumentPropertyTypeNews { get; private set; }

        private FilterableBindingList<DocumentPropertyTypeNew> m_filterDataType = null;

        protected FormDocumentPropertyTypeAdd()
        {
            InitializeComponent();

            SetUpBindings();
            SetUpGridColumns();
        }

        public FormDocumentPropertyTypeAdd(DocumentPropertyTypes documentPropertyTypes) : this()
        {
            DocumentPropertyTypeNews = DocumentPropertyTypeNews.GetDocumentPropertyTypeNews(documentPropertyTypes);
        }

        private void SetUpBindings()
        {
            txtDisplayName.Bind(bindList, DocumentPropertyTypeNew.DisplayNameProperty);

            // The text-list options are enabled only while the current item's data type is text.
            // The two radio buttons bind to opposite flags, so together they show one drop-down
            // setting.
            lblTextValuesAllowed.BindEnabled(bindList, DocumentPropertyTypeNew.IsDataTypeTextProperty);
            ctlNewValues.BindEnabled(bindList, DocumentPropertyTypeNew.IsDataTypeTextProperty);
            ctlNewValues.Bind(bindList, DocumentPropertyTypeNew.IsNotDropDownListProperty);
            ctlIsDropDownList.Bind(bindList, DocumentPropertyTypeNew.IsDropDownListProperty);
            ctlIsDropDownList.BindEnabled(bindList, DocumentPropertyTypeNew.IsDataTypeTextProperty);
            lblListValues.BindEnabled(bindList, DocumentPropertyTypeNew.IsDataTypeTextProperty);
            txtListValues.Bind(bindList, DocumentPropertyTypeNew.ListValuesProperty);
            txtListValues.BindEnabled(bindList, DocumentPropertyTypeNew.IsDataTypeTextProperty);
            ctlListValues.BindEnabled(bindList, DocumentPropertyTypeNew.IsDataTypeTextProperty);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Every data type starts at zero so the increment below finds its key, and types with
            // no candidates still get a label and a disabled button.
            Dictionary<DataTypeEnum, int> numberPerDataType = new Dictionary<DataTypeEnum, int>()
            {
                { DataTypeEnum.Bool, 0 },
                { DataTypeEnum.Date, 0 },
                { DataTypeEnum.Decimal, 0 },
                { DataTypeEnum.Integer, 0 },
                { DataTypeEnum.MultilineText, 0 },
                { DataTypeEnum.Text, 0 },
                { DataTypeEnum.Url, 0 }
            };

            foreach (DocumentPropertyTypeNew documentPropertyTypeNew in DocumentPropertyTypeNews)
            {
                numberPerDataType[documentPropertyTypeNew.DataType]++;
            }

            SetNumberAvailable(ctlBool, lblBoolAvailable, numberPerDataType[DataTypeEnum.Bool]);
            SetNumberAvailable(ctlDate, lblDateAvailable, numberPerDataType[DataTypeEnum.Date]);
            SetNumberAvailable(ctlDecimal, lblDecimalAvailable, numberPerDataType[DataTypeEnum.Decimal]);
            SetNumberAvailable(ctlInteger, lblIntegerAvailable, numberPerDataType[DataTypeEnum.Integer]);
            SetNumberAvailable(ctlMultilineText, lblMultilineTextAvailable, numberPerDataType[DataTypeEnum.MultilineText]);
            SetNumberAvailable(ctlText, lblTextAvailable, numberPerDataType[DataTypeEnum.Text]);
            SetNumberAvailable(ctlUrl, lblUrlAvailable, numberPerDataType[DataTypeEnum.Url]);

            BindUI();
        }

        /// <summary>
        /// The label's designer text is a format template such as "({0} available)", so a value of
        /// 3 gives "(3 available)". The template is replaced by the result, so a second call on the
        /// same label finds no placeholder.
        /// </summary>
        private static void SetNumberAvailable(RadioButton ctl, Label lbl, int value)
        {
            lbl.Text = String.Format(lbl.Text, value);

            if (value == 0)
                ctl.Enabled = false;
        }

        private void BindUI()
        {
            if (DesignMode)
                return;

            // m_filterDataType stays null until this runs, so ApplyFilterDataType must not be
            // reached earlier. The designer sets ctlText.Checked before attaching the handler,
            // which keeps construction from firing it.
            m_filterDataType = new FilterableBindingList<DocumentPropertyTypeNew>(DocumentPropertyTypeNews);

            bindList.BindUI(m_filterDataType, DocumentPropertyTypeNew.DisplayNameProperty, grid, searchBox);

            // Shows only the candidates of the data type that is checked initially.
            ApplyFilterDataType();
        }

        public DocumentPropertyTypeNew Selected
        {
            get
            {
                // Null when the filtered list has no current row.
                return bindList.Current as DocumentPropertyTypeNew;
            }
        }

        private void OnDataTypeCheckedChanged(object sender, EventArgs e)
        {
            RadioButton ctl = sender as RadioButton;
            if (ctl == null)
                return;

            // Switching buttons raises CheckedChanged for both the old and the new button.
            // Skipping the unchecked one filters once per switch.
            if (!ctl.Checked)
                return;

            ApplyFilterDataType();
        }

        private DataTypeEnum DataType
        {
            get
            {
                // Checked in this order; Text is returned when none of the other six buttons is
                // checked.
                if (ctlBool.Checked) return DataTypeEnum.Bool;
                else if (ctlDate.Checked) return DataTypeEnum.Date;
                else if (ctlDecimal.Checked) return DataTypeEnum.Decimal;
                else if (ctlInteger.Checked) return DataTypeEnum.Integer;
                else if (ctlMultilineText.Checked) return DataTypeEnum.MultilineText;
                else if (ctlUrl.Checked) return DataTypeEnum.Url;

                return DataTypeEnum.Text;
            }
        }

        private void ApplyFilterDataType()
        {
            m_filterDataType.ApplyFilter(DocumentPropertyTypeNew.DataTypeProperty.Name, DataType);
        }

        private void SetUpGridColumns()
        {
            grid.BeginInit();

            colDisplayName = grid.AddTextBoxColumn(DocumentPropertyTypeNew.DisplayNameProperty);
            colDisplayName.SortMode = DataGridViewColumnSortMode.NotSortable;
            colDisplayName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            grid.AddBlankFillColumn();

            // Without this, the grid would create a column for every bound property instead of
            // only the display-name column and the blank filler.
            grid.AutoGenerateColumns = false;
            grid.DataSource = this.bindList;

            grid.EndInit();
        }
    }
}
