/*
 * Holds the cells of one generic row, one cell per column, with lookup by name that ignores case
 * by default. The list is built through the CSLA data portal, either with default values from
 * column definitions or from a DataRow, and once built it is closed to adding and removing. Its
 * parent is expected to be a GenericRow, and CopyFrom and ResetValues push values into the
 * existing cells.
 */
using System;
using System.Data;
using Csla;

namespace Dravidor.Business.Csla
{
	[Serializable]
    public class GenericCells : CoreBusinessListBase<GenericCells, GenericCell>
    {
        internal GenericRow GenericRow {get { return this.Parent as GenericRow; }}
        
        /// <summary>
        /// Linear scan that returns the first cell whose name matches. ignoreCase defaults to true,
        /// so Contains and GetGenericRowIdCell match names without regard to case.
        /// </summary>
        public GenericCell GetGenericCell(String columnName, Boolean ignoreCase = true)
        {
            foreach(var item in this)
            {
                if (String.Compare(item.ColumnName, columnName, ignoreCase) == 0)
                    return item;
            }
            
            return null;
        }

        public GenericCell GetGenericRowIdCell()
        {
            return this.GetGenericCell(GenericCell.GENERIC_ROW_ID);
        }

        public Boolean Contains(String columnName)
        {
            return this.GetGenericCell(columnName) != null;
        }
        
        /// <summary>
        /// Copies values by column name, skipping the row-id cell and AutoInteger cells so the
        /// target keeps its own identity and auto number. Cells with no same-named source cell keep
        /// their values.
        /// </summary>
        internal void CopyFrom(GenericCells copyFrom)
        {
            for(var i = 0; i < this.Count; i++)
            {
                var cell = this[i];
                var columnName = cell.ColumnName;
                if (GenericCell.GENERIC_ROW_ID == columnName)
                    continue;

                if (cell.DataType == GenericColumnDataType.AutoInteger)
                    continue;

                var copyFromCell = copyFrom.GetGenericCell(columnName);
                if (copyFromCell == null)
                    continue;

                cell.CopyFrom(copyFromCell);
            }
        }

        internal void ResetValues()
        {
			foreach(var cell in this)
			{
				cell.ResetValue();
			}
        }

        internal static GenericCells NewGenericCells(GenericColumns genericColumns)
        {
            return DataPortal.CreateChild<GenericCells>(genericColumns);
        }

        internal static GenericCells GetGenericCells(GenericColumns genericColumns, DataRow dataRow)
        {
            return DataPortal.FetchChild<GenericCells>(genericColumns, dataRow);
        }

        private void Child_Create(GenericColumns genericColumns)
        {
            base.Child_Create();

            // Change events are off while cells are added and come back on afterwards; clearing
            // AllowNew and AllowRemove fixes the set of cells.
            this.RaiseListChangedEvents = false;

            foreach(var genericColumn in genericColumns)
            {
                var item = GenericCell.NewGenericCell(genericColumn);
                this.Add(item);
            }

            this.AllowNew = false;
            this.AllowRemove = false;
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// A null row yields an empty list. Otherwise cells follow the table's column order, each
        /// fetched with the row's value, and a later column whose name matches an earlier one
        /// ignoring case is skipped. Each table column needs a definition under its exact name,
        /// since GenericCell's fetch reads it; GenericColumns.AddMissingColumns supplies these.
        /// </summary>
        private void Child_Fetch(GenericColumns genericColumns, DataRow dataRow)
        {
        	if (dataRow == null)
        		return;
        	
            this.RaiseListChangedEvents = false;

            foreach (DataColumn column in dataRow.Table.Columns)
            {
                var columnName = column.ColumnName;

                if (this.Contains(columnName))
                    continue;

                var value = dataRow[column];
                var genericColumn = genericColumns.GetGenericColumn(columnName);
                var item = GenericCell.GetGenericCell(genericColumn, value);
                this.Add(item);
            }

            // Every defined column that is absent from the table gets a cell with default values.
            foreach(var genericColumn in genericColumns)
            {
                var columnName = genericColumn.ColumnName;

                if (this.Contains(columnName))
                    continue;

                var item = GenericCell.NewGenericCell(genericColumn);
                this.Add(item);
            }

            this.AllowNew = false;
            this.AllowRemove = false;
            this.RaiseListChangedEvents = true;
        }
    }
}
