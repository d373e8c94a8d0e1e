/*
 * Writes exception reports to text files in a subfolder of the user's local application data
 * folder, and deletes old ones. MakeFolder creates that subfolder when it is missing, MakeFileName
 * builds a timestamped path inside it, LogException appends one report there, and PurgeBefore
 * deletes matching files by creation time. Folder, set by the constructor, is the only state the
 * methods share.
 */
using System;
using System.IO;

using Dravidor.Business;

namespace Dravidor.Business
{
    public class ErrorLogger
    {
        public const string EXTENSION = "Exception.txt";

        public string Folder { get; protected set; }

        public ErrorLogger(string folder)
        {
            Folder = folder;
        }

        public string MakeFolder()
        {
            // Make and return folder
            var parentDirPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var dirPath = Path.Combine(parentDirPath, Folder);

            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);

            return dirPath;
        }

        public string MakeFileName()
        {
            // Assemble file name
            var dirPath = MakeFolder();
            // Names resolve only to the second, so two exceptions logged in the same second share
            // one file, which AppendText extends rather than replaces.
            var fileNameNoExt = DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss");
            var path = Path.Combine(dirPath, fileNameNoExt + " " + EXTENSION);

            return path;
        }

        /// <summary>
        /// Logs an exception to a text file
        /// </summary>
        /// <param name="ex"></param>
        public void LogException(Exception ex)
        {
            // Failures while writing the report are caught and passed to Dump here rather than
            // thrown to the caller.
            try
            {
                // Assemble file name
                var path = MakeFileName();

                // Log exception to file
                using (var sw = File.AppendText(path))
                {
                    sw.WriteLine(DateTime.Now);
                    sw.WriteLine();
                    sw.WriteLine(ex.ToString());
                    sw.WriteLine();
                }
            }
            catch (Exception ex2)
            {
                ex2.Dump();
            }
        }

        public void PurgeBefore(DateTime before)
        {
            var dirPath = MakeFolder();
            // Matches the names MakeFileName produces, since each ends in " Exception.txt".
            var filePattern = "*" + EXTENSION;

            // Enumerate files
            var fileNames = Directory.EnumerateFiles(dirPath, filePattern);
            foreach (var filePath in fileNames)
            {
                var creationTime = File.GetCreationTime(filePath);
                if (creationTime < before)
                    File.Delete(filePath);
            }
        }
    }
}
