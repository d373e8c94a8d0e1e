using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Dravidor.Cooperative.Business.Tests
{
    /// <summary>
    /// Projects and jobs saved through their bases and read back as the program reads them.
    /// </summary>
    public sealed class ProjectAndJobTests : IDisposable
    {
        readonly TestDatabase m_database = new TestDatabase();

        public void Dispose()
        {
            m_database.Dispose();
        }

        static TestProject SaveProject(string number, string name, string folder)
        {
            var project = TestProject.NewTestProject();
            project.Number = number;
            project.Name = name;
            project.Folder.Folder = folder;
            project.JobsFolder = "Jobs";
            return project.Save();
        }

        static TestJob SaveJob(TestProject project, string number, string name, string folder)
        {
            var job = TestJob.NewTestJob(new CoProjectFoldersDto
            {
                Id = project.Id,
                ProjectFolderType = project.FolderType,
                ProjectFolder = project.Folder.SiteFolderNameSLASHFolder,
                JobsFolder = project.JobsFolder,
            });
            job.Number = number;
            job.Name = name;
            job.Folder.Folder = folder;
            return job.Save();
        }

        [Fact]
        public void Project_SavedAndFetched_KeepsItsNumberNameAndFolder_AndSavesAgain()
        {
            string folder = TestDatabase.GetFolder("P100");
            var saved = SaveProject("P100", "Bridge", folder);

            var fetched = TestProject.GetTestProject(saved.Id);
            Assert.Equal("P100", fetched.Number);
            Assert.Equal("Bridge", fetched.Name);
            Assert.Equal(FolderTypeAF.Absolute, fetched.FolderType);
            Assert.Equal(folder, fetched.FolderPath);
            Assert.Equal("Jobs", fetched.JobsFolder);
            Assert.False(fetched.IsDirty);

            // The update is checked against the row's LastChanged as it was read.
            fetched.Name = "Bridge upgrade";
            fetched.Save();
            Assert.Equal("Bridge upgrade", TestProject.GetTestProject(saved.Id).Name);
            Assert.Equal("P100 - Bridge upgrade", ProjectBase.GetNumberAndName(saved.Id));
        }

        [Fact]
        public void JobList_ListsTheJobsOfTheProjectInNumberOrder_AndGoesWithTheDeletedProject()
        {
            string projectFolder = TestDatabase.GetFolder("P100");
            var project = SaveProject("P100", "Bridge", projectFolder);
            var other = SaveProject("P200", "Tunnel", TestDatabase.GetFolder("P200"));
            SaveJob(project, "J10", "Deck", "Deck");
            SaveJob(project, "J2", "Piers", "Piers");
            SaveJob(other, "J1", "Portal", "Portal");

            var jobList = JobList.GetList(project.Id);
            Assert.Equal(new[] { "J2", "J10" }, jobList.Select(j => j.Number.Value).ToArray());
            // A relative job folder lies below the project's jobs folder.
            Assert.Equal(Path.Combine(projectFolder, "Jobs", "Piers"), jobList[0].FolderPath);
            Assert.Equal(project.Id, jobList.GetJobInfo(jobList[1].Id).ProjectId);

            ProjectBase.DeleteProject(project.Id);

            Assert.False(ProjectBase.Exists(project.Id));
            Assert.Empty(JobList.GetList(project.Id));
            Assert.Single(JobList.GetList(other.Id));
        }

        [Fact]
        public void SiteRelativeProjectFolder_IsKeptBelowTheSiteFolderOfTheCurrentSite()
        {
            string projectsFolder = TestDatabase.GetFolder("Server", "Projects");
            var site = TestSite.NewTestSite();
            site.Name = "Head office";
            site.SiteConfigurationFolders.AddNew("Projects", projectsFolder);
            site.Save();
            CurrentSiteConfiguration.Instance.SaveCurrentSiteConfiguration(site.Name);

            var project = TestProject.NewTestProject();
            project.Number = "P300";
            project.Name = "Wharf";
            project.Folder.FolderType = FolderTypeAPSJF.SiteFolderRelative;
            project.Folder.SiteFolderName = "Projects";
            project.Folder.Folder = "P300";
            project = project.Save();

            var fetched = TestProject.GetTestProject(project.Id);
            Assert.Equal(FolderTypeAF.SiteFolderRelative, fetched.FolderType);
            Assert.Equal("Projects/P300", fetched.Folder.SiteFolderNameSLASHFolder);
            Assert.Equal(Path.Combine(projectsFolder, "P300"), fetched.FolderPath);

            // A full path below a site folder is kept relative to it.
            fetched.Folder.SetFolderAndTryScanForRelativeFolder(Path.Combine(projectsFolder, "P301"));
            Assert.Equal("Projects/P301", fetched.Folder.SiteFolderNameSLASHFolder);
        }
    }
}
