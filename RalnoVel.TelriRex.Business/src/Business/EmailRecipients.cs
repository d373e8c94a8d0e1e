/*
 * Editable child object for one addressee of a filed e-mail, plus the list that holds these
 * objects. Saving follows the same pattern as the other e-mail children: the parent Email passes
 * itself into Child_Insert, Child_Update or Child_DeleteSelf. Those methods write through a
 * DbContextManager with the e-mail's Id as the foreign key. The list also gives the parent three
 * helpers: one string with the broken rules of all recipients, a joined names-or-addresses value,
 * and a copy from another list.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EntityFrameworkCore;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// One addressee of a filed email: name, address and whether it was To, Cc or Bcc.
    /// </summary>
    [Serializable]
    public class EmailRecipient : CoreBusinessBase<EmailRecipient>
    {
        #region Properties

        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        public static readonly PropertyInfo<string> AddressProperty = RP<string>(p => p.Address, StringsBiz.EmailAddress);
        public static readonly PropertyInfo<EmailToCcBcc> ToCcBccProperty = RP<EmailToCcBcc>(p => p.ToCcBcc, StringsCtb.EmailToCcBcc);
        /// <summary>
        /// The display property has no backing field; its text comes from m_toCcBcc, and the
        /// ToCcBcc setter raises its change.
        /// </summary>
        public static readonly PropertyInfo<string> ToCcBccDisplayProperty = RP<string>(p => p.ToCcBccDisplay, StringsCtb.EmailToCcBcc);

        private Guid m_id;
        private string m_name = string.Empty;
        private string m_address = string.Empty;
        /// <summary>
        /// New recipients default to To.
        /// </summary>
        private EmailToCcBcc m_toCcBcc = EmailToCcBcc.To;

        public Guid Id
        {
            get { return m_id; }
        }

        public string Name
        {
            get { return GetProperty(NameProperty, m_name); }
            set { SetProperty(NameProperty, ref m_name, value ?? string.Empty); }
        }

        public string Address
        {
            get { return GetProperty(AddressProperty, m_address); }
            set { SetProperty(AddressProperty, ref m_address, value ?? string.Empty); }
        }

        public EmailToCcBcc ToCcBcc
        {
            get { return GetProperty(ToCcBccProperty, m_toCcBcc); }
            set
            {
                SetProperty(ToCcBccProperty, ref m_toCcBcc, value);
                // Raised after the value is stored, so bound views re-read ToCcBccDisplay and see
                // the new text.
                OnPropertyChanged(ToCcBccDisplayProperty);
            }
        }

        public string ToCcBccDisplay
        {
            // None shows as empty text and any other value as its enum name; for example, Cc shows
            // "Cc".
            get { return m_toCcBcc == EmailToCcBcc.None ? string.Empty : m_toCcBcc.ToString(); }
        }

        public string NameOrAddress
        {
            get { return m_name.Trim() != string.Empty ? m_name : m_address; }
        }

        public override string ToString()
        {
            return NameOrAddress;
        }

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.EmailRecipients; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.EmailRecipients; }
        }

        #endregion
        #region Data Access

        internal static EmailRecipient NewEmailRecipient()
        {
            return DataPortal.CreateChild<EmailRecipient>();
        }

        internal static EmailRecipient GetEmailRecipient(DalEf.EmailRecipient data)
        {
            return DataPortal.FetchChild<EmailRecipient>(data);
        }

        protected override void Child_Create()
        {
            // The key is made in memory at creation, so the recipient has its Id before the parent
            // is saved.
            m_id = Guid.NewGuid();
            base.Child_Create();
        }

        private void Child_Fetch(DalEf.EmailRecipient data)
        {
            m_id = data.Id;
            m_name = data.Name ?? string.Empty;
            m_address = data.Address ?? string.Empty;
            // The stored byte is cast straight to EmailToCcBcc, mirroring the byte cast in
            // SetData.
            m_toCcBcc = (EmailToCcBcc)data.ToCcBcc;
        }

        private void SetData(DalEf.EmailRecipient data, Email email)
        {
            data.Id = m_id;
            data.EmailId = email.Id;
            // Name and address are trimmed in both the row and the object, so after a save the
            // object matches what was stored, without raising a property change.
            data.Name = m_name = m_name.Trim();
            data.Address = m_address = m_address.Trim();
            data.ToCcBcc = (byte)m_toCcBcc;
        }

        private void Child_Insert(Email email)
        {
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = dbContextManager.DbContext;
                var data = new DalEf.EmailRecipient();
                SetData(data, email);
                ctx.EmailRecipients.Add(data);
                ctx.SaveChanges();
            }
        }

        private void Child_Update(Email email)
        {
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                var ctx = dbContextManager.DbContext;
                // The row is not read first; a new entity attached as modified overwrites every
                // column set by SetData.
                var data = new DalEf.EmailRecipient();
                SetData(data, email);
                ctx.AttachAsModified(data);
                ctx.SaveChanges();
            }
        }

        private void Child_DeleteSelf(Email email)
        {
            using (var dbContextManager = DbContextManager<EfDbContext>.GetManager(ConnectionStringHelper.ConnectionString))
            {
                // Removes the row by this recipient's key alone.
                dbContextManager.DbContext.DeleteByPK<DalEf.EmailRecipient>(m_id);
            }
        }

        #endregion
    }

    /// <summary>
    /// The addressees of a filed email.
    /// </summary>
    [Serializable]
    public class EmailRecipients : CoreBusinessListBase<EmailRecipients, EmailRecipient>
    {
        /// <summary>The broken rules of the recipients, one recipient's rules per line; empty when all are valid.</summary>
        public string BrokenRules
        {
            get
            {
                var sb = new System.Text.StringBuilder();
                foreach (var recipient in this)
                {
                    // An empty broken-rules string marks a valid recipient, which is skipped. Line
                    // breaks go only between non-empty entries: with three recipients where the
                    // first and third are invalid, the result is their two texts on two lines.
                    string s = recipient.BrokenRulesCollection.ToString();
                    if (s.Length == 0) continue;
                    if (sb.Length > 0) sb.AppendLine();
                    sb.Append(s);
                }
                return sb.ToString();
            }
        }

        public EmailRecipient AddNew()
        {
            var item = EmailRecipient.NewEmailRecipient();
            Add(item);
            return item;
        }

        /// <summary>Each recipient's name, or its address when it has no name.</summary>
        public TagsValueItem GetNamesOrAddresses()
        {
            return new TagsValueItem(string.Join(",", this.Select(r => r.NameOrAddress)));
        }

        public void CopyFrom(EmailRecipients copyFrom)
        {
            // Each copy is a new child with a fresh Id that takes over the name, the address and
            // the To/Cc/Bcc choice.
            foreach (var recipient in copyFrom)
            {
                var item = AddNew();
                item.Name = recipient.Name;
                item.Address = recipient.Address;
                item.ToCcBcc = recipient.ToCcBcc;
            }
        }

        internal static EmailRecipients NewEmailRecipients()
        {
            return DataPortal.CreateChild<EmailRecipients>();
        }

        internal static EmailRecipients GetEmailRecipients(DalEfEmailRecipients data)
        {
            return DataPortal.FetchChild<EmailRecipients>(data);
        }

        private void Child_Fetch(DalEfEmailRecipients data)
        {
            // List-changed events are held back while the fetched children are added and switched
            // on again afterwards.
            RaiseListChangedEvents = false;
            foreach (var item in data)
                Add(EmailRecipient.GetEmailRecipient(item));
            RaiseListChangedEvents = true;
        }
    }
}
