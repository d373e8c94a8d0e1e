using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Text.RegularExpressions;

namespace Dravidor.Business
{
	public static class PathHelper
	{
		/////////////////////////////////////////////////////////////////////////
		#region Constants and variables
		// =============================
		/// <summary>
		/// 7-zip file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_7Z = ".7z";

		/// <summary>
		/// Backup file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_BAK = ".bak";

		/// <summary>
		/// CSV file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_CSV = ".csv";

		/// <summary>
		/// DLL file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_DLL = ".dll";

		/// <summary>
		/// Word document file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_DOC = ".doc";

		/// <summary>
		/// Word document file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_DOCX = ".docx";

		/// <summary>
		/// Word template file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_DOTX = ".dotx";

		/// <summary>
		/// Autodesk Design Review file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_DWF = ".dwf";

		/// <summary>
		/// AutoCAD drawing file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_DWG = ".dwg";

		/// <summary>
		/// Email text and attachments file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_EML = ".eml";

		/// <summary>
		/// JSON   
		/// </summary>
		public const string DOT_JSON = ".json";

		/// <summary>
		/// Outlook message file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_MSG = ".msg";

		/// <summary>
		/// PDF file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_PDF = ".pdf";

		/// <summary>
		/// PowerPoint template file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_POTX = ".potx";

		/// <summary>
		/// PowerPoint presentation file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_PPT = ".ppt";

		/// <summary>
		/// PowerPoint presentation file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_PPTX = ".pptx";

		/// <summary>
		/// Autodesk Revit family file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_RFA = ".rfa";

		/// <summary>
		/// Autodesk Revit family template file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_RFT = ".rft";

		/// <summary>
		/// Autodesk Revit project file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_RVT = ".rvt";

		/// <summary>
		/// Plain text file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_TXT = ".txt";

		/// <summary>
		/// URL file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_URL = ".url";

		/// <summary>
		/// URL file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_WEBSITE = ".website";

		/// <summary>
		/// Excel file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_XLS = ".xls";

		/// <summary>
		/// Excel file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_XLSX = ".xlsx";

		/// <summary>
		/// Excel template file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_XLTX = ".xltx";

		/// <summary>
		/// XML file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_XML = ".xml";

		/// <summary>
		/// XPS file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_XPS = ".xps";

		/// <summary>
		/// ZIP file extension, including dot, as per IFileInfo.Extension        
		/// </summary>
		public const string DOT_ZIP = ".zip";
		
		/// <summary>
		/// File filter with asterisk on whole file name and extension
		/// </summary>
		public const string FILE_FILTER_ALL = "All files (*.*)|*.*";

		/// <summary>
		/// File filter with asterisk on whole file name and relevant extensions
		/// </summary>
		public const string FILE_FILTER_ARCHIVE = "Archive files (*.7z; *.zip)|*.7z;*.zip";

		/// <summary>
		/// File filter with asterisk on whole file name and backup extension
		/// </summary>
		public const string FILE_FILTER_BAK = "Backup files (*.bak)|*.bak";

		/// <summary>
		/// File filter with asterisk on whole file name and CSV extension
		/// </summary>
		public const string FILE_FILTER_CSV = "Comma-separated values (*.csv)|*.csv";

		/// <summary>
		/// File filter with asterisk on whole file name and .docx extension
		/// </summary>
		public const string FILE_FILTER_DOCX = "Word documents (*.docx)|*.docx";

		/// <summary>
		/// File filter with asterisk on whole file name and .dotx extension
		/// </summary>
		public const string FILE_FILTER_DOTX = "Word templates (*.dotx)|*.dotx";

		/// <summary>
		/// File filter with asterisk on whole file name and DWG extension
		/// </summary>
		public const string FILE_FILTER_DWG = "Drawings (*.dwg)|*.dwg";

		/// <summary>
		/// File filter with asterisk on whole file name and DXF extension
		/// </summary>
		public const string FILE_FILTER_DXF = "DXF files (*.dxf)|*.dxf";

		/// <summary>
		/// File filter with asterisk on whole file name and Excel extensions
		/// </summary>
		public const string FILE_FILTER_EXCEL = "Excel files (*.xls; *.xlsx; *.csv)|*.xls;*.xlsx;*.csv";

		/// <summary>
		/// File filter with asterisk on whole file name and graphic file extensions
		/// </summary>
		public const string FILE_FILTER_IMAGE = "Image files|*.bmp;*.dib;*.msp;*.tif;*.tiff;*.jpg;*.jpeg;*.png;*.mac;*.pct";

		/// <summary>
		/// File filter with asterisk on whole file name and JSON extension
		/// </summary>
		public const string FILE_FILTER_JSON = "JSON files (*.json)|*.json";

		/// <summary>
		/// File filter with asterisk on whole file name and relevant extensions
		/// </summary>
		public const string FILE_FILTER_MSG = "Email messages (*.msg)|*.msg";

		/// <summary>
		/// File filter with asterisk on whole file name and NC file extensions
		/// </summary>
		public const string FILE_FILTER_NC = "NC (*.nc; *.nc1)|*.nc;*.nc1";

		/// <summary>
		/// File filter with asterisk on whole file name and OFT extension
		/// </summary>
		public const string FILE_FILTER_OFT = "Outlook template (*.oft)|*.oft";

		/// <summary>
		/// File filter with asterisk on whole file name and PDF extension
		/// </summary>
		public const string FILE_FILTER_PDF = "PDF (*.pdf)|*.pdf";

		/// <summary>
		/// File filter with asterisk on whole file name and .potx extension
		/// </summary>
		public const string FILE_FILTER_POTX = "PowerPoint templates (*.potx)|*.potx";

		/// <summary>
		/// File filter with asterisk on whole file name and RFA extension
		/// </summary>
		public const string FILE_FILTER_RFA = "RFA Files (*.rfa)|*.rfa";

		/// <summary>
		/// File filter with asterisk on whole file name and RFT extension
		/// </summary>
		public const string FILE_FILTER_RFT = "RFT Files (*.rft)|*.rft";

		/// <summary>
		/// File filter with asterisk on whole file name and RVT extension
		/// </summary>
		public const string FILE_FILTER_RVT = "RVT Files (*.rvt)|*.rvt";

		/// <summary>
		/// File filter with asterisk on whole file name and SQL extension
		/// </summary>
		public const string FILE_FILTER_SQL = "SQL files (*.sql)|*.sql";

		/// <summary>
		/// File filter with asterisk on whole file name and TXT extension
		/// </summary>
		public const string FILE_FILTER_TXT = "Text documents (*.txt)|*.txt";

		/// <summary>
		/// File filter with asterisk on whole file name and Excel extensions
		/// </summary>
		public const string FILE_FILTER_XLS_XLSX = "Excel workbooks (*.xls; *.xlsx)|*.xls;*.xlsx";

		/// <summary>
		/// File filter with asterisk on whole file name and Excel extensions
		/// </summary>
		public const string FILE_FILTER_XLSX = "Excel workbooks (*.xlsx)|*.xlsx";

		/// <summary>
		/// File filter with asterisk on whole file name and XLTX extensions
		/// </summary>
		public const string FILE_FILTER_XLTX = "Excel templates (*.xltx)|*.xltx";

		/// <summary>
		/// These characters are illegal and must not appear in any part of the filename
		/// </summary>
		public const string ILLEGAL_CHAR = "\\/:*?\"<>|";

		/// <summary>
		/// Placeholder for the .NET version which is only used in developer credentials path
		/// </summary>
		public const string PERCENT_NET_PERCENT = "%NET%";

		// Matches Windows-style paths including 
		// Drive letter paths: C:\Path\To\Folder
		// UNC paths: \\server\share\Path\To\Folder				
		private const string PATH_REGEX = @"^(([a-zA-Z]\:)|(\\))(\\{1}|((\\{1})[^\\]([^/:*?<>""|]*))+)$";

		/// <summary>
		/// Substituted for %NET% in credential paths and appended as a folder name by
		/// AppendNetVersion, so changing it moves every path built from it.
		/// </summary>
		public const string NET_VERSION = "net48";

		/// <summary>
		/// Sizes are binary: 1 KB is 1024 bytes and 1 MB is 1024 * 1024 = 1048576 bytes.
		/// </summary>
		private const int KILOBYTE = 1024;
		private const int MEGABYTE = 1048576;

		#endregion Constants and variables
		// =============================

		#region Basic utilities
		// =============================
		/// <summary>
		/// Formats a WMI drive letter with a mapdrive flag into a full path: "C" + true -> "C:\\".
		/// </summary>
		/// <param name="mapDrive">Whether to include the drive</param>
		/// <param name="driveLetter">The ManagementObject core.FileSystem.Drive.Name</param>
		/// <returns></returns>
		public static string FormatMappedDrive(bool mapDrive, string driveLetter)
		{
			// When mapDrive is false the drive letter is ignored entirely, so an empty letter is
			// accepted here but would throw if mapping were requested.
			if (mapDrive)
				return AppendVolumeAndDirectorySeparator(driveLetter);
			return string.Empty;
		}

		/// <summary>
		/// Throws on null. A root such as "C:\" already ends with the separator and comes back
		/// unchanged.
		/// </summary>
		public static string AppendDirectorySeparator(string path)
		{
			string sep = Path.DirectorySeparatorChar.ToString();
			if (!path.EndsWith(sep))
				return path + sep;
			return path;
		}

		public static string RemoveDirectorySeparator(string path)
		{
			char sep = Path.DirectorySeparatorChar;
			string volumeAndSep = Path.VolumeSeparatorChar.ToString() + sep;

            // A drive root keeps its trailing separator, because "C:" without it means the current
            // directory on drive C rather than the root. TrimEnd removes every trailing separator,
            // so "C:\a\\" becomes "C:\a".
            if (!path.EndsWith(volumeAndSep) && path.EndsWith(sep.ToString()))
                return path.TrimEnd(sep);

            return path;
		}

		public static string AppendVolumeAndDirectorySeparator(string path)
		{
			string volumeAndSep = Path.VolumeSeparatorChar.ToString() + Path.DirectorySeparatorChar;
			// Only the exact three-character form "X:\" passes through. Anything else must be a
			// bare single letter, e.g. "D" becomes "D:\"; "D:" or "" throw ArgumentException.
			if (path.EndsWith(volumeAndSep) && path.Length == 3)
				return path;

			if (path.Length != 1)
				throw new ArgumentException();

			return path + volumeAndSep;
		}

		/// <summary>
		/// Normalises a folder path so that a drive root always ends with a separator and other
		/// folders never do. For example "C:" becomes "C:\", "C:\Data\" becomes "C:\Data", and ""
		/// stays "".
		/// </summary>
		public static string FormatDirectoryPath(string path)
		{
			if (path.EndsWith(Path.VolumeSeparatorChar.ToString()))
				return AppendDirectorySeparator(path);

			switch (path.Length)
			{
				// A single character cannot be a complete directory path here, so it is rejected
				// rather than guessed at.
				case 1:
					throw new ArgumentException();
				case 2:
					return AppendDirectorySeparator(path);
				case 0:
				// A length of 3 is assumed to be a root such as "C:\" and is returned untouched,
				// even if it is some other three-character string.
				case 3:
					return path;
			}
			return RemoveDirectorySeparator(path);
		}

		public static bool IsValidPath(string path)
		{
			// PATH_REGEX only accepts drive-letter paths and paths starting with a backslash.
			// Relative paths such as "a\b" fail, and a null argument throws.
			return new Regex(PATH_REGEX).IsMatch(path);
		}

		/// <summary>
		/// Returns a new array on every call, so callers may modify it without affecting others.
		/// </summary>
		public static char[] InvalidFileNameChars { get { return ILLEGAL_CHAR.ToCharArray(); } }

		public static string InvalidFileNameCharsWithSpaces { get { return string.Join(" ", InvalidFileNameChars); } }

		public static bool IsValidFileName(string fileName)
        {
			// Only the characters in ILLEGAL_CHAR are checked. Reserved device names and trailing
			// dots or spaces are not rejected.
			if (fileName.IndexOfAny(InvalidFileNameChars) >= 0)
				return false;
			return true;
		}

		public static string GetFilePath(string folder, string fileNameMayBeRelative)
		{
			return PathHelper.GetFileOrFolderPath(folder, fileNameMayBeRelative);
		}

		public static string GetFolderPath(string folder, string folderMayBeRelative)
		{
			return PathHelper.GetFileOrFolderPath(folder, folderMayBeRelative);
		}

		/// <summary>
		/// Empty or whitespace-only input falls back to the other argument, and a rooted second
		/// argument wins outright. For example ("C:\A", "B\c.txt") gives "C:\A\B\c.txt", and
		/// ("C:\A", "D:\x") gives "D:\x". Both values are trimmed before use.
		/// </summary>
		public static string GetFileOrFolderPath(string folder, string fileNameOrFolderMayBeRelative)
		{
			if (fileNameOrFolderMayBeRelative == null)
				return folder;

			fileNameOrFolderMayBeRelative = fileNameOrFolderMayBeRelative.Trim();
			if (fileNameOrFolderMayBeRelative == string.Empty)
				return folder;

			if (folder == null)
				return fileNameOrFolderMayBeRelative;

			folder = folder.Trim();
			if (folder == string.Empty)
				return fileNameOrFolderMayBeRelative;

			if (Path.IsPathRooted(fileNameOrFolderMayBeRelative))
				return fileNameOrFolderMayBeRelative;

			string combine = Path.Combine(folder, fileNameOrFolderMayBeRelative);
			return combine;
		}

		/// <summary>
		/// Appends timestamp to the file name just before the extension
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static string AppendTimeStamp(string fileName)
		{
			string extension = Path.GetExtension(fileName);
			string dir = Path.GetDirectoryName(fileName);
			// Uses local time with dots instead of colons so the name stays valid. For example
			// "C:\r\a.txt" becomes "C:\r\a 2024-01-31 13.05.09.txt".
			string file = Path.GetFileNameWithoutExtension(fileName) + " " + DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss") + extension;
			return Path.Combine(dir, file);
		}

		/// <summary>
		/// Copy source directory recursively to target directory. Existing files in target directory are overwritten.
		/// </summary>
		public static List<string> CopyAll(string source, string target)
		{
			var list = new List<string>();
			CopyAll(new DirectoryInfo(source), new DirectoryInfo(target), list);
			return list;
		}

		/// <summary>
		/// Copy source directory recursively to target directory. Existing files in target directory are overwritten.
		/// </summary>
		public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
		{
			CopyAll(source, target, null);
		}

		/// <summary>
		/// Copy source directory recursively to target directory, adding each copied file path to the list when supplied.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="target"></param>
		/// <param name="list"></param>
		public static void CopyAll(DirectoryInfo source, DirectoryInfo target, List<string> list)
		{
			if (!Directory.Exists(target.FullName))
			{
				// Security is only copied when the target folder is created, so an existing target
				// keeps its own ACL. SetAccessRuleProtection(true, true) stops the target
				// inheriting from its new parent while keeping the inherited rules as explicit
				// ones.
				Directory.CreateDirectory(target.FullName);
				DirectorySecurity sec = source.GetAccessControl();
				sec.SetAccessRuleProtection(true, true);
				target.SetAccessControl(sec);
			}

			foreach (FileInfo fileInfo in source.GetFiles())
			{
				string file = Path.Combine(target.ToString(), fileInfo.Name);
				// Overwrites existing files. Files are copied before subfolders, so the list gets
				// each folder's files ahead of its children's.
				fileInfo.CopyTo(file, true);
				list?.Add(file);
			}

			foreach (DirectoryInfo directoryInfo in source.GetDirectories())
			{
				// CreateSubdirectory does not fail if the folder exists. Subfolders made this way
				// skip the ACL copy above because the recursive call then finds them present.
				DirectoryInfo directory = target.CreateSubdirectory(directoryInfo.Name);
				CopyAll(directoryInfo, directory, list);
			}
		}

		public static string RemoveDwgExtension(string value)
		{
			if (!EndsWithDwgExtension(value))
				return value;
			return value.Substring(0, value.Length - DOT_DWG.Length);
		}

		public static bool EndsWithDwgExtension(string value)
		{
			return value.EndsWith(DOT_DWG, StringComparison.CurrentCultureIgnoreCase);
		}

		public static string AppendDwgExtension(string value)
		{
			// Avoids a double dot, so "plan." becomes "plan.dwg" rather than "plan..dwg".
			if (value.EndsWith("."))
				return value + DOT_DWG.Substring(1);
			return value + DOT_DWG;
		}

		public static string AddExtensionIfMissing(string path, string extension)
		{
			var existingExtension = Path.GetExtension(path);
			// Any existing extension blocks the append, even a different one. For example "a.txt"
			// stays "a.txt" when ".csv" is requested.
			if (string.IsNullOrEmpty(existingExtension))
				return path + extension;
			return path;
		}

		public static string RemoveExtension(string value)
		{
			string extension = Path.GetExtension(value);
			// Only the last extension is removed, so "a.tar.gz" becomes "a.tar". A name with no
			// extension is returned whole.
			return value.Substring(0, value.Length - extension.Length);
		}

		public static string GetExtension(string fileName, bool includeDot = true, bool toLower = true)
		{
			if (string.IsNullOrEmpty(fileName))
				return string.Empty;

			string extension = Path.GetExtension(fileName);
			if (string.IsNullOrEmpty(extension))
				return string.Empty;

			if (toLower)
				extension = extension.ToLower();

			if (includeDot)
			{
				// Path.GetExtension always returns a leading dot when non-empty, so only the
				// includeDot=false branch changes anything.
				if (extension[0] != '.')
					extension = "." + extension;
			}
			else
			{
				if (extension[0] == '.')
					extension = extension.Substring(1);
			}

			return extension;
		}

		public static bool IsUrlOrWebsiteExtension(string fileName)
		{
			string extension = Path.GetExtension(fileName);
			if (extension.Equals(DOT_URL, StringComparison.CurrentCultureIgnoreCase))
				return true;

			if (extension.Equals(DOT_WEBSITE, StringComparison.CurrentCultureIgnoreCase))
				return true;

			return false;
		}

		public static string GetSizeInKB(long size)
		{
			// Any non-empty size under 1 KB is shown as "1 KB" rather than "0 KB", while 0 stays
			// "0 KB". Larger values truncate, e.g. 2047 bytes gives "1 KB".
			if (size > 0 && size < KILOBYTE)
				size = KILOBYTE;
			return string.Format("{0:n0} KB", size / KILOBYTE);
		}

		public static string GetSizeInKBorMB(long size)
		{
			// Below 2 MB sizes stay in KB for precision. For example 2097151 bytes gives "2,048
			// KB", and 3145728 bytes gives "3 MB".
			if (size < 2 * MEGABYTE)
				return GetSizeInKB(size);
			return string.Format("{0:n0} MB", size / MEGABYTE);
		}

		/// <summary>
		/// Dynamically constructs drive items for display in a combo box - D - Z
		/// </summary>
		/// <returns></returns>
		public static DisplayValueItems GetDriveLettersDtoZ()
		{
			var list = new DisplayValueItems();
			// Display text is "D:" and the value is "D". A, B and C are left out.
			for (char c = 'D'; c <= 'Z'; c++) list.Add(new DisplayValueItem(c + ":", c.ToString()));
			return list;
		}

		/// <summary>
		/// On failure relativePath holds the original path. An equal folder gives "", and a child
		/// gives its remainder, e.g. ("C:\A", "C:\A\b\c") gives "b\c". With allowDotDot, parent
		/// folders are tried recursively and each level adds "..\", e.g. ("C:\A\X", "C:\A\b") gives
		/// "..\b".
		/// </summary>
		public static bool ScanForRelativePath(string folder, string path, out string relativePath, bool allowDotDot = false)
		{
			relativePath = path;
			if (string.IsNullOrEmpty(path))
				return false;

			if (string.IsNullOrEmpty(folder))
				return false;

			if (folder.Equals(path, s_stringComparison))
			{
				relativePath = string.Empty;
				return true;
			}

			char sep = Path.DirectorySeparatorChar;
			string septxt = sep.ToString();

			// The separator is added before the prefix test so that "C:\Ab" is not taken to be
			// inside "C:\A".
			if (!folder.EndsWith(septxt))
				folder += septxt;

			if (path.StartsWith(folder, s_stringComparison))
			{
				relativePath = path.Substring(folder.Length);
				if (relativePath.StartsWith(septxt))
					relativePath = relativePath.Substring(septxt.Length);
				return true;
			}

			if (!allowDotDot)
				return false;

			// Strips the separator added above so that GetDirectoryName returns the real parent
			// rather than the folder itself. The recursion stops when there is no parent left,
			// which is at the root.
			folder = RemoveDirectorySeparator(folder);
			string newFolder = Path.GetDirectoryName(folder);
			if (string.IsNullOrEmpty(newFolder))
				return false;

			if (ScanForRelativePath(newFolder, path, out relativePath, allowDotDot))
			{
				relativePath = ".." + septxt + relativePath;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Limited method for relative paths. Only reads forwards. Will not do ../../.. etc backwards.
		/// </summary>
		/// <param name="parentFolder"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetRelativePath(string parentFolder, string path)
		{
			string result;
			if (ScanForRelativePath(parentFolder, path, out result))
				return result;
			return string.Empty;
		}

		public static string ReplaceIllegalChar(string name, bool allowBackSlash = false, bool allowForwardSlash = false)
        {
            // Every illegal character, including ':', becomes '_'. Slashes can be kept separately
            // so that multi-level names survive, e.g. "a/b:c" with allowForwardSlash becomes
            // "a/b_c".
            var illegalChars = ILLEGAL_CHAR;
            for (int i = 0; i < illegalChars.Length; i++)
            {
                char ic = illegalChars[i];

				if (allowBackSlash)
				{
					if (ic == '\\')
						continue;
				}


				if (allowForwardSlash)
				{
					if (ic == '/')
						continue;
				}

				name = name.Replace(ic, '_');
			}
            return name;
        }

		public static string ReplacePercentNetPercent(string path)
		{
			return path.Replace(PERCENT_NET_PERCENT, NET_VERSION);
		}

		public static string AppendNetVersion(string folder)
		{
			return Path.Combine(folder, NET_VERSION);
		}

		public static bool IsSameFile(string path1, string path2)
		{
			// The textual comparison is tried first so that equal strings match even if
			// GetFullPath would throw. After that, relative forms and ".." segments are resolved
			// against the current directory, but links and 8.3 short names are not.
			if (path1.Equals(path2, StringComparison.CurrentCultureIgnoreCase))
				return true;

			try
			{
				string p1 = Path.GetFullPath(path1);
				string p2 = Path.GetFullPath(path2);
				return p1.Equals(p2, StringComparison.CurrentCultureIgnoreCase);
			}
			catch (Exception ex)
            {
				ex.Dump();
			}
			return false;
		}

		/// <summary>
		/// Returns a list of files matching search pattern *.*
		/// Excludes hidden directories as returned from GetFiles() is trapped by its internal logic
		/// </summary>
		/// <param name="folder"></param>
		/// <param name="searchPattern"></param>
		/// <param name="searchOption"></param>
		/// <returns></returns>
		public static List<string> GetFilesExcludingHiddenDirectories(string folder, string searchPattern = "*.*", SearchOption searchOption = SearchOption.TopDirectoryOnly)
		{
			var list = GetAllAccessibleFiles(folder, new[] { searchPattern }, searchOption);
			return list;
		}

		/// <summary>
		/// Returns a list of files matching any one of the FilterSpec * glob patterns.
		/// Excludes any folders in excludeFolderNames.
		/// Excludes hidden directories as returned from GetFiles() is trapped by its internal logic.
		/// </summary>
		/// <param name="searchPatterns"></param>
		/// <param name="excludeFolderNames"></param>
		/// <param name="folder"></param>
		/// <param name="searchOption"></param>
		/// <returns></returns>
		public static List<string> GetFilesExcludingHiddenDirectories(string folder, string[] searchPatterns, string[] excludeFolderNames, SearchOption searchOption = SearchOption.TopDirectoryOnly)
		{
			if (searchPatterns == null || searchPatterns.Length == 0)
				searchPatterns = new[] { "*.*" };

			var list = GetAllAccessibleFiles(folder, searchPatterns, searchOption, excludeFolderNames);
			return list;
		}

		/// <summary>
		/// Hidden subfolders and folders whose own name is in excludeFolderNames are skipped
		/// entirely, including everything below them. The starting folder is checked too, so
		/// excluding its name returns an empty list. Subfolders are walked before the current
		/// folder's files, so deeper files come first. Each pattern is searched separately, so a
		/// file matching two patterns appears twice.
		/// </summary>
		private static List<string> GetAllAccessibleFiles(string folder, string[] searchPatterns, SearchOption searchOption, string[] excludeFolderNames = null, List<string> list = null)
		{
			if (list == null)
				list = new List<string>();

			var directoryInfo = new DirectoryInfo(folder);
			var name = directoryInfo.Name;
			var inSkipList = false;
			if (excludeFolderNames != null)
			{
				foreach (var s in excludeFolderNames)
				{
					if (s.Equals(name, StringComparison.CurrentCultureIgnoreCase))
					{
						inSkipList = true;
						break;
					}
				}
			}
			if (!inSkipList)
			{
				if (searchOption == SearchOption.AllDirectories)
				{
					var subdirs = directoryInfo.EnumerateDirectories();
					foreach (var subdir in subdirs)
					{
						if (!subdir.Attributes.HasFlag(FileAttributes.Hidden))
							list = GetAllAccessibleFiles(subdir.FullName, searchPatterns, searchOption, excludeFolderNames, list);
					}
				}
				foreach (var searchPattern in searchPatterns)
				{
					var files = Directory.GetFiles(folder, searchPattern, SearchOption.TopDirectoryOnly);
					list.AddRange(files);
				}
			}
			return list;
		}


		public static string GetFinalPathName(string filePath, bool asNormalPath = true)
		{
			var result = KernelMethods.GetFinalPathName(filePath);
			if (!string.IsNullOrEmpty(result))
			{
				if (asNormalPath)
					result = result.StartsWith(@"\\?\UNC\", StringComparison.OrdinalIgnoreCase) ? @"\\" + result.Substring(8) : result.Replace(@"\\?\", string.Empty);
			}
			return result;
		}


		#endregion Basic utilities
		// =============================

		static StringComparison s_stringComparison = StringComparison.CurrentCultureIgnoreCase;


	}
}
