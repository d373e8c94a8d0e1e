/*
 * Checks how a stored path resolves against the absolute, project or job kind of folder, and how a
 * full path is turned back into a folder kind plus a relative path. The job folder sits inside the
 * project folder, so a job file lies below both, and the second test pins down which kind wins.
 */
using System.IO;
using Xunit;

namespace Dravidor.Cooperative.Business.Tests
{
    /// <summary>
    /// How drawing and model files are kept: absolute, or relative to the project or job folder.
    /// </summary>
    public class FolderTypeTests
    {
        /// <summary>
        /// These folders are built under the temp path and are never created here.
        /// </summary>
        static readonly string s_project = Path.Combine(Path.GetTempPath(), "Projects", "P100");
        static readonly string s_job = Path.Combine(s_project, "Jobs", "J1");

        [Fact]
        public void FolderTypeAPJ_GetPath_ResolvesAgainstTheFolderOfItsKind()
        {
            Assert.Equal(Path.Combine(s_job, "Drawings", "D1.dwg"), FolderTypeAPJ.Job.GetPath(Path.Combine("Drawings", "D1.dwg"), s_project, s_job));
            Assert.Equal(Path.Combine(s_project, "Models", "M1.dwg"), FolderTypeAPJ.Project.GetPath(Path.Combine("Models", "M1.dwg"), s_project, s_job));
            string elsewhere = Path.Combine(Path.GetTempPath(), "Other", "D2.dwg");
            // The Absolute kind returns the stored path unchanged and ignores both folders.
            Assert.Equal(elsewhere, FolderTypeAPJ.Absolute.GetPath(elsewhere, s_project, s_job));
            // An empty relative folder is the folder itself.
            Assert.Equal(s_job, FolderTypeAPJ.Job.GetPath(string.Empty, s_project, s_job));
        }

        [Fact]
        public void ScanForRelativePath_PrefersTheJobFolder_ThenTheProjectFolder()
        {
            FolderTypeAPJ folderType;
            string relativePath;

            // D1.dwg lies below both folders, yet the job kind and the shorter relative path
            // "D1.dwg" come back.
            Assert.True(Path.Combine(s_job, "D1.dwg").ScanForRelativePath(null, s_project, null, s_job, out folderType, out relativePath));
            Assert.Equal(FolderTypeAPJ.Job, folderType);
            Assert.Equal("D1.dwg", relativePath);

            // A file below the project folder but outside the job folder gets the project kind.
            Assert.True(Path.Combine(s_project, "Models", "M1.dwg").ScanForRelativePath(null, s_project, null, s_job, out folderType, out relativePath));
            Assert.Equal(FolderTypeAPJ.Project, folderType);
            Assert.Equal(Path.Combine("Models", "M1.dwg"), relativePath);

            string elsewhere = Path.Combine(Path.GetTempPath(), "P1000", "D2.dwg");
            // When the path is below neither folder, the scan returns false and still sets the
            // outputs: the Absolute kind, with the full path as the "relative" path.
            Assert.False(elsewhere.ScanForRelativePath(null, s_project, null, s_job, out folderType, out relativePath));
            Assert.Equal(FolderTypeAPJ.Absolute, folderType);
            Assert.Equal(elsewhere, relativePath);
        }
    }
}
