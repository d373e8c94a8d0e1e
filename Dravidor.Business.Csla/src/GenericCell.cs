/*
 * Holds one value of a generic table cell whose kind is set by its column definition. The cell
 * keeps a separate CSLA-managed backing field for each kind (bool, integer, double, string, date,
 * Guid and object), and DataType decides which one GetValue, GetDisplayValue, TrySetValue,
 * IncrementValue and CopyFrom read or write. Cells are built as CSLA child objects through
 * NewGenericCell or GetGenericCell, which copy the name, display name, type and drop-down source
 * from a GenericColumn; a fetch then converts the raw value with TrySetValue. Equality and hashing
 * use the column name, the type and the typed value, and the parent chain leads from the cell to
 * GenericCells and then to GenericRow.
 */
using System;
using System.Collections;
using System.Linq;
using Csla;

namespace Dravidor.Business.Csla
{
	[Serializable]
    public class GenericCell : CoreBusinessBase<GenericCell>
    {
        /// <summary>
        /// Name of the Guid row-identity column that GenericColumns adds to its definitions;
        /// GenericCells.CopyFrom skips cells with this name.
        /// </summary>
        public const String GENERIC_ROW_ID = "GenericRowId";
        /// <summary>
        /// Result of IncrementStringValue when the string is empty or holds no digit run it can
        /// parse.
        /// </summary>
        private const String FIRST_INTEGER_STRING_VALUE = "1";

        public String ColumnName {get; private set;}
        public String DisplayName {get; private set;}
        public GenericColumnDataType DataType {get; private set;}
        /// <summary>
        /// Drop-down items for DropDownList cells, assigned by reference from the GenericColumn;
        /// only entries that implement IDisplayValueItem are considered when matching or stepping
        /// values.
        /// </summary>
        public IList DataSource {get; private set;}
        public GenericCells GenericCells {get { return this.Parent as GenericCells; }}
        /// <summary>
        /// Null when the cell is not inside a GenericCells list, or when that list has no
        /// GenericRow parent.
        /// </summary>
        public GenericRow GenericRow
        {
        	get
        	{
        		var cells = this.GenericCells;
        		if (cells != null)
        			return cells.GenericRow;
        	
        		return null;
        	}
        }

        public static readonly PropertyInfo<Boolean> BoolValueProperty = RegisterProperty<Boolean>(p => p.BoolValue, StringsSbc.BoolValue);
        private Boolean m_boolValue = false;
        public Boolean BoolValue
        {
            get { return GetProperty(BoolValueProperty, m_boolValue); }
            set { SetProperty(BoolValueProperty, ref m_boolValue, value); }
        }

        /// <summary>
        /// Formats the stored bool in the style chosen by the bool data type; for any DataType that
        /// is not a bool type it returns an empty string.
        /// </summary>
        public String BoolValueDisplay
        {
            get
            {
                switch(DataType)
                {
                    case GenericColumnDataType.Bool:
                        return BoolDisplay.TrueFalse.GetDisplay(m_boolValue);
                    case GenericColumnDataType.BoolYesNo:
                        return BoolDisplay.YesNo.GetDisplay(m_boolValue);
                    case GenericColumnDataType.BoolOnOff:
                        return BoolDisplay.OnOff.GetDisplay(m_boolValue);
                    default:
                        return String.Empty;
                }
            }
        }

        public static readonly PropertyInfo<Int64> IntegerValueProperty = RegisterProperty<Int64>(p => p.IntegerValue, StringsSbc.IntegerValue);
        private Int64 m_integerValue = 0;
        public Int64 IntegerValue
        {
            get { return GetProperty(IntegerValueProperty, m_integerValue); }
            set { SetProperty(IntegerValueProperty, ref m_integerValue, value); }
        }

        public static readonly PropertyInfo<Double> DecimalValueProperty = RegisterProperty<Double>(p => p.DecimalValue, StringsSbc.DecimalValue);
        private Double m_decimalValue = 0;
        public Double DecimalValue
        {
            get { return GetProperty(DecimalValueProperty, m_decimalValue); }
            set { SetProperty(DecimalValueProperty, ref m_decimalValue, value); }
        }

        public static readonly PropertyInfo<String> StringValueProperty = RegisterProperty<String>(p => p.StringValue, StringsBiz.StringValue);
        private String m_stringValue = String.Empty;
        public String StringValue
        {
            get { return GetProperty(StringValueProperty, m_stringValue); }
            set { SetProperty(StringValueProperty, ref m_stringValue, value); }
        }

        public static readonly PropertyInfo<DateTime> DateTimeValueProperty = RegisterProperty<DateTime>(p => p.DateTimeValue, StringsSbc.DateTimeValue);
        /// <summary>
        /// DateTime.Today is read when the cell object is constructed, so a fresh cell holds that
        /// day at midnight; ResetValue reads it again.
        /// </summary>
        private DateTime m_dateTimeValue = DateTime.Today;
        public DateTime DateTimeValue
        {
            get { return GetProperty(DateTimeValueProperty, m_dateTimeValue); }
            set { SetProperty(DateTimeValueProperty, ref m_dateTimeValue, value); }
        }

        public static readonly PropertyInfo<Guid> GuidValueProperty = RegisterProperty<Guid>(p => p.GuidValue, StringsSbc.GuidValue);
        private Guid m_guidValue = Guid.Empty;
        public Guid GuidValue
        {
            get { return GetProperty(GuidValueProperty, m_guidValue); }
            set { SetProperty(GuidValueProperty, ref m_guidValue, value); }
        }

        public static readonly PropertyInfo<Object> ObjectValueProperty = RegisterProperty<Object>(p => p.ObjectValue, StringsSbc.ObjectValue);
        private Object m_objectValue = null;
        public Object ObjectValue
        {
            get { return GetProperty(ObjectValueProperty, m_objectValue); }
            set { SetProperty(ObjectValueProperty, ref m_objectValue, value); }
        }

        /// <summary>
        /// Returns the typed value used for equality and hashing. Text is wrapped in a
        /// SortValueItem, while the other string types return the raw string; a DataType outside
        /// the listed cases yields null.
        /// </summary>
        public Object GetValue()
        {
            switch(DataType)
            {
                case GenericColumnDataType.Date:
                    return m_dateTimeValue;
                case GenericColumnDataType.Text:
                    return new SortValueItem(m_stringValue);
                case GenericColumnDataType.MultilineText:
                case GenericColumnDataType.Url:
                case GenericColumnDataType.ImageUrl:
                    return m_stringValue;
                case GenericColumnDataType.Bool:
                case GenericColumnDataType.BoolYesNo:
                case GenericColumnDataType.BoolOnOff:
                	return m_boolValue;
                case GenericColumnDataType.Integer:
                case GenericColumnDataType.AutoInteger:
                    return m_integerValue;
                case GenericColumnDataType.Decimal:
                    return m_decimalValue;
                case GenericColumnDataType.Guid:
                    return m_guidValue;
                case GenericColumnDataType.DropDownList:
                    return m_objectValue;
            }

            return null;
        }

		/// <summary>
		/// Attempt to set the value.
		/// If the value is null, the value is reset to its default.
		/// If the value is an invalid format, the value is left unchanged.
		/// </summary>
		/// <param name="value"></param>
        public void TrySetValue(Object value)
        {
            // A null input clears every typed value, not only the one for the current DataType.
            if (value == null)
            {
                this.ResetValue();
                return;
            }

            // Conversion errors, such as Convert.ToDateTime on DBNull.Value or Convert.ToBoolean
            // on "yes", are swallowed by the empty catch and leave the previous value. A DBNull in
            // a text column becomes an empty string, because its ToString is empty.
            try
            {
                switch(DataType)
                {
                    case GenericColumnDataType.Date:
                        this.DateTimeValue = Convert.ToDateTime(value);
                        return;

                    case GenericColumnDataType.Text:
                    case GenericColumnDataType.MultilineText:
                    case GenericColumnDataType.Url:
                    case GenericColumnDataType.ImageUrl:
                        this.StringValue = value.ToString();
                        return;

                    case GenericColumnDataType.Bool:
                    case GenericColumnDataType.BoolYesNo:
                    case GenericColumnDataType.BoolOnOff:
                    	this.BoolValue = Convert.ToBoolean(value);
                        return;

                    case GenericColumnDataType.Integer:
                    case GenericColumnDataType.AutoInteger:
                    	this.IntegerValue = Convert.ToInt64(value);
                        return;

                    case GenericColumnDataType.Decimal:
                    	this.DecimalValue = Convert.ToDouble(value);
                        return;

                    // The Guid is parsed from its string form; text that cannot be parsed leaves
                    // the value unchanged without throwing.
                    case GenericColumnDataType.Guid:
                    	if (value != null)
                    	{
                    		var value1 = value.ToString();
	                    	Guid guid;
	                    	if (Guid.TryParse(value1, out guid))
	                    		this.GuidValue = guid;
                    	}
                        return;

                    // Stored as given, with no check against DataSource.
                    case GenericColumnDataType.DropDownList:
                    	this.ObjectValue = value;
                        return;
                }
            }
			catch
			{
			}
        }

		/// <summary>
		/// Same mapping as GetValue, except that the bool types return their formatted text and
		/// DropDownList returns the matching item's Display text.
		/// </summary>
		public Object GetDisplayValue()
        {
            switch(DataType)
            {
                case GenericColumnDataType.Date:
                    return m_dateTimeValue;
                case GenericColumnDataType.Text:
                    return new SortValueItem(m_stringValue);
                case GenericColumnDataType.MultilineText:
                case GenericColumnDataType.Url:
                case GenericColumnDataType.ImageUrl:
                    return m_stringValue;
                case GenericColumnDataType.Bool:
                case GenericColumnDataType.BoolYesNo:
                case GenericColumnDataType.BoolOnOff:
                	return BoolValueDisplay;
                case GenericColumnDataType.Integer:
                case GenericColumnDataType.AutoInteger:
                    return m_integerValue;
                case GenericColumnDataType.Decimal:
                    return m_decimalValue;
                case GenericColumnDataType.Guid:
                    return m_guidValue;
                case GenericColumnDataType.DropDownList:
                    return GetDropDownListDisplayValue();
            }

			return null;
        }

        /// <summary>
        /// Looks up the stored object in DataSource and returns the matching item's Display. With
        /// no source or no match it falls back to the stored object's ToString, and to an empty
        /// string when nothing is stored.
        /// </summary>
        public String GetDropDownListDisplayValue()
        {
            if (DataType != GenericColumnDataType.DropDownList)
                return String.Empty;

            if (DataSource != null)
            {
                var item = GetDropDownListDisplayValueItem();
                if (item != null)
                    return item.Display;
            }

            if (m_objectValue != null)
                return m_objectValue.ToString();
            
            return String.Empty;
        }

        public IDisplayValueItem GetDropDownListDisplayValueItem()
        {
            if (DataSource == null)
                return null;

            // Returns the first matching item, so duplicate values in the source resolve to the
            // earliest one.
            foreach(var item in DataSource)
            {
                var cast = item as IDisplayValueItem;
                if (cast == null)
                    continue;

                // Compares with Object.Equals, so a null Value in the source list matches only a
                // null stored value.
                if (Object.Equals(cast.Value, m_objectValue))
                    return cast;
            }

            return null;
        }

    	/// <summary>
    	/// Moves the stored value to the item after the first match in DataSource. Nothing changes
    	/// when the current value is not found, is the last entry, or the next entry is not an
    	/// IDisplayValueItem. With items A, B, C: holding B the value becomes C, and holding C it
    	/// stays C.
    	/// </summary>
    	private void IncrementDropDownListValue()
    	{
            if (DataType != GenericColumnDataType.DropDownList)
                return;

            if (DataSource == null)
                return;

			for(var i =0; i < DataSource.Count; i++)
            {
				var item = DataSource[i];
                var cast = item as IDisplayValueItem;
                if (cast == null)
                    continue;

                if (Object.Equals(cast.Value, m_objectValue))
                {
					var j = i + 1;
					if (j < DataSource.Count)
					{
						var next = DataSource[j] as IDisplayValueItem;
						if (next != null)
							ObjectValue = next.Value;
					}

					return;
                }
            }
    	}

        /// <summary>
        /// Steps the cell to its next value. Only the string types use valueToAdd and the
        /// dash-or-space flag; the other types move by a fixed step: one day, logical negation,
        /// plus one, a new random Guid, or the next drop-down item.
        /// </summary>
        public void IncrementValue(Int32 valueToAdd = 1, Boolean incrementLast2NumbersIfDashOrSpaceSeparated = false)
        {
            switch(DataType)
            {
                case GenericColumnDataType.Date:
                    DateTimeValue = m_dateTimeValue.AddDays(1);
                    break;
                case GenericColumnDataType.Text:
                case GenericColumnDataType.MultilineText:
                case GenericColumnDataType.Url:
                case GenericColumnDataType.ImageUrl:
                    IncrementStringValue(valueToAdd, incrementLast2NumbersIfDashOrSpaceSeparated);
                    return;
                case GenericColumnDataType.Bool:
                case GenericColumnDataType.BoolYesNo:
                case GenericColumnDataType.BoolOnOff:
                	BoolValue = !m_boolValue;
                    break;
                case GenericColumnDataType.Integer:
                case GenericColumnDataType.AutoInteger:
                    IntegerValue = m_integerValue + 1;
                    break;
                case GenericColumnDataType.Decimal:
                    DecimalValue = m_decimalValue + 1;
                    break;
                case GenericColumnDataType.Guid:
                    GuidValue = Guid.NewGuid();
                    break;
                case GenericColumnDataType.DropDownList:
                    IncrementDropDownListValue();
                    break;
            }
        }

        /// <summary>
        /// Applies the static string increment to the current text and stores the result through
        /// the property setter.
        /// </summary>
        private void IncrementStringValue(Int32 valueToAdd = 1, Boolean incrementLast2NumbersIfDashOrSpaceSeparated = false)
        {
        	StringValue = IncrementStringValue(m_stringValue, valueToAdd, incrementLast2NumbersIfDashOrSpaceSeparated);
        }

		/// <summary>
		/// Take the last integer in the string, increment it, and pad it with zeroes.
		/// If no integers are contained in the string, return "1".
		/// E.g.
		/// "Cat" -> "1"
		/// "Cat1" -> "Cat2"
		/// "Cat01" -> "Cat02"
		/// "cat-01A" -> "cat-02A"
		/// </summary>
		/// <param name="value"></param>
		/// <param name="valueToAdd"></param>
		/// <param name="incrementLast2NumbersIfDashOrSpaceSeparated"></param>
		/// <returns></returns>
        private static String IncrementStringValue(String value, Int32 valueToAdd = 1, Boolean incrementLast2NumbersIfDashOrSpaceSeparated = false)
        {
            // An empty string goes straight to "1" without scanning.
            if (value == String.Empty)
                return FIRST_INTEGER_STRING_VALUE;

            Boolean containsInteger = false;
            Boolean containsNonInteger = false;
            String left = String.Empty;
            String integer = String.Empty;
            String right = String.Empty;
            // Scans from right to left and splits the string into three parts: right collects
            // trailing non-digits until the first digit, integer collects that contiguous digit
            // run, and left takes everything before it. For "cat-01A" right is "A", integer is
            // "01" and left is "cat-"; for "a1b2" left is "a1b", so only the last run changes.
            for(Int32 i = value.Length-1; i >= 0; i--)
            {
                var charAt = value[i];
                if (containsNonInteger == false)
                {
                    if (Char.IsDigit(charAt))
                    {
                        integer = charAt + integer;
                        containsInteger = true;
                    }
                    else 
                    {
                        if (containsInteger)
                        {
                            containsNonInteger = true;
                            left = charAt + left;
                        }
                        else
                            right = charAt + right;
                    }
                }
                else left = charAt + left;
            }

            Int32 integerValue;
            // TryParse fails when there is no digit run, because integer is then empty, or when
            // the run exceeds the Int32 range; in both cases the result is "1".
            if (Int32.TryParse(integer, out integerValue))
            {
                // Padding is derived from the original digit text, before valueToAdd is applied.
                var zeroPadding = NumberHelper.CalculateZeroPadding(integer);
                integerValue += valueToAdd;

                // With the flag set and a dash or space anywhere in left, the last digit run
                // inside left is raised by valueToAdd as well. For "12-05", left is "12-" and
                // integer is "05", so the "12" is incremented too. The inner call passes false, so
                // at most two numbers change.
                if (incrementLast2NumbersIfDashOrSpaceSeparated == false)
                {	
                }
                else if (left.Contains('-') || left.Contains(' '))
                {
                    if (ContainsDigit(left))
                        left = IncrementStringValue(left, valueToAdd, false);
                }

                var newValue = left + NumberHelper.PadWithZeroes(integerValue, zeroPadding) + right;
                return newValue;
            }

            return FIRST_INTEGER_STRING_VALUE;
        }

        /// <summary>
        /// Guards the inner increment, so that a left part with no digits, such as "abc-", is not
        /// replaced by "1".
        /// </summary>
        private static Boolean ContainsDigit(String value)
        {
            foreach(var c in value)
            {
                if (Char.IsDigit(c))
                    return true;
            }
                
            return false;
        }

        /// <summary>
        /// Copies only the value slot for this cell's DataType, reading the source's backing field
        /// for that type, and only when the column names match exactly in an ordinal comparison.
        /// </summary>
        public void CopyFrom(GenericCell copyFrom)
        {
            if (ColumnName != copyFrom.ColumnName)
                return;

            switch(DataType)
            {
                case GenericColumnDataType.Date:
                    DateTimeValue = copyFrom.m_dateTimeValue;
                    break;
                case GenericColumnDataType.Text:
                case GenericColumnDataType.MultilineText:
                case GenericColumnDataType.Url:
                case GenericColumnDataType.ImageUrl:
                    StringValue = copyFrom.m_stringValue;
                    return;
                case GenericColumnDataType.Bool:
                case GenericColumnDataType.BoolYesNo:
                case GenericColumnDataType.BoolOnOff:
                	BoolValue = copyFrom.m_boolValue;
                    break;
                case GenericColumnDataType.Integer:
                case GenericColumnDataType.AutoInteger:
                    IntegerValue = copyFrom.m_integerValue;
                    break;
                case GenericColumnDataType.Decimal:
                    DecimalValue = copyFrom.m_decimalValue;
                    break;
                case GenericColumnDataType.Guid:
                    GuidValue = copyFrom.m_guidValue;
                    break;
                case GenericColumnDataType.DropDownList:
                    ObjectValue = copyFrom.m_objectValue;
                    break;
            }
        }

        /// <summary>
        /// Restores every typed value to its field default, whatever the DataType, going through
        /// the property setters rather than writing the fields directly.
        /// </summary>
        internal void ResetValue()
		{
	        BoolValue = false;
	        IntegerValue = 0;
	        DecimalValue = 0;
	        StringValue = String.Empty;
	        DateTimeValue = DateTime.Today;
	        GuidValue = Guid.Empty;
	        ObjectValue = null;
        }

		/// <summary>
		/// Delegates to the typed overload for GenericCell instances; null or any other type
		/// compares unequal.
		/// </summary>
		public override Boolean Equals(Object obj)
		{
			if (obj == null)
				return false;

			var cast = obj as GenericCell;
			if (cast == null)
				return false;

			return this.Equals(cast);
		}

		/// <summary>
		/// Cells are equal when the column name (case-sensitive), the DataType and the GetValue
		/// result agree. The value comparison uses the value's own Equals, so Text cells depend on
		/// SortValueItem equality and DropDownList cells on the stored object's Equals.
		/// </summary>
		public Boolean Equals(GenericCell other)
		{
			if (this == other)
				return true;

			if (this.ColumnName != other.ColumnName)
				return false;

			if (this.DataType != other.DataType)
				return false;

            var thisValue = this.GetValue();
            var otherValue = other.GetValue();

            // Two null values, for example two DropDownList cells with nothing selected, count as
            // equal.
            if (thisValue == null && otherValue == null)
                return true;

            if (thisValue != null && otherValue == null)
                return false;

            if (thisValue == null && otherValue != null)
                return false;

            return thisValue.Equals(otherValue);
		}

		public override Int32 GetHashCode()
        {
            // Built only from the column name and value, so cells that are equal under Equals
            // produce the same hash.
            var hash = ColumnName.GetHashCode();

            var value = this.GetValue();
            // A null value, such as an empty drop-down, leaves only the name hash.
            if (value != null)
                hash = hash ^ value.GetHashCode();

            return hash;
        }

        public override String ToString()
        {
            return this.ColumnName;
        }
        
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }
        
        /// <summary>
        /// Creates a child cell through the CSLA data portal, which calls Child_Create with the
        /// column; the value fields keep their initial defaults.
        /// </summary>
        internal static GenericCell NewGenericCell(GenericColumn genericColumn)
        {
            return DataPortal.CreateChild<GenericCell>(genericColumn);
        }

        /// <summary>
        /// Fetches a child cell through the data portal, which calls Child_Fetch to copy the column
        /// definition and then convert the value.
        /// </summary>
        internal static GenericCell GetGenericCell(GenericColumn genericColumn, Object value)
        {
            return DataPortal.FetchChild<GenericCell>(genericColumn, value);
        }
        
        protected override String FriendlyNameSingular
        {
            get { return StringsBiz.Cell; }
        }
        
        protected override String FriendlyNamePlural
        {
            get { return StringsBiz.Cells; }
        }
        
        /// <summary>
        /// RunLocal keeps creation local to the caller. The column metadata is loaded first, so the
        /// name and DataType are already set when the base creation step runs.
        /// </summary>
        [RunLocal]
        private void Child_Create(GenericColumn genericColumn)
        {
			this.LoadGenericColumnValues(genericColumn);
            base.Child_Create();
        }

		private void LoadGenericColumnValues(GenericColumn genericColumn)
    	{
            this.ColumnName = genericColumn.ColumnName;
            this.DisplayName = genericColumn.DisplayName;
    		this.DataType = genericColumn.DataType;
    		this.DataSource = genericColumn.DataSource;
    	}
        
        /// <summary>
        /// Order matters: DataType has to be loaded before TrySetValue, because TrySetValue picks
        /// its conversion from it.
        /// </summary>
        private void Child_Fetch(GenericColumn genericColumn, Object value)
        {
			this.LoadGenericColumnValues(genericColumn);
			this.TrySetValue(value);
        }
        
        /// <summary>
        /// The insert, update and delete handlers are empty, so a cell writes nothing on its own.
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
    }
}
