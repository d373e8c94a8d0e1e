/*
 * Builds the List Table 4 Accent 1 table style by passing its id, display name, a hex value and
 * the Accent1 theme colour to the shared GenerateTableStyleListTable4.
 */
using System.Collections.Generic;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Dravidor.OpenXml
{
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
	{
		#region styles

		private static Style GenerateTableStyleListTable4Accent1()
        {
			return GenerateTableStyleListTable4(LIST_TABLE_4_ACCENT_1, "List Table 4 Accent 1", "00312B4E", ThemeColorValues.Accent1);
		}
		#endregion
	}
}
