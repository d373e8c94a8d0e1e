/*
 * Holds one rate row of a pay-sheet list as a CSLA child object whose property names also serve as
 * the parent's CSV column headers. Two matching methods decide whether a material gets this rate:
 * one looks for any comma-separated keyword in the description, optionally narrowed by a
 * kilograms-per-metre range, and the other handles keyword-less items by weight alone.
 * OnPropertyChanged ties Unit, the range flag and the length-remark flag together, and clearing
 * the range resets the limits to 0 to 25. Items are created with defaults, copied field by field,
 * or fetched from a DTO under bypassed checks.
 */
using RalnoVel.TelriRex.Business;
using Csla;
using Csla.Core;
using Csla.Data;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace RalnoVel.TelriRex.Reports
{
    /// <summary>
    /// One pay-sheet rate: which material descriptions it matches and what drafting and fabrication
    /// cost it carries.
    /// </summary>
    [Serializable()]
    public class MaterialListPaySheetOptionItem : BusinessBaseMgd<MaterialListPaySheetOptionItem>
    {
        /// <summary>
        /// Defaults used whenever no range applies, keeping the Range validation satisfied.
        /// </summary>
        private const int DEFAULT_MIN_KILOGRAMS_PER_METRE = 0;
        private const int DEFAULT_MAX_KILOGRAMS_PER_METRE = 25;

        #region Business Methods

        /// <summary>
        /// Each property's Name is written and read as a CSV header by the parent list, so renaming
        /// a property changes the file format and stops older files from loading that column.
        /// </summary>
        public static readonly PropertyInfo<String> NumberProperty = RegisterProperty<String>(p => p.Number, StringsBiz.Number);
        [Required()]
        public String Number
        {
            get { return GetProperty(NumberProperty); }
            set { SetProperty(NumberProperty, value); }
        }

        public static readonly PropertyInfo<String> DescriptionProperty = RegisterProperty<String>(p => p.Description, StringsBiz.Description);
        [Required()]
        public String Description
        {
            get { return GetProperty(DescriptionProperty); }
            set { SetProperty(DescriptionProperty, value); }
        }

        public static readonly PropertyInfo<String> KeywordProperty = RegisterProperty<String>(p => p.Keyword, StringsBiz.Keyword);
        public String Keyword
        {
            get { return GetProperty(KeywordProperty); }
            set { SetProperty(KeywordProperty, value); }
        }

        /// <summary>
        /// Keyword holds comma-separated words; any one found in the description, ignoring case and
        /// spaces, matches. With a range set, the weight must also fit. "UB, UC" matches "200UC46"
        /// when 46 is in range.
        /// </summary>
        public Boolean IsKeywordAndKilogramsPerMetreMatch(String description, Double? kilogramsPerMetre)
        {
            // An empty keyword never matches here; such items are matched only through
            // IsNoKeywordAndKilogramsPerMetreMatch, so the two methods never both apply to one
            // item.
            if (String.IsNullOrEmpty(Keyword)) return false;
            // A null description throws here once the keyword is non-empty.
            var upperDescription = description.ToUpper();
            // Only commas separate keywords, so "UB UC" is one keyword that must appear as that
            // exact substring, while "UB, UC" gives two.
            var keywords = this.Keyword.Split(',');
            foreach (var keyword in keywords)
            {
                var upperKeyword = keyword.Trim().ToUpper();
                // Skips empty entries left by input such as "UB,,UC" or a trailing comma; an empty
                // string would otherwise be found in every description.
                if (upperKeyword.Length == 0) continue;
                if (upperDescription.Contains(upperKeyword))
                {
                    // Without a range, any keyword hit matches whatever the weight, including a
                    // null weight. With a range, a hit outside it does not end the loop; the
                    // remaining keywords are still tried.
                    if (!HasKilogramsPerMetreRange) return true;
                    if (IsInKilogramsPerMetreRange(kilogramsPerMetre)) return true;
                }
            }
            return false;
        }

        public static readonly PropertyInfo<PaySheetUnitEnum> UnitProperty = RegisterProperty<PaySheetUnitEnum>(p => p.Unit, StringsCtb.Unit);
        public PaySheetUnitEnum Unit
        {
            get { return GetProperty(UnitProperty); }
            set { SetProperty(UnitProperty, value); }
        }

        /// <summary>
        /// Registered so a change notice can be raised when Unit changes; the getter computes the
        /// text from Unit, so nothing is stored under this property.
        /// </summary>
        public static readonly PropertyInfo<String> UnitDisplayProperty = RegisterProperty<String>(p => p.UnitDisplay, StringsCtb.Unit);
        public String UnitDisplay
        {
            get { return Unit.GetFriendlyName(); }
        }

        /// <summary>
        /// Registered only so change notices can be raised; the value comes from Unit.
        /// </summary>
        public static readonly PropertyInfo<Boolean> IsUnitTonneProperty = RegisterProperty<Boolean>(p => p.IsUnitTonne);
        public Boolean IsUnitTonne
        {
            get { return Unit == PaySheetUnitEnum.Tonne; }
        }

        public static readonly PropertyInfo<Boolean> IsUnitMetreProperty = RegisterProperty<Boolean>(p => p.IsUnitMetre);
        public Boolean IsUnitMetre
        {
            get { return Unit == PaySheetUnitEnum.Metre; }
        }

        public static readonly PropertyInfo<Boolean> IsLengthInRemarkProperty = RegisterProperty<Boolean>(p => p.IsLengthInRemark, StringsCtr.LengthIsInRemark);
        public Boolean IsLengthInRemark
        {
            get { return GetProperty(IsLengthInRemarkProperty); }
            set { SetProperty(IsLengthInRemarkProperty, value); }
        }

        /// <summary>
        /// Stored on its own rather than derived from the limits. The parent writes the limits to
        /// CSV only when this is true, and Child_Fetch sets it when either limit is read back.
        /// </summary>
        public static readonly PropertyInfo<Boolean> HasKilogramsPerMetreRangeProperty = RegisterProperty<Boolean>(p => p.HasKilogramsPerMetreRange, StringsCtr.KilogramsPerMetreRange);
        public Boolean HasKilogramsPerMetreRange
        {
            get { return GetProperty(HasKilogramsPerMetreRangeProperty); }
            set { SetProperty(HasKilogramsPerMetreRangeProperty, value); }
        }

        public static readonly PropertyInfo<Int32> MinKilogramsPerMetreProperty = RegisterProperty<Int32>(p => p.MinKilogramsPerMetre, StringsCtr.MinKilogramsPerMetre);
        [Range(minimum: 0, maximum: 1000000)]
        public Int32 MinKilogramsPerMetre
        {
            get { return GetProperty(MinKilogramsPerMetreProperty); }
            set { SetProperty(MinKilogramsPerMetreProperty, value); }
        }

        public static readonly PropertyInfo<String> MinKilogramsPerMetreDisplayProperty = RegisterProperty<String>(p => p.MinKilogramsPerMetreDisplay, StringsCtr.MinKilogramsPerMetre);
        public String MinKilogramsPerMetreDisplay
        {
            // With no range the display is blank, so the 0 and 25 defaults held in the limits are
            // not shown as if they were real limits.
            get { return HasKilogramsPerMetreRange ? MinKilogramsPerMetre.ToString() : String.Empty; }
        }

        public static readonly PropertyInfo<Int32> MaxKilogramsPerMetreProperty = RegisterProperty<Int32>(p => p.MaxKilogramsPerMetre, StringsCtr.MaxKilogramsPerMetre);
        [Range(minimum: 1, maximum: 1000000)]
        public Int32 MaxKilogramsPerMetre
        {
            get { return GetProperty(MaxKilogramsPerMetreProperty); }
            set { SetProperty(MaxKilogramsPerMetreProperty, value); }
        }

        public static readonly PropertyInfo<String> MaxKilogramsPerMetreDisplayProperty = RegisterProperty<String>(p => p.MaxKilogramsPerMetreDisplay, StringsCtr.MaxKilogramsPerMetre);
        public String MaxKilogramsPerMetreDisplay
        {
            get { return HasKilogramsPerMetreRange ? MaxKilogramsPerMetre.ToString() : String.Empty; }
        }

        /// <summary>
        /// The range excludes its minimum and includes its maximum: with 0 to 25, 10 and 25 match
        /// but 0 would not, save for the special case that 0 matches when the minimum is 0.
        /// </summary>
        public Boolean IsInKilogramsPerMetreRange(Double? kilogramsPerMetre)
        {
            // A null weight is never in range. With limits 10 to 40: 10 gives false, 10.5 true, 40
            // true and 40.5 false.
            if (!kilogramsPerMetre.HasValue) return false;
            var value = kilogramsPerMetre.Value;
            if (value.IsEqualToZero() && this.MinKilogramsPerMetre == 0) return true;
            if (value < this.MinKilogramsPerMetre) return false;
            if (value.IsEqualTo(this.MinKilogramsPerMetre)) return false;
            if (value.IsEqualTo(this.MaxKilogramsPerMetre)) return true;
            return (value <= this.MaxKilogramsPerMetre);
        }

        /// <summary>
        /// Fallback rule for items with no keyword: matches on weight alone.
        /// </summary>
        public Boolean IsNoKeywordAndKilogramsPerMetreMatch(Double? kilogramsPerMetre)
        {
            // This method does not check HasKilogramsPerMetreRange, so an item with no keyword and
            // no range still uses the default limits. A 20 kg/m weight matches, and a 30 kg/m
            // weight does not.
            if (!String.IsNullOrEmpty(Keyword)) return false;
            if (IsInKilogramsPerMetreRange(kilogramsPerMetre)) return true;
            return false;
        }

        public static readonly PropertyInfo<Double> DraftingCostProperty = RegisterProperty<Double>(p => p.DraftingCost, StringsCtr.DraftingCost);
        [Range(minimum: 0, maximum: 1000000)]
        public Double DraftingCost
        {
            get { return GetProperty(DraftingCostProperty); }
            set { SetProperty(DraftingCostProperty, value); }
        }

        public static readonly PropertyInfo<Double> FabricationCostProperty = RegisterProperty<Double>(p => p.FabricationCost, StringsCtr.FabricationCost);
        [Range(minimum: 0, maximum: 1000000)]
        public Double FabricationCost
        {
            get { return GetProperty(FabricationCostProperty); }
            set { SetProperty(FabricationCostProperty, value); }
        }

        /// <summary>
        /// Keeps dependent flags consistent: a range only applies to tonnes and a length remark
        /// only to metres, so changing Unit clears the one that no longer fits.
        /// </summary>
        protected override void OnPropertyChanged(IPropertyInfo propertyInfo)
        {
            // The base call comes first so the change notice for the property itself is raised
            // before the notices and changes for its dependents below.
            base.OnPropertyChanged(propertyInfo);
            if (propertyInfo == UnitProperty)
            {
                // The unit display and unit flags are computed from Unit, so their change notices
                // must be raised by hand here.
                OnPropertyChanged(UnitDisplayProperty);
                OnPropertyChanged(IsUnitTonneProperty);
                OnPropertyChanged(IsUnitMetreProperty);
                // Clearing the range flag changes it and re-enters this method in the
                // HasKilogramsPerMetreRange branch, which resets the limits. A tonne item with 10
                // to 40 that is switched to metres therefore ends with no range and limits 0 to
                // 25.
                if (!IsUnitTonne) HasKilogramsPerMetreRange = false;
                if (!IsUnitMetre) IsLengthInRemark = false;
            }
            else if (propertyInfo == HasKilogramsPerMetreRangeProperty)
            {
                if (HasKilogramsPerMetreRange)
                {
                    // Enabling the range turns the display values from blank into numbers, so
                    // bound views must be told to refresh them.
                    OnPropertyChanged(MinKilogramsPerMetreDisplayProperty);
                    OnPropertyChanged(MaxKilogramsPerMetreDisplayProperty);
                }
                else
                {
                    // The reset keeps both limits inside their Range attributes and gives a
                    // re-enabled range a starting point of 0 to 25 rather than the old limits.
                    this.MinKilogramsPerMetre = DEFAULT_MIN_KILOGRAMS_PER_METRE;
                    this.MaxKilogramsPerMetre = DEFAULT_MAX_KILOGRAMS_PER_METRE;
                }
            }
            else if (propertyInfo == MinKilogramsPerMetreProperty) OnPropertyChanged(MinKilogramsPerMetreDisplayProperty);
            else if (propertyInfo == MaxKilogramsPerMetreProperty) OnPropertyChanged(MaxKilogramsPerMetreDisplayProperty);
        }

        #endregion Business Methods

        #region Factory Methods

        protected override void Child_Create()
        {
            // Under bypassed checks, setting Unit does not run the side effects in
            // OnPropertyChanged. Both flags and both costs are not set here and keep their default
            // values.
            using (BypassPropertyChecks)
            {
                Number = String.Empty;
                Description = String.Empty;
                Keyword = String.Empty;
                // New items start as tonnes with no range, limits 0 to 25.
                Unit = PaySheetUnitEnum.Tonne;
                MinKilogramsPerMetre = DEFAULT_MIN_KILOGRAMS_PER_METRE;
                MaxKilogramsPerMetre = DEFAULT_MAX_KILOGRAMS_PER_METRE;
            }

            // The base call runs after the defaults are loaded, so validation sees them rather
            // than empty fields.
            base.Child_Create();
        }

        /// <summary>
        /// Order matters: Unit is copied first, because setting it clears the range and length
        /// flags that are copied afterwards.
        /// </summary>
        private void Child_Create(MaterialListPaySheetOptionItem copyFrom)
        {
            // These assignments do not bypass checks, so each one raises its change notice and
            // runs rules exactly as an edit would.
            Number = copyFrom.Number;
            Description = copyFrom.Description;
            Keyword = copyFrom.Keyword;
            Unit = copyFrom.Unit;
            IsLengthInRemark = copyFrom.IsLengthInRemark;
            // The flag is copied before the limits, because clearing it resets both limits to the
            // defaults and would overwrite limits that were already copied.
            HasKilogramsPerMetreRange = copyFrom.HasKilogramsPerMetreRange;
            MinKilogramsPerMetre = copyFrom.MinKilogramsPerMetre;
            MaxKilogramsPerMetre = copyFrom.MaxKilogramsPerMetre;
            DraftingCost = copyFrom.DraftingCost;
            FabricationCost = copyFrom.FabricationCost;
        }

        /// <summary>
        /// A range is taken to exist when either limit is given; the missing one falls back to its
        /// default.
        /// </summary>
        private void Child_Fetch(MaterialListPaySheetOptionItemDto dto)
        {
            // Under bypassed checks, no OnPropertyChanged side effects run, so Unit, both flags
            // and both limits load as given, whatever their order.
            using (BypassPropertyChecks)
            {
                Number = dto.Number;
                Description = dto.Description;
                Keyword = dto.Keyword;
                Unit = dto.Unit;
                IsLengthInRemark = dto.IsLengthInRemark;
                // Example: a CSV row with a blank minimum and a maximum of 40 gives a range of 0
                // to 40. When both cells are blank, the flag is never set and the limits become 0
                // to 25.
                if (dto.MinKilogramsPerMetre.HasValue) {
                    HasKilogramsPerMetreRange = true;
                    MinKilogramsPerMetre = dto.MinKilogramsPerMetre.Value; }
                else MinKilogramsPerMetre = DEFAULT_MIN_KILOGRAMS_PER_METRE;
                if (dto.MaxKilogramsPerMetre.HasValue)
                {
                    HasKilogramsPerMetreRange = true;
                    MaxKilogramsPerMetre = dto.MaxKilogramsPerMetre.Value;
                }
                else MaxKilogramsPerMetre = DEFAULT_MAX_KILOGRAMS_PER_METRE;
                DraftingCost = dto.DraftingCost;
                FabricationCost = dto.FabricationCost;
            }
        }

        /// <summary>
        /// Items have no storage of their own; the parent writes the whole list to CSV.
        /// </summary>
        private void Child_Insert()
        {
        }

        /// <summary>
        /// The parent rewrites the whole CSV from its list on insert and update, so neither an
        /// edited nor a removed item needs any work of its own.
        /// </summary>
        private void Child_Update()
        {
        }

        private void Child_DeleteSelf()
        {
        }

        #endregion Factory Methods

        #region Friendly Names

        protected override String FriendlyNameSingular
        {
            get { return StringsBiz.Item; }
        }

        protected override String FriendlyNamePlural
        {
            get { return StringsBiz.Items; }
        }

        #endregion Friendly Names        
    }
}
