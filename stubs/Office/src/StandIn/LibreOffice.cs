// Stand-in for Office: the PDF and CSV exports of Word, Excel and PowerPoint are handed on to LibreOffice
// (`soffice --headless --convert-to`, Debian's libreoffice-writer/-calc/-impress packages).
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace OfficeStandIn
{
	internal static class LibreOffice
	{
		private const int TimeoutMilliseconds = 180000;
		private static readonly object s_lock = new object();
		private static string s_profileFolder;

		/// <summary>The program run; OFFICE_STANDIN_SOFFICE names another than "soffice" on the path.</summary>
		private static string Executable => Environment.GetEnvironmentVariable("OFFICE_STANDIN_SOFFICE") ?? "soffice";

		/// <summary>
		/// Converts sourcePath with the given LibreOffice filter (e.g. "pdf") and writes the result to
		/// targetPath, replacing a file there. One conversion runs at a time, as they share the profile.
		/// </summary>
		public static void Convert(string sourcePath, string filter, string targetPath)
		{
			lock (s_lock)
				ConvertAlone(sourcePath, filter, targetPath);
		}

		private static void ConvertAlone(string sourcePath, string filter, string targetPath)
		{
			string outFolder = Path.Combine(Path.GetTempPath(), "office-stand-in-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(outFolder);
			try
			{
				var startInfo = new ProcessStartInfo(Executable,
					"-env:UserInstallation=" + new Uri(ProfileFolder).AbsoluteUri +
					" --headless --norestore --nologo --convert-to \"" + filter + "\" --outdir \"" + outFolder + "\" \"" + sourcePath + "\"")
				{
					UseShellExecute = false,
					CreateNoWindow = true,
					RedirectStandardOutput = true,
					RedirectStandardError = true,
				};
				string error;
				using (var process = Start(startInfo))
				{
					var output = process.StandardOutput.ReadToEndAsync();
					var errorOutput = process.StandardError.ReadToEndAsync();
					if (!process.WaitForExit(TimeoutMilliseconds))
					{
						process.Kill();
						throw new COMException("LibreOffice did not finish converting " + sourcePath + ".");
					}
					error = errorOutput.Result + output.Result;
				}
				var produced = Directory.GetFiles(outFolder);
				if (produced.Length == 0)
					throw new COMException("LibreOffice could not convert " + sourcePath + " (" + filter + "): " + error.Trim());
				string targetFolder = Path.GetDirectoryName(Path.GetFullPath(targetPath));
				Directory.CreateDirectory(targetFolder);
				File.Copy(produced[0], targetPath, true);
			}
			finally
			{
				Directory.Delete(outFolder, true);
			}
		}

		private static Process Start(ProcessStartInfo startInfo)
		{
			try
			{
				return Process.Start(startInfo);
			}
			catch (Win32Exception ex)
			{
				throw new COMException("The Office stand-in needs LibreOffice (soffice) for this export: " + ex.Message, ex);
			}
		}

		/// <summary>One LibreOffice profile per process, so that conversions of two processes do not meet.</summary>
		private static string ProfileFolder
		{
			get
			{
				if (s_profileFolder == null)
				{
					s_profileFolder = Path.Combine(Path.GetTempPath(), "office-stand-in-profile-" + Process.GetCurrentProcess().Id);
					AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
					{
						try { Directory.Delete(s_profileFolder, true); }
						catch (Exception) { }
					};
				}
				return s_profileFolder;
			}
		}
	}
}
