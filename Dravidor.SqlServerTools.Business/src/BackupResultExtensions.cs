/*
 * Maps BackupResult values to localised display names and builds a display list from them.
 */
using System;
using Dravidor.Business;

namespace Dravidor.SqlServerTools.Business
{
    public static class BackupResultExtensions
    {
        public static DisplayValueItems GetList(this BackupResult value)
        {
            // The value argument is not used. The list is built for the BackupResult type with
            // GetFriendlyName as its naming function.
            return DisplayValueItems.GetList<BackupResult>(GetFriendlyName);
        }

        public static string GetFriendlyName(this BackupResult value)
        {
            switch (value)
            {
                case BackupResult.Success:
                    return StringsSsb.Success;

                case BackupResult.Error:
                    return StringsSsb.Error;

                case BackupResult.DatabaseError:
                    return StringsSsb.DatabaseError;

                case BackupResult.TransactionLogError:
                    return StringsSsb.TransactionLogError;

                case BackupResult.DeleteOldBackupsError:
                    return StringsSsb.DeleteOldBackupsError;

                case BackupResult.CompressionError:
                    return StringsSsb.CompressionError;

                case BackupResult.MoveToDestinationFolderError:
                    return StringsSsb.MoveToDestinationFolderError;
            }

            // Any value that matches none of the cases above gets an empty name.
            return String.Empty;
        }
    }
}
