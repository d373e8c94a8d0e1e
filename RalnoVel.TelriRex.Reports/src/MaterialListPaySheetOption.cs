/*
 * A CSLA business object whose item list is loaded from a CSV file and saved back to it. Fetch
 * copies the file to a sanitised temporary file, parses it into a DataTable, upper-cases the
 * headers and finds each column by its item property name, turning every row into a DTO for the
 * child list. Insert and update both rewrite the whole CSV from Items and then pass Items on to
 * the child data portal. Items is created empty the first time it is read if nothing has been
 * loaded.
 */
using Csla;
using Csla.Core;
using Csla.Data;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace RalnoVel.TelriRex.Reports
{
    [Serializable()]
    public class MaterialListPaySheetOption  : BusinessBaseMgd<MaterialListPaySheetOption>
    {
        #region Properties

        /// <summary>
        /// The CSV path that Fetch reads from and that Insert and Update overwrite.
        /// </summary>
        public static readonly PropertyInfo<String> FileNameProperty = RegisterProperty<String>(p => p.FileName, StringsBiz.FileName);
        public String FileName
        {
            get { return GetProperty(FileNameProperty); }
            set { SetProperty(FileNameProperty, value); }
        }

        public static readonly PropertyInfo<MaterialListPaySheetOptionItems> ItemsProperty = RegisterProperty<MaterialListPaySheetOptionItems>(p => p.Items, StringsBiz.Items, RelationshipTypes.LazyLoad);
        public MaterialListPaySheetOptionItems Items
        {
            // The first read with nothing loaded creates an empty list, so Items is never null to
            // callers.
            get { return LazyGetProperty(ItemsProperty, MaterialListPaySheetOptionItems.NewMaterialListPaySheetOptionItems); }
            private set { LoadProperty(ItemsProperty, value); }
        }

        #endregion Properties

        #region Factory Methods

        public static MaterialListPaySheetOption NewMaterialListPaySheetOption()
        {
            return DataPortal.Create<MaterialListPaySheetOption>();
        }

        /// <summary>
        /// Copies only the item list from copyFrom. The file name is not taken from it.
        /// </summary>
        public static MaterialListPaySheetOption NewMaterialListPaySheetOption(MaterialListPaySheetOption copyFrom)
        {
            return DataPortal.Create<MaterialListPaySheetOption>(copyFrom);
        }

        public static MaterialListPaySheetOption GetMaterialListPaySheetOption(String fileName)
        {
            return DataPortal.Fetch<MaterialListPaySheetOption>(fileName);
        }

        protected override void DataPortal_Create()
        {
            // BypassPropertyChecks sets the value without running CSLA authorization and business
            // rules.
            using (BypassPropertyChecks)
            {
                FileName = String.Empty;
            }

            base.DataPortal_Create();
        }

        private void DataPortal_Create(MaterialListPaySheetOption copyFrom)
        {
            base.DataPortal_Create();

            Items.CopyFrom(copyFrom.Items);
        }

        private void DataPortal_Fetch(String fileName)
        {
            using (BypassPropertyChecks)
            {
                FileName = fileName;
            }

            // File.ReadAllLines splits on every newline, so the parser only reads the sanitised
            // temporary copy, never the original file.
            var tempFile = CsvReader.CopyToTempFileAndSanitiseCellsWithNewLineCharacters(fileName);
            var lines = File.ReadAllLines(tempFile);
            var reader = new CsvReader(lines);
            var dataTable = reader.RunWorker();
            // Upper-casing the headers lets GetColumn match names written in any case, and the
            // column order in the file does not matter.
            SetColumnNamesToUpper(dataTable);
            // IsLengthInRemark, DraftingCost and FabricationCost are optional: their helpers
            // return false or 0.0 when the column is absent. The other columns are indexed
            // directly.
            var columnNumber = GetColumn(dataTable, MaterialListPaySheetOptionItem.NumberProperty.Name);
            var columnDescription = GetColumn(dataTable, MaterialListPaySheetOptionItem.DescriptionProperty.Name);
            var columnKeyword = GetColumn(dataTable, MaterialListPaySheetOptionItem.KeywordProperty.Name);
            var columnUnit = GetColumn(dataTable, MaterialListPaySheetOptionItem.UnitProperty.Name);
            var columnIsLengthInRemark = GetColumn(dataTable, MaterialListPaySheetOptionItem.IsLengthInRemarkProperty.Name);
            var columnMinKilogramsPerMetre = GetColumn(dataTable, MaterialListPaySheetOptionItem.MinKilogramsPerMetreProperty.Name);
            var columnMaxKilogramsPerMetre = GetColumn(dataTable, MaterialListPaySheetOptionItem.MaxKilogramsPerMetreProperty.Name);
            var columnDraftingCost = GetColumn(dataTable, MaterialListPaySheetOptionItem.DraftingCostProperty.Name);
            var columnFabricationCost = GetColumn(dataTable, MaterialListPaySheetOptionItem.FabricationCostProperty.Name);

            var dtos = new List<MaterialListPaySheetOptionItemDto>();
            for (var cellRow = 0; cellRow < dataTable.Rows.Count; cellRow++)
            {
                var row = dataTable.Rows[cellRow];
                var dto = new MaterialListPaySheetOptionItemDto();
                dto.Number = row[columnNumber].ToString();
                dto.Description = row[columnDescription].ToString();
                dto.Keyword = row[columnKeyword].ToString();
                // Turns the abbreviation back into a unit. This is the reverse of ToAbbreviation
                // in WriteToCsv.
                dto.Unit = row[columnUnit].ToString().FromAbbreviation();
                dto.IsLengthInRemark = GetBool(row, columnIsLengthInRemark);
                // An empty or non-integer cell gives null. For example, "12" gives 12, while "" or
                // "12.5" give null. The empty cells that WriteToCsv writes for a missing range
                // therefore read back as null.
                dto.MinKilogramsPerMetre = GetInteger(row[columnMinKilogramsPerMetre].ToString());
                dto.MaxKilogramsPerMetre = GetInteger(row[columnMaxKilogramsPerMetre].ToString());
                dto.DraftingCost = GetCost(row, columnDraftingCost);
                dto.FabricationCost = GetCost(row, columnFabricationCost);
                dtos.Add(dto);
            }

            // Replaces the list through the private setter, which loads it directly instead of
            // lazily.
            Items = MaterialListPaySheetOptionItems.GetMaterialListPaySheetOptionItems(dtos.ToArray());

            try
            {
                // A failure to delete the temporary file is only dumped, so the fetch still
                // succeeds.
                File.Delete(tempFile);
            }
            catch (Exception ex) 
            {
                ex.Dump();
            }
        }

        private Boolean GetBool(DataRow row, DataColumn column)
        {
            if (column == null) return false;
            var value = row[column].ToString();
            Boolean b;
            // TryParse accepts "true" or "false" in any case. Anything else, such as "1" or "yes",
            // is read as false.
            if (Boolean.TryParse(value, out b)) return b;
            return false;
        }

        private Double GetCost(DataRow row, DataColumn column)
        {
            if (column == null) return 0.0;
            var value = row[column].ToString();
            return GetDouble(value);
        }

        private Double GetDouble(String value)
        {
            Double d;
            // Parses using the current culture. Text that does not parse becomes 0.0, not an
            // error.
            if (Double.TryParse(value, out d)) return d;
            return 0.0;
        }

        private Int32? GetInteger(String value)
        {
            Int32 i;
            if (Int32.TryParse(value, out i)) return i;
            return null;
        }

        private void SetColumnNamesToUpper(DataTable dataTable)
        {
            foreach (DataColumn column in dataTable.Columns) column.ColumnName = column.ColumnName.ToUpper();
        }

        /// <summary>
        /// Tries each name in order and returns the first column found, or null if none matches.
        /// </summary>
        private DataColumn GetColumn(DataTable dataTable, params String[] names)
        {
            var columns = dataTable.Columns;
            foreach (var name in names)
            {
                var column = columns[name.ToUpper()];
                if (column != null) return column;
            }
            return null;
        }

        /// <summary>
        /// A new object is saved the same way as an existing one: the file is rewritten, then the
        /// children are updated.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            WriteToCsv();
            UpdateChildren();
        }

        protected override void DataPortal_Update()
        {
            WriteToCsv();
            UpdateChildren();
        }

        private void WriteToCsv()
        {
            // Deleting first means the written file holds only the current items.
            if (File.Exists(FileName)) File.Delete(FileName);
            using (var csvDataWriter = new CsvWriter(FileName))
            {
                // The header order must match the order in which each row's values are written
                // below. Fetch finds columns by name, but this order is what keeps each value
                // under its header.
                var columns = new[] { MaterialListPaySheetOptionItem.NumberProperty.Name, MaterialListPaySheetOptionItem.DescriptionProperty.Name, 
                    MaterialListPaySheetOptionItem.KeywordProperty.Name, MaterialListPaySheetOptionItem.UnitProperty.Name, 
                    MaterialListPaySheetOptionItem.IsLengthInRemarkProperty.Name , MaterialListPaySheetOptionItem.MinKilogramsPerMetreProperty.Name,
                    MaterialListPaySheetOptionItem.MaxKilogramsPerMetreProperty.Name, MaterialListPaySheetOptionItem.DraftingCostProperty.Name, 
                    MaterialListPaySheetOptionItem.FabricationCostProperty.Name };
                csvDataWriter.WriteColumnHeaders(columns);

                foreach (var item in Items)
                {
                    csvDataWriter.WriteDoubleQuoteValueDoubleQuoteComma(item.Number);
                    csvDataWriter.WriteDoubleQuoteValueDoubleQuoteComma(item.Description);
                    csvDataWriter.WriteDoubleQuoteValueDoubleQuoteComma(item.Keyword);
                    csvDataWriter.WriteDoubleQuoteValueDoubleQuoteComma(item.Unit.ToAbbreviation());
                    csvDataWriter.WriteDoubleQuoteValueDoubleQuoteComma(item.IsLengthInRemark);
                    // Without a range, two empty cells keep the later columns aligned. Every row
                    // ends with a comma after the fabrication cost.
                    if (item.HasKilogramsPerMetreRange)
                    {
                        csvDataWriter.Write(item.MinKilogramsPerMetre);
                        csvDataWriter.WriteComma();
                        csvDataWriter.Write(item.MaxKilogramsPerMetre);
                        csvDataWriter.WriteComma();
                    }
                    else
                    {
                        csvDataWriter.WriteComma();
                        csvDataWriter.WriteComma();
                    }
                    csvDataWriter.Write(item.DraftingCost);
                    csvDataWriter.WriteComma();
                    csvDataWriter.Write(item.FabricationCost);
                    csvDataWriter.WriteComma();
                    csvDataWriter.WriteLine();
                }
            }
        }

        private void UpdateChildren()
        {
            // Update children
            if (FieldManager.FieldExists(ItemsProperty)) DataPortal.UpdateChild(ReadProperty(ItemsProperty));
        }

        #endregion Factory Methods

        #region Friendly Names

        protected override String FriendlyNameSingular
        {
            get { return StringsCtr.MaterialListPaySheetOptions; }
        }

        /// <summary>
        /// Returns the same text as the singular name.
        /// </summary>
        protected override String FriendlyNamePlural
        {
            get { return StringsCtr.MaterialListPaySheetOptions; }
        }

        #endregion Friendly Names        
    }
}
