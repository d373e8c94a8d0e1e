/*
 * A CSLA editable base class for postal addresses. It keeps description, three address lines,
 * locality, state, post code and country code in private backing fields, exposes them as
 * registered properties, and copies them to and from an Entity Framework Address entity. Setters
 * raise change events for the computed Display and LocalityDisplay strings so bound views refresh.
 * Locality, state and post code can be filled together from a LocalityInfo found in the country's
 * LocalityList, with a flag that stops duplicate events during that fill. Derived types call
 * Create, Fetch, Insert or Update from their data portal methods, and Update sends back the
 * LastChanged value kept by Fetch or Insert.
 */
using Csla;
using Csla.Data;
using Csla.Serialization;
using System;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using RalnoVel.TelriRex.DalEf;

using Dravidor.Business.Csla;
using Dravidor.Data.Ef;
using Dravidor.CslaExtensions;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Geometry;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Microsoft.EntityFrameworkCore;
using Csla.Rules.CommonRules;

namespace RalnoVel.TelriRex.Business
{
	/// <summary>
	/// The constraint makes T the concrete subclass itself, so the RegisterProperty lambdas and the
	/// CSLA base work against that subclass type.
	/// </summary>
	[Serializable]
	public abstract class AddressBase<T> : SortOrderBusinessBase<T> where T : AddressBase<T>, IAddress
	{
		/// <summary>
		/// These limits feed the StringLength attributes below and are public so other code can
		/// apply the same limits.
		/// </summary>
		public const int DESCRIPTION_MAX_LENGTH = 50;
		public const int LINE_MAX_LENGTH = 255;
		public const int LOCALITY_MAX_LENGTH = 50;
		public const int STATE_MAX_LENGTH = 50;
		public const int POST_CODE_MAX_LENGTH = 20;

		#region Business properties and methods

        /// <summary>
        /// Id has no setter, so m_id is assigned only in Create or Fetch. m_lastChanged is not a
        /// registered property: Fetch, Insert and Update read it from the entity, and Update also
        /// writes it back into the entity.
        /// </summary>
        private Guid m_id = Guid.Empty;
        private DateTime m_lastChanged;
        public static readonly PropertyInfo<Guid> IdProperty =
            RegisterProperty<Guid>(p => p.Id, StringsBiz.Id);
        /// <summary>
        /// Marks Id as the primary key and identity column for data-binding designers.
        /// </summary>
        [DataObjectField(true, true)]
        public Guid Id
        {
            get
            {
                return GetProperty(IdProperty, m_id);
            }
        }

        private string m_description = string.Empty;
        public static readonly PropertyInfo<string> DescriptionProperty =
            RegisterProperty<string>(p => p.Description, StringsBiz.Description);
        [Required]
        [StringLength(DESCRIPTION_MAX_LENGTH)]
        public string Description
        {
            get
            {
                return GetProperty(DescriptionProperty, m_description);
            }
            set
            {
                SetProperty(DescriptionProperty, ref m_description, value);
            }
        }

        private string m_line1 = string.Empty;
        public static readonly PropertyInfo<string> Line1Property =
            RegisterProperty<string>(p => p.Line1, StringsBiz.Line1);
        [Required]
        [StringLength(LINE_MAX_LENGTH)]
        public string Line1
        {
            get
            {
                return GetProperty(Line1Property, m_line1);
            }
            set
            {
                SetProperty(Line1Property, ref m_line1, value);
                // Display is computed from the backing fields and has no setter, so every address
                // part raises its change event by hand.
                OnPropertyChanged(DisplayProperty.Name);
            }
        }

        private string m_line2 = string.Empty;
        public static readonly PropertyInfo<string> Line2Property =
            RegisterProperty<string>(p => p.Line2, StringsBiz.Line2);
        [StringLength(LINE_MAX_LENGTH)]
        public string Line2
        {
            get
            {
                return GetProperty(Line2Property, m_line2);
            }
            set
            {
                SetProperty(Line2Property, ref m_line2, value);
                OnPropertyChanged(DisplayProperty.Name);
            }
        }

        private string m_line3 = string.Empty;
        public static readonly PropertyInfo<string> Line3Property =
            RegisterProperty<string>(p => p.Line3, StringsBiz.Line3);
        [StringLength(LINE_MAX_LENGTH)]
        public string Line3
        {
            get
            {
                return GetProperty(Line3Property, m_line3);
            }
            set
            {
                SetProperty(Line3Property, ref m_line3, value);
                OnPropertyChanged(DisplayProperty.Name);
            }
        }

        private string m_locality = string.Empty;
        public static readonly PropertyInfo<string> LocalityProperty =
            RegisterProperty<string>(p => p.Locality, StringsBiz.Locality);
        [StringLength(LOCALITY_MAX_LENGTH)]
        public string Locality
        {
            get
            {
                return GetProperty(LocalityProperty, m_locality);
            }
            set
            {
                SetProperty(LocalityProperty, ref m_locality, value);
                // While the LocalityDisplay setter assigns locality, state and post code one at a
                // time, these events are held back and raised once at the end of that setter.
                if (!m_isLocalityDisplayChanging)
                {
                    OnPropertyChanged(DisplayProperty.Name);
                    OnPropertyChanged(LocalityDisplayProperty.Name);
                }
            }
        }

        public static readonly PropertyInfo<string> LocalityDisplayProperty =
            RegisterProperty<string>(p => p.LocalityDisplay, StringsBiz.Locality);
        public string LocalityDisplay
        {
            get
            {
                // Reads the backing fields directly rather than through GetProperty.
                return LocalityInfo.GetLocalityDisplay(m_locality, m_state, m_postCode);
            }
            set
            {
                // Finds the LocalityInfo that matches the entered text and copies its three parts.
                // If nothing matches, the fields stay unchanged but the events still fire, so a
                // bound control falls back to the current text.
                try
                {
                    m_isLocalityDisplayChanging = true;
                    LocalityList localityList = LocalityList;
                    // Returning inside the try still runs the finally block, so the flag is always
                    // cleared.
                    if (localityList == null)
                        return;

                    LocalityInfo localityInfo = localityList.GetLocalityInfo(value);
                    if (localityInfo != null)
                    {
                        Locality = localityInfo.Locality;
                        State = localityInfo.State;
                        PostCode = localityInfo.PostCode;
                    }
                    OnPropertyChanged(DisplayProperty.Name);
                    OnPropertyChanged(LocalityDisplayProperty.Name);
                }
                finally
                {
                    m_isLocalityDisplayChanging = false;
                }
            }
        }

        private string m_state = string.Empty;
        public static readonly PropertyInfo<string> StateProperty =
            RegisterProperty<string>(p => p.State, StringsBiz.State);
        [StringLength(STATE_MAX_LENGTH)]
        public string State
        {
            get
            {
                return GetProperty(StateProperty, m_state);
            }
            set
            {
                SetProperty(StateProperty, ref m_state, value);
                if (!m_isLocalityDisplayChanging)
                {
                    OnPropertyChanged(DisplayProperty.Name);
                    OnPropertyChanged(LocalityDisplayProperty.Name);
                }
            }
        }

        private string m_postCode = string.Empty;
        public static readonly PropertyInfo<string> PostCodeProperty =
            RegisterProperty<string>(p => p.PostCode, StringsBiz.PostCode);
        [StringLength(POST_CODE_MAX_LENGTH)]
        public string PostCode
        {
            get
            {
                return GetProperty(PostCodeProperty, m_postCode);
            }
            set
            {
                SetProperty(PostCodeProperty, ref m_postCode, value);
                if (!m_isLocalityDisplayChanging)
                {
                    OnPropertyChanged(DisplayProperty.Name);
                    OnPropertyChanged(LocalityDisplayProperty.Name);
                }
            }
        }

        private string m_countryCode = string.Empty;
        public static readonly PropertyInfo<string> CountryCodeProperty =
            RegisterProperty<string>(p => p.CountryCode, StringsBiz.CountryCode);
        [Required]
        public string CountryCode
        {
            get
            {
                return GetProperty(CountryCodeProperty, m_countryCode);
            }
            set
            {
                SetProperty(CountryCodeProperty, ref m_countryCode, value);
                // LocalityList is keyed by country code, so a change of country can change
                // HasLocalityList.
                OnPropertyChanged(HasLocalityListProperty.Name);
                OnPropertyChanged(DisplayProperty.Name);
            }
        }

        private LocalityInfo m_localityInfo;
        public static readonly PropertyInfo<LocalityInfo> LocalityInfoProperty =
            RegisterProperty<LocalityInfo>(p => p.LocalityInfo, StringsBiz.Locality);
        public LocalityInfo LocalityInfo
        {
            get
            {
                return GetProperty(LocalityInfoProperty, m_localityInfo);
            }
            set
            {
                // The three parts are set through their public setters, so each one raises its own
                // events because the flag is false here. A null value leaves the existing parts as
                // they are.
                SetProperty(LocalityInfoProperty, ref m_localityInfo, value);
                if (value != null)
                {
                    Locality = value.Locality;
                    State = value.State;
                    PostCode = value.PostCode;
                }
            }
        }

        public LocalityList LocalityList
        {
            get
            {
                // The list is looked up again on every read from m_countryCode and is not cached
                // in this object.
                return LocalityList.GetList(m_countryCode);
            }
        }

        public static readonly PropertyInfo<bool> HasLocalityListProperty =
            RegisterProperty<bool>(p => p.HasLocalityList);
        public bool HasLocalityList
        {
            get
            {
                LocalityList localityList = LocalityList;
                // A null list gives false, and so does a list with a single entry (Count 1): only
                // a list with two or more entries counts as a choice.
                if (localityList == null)
                    return false;
                else
                    return localityList.Count > 1;
            }
        }

        public override string ToString()
        {
            // Returns the description, not the formatted address.
            return m_description;
        }

        public static readonly PropertyInfo<string> DisplayProperty =
            RegisterProperty<string>(p => p.Display, StringsBiz.Display);
        public string Display
        {
            get
            {
                // The final argument is false here for single-line text; DisplayMultiline passes
                // true.
                return AddressHelper.GetDisplay(m_line1, m_line2, m_line3, m_locality, m_state, m_postCode, m_countryCode, false);
            }
        }

        public static readonly PropertyInfo<string> DisplayMultilineProperty =
            RegisterProperty<string>(p => p.DisplayMultiline, StringsBiz.Display);
        public string DisplayMultiline
        {
            get
            {
                return AddressHelper.GetDisplay(m_line1, m_line2, m_line3, m_locality, m_state, m_postCode, m_countryCode, true);
            }
        }

        #endregion

        #region Business rules

		/// <summary>
		/// Allows to add some business rules when overriding.
		/// </summary>
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();

			// Together the minimum and maximum rules require exactly two characters; for example
			// "A" and "ABC" both break a rule.
			BusinessRules.AddRule(new MinLength(CountryCodeProperty, 2));
			BusinessRules.AddRule(new MaxLength(CountryCodeProperty, 2));
		}

        #endregion

        #region Support Methods

		/// <summary>
		/// Implemented as normal object factory method.
		/// </summary>
		protected void Create()
		{
			// Checking rules at once lets a new object report its broken rules straight away, such
			// as an empty Description, Line1 or CountryCode.
			m_id = Guid.NewGuid();
			BusinessRules.CheckRules();
		}

        /// <summary>
        /// Fetch writes the backing fields directly and does not go through SetProperty, so loading
        /// raises no property-changed events. m_sortOrder belongs to the sort-order base class.
        /// </summary>
        protected void Fetch(Address data)
        {
            m_id = data.Id;
            m_description = data.Description;
            m_line1 = data.Line1;
            m_line2 = data.Line2;
            m_line3 = data.Line3;
            m_locality = data.Locality;
            m_state = data.State;
            m_postCode = data.PostCode;
            m_countryCode = data.CountryCode;
            m_sortOrder = data.SortOrder;
            m_lastChanged = data.LastChanged;
            // Restores m_localityInfo by matching locality and post code in the country's list. It
            // stays null when the list is empty or nothing matches.
            LocalityList localityList = LocalityList.GetList(m_countryCode);
            if (localityList.Count > 0)
            {
                LocalityInfo localityInfo = localityList.GetLocalityInfo(m_locality, m_postCode);
                if (localityInfo != null)
                    m_localityInfo = localityInfo;
            }
        }

        /// <summary>
        /// After SaveChanges, LastChanged is copied from the entity so that any value set while
        /// saving is kept for the next Update.
        /// </summary>
        protected void Insert(RalnoVel.TelriRex.DalEf.EfDbContext db)
        {
            Address data = new Address();
            SetData(data);
            db.Addresses.Add(data);
            db.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        /// <summary>
        /// Builds a fresh, detached entity with every field plus the stored LastChanged and passes
        /// it to AttachAsModified, so the row is saved without being read first.
        /// </summary>
        protected void Update(RalnoVel.TelriRex.DalEf.EfDbContext db)
        {
            Address data = new Address();
            SetData(data);
            data.LastChanged = m_lastChanged;
            db.AttachAsModified(data);
            db.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        /// <summary>
        /// Copies every persisted field except LastChanged, which Insert leaves at the entity's
        /// value and Update sets on its own.
        /// </summary>
        private void SetData(Address data)
        {
            data.Id = m_id;
            data.Description = m_description;
            data.Line1 = m_line1;
            data.Line2 = m_line2;
            data.Line3 = m_line3;
            data.Locality = m_locality;
            data.State = m_state;
            data.PostCode = m_postCode;
            data.CountryCode = m_countryCode;
            data.SortOrder = m_sortOrder;
        }

        /// <summary>
        /// Self-deletes the AddressBase object from database.
        /// </summary>
        protected void Child_DeleteSelf()
        {
            // Opens its own context from the shared connection string instead of using a context
            // passed in, then deletes by m_id through AddressDelete.
            using (var ctx = DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                ctx.DbContext.AddressDelete(m_id);
            }
        }

		#endregion

		#region Misc

        /// <summary>
        /// Names come from the resource strings and are used wherever the base class needs a
        /// readable entity name.
        /// </summary>
        protected override string FriendlyNameSingular { get { return StringsBiz.Address; } }
        protected override string FriendlyNamePlural { get { return StringsBiz.Addresses; } }

        #endregion

		#region Copy and paste

        /// <summary>
        /// True only while the LocalityDisplay setter runs, and cleared in its finally block.
        /// </summary>
        private bool m_isLocalityDisplayChanging = false;

		#endregion
	}
}
