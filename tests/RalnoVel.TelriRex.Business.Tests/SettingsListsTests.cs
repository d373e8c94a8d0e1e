/*
 * Covers the data behind the options screens, using a new database per test. The project template
 * is a Ct* object, so it is written through PortalUpdate after its refused SaveAsync.
 * CommonStrings and Roles are whole lists saved with their own SaveAsync, and the result replaces
 * the list before it is edited again. Each test then reads the data back through the list or fetch
 * methods the screens use and checks values, order and deletions.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using Xunit;

namespace RalnoVel.TelriRex.Business.Tests
{
    /// <summary>
    /// What the options screens edit: project templates (a Ct* object, so saved through the data
    /// portal's update path behind the licence check), the lists of common values and the roles.
    /// </summary>
    public class SettingsListsTests
    {
        static T PortalUpdate<T>(T businessObject) => DataPortal.Execute(businessObject);

        [Fact]
        public async Task ProjectTemplateWithItsJobsCollectionsAndEmailBoxesIsSavedAndReadBack()
        {
            using (new TestDatabase())
            {
                // The collection type must be stored before the template, because the template
                // adds its collection from the type's list entry.
                var type = DocumentCollectionType.NewDocumentCollectionType();
                type.Name = "Calculations";
                type.Folder = "Calcs";
                PortalUpdate(type);
                // Single throws if the saved type is missing from the list or appears twice.
                var typeInfo = DocumentCollectionTypeList.GetList().Single(t => t.Id == type.Id);

                var template = ProjectTemplate.NewProjectTemplate();
                template.Name = "Building";
                var job = (ProjectTemplateJob)template.Jobs.AddNew();
                job.Number = "J01";
                job.Name = "Structure";
                job.Folder = @"Jobs\J01";
                // Only ImportExistingFiles is set on the collection. The read-back shows that its
                // name Calculations and folder Calcs come from the type.
                var collection = template.DocumentCollections.AddNew(typeInfo);
                collection.ImportExistingFiles = true;
                var emailBox = (ProjectTemplateEmailBox)template.EmailBoxes.AddNew();
                emailBox.Name = "Correspondence";
                emailBox.Folder = "Mail";
                Assert.True(template.IsValid);
                Assert.True(template.DocumentCollections.ContainsDocumentCollectionType(type.Id));

                await Assert.ThrowsAsync<LicenseException>(() => template.SaveAsync());
                var saved = PortalUpdate(template);

                var read = await ProjectTemplate.GetProjectTemplateAsync(saved.Id);
                Assert.Equal("Building", read.Name);
                var readJob = Assert.Single(read.Jobs);
                Assert.Equal(("J01", "Structure", @"Jobs\J01"), (readJob.Number, readJob.Name, readJob.Folder));
                var readCollection = Assert.Single(read.DocumentCollections);
                Assert.Equal((type.Id, "Calculations", "Calculations", "Calcs", true),
                    (readCollection.DocumentCollectionTypeId, readCollection.DocumentCollectionTypeName, readCollection.Name, readCollection.Folder, readCollection.ImportExistingFiles));
                var readEmailBox = Assert.Single(read.EmailBoxes);
                Assert.Equal(("Correspondence", "Mail"), (readEmailBox.Name, readEmailBox.Folder));

                // A removed job is deleted, and the list of templates shows the renamed one.
                read.Name = "Buildings";
                read.Jobs.RemoveAt(0);
                PortalUpdate(read);
                var list = await ProjectTemplateList.GetListAsync();
                // The list entry is refreshed from the edited template, as after a save. The list
                // holds only this template, so it then shows the new name.
                list.GetItem(saved.Id).OnProjectTemplateSaved(read);
                Assert.Equal("Buildings", Assert.Single(list).Name);
                Assert.Empty((await ProjectTemplate.GetProjectTemplateAsync(saved.Id)).Jobs);

                // Deleting by id leaves no template, because this database held only the one.
                await ProjectTemplate.DeleteProjectTemplateAsync(saved.Id);
                Assert.Empty(await ProjectTemplateList.GetListAsync());
            }
        }

        [Fact]
        public async Task CommonStringsKeepTheirOrder()
        {
            using (new TestDatabase())
            {
                // The later assert on exactly three values shows this database starts with no
                // phone number types.
                var strings = await CommonStrings.GetCommonStringsAsync(CommonStringType.PhoneNumberType);
                foreach (var value in new[] { "Office", "Mobile", "Fax" })
                    ((CommonString)strings.AddNew()).Value = value;
                // Fax moves up one place: Office, Mobile, Fax becomes Office, Fax, Mobile, which
                // is the order asserted after saving.
                strings.MoveUp(strings.Single(s => s.Value == "Fax"));
                // Common strings save directly with no licence refusal. The returned list replaces
                // strings, so the next edit works on the stored items.
                strings = await strings.SaveAsync();
                Assert.Equal(new[] { "Office", "Fax", "Mobile" }, await CommonStrings.GetValuesAsync(CommonStringType.PhoneNumberType));

                // Removing a value closes the gap it leaves; other types keep their own values.
                strings.Remove(strings.Single(s => s.Value == "Office"));
                await strings.SaveAsync();
                var read = await CommonStrings.GetCommonStringsAsync(CommonStringType.PhoneNumberType);
                // Before the removal the sort orders were Office 0, Fax 1, Mobile 2; after it they
                // are Fax 0 and Mobile 1.
                Assert.Equal(new[] { (0, "Fax"), (1, "Mobile") }, read.Select(s => (s.SortOrder, s.Value)));
                // The synchronous GetValues for another type returns nothing, showing the values
                // above are kept per type.
                Assert.Empty(CommonStrings.GetValues(CommonStringType.AddressType));
            }
        }

        [Fact]
        public async Task RolesAreSavedAndListedToPickFrom()
        {
            using (new TestDatabase())
            {
                var roles = await Roles.GetRolesAsync();
                // checker keeps a reference to the role as added. Its Id still identifies the
                // stored role after the save, as the lookups below show.
                var checker = (Role)roles.AddNew();
                checker.Name = "Checker";
                checker.Notes = "Checks drawings";
                ((Role)roles.AddNew()).Name = "Approver";
                roles = await roles.SaveAsync();

                var list = await RoleList.GetListAsync(null);
                // Names come back sorted, Approver before Checker, not in the order they were
                // added.
                Assert.Equal(new[] { "Approver", "Checker" }, list.Select(r => r.Name));
                Assert.Equal("Checks drawings", list.GetRoleInfo(checker.Id).Notes);
                // Passing ids limits the list to those roles, whereas null at the first call gives
                // every role.
                Assert.Single(await RoleList.GetListAsync(new[] { checker.Id }));

                roles.Remove(roles.Single(r => r.Name == "Approver"));
                // After Approver is removed, the one remaining role, Checker, is renamed, so a
                // delete and an update go in one save.
                roles.Single().Name = "Reviewer";
                await roles.SaveAsync();
                Assert.Equal(new[] { "Reviewer" }, (await RoleList.GetListAsync()).Select(r => r.Name));
            }
        }
    }
}
