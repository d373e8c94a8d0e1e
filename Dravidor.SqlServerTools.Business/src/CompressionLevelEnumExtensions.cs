/*
 * Gives each CompressionLevelEnum value a display string and builds a list of display/value items
 * for all of the enum's values, using those strings.
 */
using Dravidor.Business;

namespace Dravidor.SqlServerTools.Business
{
	public static class CompressionLevelEnumExtensions
	{
		public static DisplayValueItems GetList()
		{
			return DisplayValueItems.GetList<CompressionLevelEnum>(GetFriendlyName);
		}

		public static string GetFriendlyName(this CompressionLevelEnum docRevUpType)
		{
			switch (docRevUpType)
			{
				case CompressionLevelEnum.Fastest:
					return StringsSsb.Fastest;
				case CompressionLevelEnum.Fast:
					return StringsSsb.Fast;
				case CompressionLevelEnum.Normal:
					return StringsSsb.Normal;
				case CompressionLevelEnum.Maximum:
					return StringsSsb.Maximum;
				case CompressionLevelEnum.Ultra:
					return StringsSsb.Ultra;
				// Any value without its own case shows the no-compression text.
				default:
					return StringsSsb.NoCompression;
			}
		}
	}
}
