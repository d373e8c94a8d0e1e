/*
 * Provides the state, change notification and persistence shared by company and contact phone
 * numbers, plus a static GetDisplay that joins the number parts into one string. The derived
 * classes call Create, Fetch, Insert and Update from their own data portal methods and add the
 * link row to their owner themselves; Child_DeleteSelf removes the phone row by id. The five text
 * fields are trimmed only when written to the database. The LastChanged value from a fetch or a
 * save is carried into the next update.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;
using Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Csla.Data.EntityFrameworkCore;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Base class from which <see cref="CompanyPhoneNumber"/> and <see cref="ContactPhoneNumber"/> are
    /// derived.
    /// </summary>
    [Serializable]
    public abstract class PhoneNumberBase<T> : SortOrderBusinessBase<T>, IPhoneNumber
        where T : PhoneNumberBase<T>
    {
        #region State

        /// <summary>
        /// Set only by Create or Fetch. IdProperty reads it, and SetData and Child_DeleteSelf use
        /// it as the row key.
        /// </summary>
        Guid m_id;
        /// <summary>
        /// Taken from the row on fetch and refreshed from the entity after each Insert or Update.
        /// Update sends it back on the entity it saves.
        /// </summary>
        DateTime m_lastChanged;
        
        #region Business Properties

        #region Display
        /// <summary>
        /// Registered so Display can be named in property change notices. It has no backing field
        /// and is always computed.
        /// </summary>
        public static readonly PropertyInfo<string> DisplayProperty = RP<string>(p => p.Display, StringsBiz.Display);
        public string Display
        {
            // Built from the raw backing fields, so every edit to a part shows at once.
            get { return PhoneNumberBase.GetDisplay(m_countryCode, m_areaCode, m_number, m_extension); }
        }
        #endregion

        /// <summary>
        /// Maintains metadata about <see cref="Id"/> property.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);

        /// <summary>
        /// Gets the Id.
        /// </summary>
        /// <value>The Id.</value>
        [System.ComponentModel.DataObjectFieldAttribute(true, true)]
        public Guid Id
        {
            get { return GetProperty(IdProperty, m_id); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Description"/> property.
        /// </summary>
        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>The Description.</value>
        private string m_description = string.Empty;
        [Required]
        [StringLength(50)]
        public string Description
        {
            get { return GetProperty(DescriptionProperty, m_description); }
            // Description does not raise a Display notice, because Display does not include it.
            set { SetProperty(DescriptionProperty, ref m_description, value); }
        }

        /// <summary>
        /// Maintains metadata about CountryCode property.
        /// </summary>
        public static readonly PropertyInfo<string> CountryCodeProperty = RP<string>(p => p.CountryCode, StringsBiz.CountryCode);
        private string m_countryCode = string.Empty;
        [StringLength(6)]
        public string CountryCode
        {
            get { return GetProperty(CountryCodeProperty, m_countryCode); }
            set 
            {
                // The comparison makes sure the extra Display notice is raised only for a real
                // change. AreaCode, Number and Extension below follow the same pattern.
                if (m_countryCode != value)
                {
                    SetProperty(CountryCodeProperty, ref m_countryCode, value);
                    OnPropertyChanged(DisplayProperty.Name);
                }
            }
        }

        /// <summary>
        /// Maintains metadata about AreaCode property.
        /// </summary>
        public static readonly PropertyInfo<string> AreaCodeProperty = RP<string>(p => p.AreaCode, StringsBiz.AreaCode);
        private string m_areaCode = string.Empty;
        [StringLength(6)]
        public string AreaCode
        {
            get { return GetProperty(AreaCodeProperty, m_areaCode); }
            set 
            { 
                if (m_areaCode != value)
                {
                    SetProperty(AreaCodeProperty, ref m_areaCode, value);
                    OnPropertyChanged(DisplayProperty.Name);
                }
            }
        }

        /// <summary>
        /// Maintains metadata about Number property.
        /// </summary>
        public static readonly PropertyInfo<string> NumberProperty = RP<string>(p => p.Number, StringsBiz.Number);
        private string m_number = string.Empty;
        [Required]
        [StringLength(30)]
        public string Number
        {
            get { return GetProperty(NumberProperty, m_number); }
            set 
            {
                if (m_number != value)
                {
                    SetProperty(NumberProperty, ref m_number, value);
                    OnPropertyChanged(DisplayProperty.Name);
                }
            }
        }

        /// <summary>
        /// Maintains metadata about Extension property.
        /// </summary>
        public static readonly PropertyInfo<string> ExtensionProperty = RP<string>(p => p.Extension, StringsBiz.Extension);
        private string m_extension = string.Empty;
        [StringLength(6)]
        public string Extension
        {
            get { return GetProperty(ExtensionProperty, m_extension); }
            set 
            { 
                if (m_extension != value)
                {
                    SetProperty(ExtensionProperty, ref m_extension, value);
                    OnPropertyChanged(DisplayProperty.Name);
                }
            }
        }
        #endregion
        public override string ToString()
        {
            // Returns the untrimmed description field directly, without going through GetProperty.
            return m_description;
        }
        #endregion

        #region Business Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }
        #endregion

        #region Data Access & Factory Methods
        /// <summary>
        /// Creates a new object.
        /// </summary>
        protected void Create()
        {
            // A new number gets its key here, before any row exists; Insert later writes this Id.
            m_id = Guid.NewGuid();
        }
        /// <summary>
        /// Loads the object from the <see cref="DalEf.PhoneNumber" /> .
        /// </summary>
        /// <param name="data">The <see cref="DalEf.PhoneNumber"/> to fetch from.</param>
        protected void Fetch(DalEf.PhoneNumber data)
        {
            // The fields are assigned directly, so loading goes through no SetProperty calls.
            // m_sortOrder is the base class field used for list ordering.
            m_id = data.Id;
            m_description = data.Description;
            m_countryCode = data.CountryCode;
            m_areaCode = data.AreaCode;
            m_number = data.Number;
            m_extension = data.Extension;
            m_sortOrder = data.SortOrder;
            m_lastChanged = data.LastChanged;
        }
        /// <summary>
        /// Inserts a new object.
        /// </summary>
        protected void Insert(DalEf.EfDbContext db)
        {
            // The entity is filled and saved at once, in the context the caller passed, so the
            // caller can then add rows that refer to this Id.
            var data = new DalEf.PhoneNumber();
            SetData(data);
            db.PhoneNumbers.Add(data);
            db.SaveChanges();
            // Picks up the LastChanged value the entity holds after SaveChanges, so the next
            // Update sends the current value.
            m_lastChanged = data.LastChanged;
        }

        /// <summary>
        /// Modifies an existing object.
        /// </summary>
        protected void Update(DalEf.EfDbContext db)
        {
            // Rather than loading the row, a fresh entity holding every field plus the last known
            // LastChanged is passed to AttachAsModified and saved.
            var data = new DalEf.PhoneNumber();
            SetData(data);
            data.LastChanged = m_lastChanged;
            db.AttachAsModified(data);
            db.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        /// <summary>
        /// Sets the data object from the business state.
        /// </summary>
        /// <param name="data">The <see cref="DalEf.PhoneNumber"/> to set from.</param>
        void SetData(DalEf.PhoneNumber data)
        {
            data.Id = m_id;
            // Trimming affects only what is saved. A value with surrounding spaces keeps them in
            // memory until it is fetched again.
            data.Description = m_description.Trim();
            data.CountryCode = m_countryCode.Trim();
            data.AreaCode = m_areaCode.Trim();
            data.Number = m_number.Trim();
            data.Extension = m_extension.Trim();
            data.SortOrder = m_sortOrder;
        }

        /// <summary>
        /// Self deletes the phone number object.
        /// </summary>
        protected void Child_DeleteSelf()
        {
            // Only the PhoneNumber row is deleted here, through PhoneNumberDelete; this method
            // touches no link row.
            using (var ctx = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                ctx.DbContext.PhoneNumberDelete(m_id);
            }
        }
        #endregion

        #region Common
        #region FriendlyNames
        /// <summary>
        /// Supplies the friendly name of the object in the singular form, e.g. Industry
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get { return StringsBiz.PhoneNumber; }
        }

        /// <summary>
        /// Supplies the friendly name of the object in the plural form, e.g. Industries
        /// </summary>
        protected override string FriendlyNamePlural
        {
            get { return StringsBiz.PhoneNumbers; }
        }
        #endregion
        #endregion

    }

    public static class PhoneNumberBase
    {
        /// <summary>
        /// All four arguments must be non-null because each is trimmed first. Empty parts are
        /// skipped, so all-empty input returns an empty string.
        /// </summary>
        public static string GetDisplay(string countryCode, string areaCode, string number, string extension)
        {
            countryCode = countryCode.Trim();
            areaCode = areaCode.Trim();
            number = number.Trim();
            extension = extension.Trim();
            StringBuilder b = new StringBuilder();
            if (countryCode != string.Empty)
                b.AppendSpaceIfStringBuilderIsNotEmptyAndValue(countryCode);
            if (areaCode != string.Empty)
                b.AppendSpaceIfStringBuilderIsNotEmptyAndValue(areaCode);
            if (number != string.Empty)
                b.AppendSpaceIfStringBuilderIsNotEmptyAndValue(number);
            if (extension != string.Empty)
            {
                // The lowercased StringsBiz.Extension label goes through the same helper as the
                // other parts, and then the extension is appended after a single space.
                b.AppendSpaceIfStringBuilderIsNotEmptyAndValue(StringsBiz.Extension.ToLower());
                b.Append(" ");
                b.Append(extension);
            }
            return b.ToString();
        }
    }
}
