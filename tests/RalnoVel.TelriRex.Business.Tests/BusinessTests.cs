/*
 * Runs the program's business objects against a new database per test. Each test opens a
 * TestDatabase, builds or fetches objects and shows that SaveAsync is refused for Ct* objects. It
 * then writes the objects through PortalUpdate instead and fetches them again to compare field by
 * field. Wherever later steps need the stored ids or state, PortalUpdate's result replaces the
 * edited object. Disposing the TestDatabase at the end of each using block ends the test.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Xunit;

namespace RalnoVel.TelriRex.Business.Tests
{
    /// <summary>
    /// Every save of a Ct* business object goes through CtBusinessBase.CheckOrUpdateLicense, and
    /// the licence stand-in refuses, so SaveAsync ends in a LicenseException. The data itself is
    /// written through the data portal's update path of the same object (DataPortal.Execute runs
    /// the insert/update by the object's state, as CSLA's DataPortal.Update does) and read back.
    /// </summary>
    public class BusinessTests
    {
        /// <summary>
        /// Returns what the portal gives back. Tests that go on using the object assign this
        /// result, because the stored state, such as IsNew being false and the ids, is asserted on
        /// it.
        /// </summary>
        static T PortalUpdate<T>(T businessObject) => DataPortal.Execute(businessObject);

        [Fact]
        public async Task SaveAsyncIsRefusedByTheLicenceCheck()
        {
            // Each test gets its own freshly scripted database, so a table-wide check such as the
            // name search below sees only this test's rows.
            using (new TestDatabase())
            {
                var company = Company.NewCompany();
                company.Name = "Refused Pty Ltd";
                await Assert.ThrowsAsync<LicenseException>(() => company.SaveAsync());
                // The refusal also leaves the object unsaved in memory: it is still marked new.
                Assert.True(company.IsNew);
                // Nothing reached the database.
                using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
                    Assert.DoesNotContain(ctx.Companies, c => c.Name == "Refused Pty Ltd");
            }
        }

        [Fact]
        public async Task CompanyWithAnAddressIsSavedAndReadBack()
        {
            using (new TestDatabase())
            {
                var company = Company.NewCompany();
                company.Name = "Acme Engineering";
                company.Website = "www.acme.example";
                // Cast to CompanyAddress so the address fields can be set.
                var address = (CompanyAddress)company.Addresses.AddNew();
                address.Description = "Head office";
                address.Line1 = "1 Main Street";
                address.Locality = "Springfield";
                address.State = "NSW";
                address.PostCode = "2000";
                // The broken rules text is the failure message, so any rule that rejects these
                // values is named in the test output.
                Assert.True(company.IsValid, company.BrokenRulesCollection.ToString());

                await Assert.ThrowsAsync<LicenseException>(() => company.SaveAsync());

                // saved, not company, carries the stored state, and its Id is used for every fetch
                // below.
                var saved = PortalUpdate(company);
                Assert.False(saved.IsNew);

                // This async fetch and the synchronous GetCompany further down cover both read
                // paths.
                var read = await Company.GetCompanyAsync(saved.Id);
                Assert.Equal("Acme Engineering", read.Name);
                Assert.Equal("www.acme.example", read.Website);
                var readAddress = Assert.Single(read.Addresses);
                Assert.Equal("Head office", readAddress.Description);
                Assert.Equal("1 Main Street", readAddress.Line1);
                Assert.Equal("Springfield", readAddress.Locality);
                Assert.Equal("NSW", readAddress.State);
                Assert.Equal("2000", readAddress.PostCode);

                // A change to the fetched object goes through the update path.
                read.Name = "Acme Engineering Group";
                // A change on a child address, not only on the parent, must reach the database
                // through the same update.
                read.Addresses[0].Line2 = "Level 2";
                // The returned object is not needed, because the check reads a fresh copy by id.
                PortalUpdate(read);
                var again = Company.GetCompany(saved.Id);
                Assert.Equal("Acme Engineering Group", again.Name);
                Assert.Equal("Level 2", Assert.Single(again.Addresses).Line2);
            }
        }

        [Fact]
        public async Task ConfigurationIsSavedAndReadBack()
        {
            using (new TestDatabase())
            {
                // The record edited is the one GetConfigurationAsync returns, not a newly created
                // object.
                var configuration = await Configuration.GetConfigurationAsync();
                configuration.RevisionCodePrefix = "R";
                configuration.SmtpServer = "localhost:2525";
                configuration.WebPortalUrl = "http://portal.example/";

                await Assert.ThrowsAsync<LicenseException>(() => configuration.SaveAsync());

                PortalUpdate(configuration);
                // Clearing Configuration's cache lets the read below and Configuration.Instance
                // reflect the stored values rather than an object kept from before the update.
                Configuration.InvalidateCache();

                var read = await Configuration.GetConfigurationAsync();
                Assert.Equal("R", read.RevisionCodePrefix);
                Assert.Equal("localhost:2525", read.SmtpServer);
                Assert.Equal("http://portal.example/", read.WebPortalUrl);
                // Instance is checked too, so the saved value also reaches code that reads the
                // configuration through it once the cache is cleared.
                Assert.Equal("R", Configuration.Instance.RevisionCodePrefix);
            }
        }

        /// <summary>
        /// Removing an email address given as IEmailAddress (the company and contact editors'
        /// delete) takes it out of the list.
        /// </summary>
        [Fact]
        public void CompanyEmailAddressIsRemoved()
        {
            using (new TestDatabase())
            {
                var company = Company.NewCompany();
                IEmailAddress emailAddress = company.EmailAddresses.AddNew();

                // Remove returns true only if it finds the item passed as the interface. The list
                // is then empty because it held just this one item.
                Assert.True(company.EmailAddresses.Remove(emailAddress));
                Assert.Empty(company.EmailAddresses);
            }
        }

        /// <summary>
        /// The project explorer's delete (Project.DeleteProjectAsync) deletes a project with its
        /// drawing type, job and drawing: the drawing type keeps the project by its foreign key
        /// until TelriRex's extension of ProjectDelete deletes it.
        /// </summary>
        [Fact]
        public async Task ProjectWithADrawingTypeJobAndDrawingIsDeleted()
        {
            using (new TestDatabase())
            {
                var project = Project.NewProject();
                project.Number = "P1";
                project.Name = "Bridge";
                var drawingType = project.DrawingTypes.AddNew();
                drawingType.Name = "General";
                drawingType.BorderFileName.FolderType = Dravidor.Cooperative.Business.FolderTypeAPSJF.Project;
                drawingType.BorderFileName.FileName = "A3.dwg";
                // Reassigned so that project.Id and DrawingTypes[0].Id are the stored values the
                // job and drawing rows below point at.
                project = PortalUpdate(project);
                // The job is created from the saved project, so the project row exists before the
                // job is written.
                var job = Job.NewJob(project);
                job.Number = "J1";
                job.Name = "Job one";
                job.ReportFolder = "Reports";
                job.SupersededFolder = "Superseded";
                job = PortalUpdate(job);
                var drawingId = Guid.NewGuid();
                // No business object is used for the drawing: its rows are written straight
                // through the context.
                using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
                {
                    // The Drawing row shares the DrawingBase row's Id and refers to the stored
                    // drawing type. This links drawing, job and drawing type into the chain the
                    // delete must clear.
                    ctx.DrawingBases.Add(new Dravidor.Cooperative.DalEf.DrawingBase { Id = drawingId, JobId = job.Id, Number = "S-101" });
                    ctx.Drawings.Add(new RalnoVel.TelriRex.DalEf.Drawing { Id = drawingId, Category = "", Title1 = "Plan", Title2 = "", Title3 = "", Title4 = "",
                        DrawingTypeId = project.DrawingTypes[0].Id, ScaleDisplay = "", DrawnBy = "", Folder = "", NameFormat = "", BorderPath = "" });
                    ctx.SaveChanges();
                }

                await Project.DeleteProjectAsync(project.Id);

                Assert.False(await Project.ExistsAsync(project.Id));
                using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
                    Assert.Equal((0, 0, 0), (ctx.DrawingTypes.Count(), ctx.JobBases.Count(), ctx.DrawingBases.Count()));
            }
        }

        /// <summary>
        /// Reset password (the operator list's menu) empties the operator's stored password.
        /// </summary>
        [Fact]
        public void ResetPasswordEmptiesTheStoredPassword()
        {
            using (new TestDatabase())
            {
                var administrator = Operator.GetOperator(new Guid("00000000-0000-0000-0000-000000000001"));
                // The seed leaves the administrator's hash empty, so a value is stored first;
                // otherwise the reset would pass without changing anything.
                administrator.PasswordHash = "hash";
                PortalUpdate(administrator);

                // ResetPassword takes only the id and acts on the stored row, so the result is
                // read from a fresh fetch rather than from administrator.
                Operator.ResetPassword(administrator.Id);

                Assert.Equal(string.Empty, Operator.GetOperator(administrator.Id).PasswordHash);
            }
        }
    }
}
