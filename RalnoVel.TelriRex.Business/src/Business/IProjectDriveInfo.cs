/*
 * Adds a read-only FolderPath member to the partial project drive interface.
 */
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
  partial interface IProjectDriveInfo
  {
    string FolderPath { get; }
  }
}
