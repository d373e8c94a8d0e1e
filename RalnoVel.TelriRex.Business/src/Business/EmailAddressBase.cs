/*
 * Abstract editable CSLA business object for one email address, generic over its concrete
 * subclass. Its values live in private backing fields that the CSLA GetProperty and SetProperty
 * calls read and write. Create or Fetch sets the id, since Id has no setter. Insert and Update
 * copy the fields into a new DalEf.EmailAddress through SetData and save on a context the caller
 * supplies, while Child_DeleteSelf opens its own.
 */
using Csla;
using Csla.Data.EntityFrameworkCore;
using Csla.Serialization;
using Dravidor.Business.Csla;
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public abstract class EmailAddressBase<T> : SortOrderBusinessBase<T> where T : EmailAddressBase<T>, IEmailAddress
    {
        /// <summary>
        /// Maximum lengths used by the StringLength attributes on Description and Email below.
        /// </summary>
        public const int DESCRIPTION_MAX_LENGTH = 50;
        public const int EMAIL_MAX_LENGTH = 255;

        #region Member variables

        private Guid m_id;
        private string m_description = string.Empty;
        private string m_email = string.Empty;
        private bool m_isWebPortalAccount = false;
        /// <summary>
        /// Not exposed as a property: Fetch reads it, Update sends it back, and it is taken from
        /// the entity after each save.
        /// </summary>
        private DateTime m_lastChanged;

        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, Dravidor.Business.StringsBiz.Id);
        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, Dravidor.Business.StringsBiz.Description);
        public static readonly PropertyInfo<string> EmailProperty = RP<string>(p => p.Email, Dravidor.Business.StringsBiz.Email);
        public static readonly PropertyInfo<bool> IsWebPortalAccountProperty = RP<bool>(p => p.IsWebPortalAccount, StringsCtb.WebPortalAccount);


        #endregion

        #region Properties

        /// <summary>
        /// Marks Id as key and identity for data-binding tools; it is read-only here and only
        /// Create or Fetch assigns it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public Guid Id
        {
            get { return GetProperty(IdProperty, m_id); }
        }

        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(DESCRIPTION_MAX_LENGTH)]
        public string Description
        {
            get { return GetProperty(DescriptionProperty, m_description); }
            set { SetProperty(DescriptionProperty, ref m_description, value); }
        }

        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(EMAIL_MAX_LENGTH)]
        public string Email
        {
            get { return GetProperty(EmailProperty, m_email); }
            set { SetProperty(EmailProperty, ref m_email, value); }
        }

        public bool IsWebPortalAccount
        {
            get { return GetProperty(IsWebPortalAccountProperty, m_isWebPortalAccount); }
            set { SetProperty(IsWebPortalAccountProperty, ref m_isWebPortalAccount, value); }
        }

        #endregion

        #region Business Methods

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The base rules are added first, and the email rule attached to EmailProperty is
            // added after them.
            BusinessRules.AddRule(new Dravidor.Business.Csla.ValidateEmailAddressRule(EmailProperty));
        }

        #endregion

        #region Data Access

        protected void Create()
        {
            // The Guid is made in memory, so a new object has its key before Insert sends it.
            m_id = Guid.NewGuid();
        }

        protected void Fetch(DalEf.EmailAddress data)
        {
            m_id = data.Id;
            m_description = data.Description;
            m_email = data.Email;
            m_isWebPortalAccount = data.IsWebPortalAccount;
            // m_sortOrder is not declared in this class; SetData writes the same field back.
            m_sortOrder = data.SortOrder;
            m_lastChanged = data.LastChanged;
        }

        protected void Insert(DalEf.EfDbContext db)
        {
            DalEf.EmailAddress data = new DalEf.EmailAddress();
            SetData(data);
            db.EmailAddresses.Add(data);
            db.SaveChanges();
            // SetData does not copy LastChanged, so whatever the entity holds after SaveChanges
            // becomes the stored value.
            m_lastChanged = data.LastChanged;
        }

        protected void Update(DalEf.EfDbContext db)
        {
            DalEf.EmailAddress data = new DalEf.EmailAddress();
            SetData(data);
            // Update builds a detached entity instead of loading one, so the LastChanged read at
            // fetch is put on it before AttachAsModified and SaveChanges.
            data.LastChanged = m_lastChanged;
            db.AttachAsModified(data);
            db.SaveChanges();
            m_lastChanged = data.LastChanged;
        }

        private void SetData(DalEf.EmailAddress data)
        {
            data.Id = m_id;
            data.Description = m_description;
            data.Email = m_email;
            data.IsWebPortalAccount = m_isWebPortalAccount;
            data.SortOrder = m_sortOrder;
        }

        protected void Child_DeleteSelf()
        {
            using (var ctx = DbContextManager<DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                // Deletes by id alone; the description, email and other fields play no part.
                ctx.DbContext.EmailAddressDelete(m_id);
            }
        }
        #endregion
    }
}
