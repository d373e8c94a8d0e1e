using System;
using System.Data;
using Csla;

namespace Dravidor.Business.Csla
{
    /// <summary>
    /// A table of generic rows edited as one object (FormGenericTableEdit): its columns come from
    /// the column definitions plus any further columns of the DataTable, its rows from the
    /// DataTable's rows.
    /// </summary>
    [Serializable]
    public class GenericTable : CoreBusinessBase<GenericTable>
    {
        public static readonly PropertyInfo<GenericColumns> GenericColumnsProperty = RegisterProperty<GenericColumns>(p => p.GenericColumns);
        public GenericColumns GenericColumns
        {
            get { return GetProperty(GenericColumnsProperty); }
        }

        public static readonly PropertyInfo<GenericRows> RowsProperty = RegisterProperty<GenericRows>(p => p.Rows, StringsSbc.GenericRows, RelationshipTypes.Child);
        public GenericRows Rows
        {
            get { return GetProperty(RowsProperty); }
        }

        /// <summary>
        /// The numbered property of the auto-integer cell, taken from the first row (or a row made
        /// from the columns when there is none); null without an auto-integer column.
        /// </summary>
        public PropertyInfo<object> GetGenericRowAutoIntegerProperty()
        {
            var row = Rows.Count > 0 ? Rows[0] : GenericRow.NewGenericRow(GenericColumns);
            return row.GetAutoIntegerProperty();
        }

        public static GenericTable GetGenericTable(GenericColumns genericColumns, DataTable dataTable)
        {
            return DataPortal.Fetch<GenericTable>(new Criteria(genericColumns, dataTable));
        }

        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public GenericColumns GenericColumns { get; private set; }
            public DataTable DataTable { get; private set; }

            public Criteria(GenericColumns genericColumns, DataTable dataTable)
            {
                GenericColumns = genericColumns;
                DataTable = dataTable;
            }
        }

        [RunLocal]
        private void DataPortal_Fetch(Criteria criteria)
        {
            criteria.GenericColumns.AddMissingColumns(criteria.DataTable);
            LoadProperty(GenericColumnsProperty, criteria.GenericColumns);
            LoadProperty(RowsProperty, GenericRows.GetGenericRows(criteria.GenericColumns, criteria.DataTable));
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsSbc.GenericTable; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsSbc.GenericTables; }
        }
    }
}
