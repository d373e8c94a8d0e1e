/*
 * Archive formats a compressed backup can use; None means no archive.
 */
namespace Dravidor.SqlServerTools.Business
{
  /// <summary>
  /// Archive type of a compressed backup.
  /// </summary>
  public enum CompressionTypeEnum
  {
    None = 0,
    SevenZip = 1,
    Zip = 2,
  }
}
