/*
 * Holds a report template's option values as a fixed list with one child per option type, and
 * reads them back as enums, booleans or integers. The list is filled only through the data portal:
 * Child_Create gives every option its type's default, and Child_Fetch pairs each type with its
 * stored row by option number. Each child takes its name and choices from its type, and only its
 * value from a row. Children write themselves through Child_Insert or Child_Update with the
 * template's id and an EF context passed in by the caller.
 */
using System;
using System.Linq;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The option values of a report template, one for each option of its type.
    /// </summary>
    [Serializable]
    public class ReportTemplateOptions : CoreBusinessListBase<ReportTemplateOptions, ReportTemplateOption>
    {
        /// <summary>
        /// Looks an option up by its number. The first match wins, and the result is null when
        /// there is none. The To…Value helpers below all use it, so a missing option gives their
        /// default instead of an exception.
        /// </summary>
        public ReportTemplateOption GetOption(int option)
        {
            return this.FirstOrDefault(o => o.Option == option);
        }

        /// <summary>
        /// The value of the option as the enum; defaultValue when the template has no such option.
        /// </summary>
        public TEnum ToEnumValue<TEnum>(int option, TEnum defaultValue) where TEnum : struct
        {
            var item = GetOption(option);
            if (item == null) return defaultValue;
            // Enum.ToObject does not check that the value is a defined member, so a stored 7 for
            // an enum with members 0 to 2 returns (TEnum)7. It throws ArgumentException when TEnum
            // is not an enum type.
            return (TEnum)Enum.ToObject(typeof(TEnum), item.Value);
        }

        /// <summary>
        /// A no/yes option (see ReportTemplateOption.GetNoYesDisplayValueItems): true for yes;
        /// false when the template has no such option.
        /// </summary>
        public bool ToBoolValue(int option)
        {
            var item = GetOption(option);
            // Any nonzero value counts as yes, not only YES, so a stored 2 also gives true.
            return item != null && item.Value != 0;
        }

        public int ToIntValue(int option, int defaultValue)
        {
            var item = GetOption(option);
            // A stored zero is a real value and is returned as is, not replaced by defaultValue.
            return item == null ? defaultValue : item.Value;
        }

        internal static ReportTemplateOptions NewReportTemplateOptions(ReportTemplateOptionTypes optionTypes)
        {
            // The data portal calls Child_Create below with these option types.
            return DataPortal.CreateChild<ReportTemplateOptions>(optionTypes);
        }

        internal static ReportTemplateOptions GetReportTemplateOptions(ReportTemplateOptionTypes optionTypes, Dravidor.Cooperative.DalEf.ReportTemplateOption[] data)
        {
            // The data portal calls Child_Fetch below with the types and the stored rows.
            return DataPortal.FetchChild<ReportTemplateOptions>(optionTypes, data);
        }

        public ReportTemplateOptions()
        {
            // The set of options is fixed by the option types, so bound lists cannot add or delete
            // rows.
            AllowNew = false;
            AllowRemove = false;
        }

        private void Child_Create(ReportTemplateOptionTypes optionTypes)
        {
            // Suppresses one list-changed event per Add while filling, and turns events back on
            // afterwards.
            RaiseListChangedEvents = false;
            foreach (var optionType in optionTypes)
                Add(ReportTemplateOption.NewReportTemplateOption(optionType));
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The stored values of the type's options; an option the type has gained since the
        /// template was saved gets its default (and is saved with the template).
        /// </summary>
        private void Child_Fetch(ReportTemplateOptionTypes optionTypes, Dravidor.Cooperative.DalEf.ReportTemplateOption[] data)
        {
            RaiseListChangedEvents = false;
            // The loop runs over the types, not the rows. A stored row whose option number has no
            // type is skipped, and the list follows the order of the types.
            foreach (var optionType in optionTypes)
            {
                // If two rows carry the same option number, only the first is used.
                var row = data.FirstOrDefault(d => d.Option == optionType.Option);
                Add(row != null
                    ? ReportTemplateOption.GetReportTemplateOption(optionType, row)
                    : ReportTemplateOption.NewReportTemplateOption(optionType));
            }
            RaiseListChangedEvents = true;
        }
    }

    /// <summary>
    /// One option value of a report template. Its number, name and choices come from its
    /// ReportTemplateOptionType, and only Value can be edited and stored.
    /// </summary>
    [Serializable]
    public class ReportTemplateOption : CoreBusinessBase<ReportTemplateOption>
    {
        /// <summary>
        /// These are the values GetNoYesDisplayValueItems offers, but ToBoolValue reads any nonzero
        /// value as yes.
        /// </summary>
        public const int NO = 0;
        public const int YES = 1;

        /// <summary>
        /// The choices of a no/yes option: No = 0, Yes = 1.
        /// </summary>
        public static DisplayValueItems GetNoYesDisplayValueItems()
        {
            var items = new DisplayValueItems();
            items.Add(StringsBiz.No, NO);
            items.Add(StringsBiz.Yes, YES);
            return items;
        }

        /// <summary>
        /// Has no setter; it is set only by Child_Create or Child_Fetch.
        /// </summary>
        public static readonly PropertyInfo<int> OptionProperty = RP<int>(p => p.Option, StringsScb.Option);
        private int m_option;
        public int Option
        {
            get { return GetProperty(OptionProperty, m_option); }
        }

        public static readonly PropertyInfo<string> FriendlyNameProperty = RP<string>(p => p.FriendlyName, StringsBiz.Name);
        private string m_friendlyName = string.Empty;
        public string FriendlyName
        {
            get { return GetProperty(FriendlyNameProperty, m_friendlyName); }
        }

        public static readonly PropertyInfo<int> ValueProperty = RP<int>(p => p.Value, StringsScb.Value);
        private int m_value;
        public int Value
        {
            get { return GetProperty(ValueProperty, m_value); }
            // SetProperty goes through CSLA, so a change marks the object dirty and runs its
            // rules.
            set { SetProperty(ValueProperty, ref m_value, value); }
        }

        /// <summary>
        /// Taken from the option type on create or fetch. It is never written to the row.
        /// </summary>
        private DisplayValueItems m_displayValueItems;
        /// <summary>
        /// The choices of the option; null when the value is free.
        /// </summary>
        public DisplayValueItems DisplayValueItems
        {
            get { return m_displayValueItems; }
        }

        public override string ToString()
        {
            return m_friendlyName;
        }

        internal static ReportTemplateOption NewReportTemplateOption(ReportTemplateOptionType optionType)
        {
            return DataPortal.CreateChild<ReportTemplateOption>(optionType);
        }

        internal static ReportTemplateOption GetReportTemplateOption(ReportTemplateOptionType optionType, Dravidor.Cooperative.DalEf.ReportTemplateOption data)
        {
            return DataPortal.FetchChild<ReportTemplateOption>(optionType, data);
        }

        public ReportTemplateOption()
        {
        }

        private void Child_Create(ReportTemplateOptionType optionType)
        {
            m_option = optionType.Option;
            m_friendlyName = optionType.FriendlyName;
            m_displayValueItems = optionType.DisplayValueItems;
            // A new option starts at its type's DefaultValue.
            m_value = optionType.DefaultValue;
        }

        private void Child_Fetch(ReportTemplateOptionType optionType, Dravidor.Cooperative.DalEf.ReportTemplateOption data)
        {
            // The number is read from the row, while the name and choices come from the type. They
            // agree because the list pairs rows and types by option number.
            m_option = data.Option;
            m_friendlyName = optionType.FriendlyName;
            m_displayValueItems = optionType.DisplayValueItems;
            m_value = data.Value;
        }

        private void Child_Insert(Guid reportTemplateId, EfDbContext context)
        {
            context.ReportTemplateOptions.Add(NewData(reportTemplateId));
            // Each option calls SaveChanges on its own, on the context shared with the template.
            context.SaveChanges();
        }

        private void Child_Update(Guid reportTemplateId, EfDbContext context)
        {
            // Builds a fresh row and attaches it as modified instead of loading the stored row
            // first.
            context.AttachAsModified(NewData(reportTemplateId));
            context.SaveChanges();
        }

        /// <summary>
        /// The row carries only the template id, the option number and the value.
        /// </summary>
        private Dravidor.Cooperative.DalEf.ReportTemplateOption NewData(Guid reportTemplateId)
        {
            return new Dravidor.Cooperative.DalEf.ReportTemplateOption
            {
                ReportTemplateId = reportTemplateId,
                Option = m_option,
                Value = m_value,
            };
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsScb.Option; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsScb.Options; }
        }
    }
}
