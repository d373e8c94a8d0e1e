/*
 * Represents one row of a column-defined table as a CSLA child business object whose values live
 * in a child GenericCells collection rather than in fixed fields. Because the number and kind of
 * cells vary, the row exposes fifty statically registered properties, Cell00 to Cell49, whose
 * names are parsed back into cell indices so data binding can reach cells by position. Id and
 * AutoInteger are not stored separately but read and written through the row-id cell and the first
 * AutoInteger cell, and SetNextAutoInteger asks the parent GenericRows for the current maximum.
 * Rows come into being through NewGenericRow or GetGenericRow, which route through the data portal
 * to Child_Create or Child_Fetch; those methods must load Cells before anything else touches the
 * row, since nearly every member reads Cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using Csla.Core;

namespace Dravidor.Business.Csla
{
    /// <summary>
    /// A row's identity, auto number and display text are all derived from its cells, so replacing
    /// or reordering Cells changes all three; Tag is the only value held outside the cells.
    /// </summary>
    [Serializable]
    public class GenericRow : CoreBusinessBase<GenericRow>, IHasId
    {
        # region Properties

        /// <summary>
        /// IdProperty is registered, but Id never uses managed property storage; its value lives in
        /// the row-id cell of Cells.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> IdProperty = RP<System.Guid>(p => p.Id, StringsBiz.Id);
        public System.Guid Id
        {
            // Returns Guid.Empty when there is no row-id cell or that cell is not Guid-typed, so
            // an empty Guid does not prove the row was never assigned an id.
            get
            {
                // The id cell is looked up on every access rather than cached.
                GenericCell cell = Cells.GetGenericRowIdCell();
                if ((cell != null) && (cell.DataType == GenericColumnDataType.Guid)) return cell.GuidValue;
                return System.Guid.Empty;
            }

            // Writes go only into a Guid-typed row-id cell; without one the assignment is silently
            // dropped, and this setter raises no change notification of its own.
            set
            {
                GenericCell cell = Cells.GetGenericRowIdCell();
                if ((cell != null) && (cell.DataType == GenericColumnDataType.Guid)) cell.GuidValue = value;
            }
        }

        /// <summary>
        /// Tag uses a private backing field with GetProperty/SetProperty, so it takes part in CSLA
        /// property handling while never being stored in a cell.
        /// </summary>
        public static readonly PropertyInfo<object> TagProperty = RP<object>(p => p.Tag, StringsBiz.Tag);
        private object m_tag;
        public object Tag
        {
            get
            {
                return GetProperty(TagProperty, m_tag);
            }

            set
            {
                SetProperty(TagProperty, ref m_tag, value);
            }
        }

        /// <summary>
        /// HasTag and DoesNotHaveTag read m_tag directly instead of going through GetProperty, and
        /// are always exact opposites of each other.
        /// </summary>
        public static readonly PropertyInfo<bool> HasTagProperty = RP<bool>(p => p.HasTag);
        public bool HasTag
        {
            get
            {
                return (m_tag != null);
            }
        }

        public static readonly PropertyInfo<bool> DoesNotHaveTagProperty = RP<bool>(p => p.DoesNotHaveTag);
        public bool DoesNotHaveTag
        {
            get
            {
                return (m_tag == null);
            }
        }

        /// <summary>
        /// Null when the row has no parent or its parent is not a GenericRows collection;
        /// SetNextAutoInteger depends on this to reach sibling rows.
        /// </summary>
        public GenericRows Rows
        {
            get
            {
                return Parent as GenericRows;
            }
        }

        /// <summary>
        /// Cached position of the first AutoInteger cell: null means not yet searched, -1 means
        /// searched and none found. NotUndoable keeps it out of CSLA undo snapshots, so undo never
        /// restores a stale index.
        /// </summary>
        [NotUndoable]
        private int? m_indexAutoIntegerCell = null;
        /// <summary>
        /// Returns the first cell whose DataType is AutoInteger, scanning Cells only on the first
        /// call and reusing the cached index afterwards; returns null when no such cell exists.
        /// </summary>
        public GenericCell GetAutoIntegerCell()
        {
            if (!m_indexAutoIntegerCell.HasValue)
            {
                // Storing -1 before the scan makes a failed search sticky, so rows without an
                // AutoInteger cell do not rescan on every call.
                m_indexAutoIntegerCell = -1;
                for (int i = 0; i < Cells.Count; i++)
                {
                    GenericCell cell = Cells[i];
                    if (cell.DataType == GenericColumnDataType.AutoInteger)
                    {
                        m_indexAutoIntegerCell = i;
                        break;
                    }
                }
            }

            // The bounds check means that if Cells now holds fewer entries than the cached index,
            // null is returned instead of an index error.
            if (m_indexAutoIntegerCell.HasValue && (m_indexAutoIntegerCell.Value >= 0) && (Cells.Count > m_indexAutoIntegerCell.Value)) return Cells[m_indexAutoIntegerCell.Value];
            else return null;
        }

        /// <summary>
        /// Shows the AutoInteger cell's display value, falling back to the first cell; only a row
        /// with no cells uses the base string. For example, cells [Name, AutoInteger=5] display as
        /// the AutoInteger cell's display value for 5.
        /// </summary>
        public override string ToString()
        {
            if (Cells.Count > 0)
            {
                GenericCell cell = GetAutoIntegerCell();
                if (cell == null) cell = Cells[0];
                return cell.GetDisplayValue().ToString();
            }
            else return base.ToString();
        }

        /// <summary>
        /// Note that this setter automatically fires a property change event for the corresponding
        /// cell.
        /// </summary>
        public long AutoInteger
        {
            // Returns 0 when the row has no AutoInteger cell, which cannot be told apart from a
            // cell holding 0.
            get
            {
                GenericCell cell = GetAutoIntegerCell();
                if (cell == null) return 0;
                else return cell.IntegerValue;
            }

            // The assignment is ignored when there is no AutoInteger cell.
            set
            {
                GenericCell cell = GetAutoIntegerCell();
                if (cell == null) return;

                cell.IntegerValue = value;

                // The cell's position selects the numbered property to notify; e.g. an AutoInteger
                // cell at index 3 raises a change for Cell03Property so bound views refresh.
                int iCell = Cells.IndexOf(cell);

                // GetNumberedProperties returns entries in cell order, so properties[iCell] is the
                // property for cell iCell; cells at index 50 or beyond have no entry and get no
                // notification.
                var properties = GetNumberedProperties();
                if (iCell < properties.Length) OnPropertyChanged(properties[iCell].PropertyInfo);
            }
        }

        /// <summary>
        /// Assigns the parent collection's largest auto integer plus one, e.g. a maximum of 7 gives
        /// 8. Nothing happens when the row has no AutoInteger cell or no GenericRows parent, and
        /// unlike the AutoInteger setter this raises no numbered-property change itself.
        /// </summary>
        public void SetNextAutoInteger()
        {
            GenericCell cell = GetAutoIntegerCell();
            if (cell == null) return;

            GenericRows rows = this.Rows;
            if (rows == null) return;

            long maxAutoInteger = rows.GetMaxAutoInteger();
            cell.IntegerValue = maxAutoInteger + 1;
        }

        /// <summary>
        /// Only cell contents are copied through GenericCells.CopyFrom; Tag and the cached
        /// AutoInteger index are left as they were.
        /// </summary>
        public void CopyFrom(GenericRow copyFrom)
        {
            Cells.CopyFrom(copyFrom.Cells);
        }

        /// <summary>
        /// Null and objects that are not GenericRow compare unequal; everything else goes to the
        /// typed overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            GenericRow other = obj as GenericRow;
            if (other == null) return false;

            return Equals(other);
        }

        /// <summary>
        /// Rows are equal when the == check succeeds or when they have the same number of cells and
        /// each pair at the same position is equal by GenericCell.Equals; Tag is ignored, and cell
        /// order matters.
        /// </summary>
        public bool Equals(GenericRow other)
        {
            if (this == other) return true;

            GenericCells thisCells = this.Cells;
            GenericCells otherCells = other.Cells;
            if (thisCells.Count != otherCells.Count) return false;
            for (int i = 0; i < thisCells.Count; i++)
            {
                GenericCell thisCell = thisCells[i];
                GenericCell otherCell = otherCells[i];
                if (!thisCell.Equals(otherCell)) return false;
            }

            return true;
        }

        /// <summary>
        /// Uses only the cell count, so rows that are equal by cell values share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // This stays consistent with Equals because equal rows must have equal cell counts; a
            // row whose Cells is null hashes to 0.
            GenericCells cells = this.Cells;
            int hashCode = (cells == null) ? 0 : cells.Count;

            return hashCode;
        }

        /*
        The purpose of this and the following stuff is to create bindable cell properties
        that are not statically declared.
        */
        public static readonly PropertyInfo<GenericCells> CellsProperty = RegisterProperty<GenericCells>(p => p.Cells, StringsBiz.Cells, RelationshipTypes.Child);
        /// <summary>
        /// A CSLA child property with no setter; it is filled only by LoadProperty in Child_Create
        /// or Child_Fetch, and most members fail if read before that.
        /// </summary>
        public GenericCells Cells
        {
            get
            {
                return GetProperty(CellsProperty);
            }
        }

        /// <summary>
        /// Prefix that GetGenericCell strips from a property name to find its cell index, so every
        /// numbered property must be named this prefix followed by the index digits.
        /// </summary>
        const string CELL = "Cell";

        /// <summary>
        /// Each numbered property returns the display value of the cell at the index in its name,
        /// or null when the row has fewer cells; they are read-only, so binding cannot write
        /// through them.
        /// </summary>
        public static readonly PropertyInfo<object> Cell00Property = RegisterProperty<object>(p => p.Cell00);
        public object Cell00
        {
            get
            {
                return GetGenericCellDisplayValue(Cell00Property);
            }
        }

        public static readonly PropertyInfo<object> Cell01Property = RegisterProperty<object>(p => p.Cell01);
        public object Cell01
        {
            get
            {
                return GetGenericCellDisplayValue(Cell01Property);
            }
        }

        public static readonly PropertyInfo<object> Cell02Property = RegisterProperty<object>(p => p.Cell02);
        public object Cell02
        {
            get
            {
                return GetGenericCellDisplayValue(Cell02Property);
            }
        }

        public static readonly PropertyInfo<object> Cell03Property = RegisterProperty<object>(p => p.Cell03);
        public object Cell03
        {
            get
            {
                return GetGenericCellDisplayValue(Cell03Property);
            }
        }

        public static readonly PropertyInfo<object> Cell04Property = RegisterProperty<object>(p => p.Cell04);
        public object Cell04
        {
            get
            {
                return GetGenericCellDisplayValue(Cell04Property);
            }
        }

        public static readonly PropertyInfo<object> Cell05Property = RegisterProperty<object>(p => p.Cell05);
        public object Cell05
        {
            get
            {
                return GetGenericCellDisplayValue(Cell05Property);
            }
        }

        public static readonly PropertyInfo<object> Cell06Property = RegisterProperty<object>(p => p.Cell06);
        public object Cell06
        {
            get
            {
                return GetGenericCellDisplayValue(Cell06Property);
            }
        }

        public static readonly PropertyInfo<object> Cell07Property = RegisterProperty<object>(p => p.Cell07);
        public object Cell07
        {
            get
            {
                return GetGenericCellDisplayValue(Cell07Property);
            }
        }

        public static readonly PropertyInfo<object> Cell08Property = RegisterProperty<object>(p => p.Cell08);
        public object Cell08
        {
            get
            {
                return GetGenericCellDisplayValue(Cell08Property);
            }
        }

        public static readonly PropertyInfo<object> Cell09Property = RegisterProperty<object>(p => p.Cell09);
        public object Cell09
        {
            get
            {
                return GetGenericCellDisplayValue(Cell09Property);
            }
        }

        public static readonly PropertyInfo<object> Cell10Property = RegisterProperty<object>(p => p.Cell10);
        public object Cell10
        {
            get
            {
                return GetGenericCellDisplayValue(Cell10Property);
            }
        }

        public static readonly PropertyInfo<object> Cell11Property = RegisterProperty<object>(p => p.Cell11);
        public object Cell11
        {
            get
            {
                return GetGenericCellDisplayValue(Cell11Property);
            }
        }

        public static readonly PropertyInfo<object> Cell12Property = RegisterProperty<object>(p => p.Cell12);
        public object Cell12
        {
            get
            {
                return GetGenericCellDisplayValue(Cell12Property);
            }
        }

        public static readonly PropertyInfo<object> Cell13Property = RegisterProperty<object>(p => p.Cell13);
        public object Cell13
        {
            get
            {
                return GetGenericCellDisplayValue(Cell13Property);
            }
        }

        public static readonly PropertyInfo<object> Cell14Property = RegisterProperty<object>(p => p.Cell14);
        public object Cell14
        {
            get
            {
                return GetGenericCellDisplayValue(Cell14Property);
            }
        }

        public static readonly PropertyInfo<object> Cell15Property = RegisterProperty<object>(p => p.Cell15);
        public object Cell15
        {
            get
            {
                return GetGenericCellDisplayValue(Cell15Property);
            }
        }

        public static readonly PropertyInfo<object> Cell16Property = RegisterProperty<object>(p => p.Cell16);
        public object Cell16
        {
            get
            {
                return GetGenericCellDisplayValue(Cell16Property);
            }
        }

        public static readonly PropertyInfo<object> Cell17Property = RegisterProperty<object>(p => p.Cell17);
        public object Cell17
        {
            get
            {
                return GetGenericCellDisplayValue(Cell17Property);
            }
        }

        public static readonly PropertyInfo<object> Cell18Property = RegisterProperty<object>(p => p.Cell18);
        public object Cell18
        {
            get
            {
                return GetGenericCellDisplayValue(Cell18Property);
            }
        }

        public static readonly PropertyInfo<object> Cell19Property = RegisterProperty<object>(p => p.Cell19);
        public object Cell19
        {
            get
            {
                return GetGenericCellDisplayValue(Cell19Property);
            }
        }

        public static readonly PropertyInfo<object> Cell20Property = RegisterProperty<object>(p => p.Cell20);
        public object Cell20
        {
            get
            {
                return GetGenericCellDisplayValue(Cell20Property);
            }
        }

        public static readonly PropertyInfo<object> Cell21Property = RegisterProperty<object>(p => p.Cell21);
        public object Cell21
        {
            get
            {
                return GetGenericCellDisplayValue(Cell21Property);
            }
        }

        public static readonly PropertyInfo<object> Cell22Property = RegisterProperty<object>(p => p.Cell22);
        public object Cell22
        {
            get
            {
                return GetGenericCellDisplayValue(Cell22Property);
            }
        }

        public static readonly PropertyInfo<object> Cell23Property = RegisterProperty<object>(p => p.Cell23);
        public object Cell23
        {
            get
            {
                return GetGenericCellDisplayValue(Cell23Property);
            }
        }

        public static readonly PropertyInfo<object> Cell24Property = RegisterProperty<object>(p => p.Cell24);
        public object Cell24
        {
            get
            {
                return GetGenericCellDisplayValue(Cell24Property);
            }
        }

        public static readonly PropertyInfo<object> Cell25Property = RegisterProperty<object>(p => p.Cell25);
        public object Cell25
        {
            get
            {
                return GetGenericCellDisplayValue(Cell25Property);
            }
        }

        public static readonly PropertyInfo<object> Cell26Property = RegisterProperty<object>(p => p.Cell26);
        public object Cell26
        {
            get
            {
                return GetGenericCellDisplayValue(Cell26Property);
            }
        }

        public static readonly PropertyInfo<object> Cell27Property = RegisterProperty<object>(p => p.Cell27);
        public object Cell27
        {
            get
            {
                return GetGenericCellDisplayValue(Cell27Property);
            }
        }

        public static readonly PropertyInfo<object> Cell28Property = RegisterProperty<object>(p => p.Cell28);
        public object Cell28
        {
            get
            {
                return GetGenericCellDisplayValue(Cell28Property);
            }
        }

        public static readonly PropertyInfo<object> Cell29Property = RegisterProperty<object>(p => p.Cell29);
        public object Cell29
        {
            get
            {
                return GetGenericCellDisplayValue(Cell29Property);
            }
        }

        public static readonly PropertyInfo<object> Cell30Property = RegisterProperty<object>(p => p.Cell30);
        public object Cell30
        {
            get
            {
                return GetGenericCellDisplayValue(Cell30Property);
            }
        }

        public static readonly PropertyInfo<object> Cell31Property = RegisterProperty<object>(p => p.Cell31);
        public object Cell31
        {
            get
            {
                return GetGenericCellDisplayValue(Cell31Property);
            }
        }

        public static readonly PropertyInfo<object> Cell32Property = RegisterProperty<object>(p => p.Cell32);
        public object Cell32
        {
            get
            {
                return GetGenericCellDisplayValue(Cell32Property);
            }
        }

        public static readonly PropertyInfo<object> Cell33Property = RegisterProperty<object>(p => p.Cell33);
        public object Cell33
        {
            get
            {
                return GetGenericCellDisplayValue(Cell33Property);
            }
        }

        public static readonly PropertyInfo<object> Cell34Property = RegisterProperty<object>(p => p.Cell34);
        public object Cell34
        {
            get
            {
                return GetGenericCellDisplayValue(Cell34Property);
            }
        }

        public static readonly PropertyInfo<object> Cell35Property = RegisterProperty<object>(p => p.Cell35);
        public object Cell35
        {
            get
            {
                return GetGenericCellDisplayValue(Cell35Property);
            }
        }

        public static readonly PropertyInfo<object> Cell36Property = RegisterProperty<object>(p => p.Cell36);
        public object Cell36
        {
            get
            {
                return GetGenericCellDisplayValue(Cell36Property);
            }
        }

        public static readonly PropertyInfo<object> Cell37Property = RegisterProperty<object>(p => p.Cell37);
        public object Cell37
        {
            get
            {
                return GetGenericCellDisplayValue(Cell37Property);
            }
        }

        public static readonly PropertyInfo<object> Cell38Property = RegisterProperty<object>(p => p.Cell38);
        public object Cell38
        {
            get
            {
                return GetGenericCellDisplayValue(Cell38Property);
            }
        }

        public static readonly PropertyInfo<object> Cell39Property = RegisterProperty<object>(p => p.Cell39);
        public object Cell39
        {
            get
            {
                return GetGenericCellDisplayValue(Cell39Property);
            }
        }

        public static readonly PropertyInfo<object> Cell40Property = RegisterProperty<object>(p => p.Cell40);
        public object Cell40
        {
            get
            {
                return GetGenericCellDisplayValue(Cell40Property);
            }
        }

        public static readonly PropertyInfo<object> Cell41Property = RegisterProperty<object>(p => p.Cell41);
        public object Cell41
        {
            get
            {
                return GetGenericCellDisplayValue(Cell41Property);
            }
        }

        public static readonly PropertyInfo<object> Cell42Property = RegisterProperty<object>(p => p.Cell42);
        public object Cell42
        {
            get
            {
                return GetGenericCellDisplayValue(Cell42Property);
            }
        }

        public static readonly PropertyInfo<object> Cell43Property = RegisterProperty<object>(p => p.Cell43);
        public object Cell43
        {
            get
            {
                return GetGenericCellDisplayValue(Cell43Property);
            }
        }

        public static readonly PropertyInfo<object> Cell44Property = RegisterProperty<object>(p => p.Cell44);
        public object Cell44
        {
            get
            {
                return GetGenericCellDisplayValue(Cell44Property);
            }
        }

        public static readonly PropertyInfo<object> Cell45Property = RegisterProperty<object>(p => p.Cell45);
        public object Cell45
        {
            get
            {
                return GetGenericCellDisplayValue(Cell45Property);
            }
        }

        public static readonly PropertyInfo<object> Cell46Property = RegisterProperty<object>(p => p.Cell46);
        public object Cell46
        {
            get
            {
                return GetGenericCellDisplayValue(Cell46Property);
            }
        }

        public static readonly PropertyInfo<object> Cell47Property = RegisterProperty<object>(p => p.Cell47);
        public object Cell47
        {
            get
            {
                return GetGenericCellDisplayValue(Cell47Property);
            }
        }

        public static readonly PropertyInfo<object> Cell48Property = RegisterProperty<object>(p => p.Cell48);
        public object Cell48
        {
            get
            {
                return GetGenericCellDisplayValue(Cell48Property);
            }
        }

        /// <summary>
        /// The last numbered property; cells at index 50 or beyond cannot be bound through these
        /// properties.
        /// </summary>
        public static readonly PropertyInfo<object> Cell49Property = RegisterProperty<object>(p => p.Cell49);
        public object Cell49
        {
            get
            {
                return GetGenericCellDisplayValue(Cell49Property);
            }
        }

        /// <summary>
        /// Maps a numbered property to its cell by parsing the digits after the prefix, e.g.
        /// "Cell07" gives index 7. Returns null for names without the prefix or for an index at or
        /// past the cell count, such as Cell12 on a row of 10 cells.
        /// </summary>
        private GenericCell GetGenericCell(IPropertyInfo propertyInfo)
        {
            string name = propertyInfo.Name;
            if (!name.StartsWith(CELL)) return null;

            string numberString = name.Substring(CELL.Length);
            // int.Parse accepts leading zeros, so "07" and "7" both give 7; a non-numeric suffix
            // would throw here.
            int index = int.Parse(numberString);

            GenericCells genericCells = this.Cells;
            if (genericCells.Count <= index) return null;

            return genericCells[index];
        }

        /// <summary>
        /// A null result lets bound grids show an empty value for numbered columns the row has no
        /// cell for.
        /// </summary>
        private object GetGenericCellDisplayValue(IPropertyInfo propertyInfo)
        {
            GenericCell cell = GetGenericCell(propertyInfo);
            if (cell == null) return null;
            else return cell.GetDisplayValue();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds one entry per cell for indices 0 to 49, pairing the matching numbered property
        /// with the cell's DisplayName; for 3 cells this yields Cell00 to Cell02. Array position
        /// equals cell index, which the AutoInteger setter relies on.
        /// </summary>
        public GenericCellPropertyInfo[] GetNumberedProperties()
        {
            List<GenericCellPropertyInfo> propertyNameList = new List<GenericCellPropertyInfo>();
            GenericCells cells = this.Cells;
            for (int i = 0; i < cells.Count; i++)
            {
                GenericCell cell = cells[i];
                string displayName = cell.DisplayName;

                PropertyInfo<object> property = null;
                switch (i)
                {
                    case 00: property = Cell00Property; break;
                    case 01: property = Cell01Property; break;
                    case 02: property = Cell02Property; break;
                    case 03: property = Cell03Property; break;
                    case 04: property = Cell04Property; break;
                    case 05: property = Cell05Property; break;
                    case 06: property = Cell06Property; break;
                    case 07: property = Cell07Property; break;
                    case 08: property = Cell08Property; break;
                    case 09: property = Cell09Property; break;

                    case 10: property = Cell10Property; break;
                    case 11: property = Cell11Property; break;
                    case 12: property = Cell12Property; break;
                    case 13: property = Cell13Property; break;
                    case 14: property = Cell14Property; break;
                    case 15: property = Cell15Property; break;
                    case 16: property = Cell16Property; break;
                    case 17: property = Cell17Property; break;
                    case 18: property = Cell18Property; break;
                    case 19: property = Cell19Property; break;

                    case 20: property = Cell20Property; break;
                    case 21: property = Cell21Property; break;
                    case 22: property = Cell22Property; break;
                    case 23: property = Cell23Property; break;
                    case 24: property = Cell24Property; break;
                    case 25: property = Cell25Property; break;
                    case 26: property = Cell26Property; break;
                    case 27: property = Cell27Property; break;
                    case 28: property = Cell28Property; break;
                    case 29: property = Cell29Property; break;

                    case 30: property = Cell30Property; break;
                    case 31: property = Cell31Property; break;
                    case 32: property = Cell32Property; break;
                    case 33: property = Cell33Property; break;
                    case 34: property = Cell34Property; break;
                    case 35: property = Cell35Property; break;
                    case 36: property = Cell36Property; break;
                    case 37: property = Cell37Property; break;
                    case 38: property = Cell38Property; break;
                    case 39: property = Cell39Property; break;

                    case 40: property = Cell40Property; break;
                    case 41: property = Cell41Property; break;
                    case 42: property = Cell42Property; break;
                    case 43: property = Cell43Property; break;
                    case 44: property = Cell44Property; break;
                    case 45: property = Cell45Property; break;
                    case 46: property = Cell46Property; break;
                    case 47: property = Cell47Property; break;
                    case 48: property = Cell48Property; break;
                    case 49: property = Cell49Property; break;

                    // Cells past index 49 are skipped, so they are left out of the result rather
                    // than causing an error.
                    default: continue;
                }

                GenericCellPropertyInfo pInfo = new GenericCellPropertyInfo(property, displayName);
                propertyNameList.Add(pInfo);
            }

            return propertyNameList.ToArray();
        }

        /// <summary>
        /// Returns the numbered property of the first AutoInteger cell, matching the cell
        /// GetAutoIntegerCell picks but without caching; null when there is none.
        /// </summary>
        public PropertyInfo<object> GetAutoIntegerProperty()
        {
            GenericCells cells = this.Cells;
            for (int i = 0; i < cells.Count; i++)
            {
                GenericCell cell = cells[i];
                if (cell.DataType != GenericColumnDataType.AutoInteger) continue;

                switch (i)
                {
                    case 00: return Cell00Property;
                    case 01: return Cell01Property;
                    case 02: return Cell02Property;
                    case 03: return Cell03Property;
                    case 04: return Cell04Property;
                    case 05: return Cell05Property;
                    case 06: return Cell06Property;
                    case 07: return Cell07Property;
                    case 08: return Cell08Property;
                    case 09: return Cell09Property;

                    case 10: return Cell10Property;
                    case 11: return Cell11Property;
                    case 12: return Cell12Property;
                    case 13: return Cell13Property;
                    case 14: return Cell14Property;
                    case 15: return Cell15Property;
                    case 16: return Cell16Property;
                    case 17: return Cell17Property;
                    case 18: return Cell18Property;
                    case 19: return Cell19Property;

                    case 20: return Cell20Property;
                    case 21: return Cell21Property;
                    case 22: return Cell22Property;
                    case 23: return Cell23Property;
                    case 24: return Cell24Property;
                    case 25: return Cell25Property;
                    case 26: return Cell26Property;
                    case 27: return Cell27Property;
                    case 28: return Cell28Property;
                    case 29: return Cell29Property;

                    case 30: return Cell30Property;
                    case 31: return Cell31Property;
                    case 32: return Cell32Property;
                    case 33: return Cell33Property;
                    case 34: return Cell34Property;
                    case 35: return Cell35Property;
                    case 36: return Cell36Property;
                    case 37: return Cell37Property;
                    case 38: return Cell38Property;
                    case 39: return Cell39Property;

                    case 40: return Cell40Property;
                    case 41: return Cell41Property;
                    case 42: return Cell42Property;
                    case 43: return Cell43Property;
                    case 44: return Cell44Property;
                    case 45: return Cell45Property;
                    case 46: return Cell46Property;
                    case 47: return Cell47Property;
                    case 48: return Cell48Property;
                    case 49: return Cell49Property;

                    // If the first AutoInteger cell sits at index 50 or beyond, the method returns
                    // null here rather than looking further.
                    default: return null;
                }
            }

            return null;
        }

        /// <summary>
        /// No row-specific rules are added; only the base class rules apply.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #endregion

        #region Factory Methods

        # region Constructor

        /// <summary>
        /// The data portal builds rows through this parameterless constructor before calling
        /// Child_Create or Child_Fetch; callers should use NewGenericRow or GetGenericRow so Cells
        /// gets loaded.
        /// </summary>
        public GenericRow() { }

        # endregion

        # region Data Access

        /// <summary>
        /// RunLocal keeps creation on the calling side; no remote data portal trip is needed to
        /// build cells from column definitions.
        /// </summary>
        [RunLocal]
        private void Child_Create(GenericColumns genericColumns)
        {
            GenericCells genericCells = GenericCells.NewGenericCells(genericColumns);
            // LoadProperty sets the child collection directly without running rules or raising
            // change events.
            LoadProperty(CellsProperty, genericCells);
            // Must follow loading Cells, because the Id setter writes into the row-id cell; with
            // no Guid-typed id cell the new Guid is discarded.
            this.Id = System.Guid.NewGuid();
            // Base creation runs last so it sees the finished cells and Id.
            base.Child_Create();
        }

        /// <summary>
        /// Builds cells from the column definitions and the DataRow's values, then gives a fresh
        /// Guid to a row-id cell that came back empty, so fetched rows end up with a distinct id.
        /// </summary>
        private void Child_Fetch(GenericColumns genericColumns, DataRow dataRow)
        {
            GenericCells genericCells = GenericCells.GetGenericCells(genericColumns, dataRow);
            LoadProperty(CellsProperty, genericCells);

            GenericCell idCell = this.Cells.GetGenericRowIdCell();
            if (idCell != null)
            {
                if (idCell.GuidValue.IsEmpty()) idCell.GuidValue = System.Guid.NewGuid();
            }
        }

        /// <summary>
        /// The data portal may call these child methods when the parent is saved, but they perform
        /// no work, so nothing is written for a row at this level.
        /// </summary>
        private void Child_Insert()
        {
        }

        private void Child_Update()
        {
        }

        private void Child_DeleteSelf()
        {
        }

        #endregion

        #endregion

        #region Custom Properties

        /// <summary>
        /// Singular and plural display names for the object type, read from the StringsSbc string
        /// resources.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsSbc.GenericRow; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsSbc.GenericRows; }
        }

        #endregion

        # region Factory Methods

        /// <summary>
        /// The data portal runs Child_Create with these columns, so the new row has one cell per
        /// column definition and, if an id cell exists, a new Guid.
        /// </summary>
        public static GenericRow NewGenericRow(GenericColumns genericColumns)
        {
            return DataPortal.CreateChild<GenericRow>(genericColumns);
        }

        /// <summary>
        /// Internal so only code in this assembly loads rows from a DataRow; the data portal runs
        /// Child_Fetch with both arguments.
        /// </summary>
        internal static GenericRow GetGenericRow(GenericColumns genericColumns, DataRow dataRow)
        {
            return DataPortal.FetchChild<GenericRow>(genericColumns, dataRow);
        }

        #endregion
    }
}
