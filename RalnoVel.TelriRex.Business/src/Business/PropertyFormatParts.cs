/*
 * Models one piece of a generated name format and the sorted list of such pieces, held in memory
 * and converted to and from text lines. PropertyFormatParts.GetParts receives the stored lines,
 * skips blank ones and fetches one part per line with an increasing sort order. Each part splits
 * its line on tabs and loads the fields by position, and ToPartString writes the same positions
 * back, so the two field orders must stay matched. Generate joins prefix, value and suffix for a
 * given project number and category levels. AutomaticRegexPattern turns the character and length
 * flags into a pattern, and OnPropertyChanged keeps the derived properties announced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Csla;
using Csla.Core;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// One part of a PropertyFormat: a prefix, a value taken from the project (its number, a level
    /// of the category or a sequence number) and a suffix, with an optional pattern that the value
    /// must match. A part is stored as one line of tab-separated fields (see ToPartString).
    /// </summary>
    [Serializable]
    public class PropertyFormatPart : SortOrderBusinessBaseMgd<PropertyFormatPart>
    {
        /// <summary>
        /// Separates the fields of a part line; Prefix, Suffix and ManualRegexPattern must hold no
        /// tab, since a tab inside them would shift every later field when the line is read back.
        /// </summary>
        private const char FIELD_SEPARATOR = '\t';

        #region Properties

        public static readonly PropertyInfo<string> PrefixProperty = RegisterProperty<string>(p => p.Prefix, StringsBiz.Prefix);
        public string Prefix
        {
            get { return GetProperty(PrefixProperty); }
            set { SetProperty(PrefixProperty, value); }
        }

        public static readonly PropertyInfo<ProjectManagementPropertyEnum> ValueProperty = RegisterProperty<ProjectManagementPropertyEnum>(p => p.Value, StringsBiz.Value);
        public ProjectManagementPropertyEnum Value
        {
            get { return GetProperty(ValueProperty); }
            set { SetProperty(ValueProperty, value); }
        }

        public static readonly PropertyInfo<string> SuffixProperty = RegisterProperty<string>(p => p.Suffix, StringsBiz.Suffix);
        public string Suffix
        {
            get { return GetProperty(SuffixProperty); }
            set { SetProperty(SuffixProperty, value); }
        }

        /// <summary>A sequence number or an empty value never gets a pattern.</summary>
        public static readonly PropertyInfo<bool> CanHaveRegexProperty = RegisterProperty<bool>(p => p.CanHaveRegex);
        /// <summary>
        /// Computed from Value each time and never stored; it is registered only so
        /// OnPropertyChanged can announce it when Value changes.
        /// </summary>
        public bool CanHaveRegex
        {
            get { return Value.CanHaveRegex(); }
        }

        public static readonly PropertyInfo<PropertyFormatPartRegexTypeEnum> RegexTypeProperty = RegisterProperty<PropertyFormatPartRegexTypeEnum>(p => p.RegexType);
        public PropertyFormatPartRegexTypeEnum RegexType
        {
            get { return GetProperty(RegexTypeProperty); }
            set { SetProperty(RegexTypeProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsRegexTypeNoneProperty = RegisterProperty<bool>(p => p.IsRegexTypeNone);
        /// <summary>
        /// The three IsRegexType flags act like radio buttons: setting one to true switches
        /// RegexType, and setting it to false does nothing, so clearing a choice never leaves
        /// RegexType without a value.
        /// </summary>
        public bool IsRegexTypeNone
        {
            get { return RegexType == PropertyFormatPartRegexTypeEnum.None; }
            set { if (value) RegexType = PropertyFormatPartRegexTypeEnum.None; }
        }

        public static readonly PropertyInfo<bool> IsRegexTypeManualProperty = RegisterProperty<bool>(p => p.IsRegexTypeManual);
        public bool IsRegexTypeManual
        {
            get { return RegexType == PropertyFormatPartRegexTypeEnum.Manual; }
            set { if (value) RegexType = PropertyFormatPartRegexTypeEnum.Manual; }
        }

        public static readonly PropertyInfo<bool> IsRegexTypeAutomaticProperty = RegisterProperty<bool>(p => p.IsRegexTypeAutomatic);
        public bool IsRegexTypeAutomatic
        {
            get { return RegexType == PropertyFormatPartRegexTypeEnum.Automatic; }
            set { if (value) RegexType = PropertyFormatPartRegexTypeEnum.Automatic; }
        }

        public static readonly PropertyInfo<string> ManualRegexPatternProperty = RegisterProperty<string>(p => p.ManualRegexPattern);
        public string ManualRegexPattern
        {
            get { return GetProperty(ManualRegexPatternProperty); }
            set { SetProperty(ManualRegexPatternProperty, value); }
        }

        public static readonly PropertyInfo<bool> AllowAnyCharacterProperty = RegisterProperty<bool>(p => p.AllowAnyCharacter);
        public bool AllowAnyCharacter
        {
            get { return GetProperty(AllowAnyCharacterProperty); }
            set { SetProperty(AllowAnyCharacterProperty, value); }
        }

        public static readonly PropertyInfo<bool> RestrictCharactersProperty = RegisterProperty<bool>(p => p.RestrictCharacters);
        /// <summary>
        /// The inverse view of AllowAnyCharacter, with no storage of its own.
        /// </summary>
        public bool RestrictCharacters
        {
            get { return !AllowAnyCharacter; }
            set { AllowAnyCharacter = !value; }
        }

        public static readonly PropertyInfo<bool> AllowLowerCaseLettersProperty = RegisterProperty<bool>(p => p.AllowLowerCaseLetters);
        public bool AllowLowerCaseLetters
        {
            get { return GetProperty(AllowLowerCaseLettersProperty); }
            set { SetProperty(AllowLowerCaseLettersProperty, value); }
        }

        public static readonly PropertyInfo<bool> AllowUpperCaseLettersProperty = RegisterProperty<bool>(p => p.AllowUpperCaseLetters);
        public bool AllowUpperCaseLetters
        {
            get { return GetProperty(AllowUpperCaseLettersProperty); }
            set { SetProperty(AllowUpperCaseLettersProperty, value); }
        }

        public static readonly PropertyInfo<bool> AllowNumbersProperty = RegisterProperty<bool>(p => p.AllowNumbers);
        public bool AllowNumbers
        {
            get { return GetProperty(AllowNumbersProperty); }
            set { SetProperty(AllowNumbersProperty, value); }
        }

        public static readonly PropertyInfo<bool> AllowHyphenProperty = RegisterProperty<bool>(p => p.AllowHyphen);
        public bool AllowHyphen
        {
            get { return GetProperty(AllowHyphenProperty); }
            set { SetProperty(AllowHyphenProperty, value); }
        }

        public static readonly PropertyInfo<bool> AllowUnderscoreProperty = RegisterProperty<bool>(p => p.AllowUnderscore);
        public bool AllowUnderscore
        {
            get { return GetProperty(AllowUnderscoreProperty); }
            set { SetProperty(AllowUnderscoreProperty, value); }
        }

        public static readonly PropertyInfo<bool> AllowRoundBracketsProperty = RegisterProperty<bool>(p => p.AllowRoundBrackets);
        public bool AllowRoundBrackets
        {
            get { return GetProperty(AllowRoundBracketsProperty); }
            set { SetProperty(AllowRoundBracketsProperty, value); }
        }

        public static readonly PropertyInfo<bool> AllowSquareBracketsProperty = RegisterProperty<bool>(p => p.AllowSquareBrackets);
        public bool AllowSquareBrackets
        {
            get { return GetProperty(AllowSquareBracketsProperty); }
            set { SetProperty(AllowSquareBracketsProperty, value); }
        }

        public static readonly PropertyInfo<bool> AllowSpaceProperty = RegisterProperty<bool>(p => p.AllowSpace);
        public bool AllowSpace
        {
            get { return GetProperty(AllowSpaceProperty); }
            set { SetProperty(AllowSpaceProperty, value); }
        }

        public static readonly PropertyInfo<bool> HasMinimumLengthProperty = RegisterProperty<bool>(p => p.HasMinimumLength);
        public bool HasMinimumLength
        {
            get { return GetProperty(HasMinimumLengthProperty); }
            set { SetProperty(HasMinimumLengthProperty, value); }
        }

        public static readonly PropertyInfo<int> MinimumLengthProperty = RegisterProperty<int>(p => p.MinimumLength);
        public int MinimumLength
        {
            get { return GetProperty(MinimumLengthProperty); }
            set { SetProperty(MinimumLengthProperty, value); }
        }

        public static readonly PropertyInfo<bool> HasMaximumLengthProperty = RegisterProperty<bool>(p => p.HasMaximumLength, StringsBiz.MaximumLength);
        public bool HasMaximumLength
        {
            get { return GetProperty(HasMaximumLengthProperty); }
            set { SetProperty(HasMaximumLengthProperty, value); }
        }

        public static readonly PropertyInfo<int> MaximumLengthProperty = RegisterProperty<int>(p => p.MaximumLength, StringsBiz.MaximumLength);
        public int MaximumLength
        {
            get { return GetProperty(MaximumLengthProperty); }
            set { SetProperty(MaximumLengthProperty, value); }
        }

        /// <summary>
        /// The pattern built from the allowed characters and lengths, e.g. "[a-z0-9]{1,4}".
        /// </summary>
        public static readonly PropertyInfo<string> AutomaticRegexPatternProperty = RegisterProperty<string>(p => p.AutomaticRegexPattern);
        public string AutomaticRegexPattern
        {
            get
            {
                // Any character gives "."; otherwise the allowed groups are joined inside one
                // character class, with the hyphen and the round and square brackets escaped so
                // they count as literal characters rather than as a range or class syntax.
                string characters;
                if (AllowAnyCharacter)
                    characters = ".";
                else
                {
                    var chars = new StringBuilder();
                if (AllowLowerCaseLetters) chars.Append("a-z");
                if (AllowUpperCaseLetters) chars.Append("A-Z");
                if (AllowNumbers) chars.Append("0-9");
                if (AllowHyphen) chars.Append(@"\-");
                if (AllowUnderscore) chars.Append("_");
                if (AllowRoundBrackets) chars.Append(@"\(\)");
                if (AllowSquareBrackets) chars.Append(@"\[\]");
                if (AllowSpace) chars.Append(" ");
                    characters = "[" + chars.ToString() + "]";
                }
                // An unset minimum becomes 0 and an unset maximum stays empty, so a maximum of 5
                // alone gives "{0,5}" and a minimum of 3 alone gives "{3,}" with no upper limit.
                string minimum = HasMinimumLength ? MinimumLength.ToString() : "0";
                string maximum = HasMaximumLength ? MaximumLength.ToString() : string.Empty;
                // With neither length set, the class is followed by "*", which also matches empty
                // text; a new part allows any character, so it gets ".*".
                if (!HasMinimumLength && !HasMaximumLength)
                    return characters + "*";
                return characters + "{" + minimum + "," + maximum + "}";
            }
        }

        /// <summary>
        /// How the part reads in the format editor, e.g. "DWG-&lt;Sequence number 001&gt;".
        /// </summary>
        public string PrefixValueSuffix
        {
            // A null Prefix or Suffix is concatenated as empty text.
            get { return Prefix + "<" + Value.GetFriendlyName() + ">" + Suffix; }
        }

        public override string ToString()
        {
            return PrefixValueSuffix;
        }

        /// <summary>
        /// Keeps the derived properties in step for the bound editor.
        /// </summary>
        protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
        {
            // The base call raises the change for the property itself first; the derived
            // properties are then announced so that bound controls re-read them.
            base.OnPropertyChanged(propertyInfo);
            if (propertyInfo == ValueProperty)
                OnPropertyChanged(CanHaveRegexProperty);
            else if (propertyInfo == RegexTypeProperty)
            {
                OnPropertyChanged(IsRegexTypeNoneProperty);
                OnPropertyChanged(IsRegexTypeManualProperty);
                OnPropertyChanged(IsRegexTypeAutomaticProperty);
            }
            else if (propertyInfo == AllowAnyCharacterProperty)
                OnPropertyChanged(RestrictCharactersProperty);
            // Any property change can alter the automatic pattern, so the pattern is re-announced
            // every time. The nested OnPropertyChanged(AutomaticRegexPatternProperty) call comes
            // back into this method, and this guard stops it from raising itself again without
            // end.
            if (propertyInfo != AutomaticRegexPatternProperty)
                OnPropertyChanged(AutomaticRegexPatternProperty);
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.PropertyFormat; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.PropertyFormats; }
        }

        #endregion
        #region Generate

        /// <summary>
        /// The part's text for a project number and the levels of a category; a sequence number
        /// is 1 padded to its width (the caller takes the next free number).
        /// </summary>
        public string Generate(string projectNumber, string[] levels)
        {
            return Prefix + GetValue(projectNumber, levels) + Suffix;
        }

        private string GetValue(string projectNumber, string[] levels)
        {
            // Matches Value by ranges, which relies on each group of enum members being declared
            // consecutively: the nine category levels, the maximum level and the three below it,
            // and the nine sequence numbers.
            var value = Value;
            if (value == ProjectManagementPropertyEnum.ProjectNumber)
                return projectNumber ?? string.Empty;
            if (value >= ProjectManagementPropertyEnum.CategoryLevel1 && value <= ProjectManagementPropertyEnum.CategoryLevel9)
                return GetLevel(levels, value - ProjectManagementPropertyEnum.CategoryLevel1);
            if (value >= ProjectManagementPropertyEnum.CategoryMaxLevel && value <= ProjectManagementPropertyEnum.CategoryMaxLevelMinus3)
                return GetLevel(levels, levels.Length - 1 - (value - ProjectManagementPropertyEnum.CategoryMaxLevel));
            if (value >= ProjectManagementPropertyEnum.SequenceNumber1 && value <= ProjectManagementPropertyEnum.SequenceNumber9)
                return "1".PadLeft(value - ProjectManagementPropertyEnum.SequenceNumber1 + 1, '0');
            // Any other Value adds nothing between prefix and suffix.
            return string.Empty;
        }

        private static string GetLevel(string[] levels, int index)
        {
            // A null array or an index outside it yields empty text instead of an exception, so a
            // category with fewer levels than the format asks for still generates.
            if (levels == null || index < 0 || index >= levels.Length)
                return string.Empty;
            return levels[index];
        }

        #endregion
        #region Part String

        /// <summary>
        /// The fields of the part on one line, separated by tabs; read back by Child_Fetch(string).
        /// </summary>
        public string ToPartString()
        {
            // Field positions 0 to 17 here must match the indexes read in Child_Fetch. Enums are
            // written as their integer values and flags as "1" or "0". A new field belongs at the
            // end, where shorter lines simply read it as empty.
            return string.Join(FIELD_SEPARATOR.ToString(), new[]
            {
                Prefix,
                ((int)Value).ToString(),
                Suffix,
                ((int)RegexType).ToString(),
                ManualRegexPattern,
                AllowAnyCharacter ? "1" : "0",
                AllowLowerCaseLetters ? "1" : "0",
                AllowUpperCaseLetters ? "1" : "0",
                AllowNumbers ? "1" : "0",
                AllowHyphen ? "1" : "0",
                AllowUnderscore ? "1" : "0",
                AllowRoundBrackets ? "1" : "0",
                AllowSquareBrackets ? "1" : "0",
                AllowSpace ? "1" : "0",
                HasMinimumLength ? "1" : "0",
                MinimumLength.ToString(),
                HasMaximumLength ? "1" : "0",
                MaximumLength.ToString(),
            });
        }

        private static string Field(string[] values, int index)
        {
            // A line with fewer fields gives empty text for the missing ones, which the loader
            // then reads as false or 0.
            return index < values.Length ? values[index] : string.Empty;
        }

        private static int IntField(string[] values, int index)
        {
            int i;
            // TryParse sets i to 0 when the text is empty or not a number, so "" or "x" reads as
            // 0.
            int.TryParse(Field(values, index), out i);
            return i;
        }

        #endregion
        #region Data Access

        internal static PropertyFormatPart NewPart()
        {
            return DataPortal.CreateChild<PropertyFormatPart>();
        }

        internal static PropertyFormatPart GetPart(string line, int sortOrder)
        {
            return DataPortal.FetchChild<PropertyFormatPart>(line, sortOrder);
        }

        protected override void Child_Create()
        {
            // Defaults are set with property checks bypassed, so no rules or authorization run.
            // The strings start empty rather than null, and allowing any character makes the
            // automatic pattern ".*" until the user restricts it.
            using (BypassPropertyChecks)
            {
                Prefix = string.Empty;
                Suffix = string.Empty;
                ManualRegexPattern = string.Empty;
                AllowAnyCharacter = true;
            }
            base.Child_Create();
        }

        private void Child_Fetch(string line, int sortOrder)
        {
            // The sort order comes from the caller's count of lines, not from the line itself.
            LoadProperty(SortOrderProperty, sortOrder);
            // A trailing \r is removed so that text split on \n with CRLF line ends still parses
            // its last field cleanly; a null line becomes one empty field, giving empty text, 0
            // and false throughout.
            string[] values = (line ?? string.Empty).TrimEnd('\r').Split(FIELD_SEPARATOR);
            LoadProperty(PrefixProperty, Field(values, 0));
            LoadProperty(ValueProperty, (ProjectManagementPropertyEnum)IntField(values, 1));
            LoadProperty(SuffixProperty, Field(values, 2));
            LoadProperty(RegexTypeProperty, (PropertyFormatPartRegexTypeEnum)IntField(values, 3));
            LoadProperty(ManualRegexPatternProperty, Field(values, 4));
            // Only the exact text "1" counts as true; any other text, including a missing field,
            // is false.
            LoadProperty(AllowAnyCharacterProperty, Field(values, 5) == "1");
            LoadProperty(AllowLowerCaseLettersProperty, Field(values, 6) == "1");
            LoadProperty(AllowUpperCaseLettersProperty, Field(values, 7) == "1");
            LoadProperty(AllowNumbersProperty, Field(values, 8) == "1");
            LoadProperty(AllowHyphenProperty, Field(values, 9) == "1");
            LoadProperty(AllowUnderscoreProperty, Field(values, 10) == "1");
            LoadProperty(AllowRoundBracketsProperty, Field(values, 11) == "1");
            LoadProperty(AllowSquareBracketsProperty, Field(values, 12) == "1");
            LoadProperty(AllowSpaceProperty, Field(values, 13) == "1");
            LoadProperty(HasMinimumLengthProperty, Field(values, 14) == "1");
            LoadProperty(MinimumLengthProperty, IntField(values, 15));
            LoadProperty(HasMaximumLengthProperty, Field(values, 16) == "1");
            LoadProperty(MaximumLengthProperty, IntField(values, 17));
        }

        // The part is saved as text by its PropertyFormat's owner.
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
    }

    /// <summary>
    /// The parts of a PropertyFormat, in their sort order.
    /// </summary>
    [Serializable]
    public class PropertyFormatParts : SortOrderListBase<PropertyFormatParts, PropertyFormatPart>
    {
        public PropertyFormatPart AddNew()
        {
            // The new part gets its sort order from NextSortOrder before it joins the list, and it
            // is returned so the caller can fill it in.
            var part = PropertyFormatPart.NewPart();
            part.SortOrder = NextSortOrder;
            Add(part);
            return part;
        }

        internal static PropertyFormatParts NewParts()
        {
            return DataPortal.CreateChild<PropertyFormatParts>();
        }

        internal static PropertyFormatParts GetParts(string[] lines)
        {
            // The array is wrapped in an object array so the data portal receives it as one
            // argument; passed bare, a string[] would itself serve as the params object[], and
            // each line would become a separate argument.
            object[] criteria = new object[] { lines };
            return DataPortal.FetchChild<PropertyFormatParts>(criteria);
        }

        private void Child_Fetch(string[] lines)
        {
            // List-changed events are off while the parts are added and back on afterwards.
            RaiseListChangedEvents = false;
            int sortOrder = 0;
            foreach (string line in lines)
            {
                // Blank or whitespace-only lines are skipped without using up a sort order, so
                // lines {"a", "", "b"} give parts with sort orders 0 and 1.
                if (line.Trim() == string.Empty)
                    continue;
                Add(PropertyFormatPart.GetPart(line, sortOrder++));
            }
            RaiseListChangedEvents = true;
        }
    }
}
