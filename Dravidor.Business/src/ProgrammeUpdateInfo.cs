/*
 * Read-only record of an available update: the product, current and new version strings, how the
 * update is obtained, and the URI or path to fetch it from, as ProgrammeUpdateChecker fills it.
 */
using System;

namespace Dravidor.Business
{
    public class ProgrammeUpdateInfo
    {
        public string ProductName { get; private set; }

        public string CurrentVersion { get; private set; }

        public string NewVersion { get; private set; }

        public ProgrammeUpdateTypeEnum UpdateType { get; private set; }

        public string Uri { get; private set; }

        public ProgrammeUpdateInfo(string productName, string currentVersion, string newVersion, ProgrammeUpdateTypeEnum updateType, string uri)
        {
            ProductName = productName;
            CurrentVersion = currentVersion;
            NewVersion = newVersion;
            UpdateType = updateType;
            Uri = uri;
        }
    }
}
