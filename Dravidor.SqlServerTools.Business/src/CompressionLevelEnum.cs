/*
 * Named compression levels for a backup archive, each with an explicit integer value.
 */
namespace Dravidor.SqlServerTools.Business
{
  /// <summary>
  /// Compression level of a backup archive.
  /// </summary>
  public enum CompressionLevelEnum
  {
    None = 0,
    Fastest = 1,
    Fast = 3,
    Normal = 5,
    Maximum = 7,
    Ultra = 9,
  }
}
