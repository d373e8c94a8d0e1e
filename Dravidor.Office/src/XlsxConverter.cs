/*
 * Converts spreadsheet files to other Excel formats by starting a hidden Excel instance through
 * COM, opening the source workbook and saving it in the requested format. The Try variants turn
 * any failure into false, while the plain entry points let exceptions through; every path goes
 * through SaveAs, which runs DoSaveAs and then forces garbage collection so released COM wrappers
 * are finalized. When no target name is given, it is taken from the source name with the extension
 * for the format.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;

namespace Dravidor.Office
{
    public static class XlsxConverter
    {
        public static void SaveAsCsv(string sourceFileName, string targetFileName = null)
        {
            SaveAs(sourceFileName, targetFileName, Excel.XlFileFormat.xlCSV);
        }
        public static bool TrySaveAsCsv(string sourceFileName, string targetFileName = null)
        {
            return TrySaveAs(sourceFileName, targetFileName, Excel.XlFileFormat.xlCSV);
        }

        public static bool TrySaveAs(string sourceFileName, Excel.XlFileFormat fileFormat)
        {
            return TrySaveAs(sourceFileName, null, fileFormat);
        }
        public static bool TrySaveAs(string sourceFileName, string targetFileName, Excel.XlFileFormat fileFormat)
        {
            try
            {
                SaveAs(sourceFileName, targetFileName, fileFormat);
                return true;
            }
            catch (Exception excp)
            {
                excp.Dump();
            }
            return false;
        }

        private static void SaveAs(string sourceFileName, string targetFileName, Excel.XlFileFormat fileFormat)
        {
            try
            {
                DoSaveAs(sourceFileName, targetFileName, fileFormat);
            }
            finally
            {
                // GC.Collect() does not necessarily collect all managed objects, because objects with back pointers from the unmanaged world 
                // are not collected. So need to call this method twice.
                GCCollectAndWaitForPendingFinalizers();
            }
        }


        /// <summary>
        /// Set while GCCollectAndWaitForPendingFinalizers runs, so a call made before it finishes
        /// returns at once without starting a second pass.
        /// </summary>
        private static bool s_isGCCollectAndWaitForPendingFinalizers = false;
        private static void GCCollectAndWaitForPendingFinalizers()
        {
            if (s_isGCCollectAndWaitForPendingFinalizers)
                return;
            try
            {
                s_isGCCollectAndWaitForPendingFinalizers = true;
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            finally
            {
                s_isGCCollectAndWaitForPendingFinalizers = false;
            }
        }

        /// <summary>
        /// Every run starts a new Excel instance and tears it down in cleanup, whether the open or
        /// save succeeds or throws: workbook first, then the Workbooks collection, then the
        /// application, each released with FinalReleaseComObject.
        /// </summary>
        private static void DoSaveAs(string sourceFileName, string targetFileName, Excel.XlFileFormat fileFormat)
        {
            Excel.Application app = new Excel.Application();
            // Stops Excel from showing dialogs, such as an overwrite confirmation, that would
            // block an unattended save.
            app.DisplayAlerts = false;

            Excel.Application appThis = app;
            Excel.Workbooks workbooks = null;
            Excel.Workbook workbook = null;
            if (targetFileName == null)
            {
                string ext = GetExtension(fileFormat);
                // For example, source "data\report.xlsx" with xlCSV becomes "data\report.csv".
                targetFileName = Path.ChangeExtension(sourceFileName, ext);
            }
            try
            {
                workbooks = appThis.Workbooks;
                workbook = workbooks.Open(sourceFileName);
                if (workbook != null)
                    workbook.SaveAs(targetFileName, fileFormat,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            finally
            {
                if (workbook != null)
                {
                    workbook.Close();
                    Marshal.FinalReleaseComObject(workbook);
                    workbook = null;
                }
                if (workbooks != null)
                {
                    workbooks.Close();
                    Marshal.FinalReleaseComObject(workbooks);
                    workbooks = null;
                }

                if (appThis != null)
                {
                    appThis.Quit();
                    Marshal.FinalReleaseComObject(appThis);
                    appThis = null;
                }
            }
        }

        /// <summary>
        /// Only xlCSV has an extension here; every other format gets an empty string.
        /// </summary>
        private static string GetExtension(Excel.XlFileFormat fileFormat)
        {
            if (fileFormat == Excel.XlFileFormat.xlCSV)
                return ".csv";
            return string.Empty;
        }
    }
}
