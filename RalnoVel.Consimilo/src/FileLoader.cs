/*
 * Reads the text lines of up to two files on a worker thread, converting any file that is not CSV
 * to CSV first. Each named file is copied to a temporary file, converted when its extension is not
 * .csv, read into Lines1 or Lines2, and the temporary file is deleted; a null file name leaves its
 * lines null.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace RalnoVel.Consimilo
{
    public class FileLoader : BackgroundWorker
    {
        #region Constants

        private const String DOT_CSV = ".csv";

        #endregion

        #region Public Properties

        public String FileName1 { get; private set; }

        public String FileName2 { get; private set; }

        public String[] Lines1 { get; private set; }

        public String[] Lines2 { get; private set; }

        #endregion

        #region Construction

        public FileLoader(String fileName1, String fileName2)
        {
            FileName1 = fileName1;
            FileName2 = fileName2;

            WorkerReportsProgress = false;
            WorkerSupportsCancellation = false;
        }

        #endregion

        #region Methods

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);

            if (FileName1 != null)
            {
                string filename1 = CopyFileAndConvertToCsv(FileName1);
                Lines1 = File.ReadAllLines(filename1);
                File.Delete(filename1);
            }

            if (FileName2 != null)
            {
                string filename2 = CopyFileAndConvertToCsv(FileName2);
                Lines2 = File.ReadAllLines(filename2);
                File.Delete(filename2);
            }
        }

        private string CopyFileAndConvertToCsv(String fileName)
        {
            // GetTempFileName creates an empty file, so the copy must overwrite it.
            string tempfile = Path.GetTempFileName();
            File.Copy(fileName, tempfile, true);

            string extension = Path.GetExtension(fileName);
            // The check ignores case, so DATA.CSV is read as is; any other extension goes through
            // the converter.
            if (extension.Equals(DOT_CSV, StringComparison.CurrentCultureIgnoreCase))
                return tempfile;

            string tempfile2 = Path.GetTempFileName();
            Dravidor.Office.XlsxConverter.SaveAsCsv(tempfile, tempfile2);
            // Only the converted copy is returned; the unconverted temporary file is removed here
            // and OnDoWork deletes the returned one after reading.
            File.Delete(tempfile);

            return tempfile2;
        }

        #endregion
    }
}
