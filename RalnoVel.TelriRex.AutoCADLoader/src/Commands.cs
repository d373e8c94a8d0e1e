/*
 * Loads a native ObjectARX module and a fixed sequence of .NET assemblies into AutoCAD, both when
 * the extension is initialized and when the CTRK_LOAD command is run. An install path is read from
 * the local machine registry, and shared assemblies are loaded from its net47 subfolder; the
 * AutoCAD-specific assemblies come from the folder that holds this loader. Each file is first
 * looked for in its given folder, then through the host's file search, and finally by its bare
 * name. A failed load shows an error box and does not stop the loads after it, which run in the
 * order they are called.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

using Microsoft.Win32;


namespace RalnoVel.TelriRex.AutoCADLoader
{
    // The Plugin-In Module
    public class Commands : IExtensionApplication
    {
        #region Private Constants

        private const string RX_EXTENSION            = ".arx";
        /// <summary>
        /// Used both as the module name for the already-loaded check and as the file name to load.
        /// </summary>
        private const string DRAVIDOR_AUTOCAD_NATIVE = "Dravidor.AutoCAD.Native.arx";

        #endregion
        
        #region IExtensionApplication

        /// <summary>
        /// Runs the same load sequence as the command, so everything loads as soon as AutoCAD loads
        /// this extension.
        /// </summary>
        public void Initialize() { NetLoad(); }
        public void Terminate()  { }

        // Commands
        [CommandMethod("CTRK_LOAD") ]
        public static void NetLoad()
        {
            // Folder of this loader assembly, where the native module and the AutoCAD-facing
            // assemblies are expected to sit.
            String AcrxLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            String net47_bin    = "";
            
            // The key is opened read-only; if it is absent, lmKey is null and net47_bin stays
            // empty.
            using (RegistryKey lmKey = Registry.LocalMachine.OpenSubKey("Software\\TeldaLin Software\\TelriRex", RegistryKeyPermissionCheck.ReadSubTree))
            {
                if ( lmKey != null )
                    net47_bin = lmKey.GetValue("InstallPath", "").ToString();
            }
            // An install path of C:\App gives C:\App\net47, while an empty path gives the relative
            // path "net47".
            net47_bin = Path.Combine(net47_bin, "net47");

            // Dravidor.AutoCAD.Native.arx
            ArxLoad(DRAVIDOR_AUTOCAD_NATIVE, AcrxLocation, DRAVIDOR_AUTOCAD_NATIVE);

            // LogicNP.CryptoLicensing.dll
            NetLoad(net47_bin, @"LogicNP.CryptoLicensing.dll");


            // Csla.dll
            NetLoad(net47_bin, @"Csla.dll");

            // Csla.Data.EntityFrameworkCore.dll
            NetLoad(net47_bin, @"Csla.Data.EntityFrameworkCore.dll");

            // Csla.Windows.dll
            NetLoad(net47_bin, @"Csla.Windows.dll");

            // Dravidor.Data.Ef.dll
            NetLoad(net47_bin, @"Dravidor.Data.Ef.dll");

            // Dravidor.Business.dll
            NetLoad(net47_bin, @"Dravidor.Business.dll");

            // Dravidor.Business.Csla.dll
            NetLoad(net47_bin, @"Dravidor.Business.Csla.dll");

            // Dravidor.Geometry.dll
            NetLoad(net47_bin, @"Dravidor.Geometry.dll");

            // Dravidor.Poco.dll
            NetLoad(net47_bin, @"Dravidor.Poco.dll");

            // Dravidor.Windows.dll
            NetLoad(net47_bin, @"Dravidor.Windows.dll");

            // Dravidor.Windows.Csla.dll
            NetLoad(net47_bin, @"Dravidor.Windows.Csla.dll");


            // Dravidor.Cooperative.DalEf.dll
            NetLoad(net47_bin, @"Dravidor.Cooperative.DalEf.dll");

            // Dravidor.Cooperative.Business.dll
            NetLoad(net47_bin, @"Dravidor.Cooperative.Business.dll");

            // Dravidor.Cooperative.WindowsUI.dll
            NetLoad(net47_bin, @"Dravidor.Cooperative.WindowsUI.dll");


            // RalnoVel.TelriRex.DalEf.dll
            NetLoad(net47_bin, @"RalnoVel.TelriRex.DalEf.dll");

            // RalnoVel.TelriRex.Business.dll
            NetLoad(net47_bin, @"RalnoVel.TelriRex.Business.dll");

            // RalnoVel.TelriRex.WindowsUI.dll
            NetLoad(net47_bin, @"RalnoVel.TelriRex.WindowsUI.dll");


            // Dravidor.AutoCAD.dll
            NetLoad(AcrxLocation, @"Dravidor.AutoCAD.dll");

            // Dravidor.Cooperative.AutoCAD.dll
            NetLoad(AcrxLocation, @"Dravidor.Cooperative.AutoCAD.dll");


            //ACAD Plugin
            // RalnoVel.TelriRex.AutoCAD.dll
            NetLoad(AcrxLocation, @"RalnoVel.TelriRex.AutoCAD.dll");
        }

        #endregion


        #region Private Static Methods

        /// <summary>
        /// Resolves the full path from the folder, the host search or the bare name, then loads the
        /// assembly; any exception becomes a message box rather than escaping to the caller.
        /// </summary>
        private static void NetLoad(string folder, string fileName)
        {
            try
            {
                string fileNET = Path.Combine(folder, fileName);

                if ( !File.Exists(fileNET) )
                {
                    fileNET = FindFile(fileName);

                    if ( string.IsNullOrEmpty(fileNET) )
                    {
                        fileNET = FindFile(fileName);

                        if ( string.IsNullOrEmpty(fileNET) )
                            fileNET = fileName;
                    }
                }
                Assembly.LoadFrom(fileNET);
            }
            catch ( System.Exception exc )
            {
                // The message names only the requested file name, not the path that was resolved,
                // and appends the full exception text.
                string errMsg = string.Format(StringsCtl.LoadingFailed, StringsCtl.TelriRex, fileName) + Environment.NewLine + Environment.NewLine + exc.ToString();
                MessageBox.Show(errMsg, StringsCtl.TelriRex, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resolves the native module path in the same way as NetLoad before handing it to the
        /// loader.
        /// </summary>
        private static void ArxLoad(string name, string directory, string file)
        {
            string fileARX = Path.Combine(directory, file);

            if ( !File.Exists(fileARX) )
            {
                fileARX = FindFile(file);

                if ( string.IsNullOrEmpty(fileARX) )
                    fileARX = file;
            }
            // The module name is passed separately so the loaded-check uses the name while the
            // load uses the resolved path.
            ArxLoad(name, fileARX);
        }

        private static void ArxLoad(string name, string fileName)
        {
            try
            {
                DynamicLinker acdlmDlink = SystemObjects.DynamicLinker;

                // Skipping an already loaded module lets CTRK_LOAD be run again without loading
                // the native module twice.
                if ( !acdlmDlink.IsModuleLoaded(name) )
                    acdlmDlink.LoadModule(fileName, false, false);
            }
            catch ( System.Exception exc )
            {
                string errMsg = string.Format(StringsCtl.LoadingFailed, StringsCtl.TelriRex, fileName) + Environment.NewLine + Environment.NewLine + exc.ToString();
                MessageBox.Show(errMsg, StringsCtl.TelriRex, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns an empty string when there are no current host services, or when the host search
        /// throws, so callers can fall back to the bare file name.
        /// </summary>
        public static string FindFile(string name)
        {
            string filePath = string.Empty;

            try
            {
                HostApplicationServices hostService = HostApplicationServices.Current;

                // The search runs against the working database with the default hint.
                if ( hostService != null )
                    filePath = (hostService.FindFile(name, HostApplicationServices.WorkingDatabase, FindFileHint.Default));
            }
            catch ( System.Exception )
            { }
            return filePath;
        }
        #endregion
    }
}
