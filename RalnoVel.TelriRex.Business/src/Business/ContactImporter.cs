/*
 * Imports contacts, and companies named on them, from a CSV file on a background thread. OnDoWork
 * copies the source to a temporary file and parses it into a DataTable with upper-cased column
 * names. It then loads existing contacts and companies into dictionaries keyed by upper-cased name
 * and walks the rows, saving a new Contact for each first-name and surname pair not seen before.
 * Progress passes fixed milestones during loading and reaches 100 over the rows, and each saved
 * contact's name goes out with its report. Cancellation is checked before each row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Data;

namespace RalnoVel.TelriRex.Business
{
    public class ContactImporter : BackgroundWorker
    {
        private string m_sourceFilePath;
        /// <summary>
        /// The copy that is actually parsed; it is deleted once ImportData returns.
        /// </summary>
        private string m_tempFilePath;

        private DataTable m_dataTable;

        /// <summary>
        /// Progress milestones reached after parsing, after loading contacts and after loading
        /// companies; row processing fills the span from the last milestone up to 100.
        /// </summary>
        private const int PERCENTAGE_CSV_READER      = 5;
        private const int PERCENTAGE_CONTACTS_LOAD   = 10;
        private const int PERCENTAGE_COMPANIES_LOAD  = 15;

        public ContactImporter( string filePath )
        {
            m_sourceFilePath = filePath;

            WorkerReportsProgress      = true;
            WorkerSupportsCancellation = true;
        }

        protected override void OnDoWork( DoWorkEventArgs e )
        {
            base.OnDoWork( e );

            // Everything after this reads the temporary copy; the source path is used again only
            // for the file name in the missing-column message.
            m_tempFilePath = CsvReader.CopyToTempFileAndSanitiseCellsWithNewLineCharacters( m_sourceFilePath );
            ImportData();

            // Runs after ImportData returns, including when it returns early on cancellation.
            File.Delete( m_tempFilePath );
        }

        private void ImportData()
        {
            string[] lines = File.ReadAllLines( m_tempFilePath );
            var reader = new CsvReader( lines );

            m_dataTable = reader.RunWorker();

            // Must come before any GetColumn call, which upper-cases the names it looks for, so
            // the header case in the file does not matter.
            SetColumnNamesToUpper();

            if( WorkerReportsProgress ) ReportProgress( PERCENTAGE_CSV_READER );

            ContactList contacts =  ContactList.GetList( true );

            var existingContacts = new System.Collections.Generic.Dictionary<string, IContactInfo>();

            // Keys are upper-cased so names differing only in case collide; the indexer assignment
            // keeps the last of any duplicates instead of throwing.
            foreach( ContactInfo contact in contacts )
            {
                string key = contact.FirstNameSurname.ToUpper();
                existingContacts[ key ] = contact;
            }

            if( WorkerReportsProgress ) ReportProgress( PERCENTAGE_CONTACTS_LOAD );

            // Companies are keyed by upper-cased name in the same way.
            CompanyList companies = CompanyList.GetList( true );
            var existingCompanies = new System.Collections.Generic.Dictionary<string, ICompanyInfo>();

            foreach( CompanyInfo company in companies )
            {
                string key = company.Name.ToUpper();
                existingCompanies[ key ] = company;
            }

            if( WorkerReportsProgress ) ReportProgress( PERCENTAGE_COMPANIES_LOAD );


            // Each GetColumn call tries its alternative header names in order and takes the first
            // one present. A null result means that field is skipped for every row; only first
            // name and surname are required.
            DataColumn colCategory             = GetColumn( "Categories", "Category" );
            DataColumn colTitle                = GetColumn( "Title" );
            DataColumn colFirstName            = GetColumn( "First name", "FirstName" );
            DataColumn colSurname              = GetColumn( "Surname", "Last name", "LastName" );
            DataColumn colSuffix               = GetColumn( "Suffix" );
            DataColumn colDepartment           = GetColumn( "Department", "Dept" );
            DataColumn colJobTitle             = GetColumn( "Job title", "JobTitle", "Role" );

            DataColumn colMobilePhone          = GetColumn( "Mobile phone", "MobilePhone", "Mobile" );
            DataColumn colHomePhone            = GetColumn( "Home phone", "HomePhone" );

            DataColumn colEmail                = GetColumn( "Email address", "EmailAddress", "Email", "Email" );
            DataColumn colEmail2               = GetColumn( "Email 2 address", "EmailAddress2", "Email2", "Email2" );
            DataColumn colEmail3               = GetColumn( "Email 3 address", "EmailAddress3", "Email3", "Email3" );

            DataColumn colCompanyName          = GetColumn( "Company" );

            DataColumn colAddressLine1         = GetColumn( "Address 1", "Address line 1", "Business street" );
            DataColumn colAddressLine2         = GetColumn( "Address 2", "Address line 2", "Business street 2" );
            DataColumn colAddressLine3         = GetColumn( "Address 3", "Address line 3", "Business street 3" );
            DataColumn colLocality             = GetColumn( "Locality", "City", "Business city" );
            DataColumn colState                = GetColumn( "State", "Business state" );
            DataColumn colPostCode             = GetColumn( "Post code", "Business postal code", "Business post code" );

            DataColumn colCompanyPhone         = GetColumn( "Company phone", "CompanyPhone", "Business phone", "BusinessPhone" );
            DataColumn colWebsite              = GetColumn( "Web site", "WebSite", "Web page", "WebPage" );

            // ThrowNoColumnException always throws, so the row loop never runs without both name
            // columns.
            if( colFirstName == null ) ThrowNoColumnException( "First name" );
            if( colSurname == null ) ThrowNoColumnException( "Surname" );

            for( int index = 0; index < m_dataTable.Rows.Count; index++ )
            {
                if( CancellationPending ) return;

                // Integer arithmetic spreads the rows over the remaining 85 points. With 200 rows,
                // row 0 gives 15 + 85/200 = 15 and row 199 gives 15 + 200*85/200 = 100; the clamp
                // caps the result at 100.
                int percentage = PERCENTAGE_COMPANIES_LOAD + ( ( ( index + 1 ) * ( 100 - PERCENTAGE_COMPANIES_LOAD )  )/ m_dataTable.Rows.Count );
                if( percentage > 100 ) percentage = 100;

                DataRow row = m_dataTable.Rows[ index ];

                // Names are cut to 30 characters before the duplicate check, so the key is built
                // from the values that would be stored.
                string c_firstName = row[ colFirstName ].ToString().SubstringIfLonger( 30 );
                // Rows without a first name are skipped but still advance progress.
                if( c_firstName == string.Empty )
                {
                    ReportProgress( percentage );
                    continue;
                }

                string c_surname = row[ colSurname ].ToString().SubstringIfLonger( 30 );

                // Builds the key the same way as for existing contacts, so a row matching a stored
                // contact or an earlier imported row is skipped.
                string firstNameSurname = ContactBase<Contact>.FormatFirstNameSurname( c_firstName, c_surname ).ToUpper();

                if( existingContacts.ContainsKey( firstNameSurname ) )
                {
                    ReportProgress( percentage );
                    continue;
                }

                Contact contact = Contact.NewContact();
                contact.FirstName = c_firstName;
                contact.Surname = c_surname;

                // Optional fields are set only when their column exists, each truncated to its own
                // length.
                if( colCategory != null ) contact.Category = row[ colCategory ].ToString().SubstringIfLonger( 255 );
                if( colTitle != null ) contact.Title = row[ colTitle ].ToString().SubstringIfLonger( 20 );
                if( colSuffix != null ) contact.Suffix = row[ colSuffix ].ToString().SubstringIfLonger( 20 );
                if( colDepartment != null ) contact.Department = row[ colDepartment ].ToString().SubstringIfLonger( 50 );
                if( colJobTitle != null ) contact.JobTitle = row[ colJobTitle ].ToString().SubstringIfLonger( 50 );

                AddPhoneNumber<ContactPhoneNumbers, ContactPhoneNumber>( contact.PhoneNumbers, row, colMobilePhone, StringsBiz.Mobile );
                AddPhoneNumber<ContactPhoneNumbers, ContactPhoneNumber>( contact.PhoneNumbers, row, colHomePhone, StringsBiz.Home );

                AddEmailAddress( contact, row, colEmail, StringsBiz.Primary );
                AddEmailAddress( contact, row, colEmail2, StringsBiz.Secondary );
                AddEmailAddress( contact, row, colEmail3, StringsBiz.Tertiary );

                // A company is created, saved and linked only when the cell is non-empty and its
                // upper-cased name matches no company loaded at the start.
                if( colCompanyName != null )
                {
                    string companyName = row[ colCompanyName ].ToString();
                    if( companyName != string.Empty )
                    {
                        string key = companyName.ToUpper();
                        if( !existingCompanies.ContainsKey( key ) )
                        {
                            var company = Company.NewCompany();
                            company.Name = companyName.SubstringIfLonger( 100 );

                            AddAddress( company, row, colAddressLine1, colAddressLine2, colAddressLine3, colLocality, colState, colPostCode, StringsBiz.Office );
                            AddPhoneNumber<CompanyPhoneNumbers, CompanyPhoneNumber>( company.PhoneNumbers, row, colCompanyPhone, StringsBiz.Business );
                            if( colWebsite != null ) company.Website = row[ colWebsite ].ToString();

                            // Save returns the saved object, so the reference is replaced before
                            // the company is linked to the contact.
                            company = company.Save();

                            contact.Companies.Add( company );
                        }
                    }
                }

                // Reassigned because Save returns the instance that is recorded and reported
                // below.
                contact = contact.Save();

                // Recording the new key makes a later row with the same name a duplicate; Add
                // cannot throw here because the key was checked above.
                existingContacts.Add( firstNameSurname, contact );

                ReportProgress( percentage, contact.FirstNameSurname );
            }
        }

        /// <summary>
        /// Adds one phone number when the column exists and the cell is non-empty. The entry is
        /// created through AddNew so its rules run, and it is removed again if it fails validation,
        /// so an invalid number is dropped without stopping the import.
        /// </summary>
        private void AddPhoneNumber<T, C>( T phoneNumbers, DataRow row, DataColumn column, string description ) where T : PhoneNumbersBase<T, C> where C : SortOrderBusinessBase<C>, IPhoneNumber
        {
            if( column == null ) return;

            string phoneNumberString = row[ column ].ToString();
            if( !string.IsNullOrEmpty( phoneNumberString ) )
            {
                C phoneNumber = phoneNumbers.AddNew();
                phoneNumber.Description = description;
                phoneNumber.Number = phoneNumberString;

                if( !phoneNumber.IsValid ) phoneNumbers.Remove( phoneNumber );
            }
        }

        /// <summary>
        /// Follows the same pattern as AddPhoneNumber, with the address cut to 255 characters
        /// before validation.
        /// </summary>
        private void AddEmailAddress( Contact contact, DataRow row, DataColumn column, string description )
        {
            if( column == null ) return;

            string emailAddressString = row[ column ].ToString().SubstringIfLonger( 255 );
            if( !string.IsNullOrEmpty( emailAddressString ) )
            {
                ContactEmailAddress emailAddress = contact.EmailAddresses.AddNew();
                emailAddress.Description = description;
                emailAddress.Email = emailAddressString;

                if( !emailAddress.IsValid ) contact.EmailAddresses.Remove( emailAddress );
            }
        }

        private void AddAddress( Company company, DataRow row, DataColumn colAddressLine1, DataColumn colAddressLine2, DataColumn colAddressLine3, DataColumn colLocality, DataColumn colState, DataColumn colPostCode, string description )
        {
            if( colAddressLine1 == null ) return;

            string addressLine1 = row[ colAddressLine1 ].ToString().SubstringIfLonger( 255 );

            if( string.IsNullOrEmpty( addressLine1 ) ) return;

            CompanyAddress address = company.Addresses.AddNew();
            address.Description = description;
            address.Line1 = addressLine1;

            if( colAddressLine2 != null ) address.Line2 = row[ colAddressLine2 ].ToString().SubstringIfLonger( 255 );
            if( colAddressLine3 != null ) address.Line3 = row[ colAddressLine3 ].ToString().SubstringIfLonger( 255 );
            if( colLocality != null ) address.Locality = row[ colLocality ].ToString().SubstringIfLonger( 50 );
            if( colState != null ) address.State = row[ colState ].ToString().SubstringIfLonger( 50 );
            if( colPostCode != null ) address.PostCode = row[ colPostCode ].ToString().SubstringIfLonger( 20 );

            if( !address.IsValid ) company.Addresses.Remove( address );
        }

        private void SetColumnNamesToUpper()
        {
            foreach( DataColumn col in m_dataTable.Columns )
            {
                col.ColumnName = col.ColumnName.ToUpper();
            }
        }

        /// <summary>
        /// Returns the column for the first given name found, in argument order, or null when none
        /// match; names are upper-cased to match SetColumnNamesToUpper.
        /// </summary>
        private DataColumn GetColumn( params string[] names )
        {
            DataColumnCollection cols = m_dataTable.Columns;

            foreach( string columnName in names )
            {
                DataColumn col = cols[ columnName.ToUpper() ];
                if( col != null ) return col;
            }

            return null;
        }

        private void ThrowNoColumnException( string columnName )
        {
            // The message shows only the file name, not the full path.
            string sourceFileName = Path.GetFileName( m_sourceFilePath );

            string message = string.Format( StringsCtb.ContactCsvDataNoColumn, 
                                            sourceFileName, columnName );

            throw new Exception( message );
        }
    }
}
