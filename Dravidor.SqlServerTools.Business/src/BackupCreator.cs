/*
 * Runs one SQL Server backup task from start to finish. It loads the task by id and writes a T-SQL
 * script that backs up the database and its transaction log into the instance backup folder. It
 * then runs sqlcmd on that script, streaming each output line into Output and raising
 * OutputChanged. Success is read from the sqlcmd text, after which the files may be archived with
 * 7za, are moved to the task's destination folder, and old backups of the same database are
 * pruned. Failures inside the Try steps only add a BackupResult flag and the run goes on; the
 * script file is deleted and the log entry is saved in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Csla;
using Dravidor.Business;

namespace Dravidor.SqlServerTools.Business
{
    public class BackupCreator
    {
		#region Private Variables

			private string m_instanceBackupFolder;
			private string m_tempFolder;
			private string m_tempBak;
			private string m_tempTrn;
			private string m_sqlFileName;
			private string m_outputTemp;

			/// <summary>
			/// Loaded once per run. It stays null if loading fails, and then no log entry is saved
			/// at the end.
			/// </summary>
			private BackupLogItems m_logItems;
			/// <summary>
			/// Each failing step adds its flag with |=, so one run can carry several flags. The
			/// combined value is saved with the log entry.
			/// </summary>
			private BackupResult m_result;

		#endregion
    
		#region Properties

			public Guid Id { get; private set; }
			public string Output { get; private set; }

			/// <summary>
			/// Set only when compression is enabled; it is the archive path next to the temporary
			/// .bak.
			/// </summary>
			public string TempZipFileName { get; private set; }

			public BackupTask BackupTask { get; private set; }

			/// <summary>
			/// The path the .bak has after the move: the temporary file name placed under the
			/// task's destination folder. It is empty until the run has chosen a name.
			/// </summary>
			public string DestinationBakFileName
			{
				get
				{
					if (string.IsNullOrEmpty(m_tempBak))
						return string.Empty;

					var fileName = Path.GetFileName(m_tempBak);
					var destinationBakFileName = Path.Combine(BackupTask.DestinationFolder, fileName);

					return destinationBakFileName;
				}
			}

		#endregion

		#region Constructors

			public BackupCreator(Guid id)
			{
				Id = id;
			}

		#endregion

		#region CreateBackup
			
			public void CreateBackup()
			{
				try
				{
					BackupTask = Business.BackupTask.GetBackupTask(Id);

					// A failure to load the log list is recorded, but the backup still goes ahead.
					try
					{
						m_logItems = BackupLogItems.GetBackupLogItems(BackupTask);
					}
					catch (Exception ex)
					{
						AppendToOutput(ex);
						m_result |= BackupResult.Error;
					}					

					m_instanceBackupFolder = SqlHelper.GetInstanceBackupFolder(BackupTask.InstanceName);
					m_tempFolder = SqlHelper.CreateTempFolder();

					SetTempBakAndTrn();

					CreateSqlFile();
					// Seeds the line accumulator with the current Output, so sqlcmd lines are
					// appended after any earlier message, such as a log load error.
					m_outputTemp = Output;

					var process = new Process();
					var startInfo = process.StartInfo;
					startInfo.FileName = SqlHelper.GetSqlCmdPath();
					startInfo.Arguments = GetSqlCmdArguments();
					startInfo.WorkingDirectory = m_tempFolder;
					startInfo.CreateNoWindow = true;
					startInfo.UseShellExecute = false;
					startInfo.RedirectStandardOutput = true;
					process.OutputDataReceived += OnProcessOutputDataReceived;

					// BeginOutputReadLine must follow Start. WaitForExit without a timeout also
					// waits for the asynchronous output handlers, so Output holds every line when
					// it is checked below.
					process.Start();
					process.BeginOutputReadLine();
					process.WaitForExit();

					// Success is judged by sqlcmd's own message text, compared in lower case. With
					// no database message the run stops early with DatabaseError. With no log
					// message it only adds TransactionLogError and carries on with the full backup
					// alone.
					var outputLower = Output.ToLower();

					if (!outputLower.Contains("backup database successfully"))
					{
						m_result |= BackupResult.DatabaseError;
						return;
					}

					if (!outputLower.Contains("backup log successfully"))
						m_result |= BackupResult.TransactionLogError;

					// Compression removes the .bak and .trn only once a non-empty archive exists,
					// so the moves that follow pick up whichever files remain. Leftover files are
					// moved before the instance folder is tested for emptiness, and pruning runs
					// last, against the destination.
					TryCompressTempBakAndTrn();
					AppendToOutput();

					TryCreateDestinationFolder();
					TryMoveZipOrBakToDestinationFolder();
					TryMoveTrnToDestinationFolder();
					TryMoveOldBackupsToDestinationFolder();
					TryDeleteInstanceBackupFolderIfEmpty();
					TryDeleteOldBackups();
				}
				catch (Exception ex)
				{
					AppendToOutput(ex);
					m_result |= BackupResult.Error;
					// Rethrown after being recorded so the caller sees the failure; the finally
					// block still deletes the script and saves the log.
					throw;
				}
				finally
				{
					if (m_sqlFileName != null)
					{
						try 
						{
							File.Delete(m_sqlFileName);
						}
						catch (Exception ex)
						{
							AppendToOutput(ex);
						}
					}

					if (m_logItems != null)
						TrySaveLogItems();
				}
			}

		#endregion

		#region OnOutputChanged

			public event EventHandler OutputChanged;

			private void OnOutputChanged()
			{
				if (OutputChanged != null)
					OutputChanged(this, new EventArgs());
			}

			private void OnProcessOutputDataReceived(object sender, DataReceivedEventArgs e)
			{
				// When the stream closes e.Data is null, which adds only a line break.
				m_outputTemp += (e.Data + Environment.NewLine);
				Output = m_outputTemp;
				OnOutputChanged();
			}

		#endregion

		#region Set BAK and TRN

			private void SetTempBakAndTrn()
			{
				var name = BackupTask.DatabaseName;

				if (BackupTask.AppendTimestamp)
				{
					// Gives names such as "Sales yyyy-MM-dd HH.mm.ss full backup.bak", the shape
					// GetBackupFilePaths recognises. Dots stand in for colons because Windows file
					// names cannot contain colons.
					var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss");
					name += (" " + timestamp);					
				}

				m_tempBak = Path.Combine(m_instanceBackupFolder, name + " full backup.bak");
				m_tempTrn = Path.Combine(m_instanceBackupFolder, name + " transaction log.trn");
			}

		#endregion

		#region SQL Files

			private void CreateSqlFile()
			{
				SetSqlFileName();

				if (File.Exists(m_sqlFileName))
					File.Delete(m_sqlFileName);

				// The script switches to the database, backs up the full database to the temporary
				// .bak and the log to the .trn, with GO ending each batch. QUIT then makes sqlcmd
				// exit.
				using (var sw = File.CreateText(m_sqlFileName))
				{					
					sw.Write("USE ");
					sw.WriteLine(QuoteIdentifier(BackupTask.DatabaseName));
					sw.WriteLine("GO");
					sw.WriteLine("SET NOCOUNT ON");

					sw.Write("BACKUP DATABASE ");
					sw.Write(QuoteIdentifier(BackupTask.DatabaseName));
					sw.Write(" TO DISK = '");
					sw.Write(EscapeLiteral(m_tempBak));
					sw.WriteLine("'");
					sw.WriteLine("GO");

					sw.Write("BACKUP LOG ");
					sw.Write(QuoteIdentifier(BackupTask.DatabaseName));
					sw.Write(" TO DISK = '");
					sw.Write(EscapeLiteral(m_tempTrn));
					sw.WriteLine("'");
					sw.WriteLine("GO");

					sw.WriteLine("QUIT");
				}
			}

			/// <summary>
			/// Wraps the name in brackets and doubles any closing bracket, e.g. a]b becomes [a]]b].
			/// A null name gives [].
			/// </summary>
			private static string QuoteIdentifier(string name)
			{
				return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
			}

			/// <summary>
			/// Doubles single quotes so the path fits inside a T-SQL string literal, e.g. x'y
			/// becomes x''y.
			/// </summary>
			private static string EscapeLiteral(string value)
			{
				return (value ?? string.Empty).Replace("'", "''");
			}

			private void DeleteSqlFile()
			{
				if (m_sqlFileName == null)
					return;

				File.Delete(m_sqlFileName);
			}

			private void SetSqlFileName()
			{
				// The script is named after the task id inside the temp folder.
				m_sqlFileName = Path.Combine(m_tempFolder, BackupTask.Id + ".sql");
			}

		#endregion

		#region SqlHelpers

			private string GetSqlCmdArguments()
			{
				return SqlHelper.GetSqlCmdArguments(BackupTask.InstanceName, BackupTask.IntegratedSecurity, BackupTask.UserName, BackupTask.Password, m_sqlFileName);
			}

		#endregion

		#region Move Files To Destination Folder

			private void TryMoveZipOrBakToDestinationFolder()
			{
				try
				{
					// If neither the archive nor the .bak exists, there is nothing to deliver. The
					// error is thrown so the catch records it, and its message names the folder
					// and the running account's domain and user.
					if (!File.Exists(TempZipFileName) && !File.Exists(m_tempBak))
					{
						var fileName = Path.GetFileName(m_tempBak);
						var error = String.Format(StringsSsb.BakFileNotFoundError, fileName, m_instanceBackupFolder, Environment.UserDomainName, Environment.UserName);
						throw new FileNotFoundException(error, m_tempBak);
					}

					// Both files exist when compression left the .bak in place; then both are
					// moved.
					if (File.Exists(TempZipFileName))
						MoveFileToDestinationFolder(TempZipFileName);

					if (File.Exists(m_tempBak))
						MoveFileToDestinationFolder(m_tempBak);
				}
				catch (Exception ex)
				{
					AppendToOutput(ex);
					m_result |= BackupResult.MoveToDestinationFolderError;
				}
			}

			private void TryMoveTrnToDestinationFolder()
			{
				try
				{
					// A missing .trn is not treated as an error. This happens when it was archived
					// or was never written.
					if (!File.Exists(m_tempTrn))
						return;

					MoveFileToDestinationFolder(m_tempTrn);
				}
				catch (Exception ex)
				{
					AppendToOutput(ex);
					m_result |= BackupResult.MoveToDestinationFolderError;
				}
			}

			private void MoveFileToDestinationFolder(string filePath)
			{
				Directory.CreateDirectory(BackupTask.DestinationFolder);
				
				var fileName = Path.GetFileName(filePath);
				fileName = Path.Combine(BackupTask.DestinationFolder, fileName);

				// File.Move does not overwrite, so a file with the same name in the destination is
				// deleted first.
				if (File.Exists(fileName))
					File.Delete(fileName);

				File.Move(filePath, fileName);

				var extensionTrimmedUpper = Path.GetExtension(filePath).TrimStart('.').ToTitleCase();				
				var message = String.Format(StringsSsb.FileTypeMovedTo, extensionTrimmedUpper, BackupTask.DestinationFolder);
				AppendToOutput(message);
			}

			private void TryDeleteInstanceBackupFolderIfEmpty()
			{
				try
				{
					// Directory.Delete is called without recursion, and only when the scan finds
					// no files at all.
					var files = PathHelper.GetFilesExcludingHiddenDirectories(m_instanceBackupFolder, "*.*", SearchOption.AllDirectories);
					if (files == null || files.Count == 0)
						Directory.Delete(m_instanceBackupFolder);
				}
				catch (Exception ex)
				{
					AppendToOutput(ex);
				}
			}

		#endregion

		#region Compression

			private void TryCompressTempBakAndTrn()
			{
				// With compression off, TempZipFileName stays unset, so the move step finds no
				// archive and moves the .bak.
				if (BackupTask.CompressionType == CompressionTypeEnum.None)
					return;

				SetTempZipFileName();

				try
				{
					if (!File.Exists(m_tempBak))
						return;

					var process = new Process();
					var startInfo = process.StartInfo;
					startInfo.FileName = "7za.exe";
					startInfo.Arguments = Get7zaArguments();
					Directory.CreateDirectory(BackupTask.DestinationFolder);
					startInfo.WorkingDirectory = BackupTask.DestinationFolder;
					startInfo.CreateNoWindow = true;
					startInfo.UseShellExecute = false;
					startInfo.RedirectStandardOutput = true;

					var stopwatch = new Stopwatch();
					stopwatch.Start();

					process.Start();
					// Reading standard output to the end before WaitForExit keeps 7za from
					// stalling on a full output pipe.
					var output = process.StandardOutput.ReadToEnd();
					process.WaitForExit();
					process.Close();

					stopwatch.Stop();

					// With no archive, the run adds CompressionError and logs 7za's raw output.
					// The uncompressed files are left for the move step.
					if (!File.Exists(TempZipFileName))
					{
						m_result |= BackupResult.CompressionError;
						AppendToOutput(output);
						return;
					}

					FileInfo fileInfo = null;

					try
					{
						fileInfo = new FileInfo(TempZipFileName);	
					}
					catch (Exception ex)
					{
						AppendToOutput(ex);
					}

					// Must run before the deletes below, because the ratio report reads the sizes
					// of the .bak and .trn.
					Process7ZipOutput(output, stopwatch.ElapsedMilliseconds, fileInfo);

					if (fileInfo.Length == 0)
					{
						m_result |= BackupResult.CompressionError;
						return;
					}

					// The source files are deleted only after a non-empty archive exists.
					File.Delete(m_tempBak);

					if (!String.IsNullOrEmpty(m_tempTrn))
						File.Delete(m_tempTrn);
				}
				catch (Exception ex)
				{
					AppendToOutput(ex);
					m_result |= BackupResult.CompressionError;
				}
			}

			private void Process7ZipOutput(string output, long elapsedMilliseconds, FileInfo fileInfo)
			{
				// Example: 2000 ms and a 104,857,600-byte archive give 2 seconds and 50 MB per
				// second.
				var secondsTaken = elapsedMilliseconds / 1000.0;
				var mbsPerSecond = fileInfo.Length / secondsTaken / 1024 / 1024;

				var finalMessage = String.Format(StringsSsb.ArchiveCreatedSuccessfully, secondsTaken, mbsPerSecond);

				// Strips a fixed banner line and the word "Scanning", and swaps 7za's closing
				// success line for the timing message.
				output = output.Replace("7-Zip (A) 9.20  Copyright (c) 1999-2010 Igor Pavlov  2010-11-18", String.Empty);
				output = output.Replace("Scanning", String.Empty);
				output = output.Replace("Everything is Ok", finalMessage);
				output = output.Trim();

				AppendToOutput(output);

				TryOutputCompressionRatio();
			}

			private void TryOutputCompressionRatio()
			{
				try
				{
					var bakInfo = new FileInfo(m_tempBak);

					var uncompressedBytes = bakInfo.Length;

					if (File.Exists(m_tempTrn))
					{
						var trnInfo = new FileInfo(m_tempTrn);
						uncompressedBytes += trnInfo.Length;
					}

					var zipInfo = new FileInfo(TempZipFileName);

					var uncompressedMegaBytes = uncompressedBytes / 1024.0 / 1024.0;
					var compressedMegaBytes = zipInfo.Length / 1024.0 / 1024.0;
					// The ratio is the archive size as a percentage of the .bak plus the .trn,
					// e.g. 100 MB into 25 MB reports 25. Any failure simply skips the report.
					var compressionRatio = compressedMegaBytes / uncompressedMegaBytes * 100;

					var output = String.Format(StringsSsb.ReportCompression, uncompressedMegaBytes, compressedMegaBytes, compressionRatio);
					AppendToOutput(output);
				}
				catch
				{
					; // Cannot output compression
				}
			}

			private void SetTempZipFileName()
			{
				// Replaces the .bak extension with the compression type's extension, so the
				// archive sits beside the .bak.
				TempZipFileName = Path.ChangeExtension(m_tempBak, BackupTask.CompressionType.GetExtension());
			}

			private string Get7zaArguments()
			{
				// "a" adds files to the archive, -mx takes the numeric CompressionLevel and -y
				// answers yes to prompts. The .trn is included only if it exists.
				var arguments = String.Format("a -mx={0} -y \"{1}\" \"{2}\"", (int)BackupTask.CompressionLevel, TempZipFileName, m_tempBak);

				if (File.Exists(m_tempTrn))
					arguments += String.Format(" \"{0}\"", m_tempTrn);

				return arguments;
			}

		#endregion

		#region TryCreateDestinationFolder

			private void TryCreateDestinationFolder()
			{
				if (!Directory.Exists(BackupTask.DestinationFolder))
					Directory.CreateDirectory(BackupTask.DestinationFolder);
			}

		#endregion

		#region Move Old Backups To Destination Folder

			private void TryMoveOldBackupsToDestinationFolder()
			{
				try
				{
					// Collects this database's backup files still in the instance folder, such as
					// files left behind when an earlier run's move failed.
					var filePaths = GetBackupFilePaths(m_instanceBackupFolder);

					foreach (var filePath in filePaths)
						MoveFileToDestinationFolder(filePath);
				}
				catch (Exception ex)
				{
					AppendToOutput(ex);
					m_result |= BackupResult.MoveToDestinationFolderError;
				}
			}
	
		#endregion

		#region Delete Old Backups

			private void TryDeleteOldBackups()
			{
				// A value of zero turns pruning off.
				if (BackupTask.DeleteBackupsOlderThanXDays == 0)
					return;

				try
				{
					var filePaths = GetBackupFilePaths(BackupTask.DestinationFolder);
					// Age is judged by last write time, not by the timestamp in the name. With 7
					// days, a file last written 8 days ago is deleted.
					var dateLimit = DateTime.Now.AddDays(-BackupTask.DeleteBackupsOlderThanXDays);

					foreach (var filePath in filePaths)
					{
						var fileInfo = new FileInfo(filePath);

						if (fileInfo.LastWriteTime >= dateLimit)
							continue;

						File.Delete(filePath);
						
						var message = String.Format(StringsSsb.OldBackupFileDeleted, fileInfo.Name);
						AppendToOutput(message);
					}
				}
				catch (Exception ex)
				{
					AppendToOutput(ex);
					m_result |= BackupResult.DeleteOldBackupsError;
				}
			}

			/// <summary>
			/// Matches only files named as this task names its backups: the database name, an
			/// optional timestamp, then " full backup" or " transaction log".
			/// </summary>
			private List<string> GetBackupFilePaths(string folder)
			{
				var result = new List<string>();

				var fileStarts = BackupTask.DatabaseName;

				result.AddRange(PathHelper.GetFilesExcludingHiddenDirectories(folder, fileStarts + "*.bak", SearchOption.TopDirectoryOnly));
				result.AddRange(PathHelper.GetFilesExcludingHiddenDirectories(folder, fileStarts + "*.trn", SearchOption.TopDirectoryOnly));
				result.AddRange(PathHelper.GetFilesExcludingHiddenDirectories(folder, fileStarts + "*.7z", SearchOption.TopDirectoryOnly));
				result.AddRange(PathHelper.GetFilesExcludingHiddenDirectories(folder, fileStarts + "*.zip", SearchOption.TopDirectoryOnly));

				// The wildcard searches also catch other databases whose names start the same way,
				// e.g. "SalesArchive full backup.bak" for database "Sales". This anchored pattern
				// removes them.
				var ownName = new Regex("^" + Regex.Escape(fileStarts) + @"( \d{4}-\d{2}-\d{2} \d{2}\.\d{2}\.\d{2})? (full backup|transaction log)\.(bak|trn|7z|zip)$", RegexOptions.IgnoreCase);
				result.RemoveAll(p => !ownName.IsMatch(Path.GetFileName(p)));
	
				result.Sort();
	
				return result;
			}

		#endregion

		#region BackupLogItems

			private void TrySaveLogItems()
			{
				try
				{
					// Adds one entry with the trimmed output, which is also written back to
					// Output, and the combined result. It then purges old entries and keeps the
					// object returned by Save.
					var logItem = m_logItems.AddNew();
					logItem.Output = Output = Output.Trim();
					logItem.Result = m_result;

					m_logItems.PurgeOldItems();
					m_logItems = m_logItems.Save();
				}
				catch (Exception ex)
				{
					AppendToOutput(ex);
				}
			}

		#endregion

		#region AppendToOutput

			/// <summary>
			/// Adds a line break without raising OutputChanged.
			/// </summary>
			private void AppendToOutput()
			{
				Output += Environment.NewLine;
			}

			private void AppendToOutput(Exception ex)
			{
				Output += Environment.NewLine;
				Output += ex.ToString();
				OnOutputChanged();
			}

			private void AppendToOutput(string value)
			{
				Output += Environment.NewLine;
				Output += value;
				OnOutputChanged();
			}

		#endregion
    }
}
