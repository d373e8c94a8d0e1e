/*
 * Looks for a programme update by reading update settings from the TelriRex key under HKLM, and
 * then from each subkey of its Extensions key. It returns the first non-null result of the base
 * class's Execute. For the main key, the programme file is the executing assembly's location; an
 * extension key uses the InstallPath of its first Assemblies subkey. A key without an UpdateType
 * value, or with type None, gives no result.
 */
using Microsoft.Win32;
using Dravidor.Business;
using System.Reflection;

namespace RalnoVel.TelriRex.Business
{
    public class CtUpdateChecker : ProgrammeUpdateChecker
    {
        public const string ASSEMBLIES = "Assemblies";
        public const string TELRIREX_REGISTRY = "Software\\TeldaLin Software\\TelriRex";
        public const string EXTENSIONS = "Extensions";
        public const string INSTALL_PATH = "InstallPath";
        public const string UPDATE_TYPE = "UpdateType";
        public const string UPDATE_INFO_URI = "UpdateInfoUri";
        public const string SETUP_EXE_PATH = "SetupExePath";

        /// <summary>
        /// The main key is tried first, then the extensions in the order GetSubKeyNames returns
        /// them, stopping at the first update found. If the main key is missing, the result is
        /// null, because the Extensions key sits under it.
        /// </summary>
        public ProgrammeUpdateInfo CheckForProgrammeUpdates(int timeoutInMilliseconds)
        {
            var key = Registry.LocalMachine.OpenSubKey(TELRIREX_REGISTRY);
            var programmeUpdateInfo = CheckForProgrammeUpdates(key, timeoutInMilliseconds);
            if (programmeUpdateInfo != null)
                return programmeUpdateInfo;

            if (key == null)
                return null;

            var extensionsKey = key.OpenSubKey(EXTENSIONS);
            if (extensionsKey == null)
                return null;

            var extensionNames = extensionsKey.GetSubKeyNames();

            foreach (var extensionName in extensionNames)
            {
                var extensionKey = extensionsKey.OpenSubKey(extensionName);
                programmeUpdateInfo = CheckForProgrammeUpdates(extensionKey, timeoutInMilliseconds);
                if (programmeUpdateInfo != null)
                    return programmeUpdateInfo;
            }

            return null;
        }

        private ProgrammeUpdateInfo CheckForProgrammeUpdates(RegistryKey key, int timeoutInMilliseconds)
        {
            if (key == null)
                return null;

            // Key.Name is a full registry path, so GetFileName yields its last segment, for
            // example "TelriRex".
            var keyName = System.IO.Path.GetFileName(key.Name);

            string programmeFilePath = null;
            // Only the key's last name segment is compared, so any key named TelriRex takes the
            // executing assembly's location as its programme file.
            if (keyName == "TelriRex")
                programmeFilePath = Assembly.GetExecutingAssembly().Location;
            else
            {
                var assembliesKey = key.OpenSubKey(ASSEMBLIES);
                if (assembliesKey == null)
                    return null;

                var assemblyNames = assembliesKey.GetSubKeyNames();
                if (assemblyNames.Length == 0)
                    return null;

                // Only the first name that GetSubKeyNames returns is consulted; any other
                // assemblies are ignored.
                var assemblyKey = assembliesKey.OpenSubKey(assemblyNames[0]);

                var installPath = assemblyKey.GetValue(INSTALL_PATH);
                if (installPath == null)
                    return null;

                programmeFilePath = PathHelper.ReplacePercentNetPercent(installPath.ToString());
            }

            var updateType = ProgrammeUpdateTypeEnum.None;
            string newUpdateInfoUri = null;
            string newSetupExePath = null;

            var updateTypeObject = key.GetValue(UPDATE_TYPE);
            if (updateTypeObject == null)
                return null;

            // The value must be a boxed int, as a registry DWORD is. A string value, for example,
            // makes this cast throw InvalidCastException.
            updateType = (ProgrammeUpdateTypeEnum)(int)updateTypeObject;

            if (updateType == ProgrammeUpdateTypeEnum.None)
                return null;

            // Each update type reads only its own value: UpdateInfoFile reads UpdateInfoUri and
            // SetupExeFile reads SetupExePath. Any other type, or a missing value, passes null for
            // both.
            switch (updateType)
            {
                case ProgrammeUpdateTypeEnum.UpdateInfoFile:
                    var updateInfoUriObject = key.GetValue(UPDATE_INFO_URI);
                    if (updateInfoUriObject != null)
                        newUpdateInfoUri = updateInfoUriObject.ToString();
                    break;

                case ProgrammeUpdateTypeEnum.SetupExeFile:
                    var setupExePathObject = key.GetValue(SETUP_EXE_PATH);
                    if (setupExePathObject != null)
                        newSetupExePath = setupExePathObject.ToString();
                    break;
            }

            return Execute(keyName, programmeFilePath, updateType, newUpdateInfoUri, newSetupExePath, timeoutInMilliseconds);
        }
    }
}
