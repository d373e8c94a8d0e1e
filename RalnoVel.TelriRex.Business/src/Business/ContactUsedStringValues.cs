/*
 * Supplies the category values offered for contacts, fetched through a CSLA command that merges
 * the contact taxonomy's paths with the categories already stored on contacts. GetArrays and
 * GetArraysAsync run the same command synchronously or asynchronously. Because the constructor is
 * private, these two methods are the only way to get an instance.
 */
using System.Threading.Tasks;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business.Csla;
using System;
using System.Linq;
using Dravidor.Business;
using Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    public class ContactUsedStringValues
    {
        public string[] Categories { get; private set; }

        public ContactUsedStringValues Clone()
        {
            // Copies the array, so replacing elements in the clone leaves the original untouched.
            ContactUsedStringValues clone = new ContactUsedStringValues { Categories = (string[]) Categories.Clone() };
            return clone;
        }

        public static ContactUsedStringValues GetArrays()
        {
            CommandGetValues cmd = CommandGetValues.GetValues();

            ContactUsedStringValues instance = new ContactUsedStringValues { Categories = cmd.Categories };
            return instance;
        }

        public static async Task<ContactUsedStringValues> GetArraysAsync()
        {
            CommandGetValues cmd = await CommandGetValues.GetValuesAsync();

            ContactUsedStringValues instance = new ContactUsedStringValues { Categories = cmd.Categories };
            return instance;
        }

        private ContactUsedStringValues()
        {
        }

        [Serializable]
        private class CommandGetValues : CslaCommandBase<CommandGetValues>
        {
            public static CommandGetValues GetValues()
            {
                var cmd = new CommandGetValues();
                cmd = DataPortal.Execute(cmd);
                return cmd;
            }

            public static async Task<CommandGetValues> GetValuesAsync()
            {
                var cmd = new CommandGetValues();
                cmd = await DataPortal.ExecuteAsync(cmd);
                return cmd;
            }

            public string[] Categories { get; private set; }

            protected override void DataPortal_Execute()
            {
                using (EfDbContext dbContext = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Takes the first contact taxonomy value, or null when none exists.
                    string taxonomyPath =
                        dbContext.Taxonomies.Where(t => t.Type == (int) TaxonomyType.Contact)
                            .Select(t => t.Value)
                            .FirstOrDefault();

                    // Keeps only non-empty categories, without duplicates. The query stays
                    // deferred until it is enumerated, so it can only be read while dbContext is
                    // still open inside this using block.
                    var valuesOnItems =
                        dbContext.Contacts
                            .Where(c => c.Category != string.Empty)
                            .OrderBy(c => c.Category)
                            .Select(c => c.Category)
                            .Distinct();

                    string[] taxonomies = Dravidor.Business.IHasTaxonomyExtensions.GetTaxonomyPaths(taxonomyPath);

                    // The result replaces Categories, which GetArrays and GetArraysAsync copy into
                    // the returned instance.
                    Categories = SortValueItemsHelper.GetSortedValues(true, taxonomies, valuesOnItems);
                }
            }
        }
    }
}
