using System.Collections.Generic;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Dravidor.OpenXml
{
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
	{
		#region styles

		/// <summary>
		/// Fixed style identifier that tables reference by this exact value.
		/// </summary>
		public const string LIST_TABLE_4_ACCENT_1 = "ListTable4-Accent1";

		/// <summary>
		/// Returns false here, so the list table style is left out unless a derived builder
		/// overrides this to return true.
		/// </summary>
		protected virtual bool HasTableStyleListTable4Accent1 { get { return false; } }

		private static Style GenerateTableStyleListTable4Accent1()
        {
			return GenerateTableStyleListTable4(LIST_TABLE_4_ACCENT_1, "List Table 4 Accent 1", "00312B4E", ThemeColorValues.Accent1);
		}
		#endregion
	}
}
