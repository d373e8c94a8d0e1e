/*
 * Restores a SQL Server backup described by a RestoreTask. The backup is first copied into the
 * instance's backup folder under a GUID name; a compressed backup is first extracted with 7za. The
 * code then reads the backup's logical file names, writes a sqlcmd script that can drop the target
 * database and restores it with MOVE into the instance data folder, and runs sqlcmd on that
 * script. RestoreBackup drives the sequence, and the private helpers pass state through the m_
 * fields, so each must run after the fields it reads are set. Process output and exceptions
 * collect in Output, and OutputChanged is raised as text is added; the script and the backup copy
 * are deleted afterwards whether or not the restore succeeded.
 */
using Dravidor.Business;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;

namespace Dravidor.SqlServerTools.Business
{
	public class BackupRestorer
	{
		string m_instanceFolder = null;
		string m_instanceBackupFolder = null;
		string m_instanceDataFolder = null;
		string m_tempFolder = null;
		/// <summary>
		/// Full path of the GUID-named .bak copy inside the instance backup folder; the restore
		/// script reads from it and the finally block deletes it.
		/// </summary>
		string m_tempBak = null;
		string m_dbLogicalName = null;
		string m_logLogicalName = null;
		string m_dbFileName = null;
		string m_logFileName = null;
		string m_sqlFileName = null;

		/// <summary>
		/// Working buffer for sqlcmd output, seeded from Output just before the process starts so
		/// process lines are appended after any earlier text.
		/// </summary>
		string m_outputTemp = null;

		// Events
		public event EventHandler OutputChanged;

		public RestoreTask RestoreTask { get; private set; }
		public string Output { get; private set; }

		public BackupRestorer(RestoreTask restoreTask)
		{
			RestoreTask = restoreTask;
		}

		public void RestoreBackup()
		{
			try
			{
				// MAIN CODE -START-
				m_instanceFolder = SqlHelper.GetInstanceFolder(RestoreTask.InstanceName);
				m_instanceBackupFolder = SqlHelper.GetInstanceBackupFolder(m_instanceFolder, RestoreTask.InstanceName);
				m_instanceDataFolder = SqlHelper.GetInstanceDataFolder(m_instanceFolder, RestoreTask.InstanceName);
				m_tempFolder = SqlHelper.CreateTempFolder();
				
				copyBackupFileToInstanceBackupFolder();

				// Must follow the copy, because the logical names are read from m_tempBak through
				// the task's connection; they feed the MOVE clauses of the script.
				SqlHelper.GetLogicalNames(RestoreTask.ConnectionString, m_tempBak, out m_dbLogicalName, out m_logLogicalName);
				// For example, DatabaseName Sales gives Sales.mdf and Sales_log.ldf in the
				// instance data folder, whatever the file names inside the backup are.
				m_dbFileName = Path.Combine(m_instanceDataFolder, RestoreTask.DatabaseName + ".mdf");
				m_logFileName = Path.Combine(m_instanceDataFolder, RestoreTask.DatabaseName + "_log.ldf");
				createSqlFile();
				m_outputTemp = Output;
				Process p = new Process();
				ProcessStartInfo startInfo = p.StartInfo;
				startInfo.FileName = SqlHelper.GetSqlCmdPath();
				startInfo.Arguments = getSqlCmdArguments();
				startInfo.WorkingDirectory = m_tempFolder;
				startInfo.CreateNoWindow = true;
				startInfo.UseShellExecute = false;
				startInfo.RedirectStandardOutput = true;
				p.OutputDataReceived += OnProcessOutputDataReceived;
				p.Start();
				// Output is read asynchronously line by line; BeginOutputReadLine must follow
				// Start, and WaitForExit blocks until sqlcmd ends.
				p.BeginOutputReadLine();
				p.WaitForExit();
				// MAIN CODE -END-
			}
			catch (Exception ex)
			{
				// The error is recorded in Output and then rethrown so the caller still sees it;
				// the finally block cleans up either way.
				AppendToOutput(ex);
				throw;
			}
			finally
			{
				// Clean-up
				if (m_sqlFileName != null)
				{
					// Each clean-up step has its own try, so a failure is logged and the later
					// steps still run.
					try
					{
						File.Delete(m_sqlFileName);
					}
					catch (Exception ex2)
					{
						AppendToOutput(ex2);
					}
				}
				
				if (m_tempBak != null)
				{
					try
					{
						if (File.Exists(m_tempBak))
							File.Delete(m_tempBak);
					}
					catch (Exception ex2)
					{
						AppendToOutput(ex2);
					}
				}

				tryToDeleteInstanceBackupFolderIfEmpty();
			}
		}

		void OnOutputChanged()
		{
			if (OutputChanged != null)
				OutputChanged(this, EventArgs.Empty);
		}

		void OnProcessOutputDataReceived(object sender, DataReceivedEventArgs e)
		{
			// Builds on the buffer rather than on Output, then publishes the whole text and raises
			// OutputChanged; this handler may run on a different thread from RestoreBackup.
			m_outputTemp += e.Data + Environment.NewLine;
			Output = m_outputTemp;
			OnOutputChanged();
		}

		void copyBackupFileToInstanceBackupFolder()
		{
			// One GUID names both the .bak copy and the extraction folder temp<guid>, so names
			// from separate runs do not collide.
			string guid = Guid.NewGuid().ToString();
			m_tempBak = Path.Combine(m_instanceBackupFolder, guid + ".bak");

			if (RestoreTask.IsBackUpFileCompressed)
			{
				string tempFolder = Path.Combine(m_instanceBackupFolder, "temp" + guid);
				Directory.CreateDirectory(tempFolder);
				string extractedBakFile = extractCompressedBackupFile(tempFolder);
				
				// The extracted file is copied to the GUID name, and the extraction folder is
				// removed with its contents.
				File.Copy(extractedBakFile, m_tempBak);
				Directory.Delete(tempFolder, true);
			}
			else
				File.Copy(RestoreTask.BackupFileName, m_tempBak);
		}

		string extractCompressedBackupFile(string folder)
		{
			Process p = new Process();
			ProcessStartInfo startInfo = p.StartInfo;
			startInfo.FileName = "7za.exe";
			// The e command extracts without stored paths into the -o folder, taking only *.bak
			// entries from the archive.
			startInfo.Arguments = string.Format("e -o\"{0}\" \"{1}\" *.bak", folder, RestoreTask.BackupFileName);
			startInfo.WorkingDirectory = folder;
			startInfo.CreateNoWindow = true;
			startInfo.UseShellExecute = false;
			startInfo.RedirectStandardOutput = true;
			p.Start();
			p.WaitForExit();
			p.Close();

			// Only the top level is searched; with several .bak files the first listed is used,
			// and with none an ArgumentException names the archive.
			List<string> fileNames = PathHelper.GetFilesExcludingHiddenDirectories(folder, "*.bak", SearchOption.TopDirectoryOnly);
			if (fileNames.Count == 0)
				throw new ArgumentException(string.Format(StringsSsb.ArchiveDoesNotContainBak, RestoreTask.BackupFileName));
			else
				return fileNames[0];
		}

		static string quoteName(string name)
		{
			// Bracket-quotes an identifier and doubles any ], so a]b becomes [a]]b]; null becomes
			// [].
			return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
		}

		static string escapeLiteral(string value)
		{
			// Doubles single quotes for use inside a '...' literal, so O'Neil becomes O''Neil;
			// null stays null and writes nothing.
			return value == null ? null : value.Replace("'", "''");
		}

		void createSqlFile()
		{
			setSqlFileName();

			if (File.Exists(m_sqlFileName))
				File.Delete(m_sqlFileName);

			using (StreamWriter sw = File.CreateText(m_sqlFileName))
			{
				sw.WriteLine("USE master");
				sw.WriteLine("GO");

				if (RestoreTask.DropDatabase)
				{
					// db_id takes the name as a string literal, hence escapeLiteral, while ALTER
					// and DROP take an identifier, hence quoteName; single_user WITH ROLLBACK
					// IMMEDIATE disconnects other sessions so the DROP is not blocked.
					sw.Write("IF ((SELECT db_id('");
					sw.Write(escapeLiteral(RestoreTask.DatabaseName));
					sw.WriteLine("')) IS NOT NULL)");
					sw.WriteLine("BEGIN");
					sw.Write("ALTER DATABASE ");
					sw.Write(quoteName(RestoreTask.DatabaseName));
					sw.WriteLine(" SET single_user WITH ROLLBACK IMMEDIATE");
					sw.Write("DROP DATABASE ");
					sw.WriteLine(quoteName(RestoreTask.DatabaseName));
					sw.WriteLine("END");
					// Go
					sw.WriteLine("GO");
				}

				#region Restore

				sw.Write("RESTORE DATABASE ");
				sw.WriteLine(quoteName(RestoreTask.DatabaseName));
				sw.Write("FROM DISK = '");
				sw.Write(escapeLiteral(m_tempBak));
				sw.WriteLine("'");
				// REPLACE lets the restore overwrite an existing database of that name; each MOVE
				// places a logical file read from the backup at the path built in RestoreBackup.
				sw.WriteLine("WITH REPLACE");
				sw.Write(",MOVE '");
				sw.Write(escapeLiteral(m_dbLogicalName));
				sw.Write("' TO '");
				sw.Write(escapeLiteral(m_dbFileName));
				sw.WriteLine("'");
				sw.Write(",MOVE '");
				sw.Write(escapeLiteral(m_logLogicalName));
				sw.Write("' TO '");
				sw.Write(escapeLiteral(m_logFileName));
				sw.WriteLine("'");
				// Go
				sw.WriteLine("GO");

				#endregion

				// Quit
				sw.WriteLine("QUIT");
			}
		}

		void deleteSqlFile()
		{
			if (m_sqlFileName == null)
				return;

			File.Delete(m_sqlFileName);
		}

		void setSqlFileName()
		{
			m_sqlFileName = Path.Combine(m_tempFolder, Guid.NewGuid().ToString() + ".sql");
		}

		string getSqlCmdArguments()
		{
			// The instance, the credentials and the script path are passed to SqlHelper to build
			// the sqlcmd command line.
			return SqlHelper.GetSqlCmdArguments(RestoreTask.InstanceName, RestoreTask.IntegratedSecurity, RestoreTask.UserName, RestoreTask.Password, m_sqlFileName);
		}

		void tryToDeleteInstanceBackupFolderIfEmpty()
		{
			try
			{
				List<string> fileNamesInInstanceBackupFolder = PathHelper.GetFilesExcludingHiddenDirectories(
					m_instanceBackupFolder, "*.*", SearchOption.AllDirectories);
				
				// Directory.Delete without recursion removes the folder only when it is empty; any
				// error is logged rather than thrown.
				if (fileNamesInInstanceBackupFolder == null || fileNamesInInstanceBackupFolder.Count == 0)
					Directory.Delete(m_instanceBackupFolder);
			}
			catch (Exception ex)
			{
				AppendToOutput(ex);
			}
		}

		void AppendToOutput()
		{
			Output += Environment.NewLine;
		}

		void AppendToOutput(Exception ex)
		{
			// Appends the full exception text on a new line and notifies listeners.
			Output += Environment.NewLine;
			Output += ex.ToString();
			OnOutputChanged();
		}

		void AppendToOutput(string value)
		{
			Output += Environment.NewLine;
			Output += value;
			OnOutputChanged();
		}
	}
}
