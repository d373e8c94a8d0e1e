/*
 * Bit flags combined with OR to report which backup steps failed; zero means none failed.
 */
using System;

namespace Dravidor.SqlServerTools.Business
{
  /// <summary>
  /// Result flags of a backup run.
  /// </summary>
  [Flags]
  public enum BackupResult
  {
    Success = 0,
    Error = 1,
    DatabaseError = 2,
    TransactionLogError = 4,
    DeleteOldBackupsError = 8,
    CompressionError = 16,
    MoveToDestinationFolderError = 32,
  }
}
