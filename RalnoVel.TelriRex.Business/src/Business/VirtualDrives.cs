using System;
using System.IO;
using System.Linq;
using System.Text;
using Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// A drive letter mapped to a folder: by subst (Subst) or to a network share (NetUse).
    /// </summary>
    [Serializable]
    public class VirtualDrive : BusinessBase<VirtualDrive>
    {
        public static readonly PropertyInfo<string> DriveLetterProperty = RegisterProperty<string>(p => p.DriveLetter, StringsCtb.DriveLetter);
        public string DriveLetter
        {
            get { return GetProperty(DriveLetterProperty); }
            private set { LoadProperty(DriveLetterProperty, value); }
        }

        /// <summary>The root of the drive, as X:\, which the start page opens.</summary>
        public static readonly PropertyInfo<string> DriveLetterColonSlashProperty = RegisterProperty<string>(p => p.DriveLetterColonSlash, StringsCtb.DriveLetter);
        public string DriveLetterColonSlash
        {
            get { return DriveLetter + "\\"; }
        }

        public static readonly PropertyInfo<string> PathProperty = RegisterProperty<string>(p => p.Path, Dravidor.Business.StringsBiz.Folder);
        public string Path
        {
            get { return GetProperty(PathProperty); }
            private set { LoadProperty(PathProperty, value); }
        }

        public static readonly PropertyInfo<VolumeFunctions.MapType> TypeProperty = RegisterProperty<VolumeFunctions.MapType>(p => p.Type, Dravidor.Business.StringsBiz.Type);
        public VolumeFunctions.MapType Type
        {
            get { return GetProperty(TypeProperty); }
            private set { LoadProperty(TypeProperty, value); }
        }

        internal static VirtualDrive NewVirtualDrive(string driveLetter, string path, VolumeFunctions.MapType type)
        {
            var drive = new VirtualDrive();
            drive.DriveLetter = VirtualDrives.FormatDriveLetter(driveLetter);
            drive.Path = path ?? string.Empty;
            drive.Type = type;
            drive.MarkAsChild();
            return drive;
        }

        public override string ToString()
        {
            return DriveLetter + " => " + Path;
        }
    }

    /// <summary>
    /// The drives mapped on this computer (GetVirtualDrives), or the drives a project and job ask
    /// for (NewVirtualDrives). ApplyMappings maps the listed drives and unmaps those removed
    /// from a list that was read from this computer. On a system without drive letters the list
    /// of mapped drives is empty.
    /// </summary>
    [Serializable]
    public class VirtualDrives : BusinessBindingListBase<VirtualDrives, VirtualDrive>
    {
        private static bool HasDriveLetters => Environment.OSVersion.Platform == PlatformID.Win32NT;

        internal static string FormatDriveLetter(string driveLetter)
        {
            driveLetter = (driveLetter ?? string.Empty).Trim().TrimEnd('\\', '/');
            if (driveLetter.Length == 1) driveLetter += ":";
            return driveLetter.ToUpperInvariant();
        }

        private static string FormatFolder(string folder)
        {
            return (folder ?? string.Empty).Trim().TrimEnd('\\', '/');
        }

        /// <summary>The drive letters now mapped by subst or to a network share.</summary>
        public static VirtualDrives GetVirtualDrives()
        {
            var list = new VirtualDrives();
            if (!HasDriveLetters)
                return list;
            for (char c = 'A'; c <= 'Z'; c++)
            {
                string letter = c + ":";
                string path = VolumeFunctions.IsMappedToSubst(letter);
                if (path != string.Empty)
                {
                    list.Add(VirtualDrive.NewVirtualDrive(letter, path, VolumeFunctions.MapType.Subst));
                    continue;
                }
                path = VolumeFunctions.IsMappedToNetUse(letter);
                if (!string.IsNullOrEmpty(path))
                    list.Add(VirtualDrive.NewVirtualDrive(letter, path, VolumeFunctions.MapType.NetUse));
            }
            return list;
        }

        /// <summary>The drives the project and job ask for (subst of their folders).</summary>
        public static VirtualDrives NewVirtualDrives(ProjectJobPathConfig config)
        {
            var list = new VirtualDrives();
            if (config == null) return list;
            list.AddIf(config.MapProjectDrive, config.ProjectDriveLetter, config.ProjectFolderPath);
            list.AddIf(config.MapServerDrive, config.ServerDriveLetter, config.ServerFolderPath);
            list.AddIf(config.MapStandardsDrive, config.StandardsDriveLetter, config.StandardsFolderPath);
            if (config.JobId != Guid.Empty)
                list.AddIf(config.MapJobDrive, config.JobDriveLetter, config.JobFolderPath);
            return list;
        }

        /// <summary>The drives the project and (when given) the job ask for.</summary>
        public static VirtualDrives NewVirtualDrives(Project project, Job job)
        {
            var list = new VirtualDrives();
            if (project == null) return list;
            list.AddIf(project.MapProjectDrive, project.ProjectDriveLetter, project.FolderPath);
            list.AddIf(project.MapServerDrive, project.ServerDriveLetter, project.ServerFolderPath);
            list.AddIf(project.MapStandardsDrive, project.StandardsDriveLetter, project.StandardsFolderPath);
            if (job != null)
                list.AddIf(project.MapJobDrive, project.JobDriveLetter, job.FolderPath);
            return list;
        }

        private void AddIf(bool map, string driveLetter, string folderPath)
        {
            if (map && !string.IsNullOrWhiteSpace(driveLetter) && !string.IsNullOrWhiteSpace(folderPath))
                Add(VirtualDrive.NewVirtualDrive(driveLetter, folderPath, VolumeFunctions.MapType.Subst));
        }

        /// <summary>True when the letter is in the list and mapped to that folder.</summary>
        public bool IsDriveMapped(string driveLetter, string folderPath)
        {
            string letter = FormatDriveLetter(driveLetter);
            string folder = FormatFolder(folderPath);
            return this.Any(d => d.DriveLetter == letter && string.Equals(FormatFolder(d.Path), folder, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Unmaps the drives removed from the list, then maps each listed drive that is not
        /// already mapped to its folder (a drive mapped elsewhere is unmapped first). Returns the
        /// messages of what failed, one a line; empty when all went well.
        /// </summary>
        public string ApplyMappings()
        {
            var messages = new StringBuilder();
            void Report(string message)
            {
                if (string.IsNullOrEmpty(message)) return;
                if (messages.Length > 0) messages.AppendLine();
                messages.Append(message);
            }

            if (!HasDriveLetters)
            {
                foreach (var drive in this)
                    Report(drive + " - drive letters cannot be mapped on this system");
                return messages.ToString();
            }

            foreach (var removed in DeletedList.ToArray())
                Report(VolumeFunctions.UnmapDrive(removed.Type, removed.DriveLetter));
            DeletedList.Clear();

            var current = GetVirtualDrives();
            foreach (var drive in this)
            {
                if (current.IsDriveMapped(drive.DriveLetter, drive.Path))
                    continue;
                var other = current.FirstOrDefault(d => d.DriveLetter == drive.DriveLetter);
                if (other != null)
                    Report(VolumeFunctions.UnmapDrive(other.Type, other.DriveLetter));
                Report(VolumeFunctions.MapDrive(drive.Type, drive.DriveLetter, drive.Path));
            }
            return messages.ToString();
        }
    }
}
