/*
 * Saves projects, jobs and site configurations through the business objects and reads them back,
 * each test against a fresh TestDatabase that Dispose removes. Save returns the saved object, so
 * the helpers and tests keep the return value rather than the instance they edited. SaveProject
 * gives every project a relative "Jobs" folder, and SaveJob gives each job a relative folder that
 * resolves below it.
 */
using System;
using System.IO;
using System.Linq;
using Csla;
using RalnoVel.TelriRex.Business;
using Xunit;

namespace Dravidor.Cooperative.Business.Tests
{
    /// <summary>
    /// RalnoVel.TelriRex.Business's projects, jobs and site configurations saved and read back as the program does, through
    /// the bases of the Cooperative library.
    /// </summary>
    public sealed class ProjectAndJobTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own database.
        /// </summary>
        readonly TestDatabase m_database = new TestDatabase();

        public void Dispose()
        {
            m_database.Dispose();
        }

        static Project SaveProject(string number, string name, string folder)
        {
            var project = Project.NewProject();
            project.Number = number;
            project.Name = name;
            project.Folder.Folder = folder;
            project.JobsFolder = "Jobs";
            // Csla's Save returns a new object, which is why the result is returned instead of
            // project.
            return project.Save();
        }

        static Job SaveJob(Project project, string number, string name, string folder)
        {
            var job = Job.NewJob(project);
            job.Number = number;
            job.Name = name;
            job.Folder.Folder = folder;
            job.ReportFolder = "Reports";
            job.SupersededFolder = "Superseded";
            return job.Save();
        }

        [Fact]
        public void Project_SavedAndFetched_KeepsItsNumberNameAndFolder_AndSavesAgain()
        {
            string folder = TestDatabase.GetFolder("P100");
            var saved = SaveProject("P100", "Bridge", folder);

            var fetched = Project.GetProject(saved.Id);
            Assert.Equal("P100", fetched.Number);
            Assert.Equal("Bridge", fetched.Name);
            // A full path typed in as the folder is stored with the Absolute kind.
            Assert.Equal(FolderTypeAF.Absolute, fetched.FolderType);
            Assert.Equal(folder, fetched.FolderPath);
            Assert.Equal("Jobs", fetched.JobsFolder);
            // A freshly fetched object starts with no unsaved changes.
            Assert.False(fetched.IsDirty);

            // The update is checked against the row's LastChanged as it was read. A saved project keeps a
            // drawing type whose border is set up (the border written behind the licence check).
            fetched.Name = "Bridge upgrade";
            var border = Border.NewBorder();
            border.Name = "A1";
            // DataPortal.Update on a new object inserts it, so the border exists before the
            // drawing type is saved.
            DataPortal.Update(border);
            var drawingType = fetched.DrawingTypes.AddNew();
            drawingType.Name = "General";
            drawingType.BorderFileName.FolderType = FolderTypeAPSJF.Project;
            drawingType.BorderFileName.FileName = "A1.dwg";
            fetched.Save();
            Assert.Equal("Bridge upgrade", Project.GetProject(saved.Id).Name);
            // GetNumberAndName reads by id and joins the number and name with " - ".
            Assert.Equal("P100 - Bridge upgrade", ProjectBase.GetNumberAndName(saved.Id));

            // A save that fails part way (its drawing type was changed meanwhile) writes nothing.
            var stale = Project.GetProject(saved.Id);
            // Two copies of the same stored project, read at the same LastChanged.
            var current = Project.GetProject(saved.Id);
            current.DrawingTypes[0].Name = "Steel";
            // Saving current moves its drawing type on, which leaves stale's copy out of date.
            current.Save();
            stale.Name = "Bridge 2";
            stale.DrawingTypes[0].Name = "Concrete";
            Assert.ThrowsAny<Exception>(() => stale.Save());
            // stale's name change was part of the failed save, and the name is still the old one,
            // so the test expects the project row and its drawing types to be written together or
            // not at all.
            Assert.Equal("Bridge upgrade", Project.GetProject(saved.Id).Name);
        }

        [Fact]
        public void JobList_ListsTheJobsOfTheProjectInNumberOrder_AndGoesWithTheDeletedProject()
        {
            string projectFolder = TestDatabase.GetFolder("P100");
            var project = SaveProject("P100", "Bridge", projectFolder);
            var other = SaveProject("P200", "Tunnel", TestDatabase.GetFolder("P200"));
            SaveJob(project, "J10", "Deck", "Deck");
            // J10 is saved before J2, so the list order below cannot come from insertion order.
            SaveJob(project, "J2", "Piers", "Piers");
            SaveJob(other, "J1", "Portal", "Portal");

            var jobList = JobList.GetList(project.Id);
            // J2 comes before J10, so numbers are ordered by their digits' value, not as plain
            // text, where "J10" would come first.
            Assert.Equal(new[] { "J2", "J10" }, jobList.Select(j => j.Number.Value).ToArray());
            // A relative job folder lies below the project's jobs folder.
            Assert.Equal(Path.Combine(projectFolder, "Jobs", "Piers"), jobList[0].FolderPath);
            // GetJobInfo finds a job in the list by its id.
            Assert.Equal(project.Id, jobList.GetJobInfo(jobList[1].Id).ProjectId);

            // Deleting the project also removes its jobs.
            Project.DeleteProject(project.Id);

            Assert.False(ProjectBase.Exists(project.Id));
            Assert.Empty(JobList.GetList(project.Id));
            // The other project's job is untouched.
            Assert.Single(JobList.GetList(other.Id));
        }

        [Fact]
        public void SiteRelativeProjectFolder_IsKeptBelowTheSiteFolderOfTheCurrentSite()
        {
            string projectsFolder = TestDatabase.GetFolder("Server", "Projects");
            var site = SiteConfiguration.NewSiteConfiguration();
            site.Name = "Head office";
            // Maps the folder name "Projects" to a real path for this site.
            site.SiteConfigurationFolders.AddNew("Projects", projectsFolder);
            site.Save();
            // Makes the saved site current by name, and site-relative folders then resolve against
            // its folders.
            CurrentSiteConfiguration.Instance.SaveCurrentSiteConfiguration(site.Name);

            var project = Project.NewProject();
            project.Number = "P300";
            project.Name = "Wharf";
            project.Folder.FolderType = FolderTypeAPSJF.SiteFolderRelative;
            project.Folder.SiteFolderName = "Projects";
            project.Folder.Folder = "P300";
            project = project.Save();

            var fetched = Project.GetProject(project.Id);
            Assert.Equal(FolderTypeAF.SiteFolderRelative, fetched.FolderType);
            // The stored form joins the site folder name and the folder with a forward slash.
            Assert.Equal("Projects/P300", fetched.Folder.SiteFolderNameSLASHFolder);
            // The resolved path is the site's "Projects" path plus the relative folder.
            Assert.Equal(Path.Combine(projectsFolder, "P300"), fetched.FolderPath);

            // A full path below a site folder is kept relative to it.
            fetched.Folder.SetFolderAndTryScanForRelativeFolder(Path.Combine(projectsFolder, "P301"));
            // The full path is recognised as lying below the site's "Projects" folder and is
            // stored in the site-relative form.
            Assert.Equal("Projects/P301", fetched.Folder.SiteFolderNameSLASHFolder);
        }
    }
}
