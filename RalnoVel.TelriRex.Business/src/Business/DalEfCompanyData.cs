/*
 * Reads one company's record set from a DbDataReader. The constructor reads the company row, which
 * must exist, and an optional note row. The address, e-mail and phone collections are built from
 * the same reader only when each property is first read, then cached.
 */
using System.Data.Common;
using System.Linq;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Data.Ef;

namespace RalnoVel.TelriRex.Business
{
    internal class DalEfCompanyData
    {
        public DbDataReader Reader {get; private set;}
                
        public DalEf.Company         Company     {get; private set;}
        public DalEf.CompanyNote     CompanyNote {get; private set;}

        /// <summary>
        /// Created from Reader when Addresses is first read, then kept; EmailAddresses and
        /// PhoneNumbers follow the same pattern.
        /// </summary>
        DalEfValues<Address>            m_addresses   = null;
        public DalEfValues<Address>            Addresses   
        {
            get
            {
                if (m_addresses == null)
                    m_addresses = new DalEfValues<Address>(Reader);
                return m_addresses;
            }
        }

        DalEfValues<EmailAddress>       m_emailAddresses   = null;
        public DalEfValues<EmailAddress>       EmailAddresses   
        {
            get
            {
                if (m_emailAddresses == null)
                    m_emailAddresses = new DalEfValues<EmailAddress>(Reader);
                return m_emailAddresses;
            }
        }

        DalEfValues<PhoneNumber>        m_phoneNumbers   = null;
        public DalEfValues<PhoneNumber>        PhoneNumbers   
        {
            get
            {
                if (m_phoneNumbers == null)
                    m_phoneNumbers = new DalEfValues<PhoneNumber>(Reader);
                return m_phoneNumbers;
            }
        }


        public DalEfCompanyData(DbDataReader reader)
        {
            Reader = reader;

            // First throws InvalidOperationException when the reader holds no company row.
            Company = Reader.Translate<DalEf.Company>()
                            .First();

            // FirstOrDefault leaves CompanyNote null when the company has no note.
            CompanyNote = Reader.Translate<DalEf.CompanyNote>()
                            .FirstOrDefault();
        }
    }

}//ns
