using Csla;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;


namespace Dravidor.Business.Csla
{
    /// <summary>
    /// Copies the public readable properties and fields of an object, a list, an IListSource or a
    /// DataView into DataTable columns. It returns each row paired with its source object.
    /// </summary>
    public class ObjectAdaptor
    {
        #region DataSet

        /// <summary>
        /// Create or update a new table based on the type.Name in an existing DataSet.
        /// </summary>
        /// <param name="dataSet">The DataSet to update</param>
        /// <param name="source">An object to get properties of to add as columns</param>
        /// <returns>An DataRowValueItems that contains the DataRow for each item in source, and the value of the source item for that row</returns>
        public DataRowValueItems Fill(DataSet dataSet, object source)
        {
            // This uses the runtime type name. For a list it is the list type's name, not the item
            // type's.
            string sourceName = source.GetType().Name;
            return Fill(dataSet, sourceName, source);
        }

        /// <summary>
        /// Create or update a new table (with a table name) in an existing DataSet.
        /// </summary>
        /// <param name="dataSet">The DataSet to update</param>
        /// <param name="tableName">The table name to use</param>
        /// <param name="source">An object to get properties of to add as columns</param>
        /// <returns>An DataRowValueItems that contains the DataRow for each item in source, and the value of the source item for that row</returns>
        public DataRowValueItems Fill(DataSet dataSet, string tableName, object source)
        {
            DataTable table = dataSet.Tables[tableName];
            // Here newTable is true when the DataSet already holds the table. In that case rows
            // are appended to it.
            bool newTable = (table != null);

            if (!newTable)
                table = new DataTable(tableName);

            DataRowValueItems dataRowValueItems = Fill(table, source);

            // A created table is added only after filling, so it joins the DataSet with its
            // columns and rows in place.
            if (!newTable)
                dataSet.Tables.Add(table);

            return dataRowValueItems;
        }


        #endregion


        #region DataTable

        /// <summary>
        /// Update an existing DataTable
        /// </summary>
        /// <param name="dataTable">The DataTable to update</param>
        /// <param name="source">A List of objects to get properties of to add as columns</param>
        /// <returns>An DataRowValueItems that contains the DataRow for each item in source, and the value of the source item for that row</returns>
        public DataRowValueItems Fill(DataTable dataTable, object source)
        {
            // A null source is rejected, because types and values are read by reflection.
            if (source == null)
                throw new ArgumentException(global::Csla.Properties.Resources.NothingNotValid);

            List<string> columns = GetColumns(source);

            // If no columns are found, the table is left untouched and null is returned.
            if (columns.Count < 1)
                return null;

            foreach (string column in columns)
                if (!dataTable.Columns.Contains(column))
                    dataTable.Columns.Add(column);

            return CopyData(dataTable, GetIList(source), columns);
        }

        /// <summary>
        /// Returns the IList of objects based on the source (an IList itself or an object)
        /// </summary>
        /// <param name="source">A List of objects or an object</param>
        /// <returns>An IList of objects</returns>
        private IList GetIList(object source)
        {
            // An IListSource is checked first, then IList. Any other object becomes a one-item
            // list, giving a single row.
            IListSource ls = source as IListSource;
            if (ls != null)
                return ls.GetList();

            System.Collections.IList ilist = source as IList;
            if (ilist != null)
                return ilist;

            ArrayList list = new ArrayList();
            list.Add(source);
            return list;
        }

        /// <summary>
        /// Copy the object values in the IList of object to a DataTable
        /// </summary>
        /// <param name="dataTable">The destination of the copy</param>
        /// <param name="ds">The list of objects to get the values from</param>
        /// <param name="columns">The properties of the object to copy</param>
        /// <returns></returns>
        private DataRowValueItems CopyData(DataTable dataTable, IList ds, List<string> columns)
        {
            DataRowValueItems dataRowValueItems = new DataRowValueItems();
            // Suspends notifications, index upkeep and constraint checks while rows load.
            // EndLoadData restores them and may then throw on a constraint violation.
            dataTable.BeginLoadData();

            for (int i = 0; i < ds.Count; i++)
            {
                DataRow row = dataTable.NewRow();
                Object item = ds[i];

                foreach (string column in columns)
                {
                    try
                    {
                        row[column] = GetField(item, column);
                    }
                    catch (Exception ex)
                    {
                        // A failed read does not stop the fill. The exception message is stored in
                        // that cell instead. Because GetField wraps every failure, the text is the
                        // wrapper's message plus the column name.
                        row[column] = ex.Message;
                    }
                }
                dataTable.Rows.Add(row);
                // Keeps the row-to-object pairing so callers can map a row back to its source
                // item.
                dataRowValueItems.AddNew(row, item);
            }
            dataTable.EndLoadData();
            return dataRowValueItems;
        }

        /// <summary>
        /// Get a list or properties from an object
        /// </summary>
        /// <param name="source"></param>
        /// <returns>A list or properties from an object or only the first object in a list</returns>
        private List<string> GetColumns(object source)
        {
            List<string> columns;

            // Get our object out of any DataSource or Object source
            object obj;

            IListSource ls = source as IListSource;

            if (ls != null)
                obj = ls.GetList();
            else
                obj = source;


            DataView dv = obj as DataView;
            if (dv != null)
                columns = ScanDataView(dv);
            else
            {
                IEnumerable enumerable = obj as IEnumerable;

                // See if we are looking at an IList and get the enumerated type of IList[0]
                if (enumerable != null)
                {
                    // For enumerables the columns come from the list's item type, not the runtime
                    // type of any element. Extra members on derived elements are not copied.
                    Type itemType = Utilities.GetChildItemType(obj.GetType());

                    columns = ScanObject(itemType);
                }
                else
                    columns = ScanObject(obj.GetType());
            }

            return columns;
        }


        /// <summary>
        /// Get a list or properties of the DataView type
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private List<string> ScanDataView(DataView ds)
        {
            List<string> columns = new List<string>();

            for (int i = 0; i < ds.Table.Columns.Count; i++)
                columns.Add(ds.Table.Columns[i].ColumnName);

            return columns;
        }

        /// <summary>
        /// Get a list or properties of the object type
        /// </summary>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        private List<string> ScanObject(Type sourceType)
        {
            List<string> columns = new List<string>();

            if (sourceType != null)
            {
                System.Reflection.PropertyInfo[] properties = sourceType.GetProperties();

                if (properties.Length >= 0)
                {
                    for (int i = 0; i < properties.Length; i++)
                    {
                        // Write-only properties are skipped, because GetField could not read them.
                        if (properties[i].CanRead)
                            columns.Add(properties[i].Name);
                    }
                }

                // fields too!
                System.Reflection.FieldInfo[] fields = sourceType.GetFields();

                if (fields.Length >= 0)
                {
                    for (int i = 0; i < fields.Length; i++)
                        columns.Add(fields[i].Name);
                }
            }

            return columns;
        }

        /// <summary>
        /// Get the value of a property from an object
        /// </summary>
        /// <param name="obj">The object to get the property fromI</param>
        /// <param name="fieldName">The property to get</param>
        /// <returns>the Value of the property from the object</returns>
        private static object GetField(object obj, string fieldName)
        {
            object output;

            // Query dataviewrow for column value
            DataRowView dataRowObject = obj as DataRowView;
            // DataRowView items are read by column name, which matches columns taken from a
            // DataView.
            if (dataRowObject != null)
                output = dataRowObject[fieldName];


            // A primitive value type can just be returned - 
            // There is nothing to get from it and string is immutable type
            else if (obj is ValueType && obj.GetType().IsPrimitive)
            {
                // A primitive or a string has no members to read, so the item itself becomes the
                // value of every column.
                output = obj;
            }

            else if (obj is String)
            {
                output = obj;
            }
            // Obtain from regular CLR object
            else
            {
                try
                {
                    // Reflect instance type
                    Type type = obj.GetType();

                    // Query Property that corresponds with fieldName criteria
                    System.Reflection.PropertyInfo prop = type.GetProperty(fieldName);
                    // A readable property wins over a field of the same name. A field is only
                    // tried when no readable property exists.
                    if (prop == null || !prop.CanRead)
                    {
                        // Query field that corresponds with fieldName criteria
                        System.Reflection.FieldInfo field = type.GetField(fieldName);
                        if (field == null)
                        {
                            throw new DataException(global::Csla.Properties.Resources.NoSuchValueExistsException + " " + fieldName);
                        }
                        output = field.GetValue(obj);
                    }
                    else
                    {
                        output = prop.GetValue(obj, null);
                    }
                }
                catch (Exception ex)
                {
                    // Every failure, including the missing-member DataException above, is
                    // rewrapped here with the inner exception kept.
                    throw new DataException(global::Csla.Properties.Resources.ErrorReadingValueException + " " + fieldName, ex);
                }
            }
            // Return
            return output;
        }

        #endregion

    }

    /// <summary>
    /// Pairs a filled DataRow with the source object its values came from.
    /// </summary>
    public class DataRowValueItem
    {
        public DataRow DataRow { get; private set; }
        public object Value { get; private set; }
        public DataRowValueItem(DataRow dataRow, object value)
        {
            DataRow = dataRow;
            Value = value;
        }
    }
}
