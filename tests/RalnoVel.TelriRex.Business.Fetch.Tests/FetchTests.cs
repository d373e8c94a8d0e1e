/*
 * Tests that business objects and read-only lists come back from storage as they were written:
 * each test writes projects, jobs, companies, contacts, drawings and their related rows, then
 * reads them through the factories and list classes and compares fields. Data goes in by two
 * routes: Save calls the data portal's update directly, and other rows are added through an
 * EfDbContext and committed with SaveChanges before any read. The builders return saved objects
 * whose ids later rows point to. So a project is saved before its job, and a project with a
 * drawing type before any drawing row. Each test does all its work inside a TestDatabase using
 * block.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using RalnoVel.TelriRex.Business.Tests;
using Xunit;

namespace RalnoVel.TelriRex.Business.Fetch.Tests
{
    /// <summary>
    /// Each factory reads back what was saved. Saves of Ct* objects are refused by the licence
    /// check, so the data is written through the data portal's update path of the same objects
    /// (DataPortal.Update, as SaveAsync does behind the check). Rows that other jobs write (roles,
    /// site points, issues) and the drawing with its revisions (the CSLA stand-in's copy of a
    /// drawing loses its revisions' parent, so its save fails) go in through EfDbContext.
    /// </summary>
    public class FetchTests
    {
        /// <summary>
        /// CSLA's DataPortal.Update returns the updated object, which can be a different instance
        /// from the one passed in. For that reason, callers keep the returned value, as in company
        /// = Save(company).
        /// </summary>
        static T Save<T>(T businessObject) => DataPortal.Update(businessObject);

        /// <summary>
        /// The default companyId is Guid.Empty, which leaves CompanyId untouched; only a non-empty
        /// id is assigned.
        /// </summary>
        static Project NewProject(string number, string name, bool isArchived = false, Guid companyId = default)
        {
            var project = Project.NewProject();
            project.Number = number;
            project.Name = name;
            project.IsArchived = isArchived;
            if (companyId != Guid.Empty) project.CompanyId = companyId;
            // The broken rules go into the failure message, so an invalid project fails here with
            // its rule text and not later inside the update.
            Assert.True(project.IsValid, project.BrokenRulesCollection.ToString());
            return Save(project);
        }

        /// <summary>A saved project with one drawing type, which drawings need.</summary>
        static Project NewProjectWithDrawingType(string number, string name)
        {
            var project = Project.NewProject();
            project.Number = number;
            project.Name = name;
            // The drawing rows below take this type's id through project.DrawingTypes[0].Id, which
            // is read from the project that Save returns.
            var drawingType = project.DrawingTypes.AddNew();
            drawingType.Name = "General";
            drawingType.BorderFileName.FolderType = Dravidor.Cooperative.Business.FolderTypeAPSJF.Project;
            drawingType.BorderFileName.FileName = "Border.dwg";
            return Save(project);
        }

        static Job NewJob(Project project, string number, string name)
        {
            var job = Job.NewJob(project);
            job.Number = number;
            job.Name = name;
            // Both folder names are set before the validity check at the next step.
            job.ReportFolder = "Reports";
            job.SupersededFolder = "Superseded";
            Assert.True(job.IsValid, job.BrokenRulesCollection.ToString());
            return Save(job);
        }

        [Fact]
        public async Task ProjectsAndJobsAreReadBack()
        {
            using (new TestDatabase())
            {
                var company = Company.NewCompany();
                company.Name = "Client Pty Ltd";
                company = Save(company);
                var project = NewProject("P100", "Bridge", companyId: company.Id);
                // The archived project is never read directly; it is there only to show which list
                // calls filter out archived projects.
                NewProject("P099", "Old road", isArchived: true);
                var job = NewJob(project, "J1", "Deck");
                var model = Model.NewModel(project, job);
                model.FileName = "deck.dwg";
                model = Save(model);

                var read = await Project.GetProjectAsync(project.Id);
                Assert.Equal(("P100", "Bridge", company.Id), (read.Number, read.Name, read.CompanyId));
                Assert.False(read.IsDirty);

                // GetList(false) leaves out the archived P099, and GetList(true) includes it. The
                // assertion also expects the numbers in ascending order.
                Assert.Equal(new[] { "P100" }, ProjectList.GetList(false).Select(p => p.Number.Value));
                Assert.Equal(new[] { "P099", "P100" }, ProjectList.GetList(true).Select(p => p.Number.Value));
                // The company filter keeps only P100, because P099 was saved without a company
                // even though archived projects are included.
                Assert.Equal(new[] { "P100" }, (await ProjectList.GetListAsync(true, company.Id)).Select(p => p.Number.Value));
                Assert.Equal(new[] { project.Id }, (await ProjectList.GetListAsync(new[] { project.Id })).Select(p => p.Id));

                Assert.Equal("Bridge", Project.GetProjectInfo(project.Id).Name);
                Assert.Equal(project.JobsFolder, Project.GetProjectFoldersDto(project.Id).JobsFolder);
                Assert.Equal("P100", ProjectConfig.GetProjectConfig(project.Id).Number);
                var summary = await ProjectSummary.GetProjectSummaryAsync(project.Id);
                Assert.Equal(("Bridge", "Client Pty Ltd"), (summary.Name, summary.CompanyName));
                var paths = ProjectJobPathConfig.GetProjectJobPathConfig(project.Id, job.Id);
                Assert.Equal(("P100", "J1"), (paths.ProjectNumber, paths.JobNumber));
                Assert.Equal(project.FolderPath, PathDataProject.GetPathDataProject(project.Id).ProjectFolderPath);

                var readJob = await Job.GetJobAsync(job.Id);
                Assert.Equal(("J1", "Deck", project.Id), (readJob.Number, readJob.Name, readJob.ProjectId));
                Assert.Equal("deck.dwg", Model.GetModel(model.Id).FileName);
                Assert.Equal(new[] { model.Id }, (await Models.GetModelsAsync(project.Id)).Select(m => m.Id));
                // An empty id array gives an empty result, not every model of the project.
                Assert.Empty(Models.GetModels(project.Id, new Guid[0]));
            }
        }

        [Fact]
        public async Task CompaniesAndContactsAreReadBack()
        {
            using (new TestDatabase())
            {
                var acme = Company.NewCompany();
                acme.Name = "Acme";
                // The address, email and phone are added as children of acme and go in with its
                // single Save call.
                var address = (CompanyAddress)acme.Addresses.AddNew();
                address.Description = "Head office";
                address.Line1 = "1 Main Street";
                var email = acme.EmailAddresses.AddNew();
                email.Description = "Office";
                email.Email = "info@acme.example";
                var phone = acme.PhoneNumbers.AddNew();
                phone.Description = "Office";
                phone.AreaCode = "02";
                phone.Number = "9999 0000";
                acme = Save(acme);
                var gone = Company.NewCompany();
                gone.Name = "Gone";
                gone.IsArchived = true;
                gone = Save(gone);

                var smith = Contact.NewContact();
                smith.Surname = "Smith";
                smith.FirstName = "Jane";
                var contactEmail = smith.EmailAddresses.AddNew();
                contactEmail.Description = "Work";
                contactEmail.Email = "jane@acme.example";
                // Linking smith to acme is what later makes ContactList.GetList(acme.Id) and
                // CompanyContactList return smith, and not brown.
                smith.Companies.Add(acme);
                smith = Save(smith);
                var brown = Contact.NewContact();
                brown.Surname = "Brown";
                brown.FirstName = "Bob";
                Save(brown);
                // Roles and operator-role links are written straight into the tables, so no role
                // object needs its own save.
                using (var ctx = new DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
                {
                    var role = new DalEf.Role { Id = Guid.NewGuid(), Name = "Drafter", Notes = string.Empty };
                    ctx.Roles.Add(role);
                    ctx.OperatorRoles.Add(new DalEf.OperatorRole { OperatorId = new Guid("00000000-0000-0000-0000-000000000001"), RoleId = role.Id });
                    ctx.SaveChanges();
                }

                var companies = CompanyList.GetList(false);
                Assert.DoesNotContain(companies, c => c.Id == gone.Id);
                var acmeInfo = companies.Single(c => c.Id == acme.Id);
                // The phone is expected as the area code and the number joined by a space: "02"
                // and "9999 0000" give "02 9999 0000".
                Assert.Equal(("Acme", "info@acme.example", "02 9999 0000"), (acmeInfo.Name, acmeInfo.EmailAddress, acmeInfo.PhoneNumber));
                Assert.Contains(await CompanyList.GetListAsync(true), c => c.Id == gone.Id);
                // Asking for archived companies together with gone's id returns only that company.
                Assert.Equal(new[] { "Gone" }, CompanyList.GetList(true, new[] { gone.Id }).Select(c => c.Name));

                var contacts = await ContactList.GetListAsync(false, Guid.Empty);
                // The read list also holds a contact named Administrator, so it is filtered out
                // here. The rest are expected ordered by surname, Brown before Smith.
                Assert.Equal(new[] { "Brown", "Smith" }, contacts.Select(c => c.Surname).Where(n => n != "Administrator"));
                var smithInfo = contacts.Single(c => c.Id == smith.Id);
                Assert.Equal(("jane@acme.example", "Acme"), (smithInfo.EmailAddress, smithInfo.Companies.ToString()));
                Assert.Equal(new[] { smith.Id }, ContactList.GetList(acme.Id).Select(c => c.Id));

                Assert.Equal("Head office", Assert.Single(CompanyAddressList.GetList(acme.Id)).Description);
                // With the second argument true, the list is expected to start with an entry whose
                // id is Guid.Empty, ahead of acme's one address.
                Assert.Equal(new[] { Guid.Empty, address.Id }, CompanyAddressList.GetCompanyAddressList(acme.Id, true).Select(a => a.Id));
                Assert.Equal("jane@acme.example", Assert.Single(ContactEmailAddressList.GetList(smith.Id)).Email);
                // Of the two company ids, only acme has a contact, so a single row is expected:
                // smith, with acme's name.
                var companyContact = Assert.Single(CompanyContactList.GetList(new[] { acme.Id, gone.Id }, false));
                Assert.Equal((smith.Id, "Acme"), (companyContact.Id, companyContact.CompanyName));

                var operators = OperatorList.GetList(true, true);
                // The operator list is expected to start with a Guid.Empty entry, then the
                // operator the Drafter role was linked to at the setup step.
                Assert.Equal(new[] { Guid.Empty, new Guid("00000000-0000-0000-0000-000000000001") }, operators.Select(o => o.Id));
                // That operator is read with the user name Administrator, and its roles print as
                // the role name.
                Assert.Equal(("Administrator", "Drafter"), (operators[1].UserName, operators[1].Roles.ToString()));
            }
        }

        /// <summary>
        /// Builds a revision row for the given drawing and date, with Construction, Tender and
        /// Approval at -1 and the caller choosing Preliminary and WorkInProgress. The sign-off name
        /// columns are filled with empty strings.
        /// </summary>
        static DalEf.DrawingRevision NewRevision(Guid drawingId, DateTime date, short preliminary, short workInProgress)
        {
            return new DalEf.DrawingRevision
            {
                Id = Guid.NewGuid(), DrawingId = drawingId, Date = date, Construction = -1, Tender = -1, Approval = -1,
                Preliminary = preliminary, WorkInProgress = workInProgress, IssueDrawnBy = "", IssueCheckedBy = "", IssueApprovedBy = "", IssueVerifiedBy = ""
            };
        }

        [Fact]
        public void MaterialScheduleIsReadBackWithItsVersion()
        {
            using (new TestDatabase())
            {
                var project = NewProjectWithDrawingType("P300", "Mill");
                var job = NewJob(project, "J3", "Frame");
                var drawingId = Guid.NewGuid();
                using (var ctx = new DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
                {
                    // A drawing needs two rows sharing one id: a DrawingBase with the job and
                    // number, and a Drawing with the drawing type and the text columns.
                    ctx.DrawingBases.Add(new Dravidor.Cooperative.DalEf.DrawingBase { Id = drawingId, JobId = job.Id, Number = "S-301" });
                    ctx.Drawings.Add(new DalEf.Drawing { Id = drawingId, Category = "", Title3 = "", Title4 = "", DrawingTypeId = project.DrawingTypes[0].Id,
                        ScaleDisplay = "", DrawnBy = "", Folder = "", NameFormat = "", BorderPath = "" });
                    ctx.SaveChanges();
                }
                var schedule = MaterialSchedule.NewMaterialSchedule(drawingId, "Layout1");
                // Setting a version other than the new object's value lets the read back show that
                // the field was stored.
                schedule.Version = 3;
                schedule = Save(schedule);

                var read = MaterialSchedule.GetMaterialSchedule(schedule.Id);
                Assert.Equal(("Layout1", 3), (read.LayoutPath, read.Version));
            }
        }

        [Fact]
        public async Task DrawingsAreReadBack()
        {
            using (new TestDatabase())
            {
                var project = NewProjectWithDrawingType("P200", "Tower");
                var job = NewJob(project, "J2", "Core");
                var model = Model.NewModel(project, job);
                model.FileName = "core.dwg";
                model = Save(model);

                // A drawing with a work-in-progress revision (holding an issued related file) and a
                // later preliminary one, and a site point.
                var drawingId = Guid.NewGuid();
                var fileId = Guid.NewGuid();
                using (var ctx = new DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
                {
                    ctx.DrawingBases.Add(new Dravidor.Cooperative.DalEf.DrawingBase { Id = drawingId, JobId = job.Id, Number = "S-001" });
                    ctx.Drawings.Add(new DalEf.Drawing { Id = drawingId, Category = "", Title3 = "Plan", Title4 = "", DrawingTypeId = project.DrawingTypes[0].Id,
                        ScaleFactor = 1, ScaleDisplay = "", DrawnBy = "AB", DrawnDate = DateTime.UtcNow, Folder = "", NameFormat = "", BorderPath = "" });
                    // The first revision is dated a day earlier and has WorkInProgress 0; the
                    // second, dated now, has Preliminary 0. That is why CurrentRevision is
                    // expected to have Preliminary 0.
                    var first = NewRevision(drawingId, DateTime.UtcNow.AddDays(-1), preliminary: -1, workInProgress: 0);
                    ctx.DrawingRevisions.Add(first);
                    ctx.DrawingRevisions.Add(NewRevision(drawingId, DateTime.UtcNow, preliminary: 0, workInProgress: -1));
                    // The related file belongs to the earlier revision, which is why the
                    // project-wide list reports IsCurrentRevision as false for it.
                    ctx.DrawingRevisionRelatedFiles.Add(new DalEf.DrawingRevisionRelatedFile { Id = fileId, DrawingRevisionId = first.Id, Code = "PDF", FileName = "S-001.pdf" });
                    var datum = new DalEf.SiteDatum { Id = Guid.NewGuid(), ModelId = model.Id, Name = "Grid", Number = "SD1", DatumBlock = "", PointBlock = "", Layer = "", Comments = "" };
                    ctx.SiteDatums.Add(datum);
                    ctx.SitePoints.Add(new DalEf.SitePoint { Id = Guid.NewGuid(), ModelId = model.Id, SiteDatumId = datum.Id, Number = 7, Comments = "" });
                    // The issue, transmittal and transmittal item chain back to fileId. This gives
                    // the file an issue history and makes HasBeenIssued true.
                    var issue = new DalEf.OutIssue { Id = Guid.NewGuid(), ProjectId = project.Id, Number = 3, Date = DateTime.UtcNow, Category = "", AlternativeNumber = "", Subject = "For construction", EmailMessage = "", AdviceMemo = "" };
                    var transmittal = new DalEf.OutTransmittal { Id = Guid.NewGuid(), OutIssueId = issue.Id, Number = 1 };
                    ctx.OutIssues.Add(issue);
                    ctx.OutTransmittals.Add(transmittal);
                    ctx.OutTransmittalItems.Add(new DalEf.OutTransmittalItem { Id = Guid.NewGuid(), OutTransmittalId = transmittal.Id, DrawingRevisionRelatedFileId = fileId, FileName = "S-001.pdf", Quantity = 1 });
                    ctx.SaveChanges();
                }
                var template = DrawingTemplate.NewDrawingTemplate(project.Id);
                template.Name = "Sections";
                template.DrawingTypeId = project.DrawingTypes[0].Id;
                Save(template);
                var group = DrawingGroup.NewDrawingGroup(job);
                group.Name = "Issue A";
                // The group item is taken from the job's lite list, so the drawing must already be
                // stored before this call.
                group.Items.Add(DrawingLiteList.GetList(job).GetDrawingLite(drawingId));
                group = Save(group);
                // The bolt is saved once to get a stored object, then its quantity is changed and
                // saved again. The final read checks the second update.
                var bolt = Save(Bolt.NewBolt(drawingId, "B1"));
                bolt.Quantity = 4;
                Save(bolt);
                // This bolt is never saved; the test only checks that its description parses into
                // metric sizes. 1 1/8 inch is 1.125 × 25.4 = 28.575 mm, and 4 inch is 4 × 25.4 =
                // 101.6 mm, both compared to three decimal places.
                var imperialBolt = Bolt.NewBolt(drawingId, "B2");
                imperialBolt.Description = "1 1/8\" x 4\"";
                Assert.Equal(28.575, imperialBolt.Diameter, 3);
                Assert.Equal(101.6, imperialBolt.Length, 3);

                var drawing = await Drawing.GetDrawingAsync(drawingId);
                Assert.Equal(("S-001", "AB", 2), (drawing.Number, drawing.DrawnBy, drawing.Revisions.Count));
                Assert.Equal(0, drawing.CurrentRevision.Preliminary);
                Assert.True(Assert.Single(drawing.Revisions[0].RelatedFiles).HasBeenIssued);
                Assert.Equal(new[] { drawing.Id }, Drawings.GetDrawings(project.Id).Select(d => d.Id));
                // An empty drawing id array yields no drawings, even though the job has one.
                Assert.Empty(await Drawings.GetDrawingsAsync(project.Id, job.Id, new Guid[0]));

                Assert.Equal(new[] { "S-001" }, DrawingList.GetList(job).Select(d => d.Number.Value));
                // With excludeIndependentDrawings set, the project's one drawing is expected to be
                // left out.
                Assert.Empty(DrawingList.GetList(project, excludeIndependentDrawings: true));
                Assert.Empty(DrawingLiteList.GetList(job, true, false, false, false));
                var lite = Assert.Single(DrawingLiteList.GetList(project));
                Assert.Equal(("S-001", "General"), (lite.Number.Value, lite.DrawingTypeName));
                Assert.Equal(drawing.Id, Assert.Single(DrawingNanoList.GetList(project)).Id);

                var relatedFile = Assert.Single(DrawingRevisionRelatedFileList.GetList(project));
                Assert.Equal((fileId, false), (relatedFile.Id, relatedFile.IsCurrentRevision));
                // The history row joins the issue's subject to the transmittal item's file name
                // through fileId.
                var history = Assert.Single(DrawingRevisionRelatedFileOutIssueHistoryList.GetHistory(project, fileId));
                Assert.Equal(("For construction", "S-001.pdf"), (history.IssueSubject, history.ItemFileName));

                Assert.Equal("Sections", Assert.Single(await DrawingTemplateList.GetListAsync(project.Id)).Name.ToString());
                // Without a project id, the template list is expected to be empty, though the
                // project has one template.
                Assert.Empty(DrawingTemplateList.GetList());
                Assert.Equal(drawing.Id, Assert.Single(DrawingGroup.GetDrawingGroup(group.Id).Items).DrawingId);
                Assert.Equal(7, Assert.Single(await SitePointList.GetListByProjectAsync(project.Id)).Number);
                Assert.Equal(4, Bolt.GetBolt(bolt.Id).Quantity);
            }
        }
    }
}
