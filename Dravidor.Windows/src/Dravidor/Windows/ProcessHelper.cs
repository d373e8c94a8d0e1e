using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Dravidor.Windows.Base;
using Dravidor.Business;
// Different Windows APIs don't know whether paths should be C:/ or C:\ (some use the latter some the former)
using Path = System.IO.Path;
using Directory = System.IO.Directory;
using File = System.IO.File;

namespace Dravidor.Windows;

/// <summary>
/// The Try methods report failures through FormMessage.ShowError rather than throwing.
/// </summary>
public static class ProcessHelper
{
    [DllImport("shell32.dll", SetLastError = true)]
    public static extern int SHOpenFolderAndSelectItems(IntPtr pidlFolder, uint cidl, [In, MarshalAs(UnmanagedType.LPArray)] IntPtr[] apidl, uint dwFlags);

    [DllImport("shell32.dll", SetLastError = true)]
    public static extern void SHParseDisplayName([MarshalAs(UnmanagedType.LPWStr)] string name, IntPtr bindingContext, out IntPtr pidl, uint sfgaoIn, out uint psfgaoOut);
    /// <summary>
    /// Puts the paths on the clipboard as a file drop list, so pasting in Explorer copies the
    /// files. Must run on an STA thread; null or empty input does nothing.
    /// </summary>
    public static void TryCopyToClipboard(string[] filePaths)
    {
        if (filePaths is null || filePaths.Length == 0)
            return;
        try
        {
            var collection = new StringCollection();
            collection.AddRange(filePaths);
            System.Windows.Forms.Clipboard.SetFileDropList(collection);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }

    public static void TryOpen(string fileName) => TryProcess(fileName, OPEN);

    public static void TryOpen(IEnumerable<string> fileNames)
    {
        if (fileNames is null)
            return;
        foreach (var fileName in fileNames)
            TryProcess(fileName, OPEN);
    }

    public static void TryPrint(string fileName) => TryProcess(fileName, PRINT);

    public static void TryPrint(IEnumerable<string> fileNames)
    {
        if (fileNames is null)
            return;
        foreach (var fileName in fileNames)
            TryProcess(fileName, PRINT);
    }
    const string OPEN = "Open";
    const string PRINT = "Print";
    const string READ = "Read";

    /// <summary>
    /// A missing path is cut back to its nearest existing folder, which Explorer opens; an existing
    /// file is shown in its folder with /select. If no part of the path exists it goes unchanged to
    /// /select.
    /// </summary>
    public static void TryOpenFileLocation(string path)
    {
        if (string.IsNullOrWhiteSpace(path))
            return;

        var process = new Process();
        try
        {
            var info = process.StartInfo;

            // So far ShellExecute under modern versions of Windows will always successfuly
            // open the explorer.

            info.FileName = "explorer.exe";

            var isfile = File.Exists(path);
            // If this last part of the path is NOT an existing directory, get the part that is before it.
            if (!isfile)
            {
                var exists = GetExistingFolderPath(path);
                if (exists is not null)
                    path = exists;
            }

            // If and explorer.exe receives existing folder, then it can open it.
            // If it receives an existing file, then it opens the containing folder, and selects that file

            // https://ss64.com/nt/explorer.html
            // If no arguments are supplied, Explorer.exe will open at the %Userprofile% folder location.
            // Relative path could be "c:\windows\,"   Don't need this? Perhaps newer versions of explorer.exe need this.

            if (Directory.Exists(path))
                info.Arguments = path;
            else
                info.Arguments = $@"/select,""{path}""";
            info.CreateNoWindow = false;

            Start(info, Directory.Exists(path) ? path : Path.GetDirectoryName(path));
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }

    /// <summary>
    /// Walks up through parent folders; GetDirectoryName returns null above a root, which ends the
    /// walk with null. For "C:\a\b\c.txt" where only "C:\a" exists, returns "C:\a".
    /// </summary>
    private static string GetExistingFolderPath(string path)
    {
        if (string.IsNullOrEmpty(path))
            return null;
        else if (Directory.Exists(path))
            return path;
        else
        {
            var parent = Path.GetDirectoryName(path);
            return GetExistingFolderPath(parent);
        }
    }

    public static void TryOpenFileLocation(IEnumerable<string> filePaths)
    {
        if (filePaths is null)
            return;

        var paths = filePaths.ToArray();

        if (paths.Length == 1)
        {
            TryOpenFileLocation(paths[0]);
        }
        else
        {
            // Files are grouped by lowercased folder, so each folder opens once with all its files
            // selected, folders differing only in case share a window, and folders open in sorted
            // order. An empty list opens nothing.
            var foldersAndFiles = new SortedDictionary<string, List<string>>();
            foreach (var filePath in paths)
            {
                var folder = Path.GetDirectoryName(filePath).ToLower();
                if (!foldersAndFiles.TryGetValue(folder, out var files))
                    foldersAndFiles[folder] = files = [];
                files.Add(filePath);
            }
            foreach (var folderAndFiles in foldersAndFiles)
                OpenFolderAndSelectFiles(folderAndFiles.Key, folderAndFiles.Value);
        }
    }

    /// <summary>
    /// Explorer selects items by shell ID lists, so each path is parsed into one; files that fail
    /// to parse are left out, and nothing opens if the folder fails.
    /// </summary>
    public static void OpenFolderAndSelectFiles(string folder, IEnumerable<string> filePaths)
    {
        SHParseDisplayName(folder, IntPtr.Zero, out var folderPointer, 0, out var attributes);
        if (folderPointer == IntPtr.Zero)
            return;
        var filesPointerList = new List<IntPtr>();
        foreach (var filePath in filePaths)
        {
            SHParseDisplayName(filePath, IntPtr.Zero, out var filePointer, 0, out attributes);
            if (filePointer != IntPtr.Zero)
                filesPointerList.Add(filePointer);
        }
        SHOpenFolderAndSelectItems(folderPointer, (uint)filesPointerList.Count, filesPointerList.ToArray(), 0);
        // The ID lists come from the shell's allocator and are freed only after the call that uses
        // them.
        Marshal.FreeCoTaskMem(folderPointer);
        foreach (var filePointer in filesPointerList)
            Marshal.FreeCoTaskMem(filePointer);
    }

    /// <summary>
    /// A missing file gets the not-found message and stops; an error from the check itself is
    /// shown, but the start is still attempted.
    /// </summary>
    public static void TryProcess(string fileName, string verb)
    {
        try
        {
            if (!File.Exists(fileName))
            {
                UIHelper.ShowFileNotFoundMessageBox(fileName);
                return;
            }
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
        var process = new Process();
        try
        {
            // An extension that is associated but has no executable gets the Open With dialog
            // instead.
            if (Business.FileAssociationHelper.TryGetFileAssociation(Path.GetExtension(fileName), out var associatedExecutable)
                && String.IsNullOrEmpty(associatedExecutable))
            {
                TryOpenAs(fileName);
                return;
            }
            var info = process.StartInfo;
            var folder = Path.GetDirectoryName(fileName);
            info.FileName = fileName;
            info.WorkingDirectory = folder;
            if (!String.IsNullOrEmpty(verb))
                info.Verb = verb;
            if (verb == OPEN)
            {
                // When the associated program is AcroRd32.exe, Open is replaced by its Read verb.
                if (associatedExecutable.EndsWith("AcroRd32.exe", StringComparison.CurrentCultureIgnoreCase))
                    info.Verb = READ;
                // else nothing? OK it will automatically try OPEN (with ShellExecute?).
            }
            else if (verb == PRINT)
            {
                info.CreateNoWindow = true;
                info.WindowStyle = ProcessWindowStyle.Hidden;
                info.UseShellExecute = true;
                if (associatedExecutable.EndsWith("AcroRd32.exe", StringComparison.CurrentCultureIgnoreCase)
                    || associatedExecutable.EndsWith("Acrobat.exe", StringComparison.CurrentCultureIgnoreCase))
                {
                    // More logical to not bother with verb for reader, and just pass file name.
                    // Acrobat version 6 must invoke start with the application itself,
                    // and the arguments "/p filename"
                    // https://www.experts-exchange.com/questions/23481213/Adobe-Acrobat-command-line-printing-issue.html

                    info.FileName = associatedExecutable;
                    // The verb is cleared because the associated executable is started directly
                    // with /p and the quoted file, e.g. /p "C:\My Docs\a.pdf".
                    info.Verb = string.Empty;
                    info.Arguments = "/p \"" + fileName + "\"";
                }
            }
            else
                info.CreateNoWindow = false;
            Start(info, verb == OPEN ? fileName : null);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }

    /// <summary>
    /// Mono (6) no longer hands a file that is not a program, a folder or a link on to the
    /// desktop's opener (Win32Exception): the target, if given, then goes to xdg-open (xdg-utils),
    /// when it is an existing file or folder or a link; a missing one keeps its exception, as on Windows.
    /// </summary>
    public static void Start(ProcessStartInfo info, string target)
    {
        try
        {
            Process.Start(info);
        }
        catch (System.ComponentModel.Win32Exception) when (target is not null && Environment.OSVersion.Platform == PlatformID.Unix
            && (File.Exists(target) || Directory.Exists(target) || Uri.TryCreate(target, UriKind.Absolute, out var uri) && !uri.IsFile))
        {
            TryStartApplication("xdg-open", "\"" + target + "\"");
        }
    }

    public static void TryStartApplication(string fileName, string arguments = null)
    {
        try
        {
            var info = new ProcessStartInfo();

            info.FileName = fileName;
            if (arguments is not null)
                info.Arguments = arguments;

            Process.Start(info);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }
    /// <summary>
    /// Process.Start(string) uses the shell on .NET Framework, so documents and links open in their
    /// associated programs.
    /// </summary>
    public static void TryStart(string fileName)
    {
        try
        {
            Start(new ProcessStartInfo(fileName), fileName);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }
    public static void TryOpenAs(IEnumerable<string> fileNames)
    {
        if (fileNames is null)
            return;
        foreach (var fileName in fileNames)
            TryOpenAs(fileName);
    }
    public static void TryOpenAs(string fileName)
    {
        try
        {
            var rundll32 = Environment.GetEnvironmentVariable("windir");
            var rundll32exe = Path.Combine(rundll32, @"System32\rundll32.exe");
            var shell32dll = Path.Combine(rundll32, @"System32\shell32.dll");
            var info = new ProcessStartInfo(rundll32exe);
            // Arguments look like "C:\Windows\System32\shell32.dll, OpenAs_RunDLL C:\a.txt". If
            // windir is unset, Path.Combine throws and the error is shown.
            info.Arguments = shell32dll + ", OpenAs_RunDLL " + fileName;
            Process.Start(info);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }

    public static void TryOpenWebsite(string url)
    {
        try
        {
            // If user has not included internet protocol then need to attempt to work it out.
            // (Slightly different from the HTTP --> HTTPS issue)
            if (!url.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase)
                && !url.StartsWith("https://", StringComparison.CurrentCultureIgnoreCase)
                && !url.StartsWith("www.", StringComparison.CurrentCultureIgnoreCase))
            {
                url = "http://" + url;
            }
            // Windows' shell opens a www. address as a web address; the desktop's opener needs its scheme.
            Start(new ProcessStartInfo(url), url.StartsWith("www.", StringComparison.CurrentCultureIgnoreCase) ? "http://" + url : url);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }

    public static void TryMailTo(string emailAddress)
    {
        try
        {
            Start(new ProcessStartInfo("mailto:" + emailAddress), "mailto:" + emailAddress);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }

    public static void TryMapiEmailFile(IEnumerable<string> filePaths, string subject = null, string body = null)
    {
        if (filePaths is null)
            return;
        if (filePaths.Count() == 0)
            return;
        try
        {
            var m = new MapiHelper();
            foreach (var filePath in filePaths)
            {
                if (File.Exists(filePath))
                    m.AddAttachment(filePath);
            }
            // Missing files are skipped without notice, and the mail window still opens even if no
            // attachment was added.
            m.SendMailPopup(subject, body);
        }
        catch (Exception ex)
        {
            FormMessage.ShowError(ex);
        }
    }
}
