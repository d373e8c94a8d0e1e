/*
 * Defines the columns of a generic table. GenericColumn carries a name, a display name, a data
 * type and an optional drop-down source, and GenericColumns keeps these definitions in a list
 * together with a name dictionary. Definitions come from a CSV file with one row per column, from
 * DataTable columns that are not yet known, or from the built-in Guid row-id column inserted at
 * the front. GenericCells and GenericCell read these definitions to build and type each cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Dravidor.Data;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public class GenericColumn
    {
        public String ColumnName {get; internal set;}
        public String DisplayName {get; internal set;}
        public GenericColumnDataType DataType {get; internal set;}
        public IList DataSource {get; internal set;}

        /// <summary>
        /// Only the exact, case-sensitive strings "AutoInteger" and "DropDownList" are recognized;
        /// any other text, including other type names such as "Date" or "Integer", makes the column
        /// Text.
        /// </summary>
        internal void TryLoadDataType(String dataType)
        {
            switch(dataType)
            {
            	case "AutoInteger":
                    DataType = GenericColumnDataType.AutoInteger;
                    break;
                
            	case "DropDownList":
                    DataType = GenericColumnDataType.DropDownList;
                    break;
                    
                default:
                    DataType = GenericColumnDataType.Text;
                    break;
            }
        }
    }

	[Serializable]
    public class GenericColumns : List<GenericColumn>
    {
        public String FilePath {get; private set;}
        
        /// <summary>
        /// Name index used by GetGenericColumn and AddMissingColumns. Keys compare
        /// case-sensitively, and every addition to the list has to update it as well.
        /// </summary>
        private Dictionary<String, GenericColumn> m_dictionary = new Dictionary<String, GenericColumn>();
        
        /// <summary>
        /// Returns null for an unknown name.
        /// </summary>
        public GenericColumn GetGenericColumn(String columnName)
        {
        	 GenericColumn returnValue;
        	 m_dictionary.TryGetValue(columnName, out returnValue);
        	 return returnValue;
        }

        public GenericColumn GetAutoIntegerGenericColumn()
        {
        	foreach(var genericColumn in this)
        	{
                if (genericColumn.DataType == GenericColumnDataType.AutoInteger)
                	return genericColumn;
        	}
        	
        	return null;
        }

        /// <summary>
        /// Inserts the row-id column at index 0 unless a column with that name already exists, in
        /// which case the existing definition and its type are kept.
        /// </summary>
        private void AddGenericRowId()
        {
            var genericColumn = this.GetGenericColumn(GenericCell.GENERIC_ROW_ID);
            if (genericColumn != null)
                return;

			genericColumn = new GenericColumn();
            genericColumn.ColumnName = GenericCell.GENERIC_ROW_ID;
            genericColumn.DisplayName = GenericCell.GENERIC_ROW_ID;
            genericColumn.DataType = GenericColumnDataType.Guid;
            this.Insert(0, genericColumn);
            m_dictionary[genericColumn.ColumnName] = genericColumn;
        }
        
        /// <summary>
        /// Appends a Text column, whose display name equals its name, for each table column not yet
        /// in the dictionary, so every column of the table has a definition when cells are fetched.
        /// </summary>
        public void AddMissingColumns(DataTable dataTable)
        {
        	foreach(DataColumn column in dataTable.Columns)
            {
                var columnName = column.ColumnName;
                if (m_dictionary.ContainsKey(columnName))
                    continue;

                var genericColumn = new GenericColumn();
                genericColumn.ColumnName = columnName;
                genericColumn.DisplayName = columnName;
                genericColumn.DataType = GenericColumnDataType.Text;
                this.AddToListAndDictionary(genericColumn);
            }
        }
        
        private void AddToListAndDictionary(GenericColumn genericColumn)
        {
        	this.Add(genericColumn);
            m_dictionary[genericColumn.ColumnName] = genericColumn;
        }
        
		private const String COLUMN_NAME = "Column name";
		private const String DISPLAY_NAME = "Display name";
		private const String DATA_TYPE = "Data type";
		private const String DATA_SOURCE = "Data source";
        
        /// <summary>
        /// Starts with only the row-id column.
        /// </summary>
        public GenericColumns()
        {
			this.FilePath = String.Empty;
			AddGenericRowId();
        }
        
        /// <summary>
        /// If the file does not exist, Load returns early and the list stays empty, without the
        /// row-id column.
        /// </summary>
        public GenericColumns(String filePath, Dictionary<String, IList> dataSources = null)
        {
        	this.Load(filePath, dataSources);
        }

        private void Load(String filePath, Dictionary<String, IList> dataSources)
        {
            FilePath = filePath;
        	if (File.Exists(FilePath) == false)
        		return;
        	
            // The CSV must have "Column name", "Display name" and "Data type" headers, plus "Data
            // source" when dataSources is given. A repeated column name adds a second list entry,
            // while the dictionary keeps the later one.
            var lines = File.ReadAllLines(FilePath);
            var reader = new CsvReader(lines);
            var dataTable = reader.RunWorker();
            
            foreach(DataRow row in dataTable.Rows)
            {
                var genericColumn = new GenericColumn();
                genericColumn.ColumnName = row[COLUMN_NAME].ToString();
                genericColumn.DisplayName = row[DISPLAY_NAME].ToString();
                
				var dataType = row[DATA_TYPE].ToString();
                genericColumn.TryLoadDataType(dataType);
                
                if (dataSources != null)
                {
                	// A key that is not in dataSources leaves DataSource null.
                	var dataSourceKey = row[DATA_SOURCE].ToString();
                	if (dataSources.ContainsKey(dataSourceKey))
                		genericColumn.DataSource = dataSources[dataSourceKey];
                }

                this.Add(genericColumn);
                m_dictionary[genericColumn.ColumnName] = genericColumn;
            }
            
			// Added after the file's columns are read, but inserted at the front of the list.
			AddGenericRowId();
        }
    }
}
