namespace Dravidor.Business {
    public enum ProgrammeUpdateTypeEnum {
        None = 0,
        Internet,
        SetupExePath,

        // The same two kinds under the names the checker and its callers use: an update info file
        // read over the internet names a new version to download; a setup file on a local or
        // network drive is ready to install.
        UpdateInfoUri = Internet, UpdateInfoFile = Internet, NoInstall = Internet, NewVersionToDownload = Internet,
        LocalOrNetworkSetupExe = SetupExePath, SetupExeFile = SetupExePath, Install = SetupExePath, NewVersionDownloaded = SetupExePath,
    }
}
