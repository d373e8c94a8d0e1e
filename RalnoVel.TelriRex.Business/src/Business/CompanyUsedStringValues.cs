/*
 * Collects the category strings offered to users when picking a company category. A private CSLA
 * command runs on the data portal and reads two sources: the taxonomy paths of the first Company
 * taxonomy value, and the distinct non-empty categories already stored on companies. It merges
 * them into one sorted array with a leading empty value. The public class holds only the result;
 * GetArrays and GetArraysAsync run the command and copy its array over.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Csla.Data.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

using Dravidor.Data.Ef;
using Dravidor.Poco;


namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Can only be built through its static factories or Clone, because the constructor is private.
    /// </summary>
    public class CompanyUsedStringValues
    {
        //dto
        public string[] Categories {get; private set;}


        /// <summary>
        /// Copies the array, so changing the clone's elements leaves this instance unchanged.
        /// </summary>
        public CompanyUsedStringValues Clone()
        {
            var values = new CompanyUsedStringValues()
            {
                Categories = (string[])this.Categories.Clone()
            };

            return values;
        }

        /// <summary>
        /// Runs the command synchronously and exposes its Categories array as is, without copying
        /// it.
        /// </summary>
        public static CompanyUsedStringValues GetArrays()
        {
            var cmd = CommandGetValues.GetValues();
            var values = new CompanyUsedStringValues()
            {
                Categories = cmd.Categories
            };

            return values;
        }

        public static async Task<CompanyUsedStringValues> GetArraysAsync()
        {
            var cmd = await CommandGetValues.GetValuesAsync();
            var instance = new CompanyUsedStringValues()
            {
                Categories = cmd.Categories
            };

            return instance;
        }

        //ctor
        CompanyUsedStringValues()
        {}
        

        /// <summary>
        /// Serializable because the portal can move the command to a server and back.
        /// </summary>
        [Serializable]
        private class CommandGetValues : CslaCommandBase<CommandGetValues>
        {
            //service method
            public static CommandGetValues GetValues()
            {        
                var cmdGetValues = new CommandGetValues();
                // The portal returns the executed command, which may be a different instance, so
                // the reference is replaced before Categories is read.
                cmdGetValues = DataPortal.Execute<CommandGetValues>(cmdGetValues);
                return cmdGetValues;
            }

            public static async Task<CommandGetValues> GetValuesAsync()
            {
                var cmd = new CommandGetValues();
                cmd = await DataPortal.ExecuteAsync<CommandGetValues>(cmd);
                return cmd;
            }

            //dto
            public string[] Categories { get; private set;}

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    // Only the first Company taxonomy value is used; null when none
                    // exists.
                    string commonCategory = (from t in ctx.Taxonomies
                                            where t.Type == (int)TaxonomyType.Company
                                            select t.Value)
                                        .FirstOrDefault();

                    // A deferred query; it runs when GetSortedValues enumerates it, so that call
                    // has to stay inside the using block that owns the context.
                    var companyCategories = (from c in ctx.Companies
                                    where c.Category != String.Empty
                                    orderby c.Category  //sorted list
                                    select c.Category)
                                .Distinct();

                    // The taxonomy value is expanded into its category paths; these are merged
                    // with the company categories below.
                    string[] categories = Dravidor.Business.IHasTaxonomyExtensions.GetTaxonomyPaths(commonCategory);

                    // An empty value is added so the category can be cleared, as in the other
                    // category lists.
                    Categories = SortValueItemsHelper.GetSortedValues(
                                                                   addEmptyString : true, 
                                                                   categories, companyCategories);
                }            
            }
        }//CommandGetValues
    }
}//ns
