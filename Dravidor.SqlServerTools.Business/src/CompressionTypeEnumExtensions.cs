/*
 * Turns CompressionTypeEnum values into text for display and for file naming. GetList builds
 * display items with GetFriendlyName as the label source, and GetExtension gives the archive
 * suffix. A value with no matching case yields an empty string from both methods.
 */
using Dravidor.Business;

namespace Dravidor.SqlServerTools.Business
{
	public static class CompressionTypeEnumExtensions
	{
		#region Fetch

		#region GetList

		public static DisplayValueItems GetList()
		{
			return DisplayValueItems.GetList<CompressionTypeEnum>(GetFriendlyName);
		}

		#endregion

		#region GetFriendlyName

		public static string GetFriendlyName(this CompressionTypeEnum value)
		{
			return GetFriendlyName(value, true);
		}

		/// <summary>
		/// The one-argument overload passes true, so the 7-Zip label carries the recommended
		/// wording by default; false gives the plain name.
		/// </summary>
		public static string GetFriendlyName(this CompressionTypeEnum value, bool appendRecommendedTo7Zip)
		{
			switch (value)
			{
				case CompressionTypeEnum.None:
					return StringsSsb.DontCompress;
				case CompressionTypeEnum.SevenZip:
					return appendRecommendedTo7Zip ? StringsSsb.SevenZipRecommended : StringsSsb.SevenZip;
				case CompressionTypeEnum.Zip:
					return StringsSsb.Zip;
			}
			return string.Empty;
		}

		#endregion

		#region GetExtension

		public static string GetExtension(this CompressionTypeEnum value)
		{
			switch (value)
			{
				case CompressionTypeEnum.SevenZip:
					return ".7z";
				case CompressionTypeEnum.Zip:
					return ".zip";
			}

			// None has no case and maps to the empty string, so a file name plus this extension
			// stays unchanged when nothing is compressed.
			return string.Empty;
		}

		#endregion

		#endregion
	}
}
