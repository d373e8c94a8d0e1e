/*
 * Turns ApplicationType values into display text, a default file extension and a file-dialog
 * filter for templates. Word, Excel and PowerPoint are matched explicitly, and any other value
 * gets the bracketed "none" text or an empty string. Integers go through ToApplicationType first.
 */
using Dravidor.Business;
using System;

namespace RalnoVel.TelriRex.Business
{
	public static class ApplicationTypeExtensions
	{
		public static string GetFriendlyName(this ApplicationType value)
		{
			switch (value)
			{
				case ApplicationType.Word: return StringsCtb.Word;
				case ApplicationType.Excel: return StringsCtb.Excel;
				case ApplicationType.PowerPoint: return StringsCtb.PowerPoint;
				default: return StringsBiz.NoneBrackets;
			}
		}

		public static string GetFriendlyName(int value)
		{
			var type = ToApplicationType(value);
			return GetFriendlyName(type);
		}

		public static DisplayValueItems GetList(this ApplicationType value)
		{
			// Sorts the enum members by the text that GetFriendlyName returns for each.
			return DisplayValueItems.GetSortedList<ApplicationType>(GetFriendlyName);
		}

		public static string GetDefaultExtension(this ApplicationType value)
		{
			switch (value)
			{
				case ApplicationType.Word: return ".docx";
				case ApplicationType.Excel: return ".xlsx";
				case ApplicationType.PowerPoint: return ".pptx";
				default: return string.Empty;
			}
		}

		public static string GetTemplateFileFilter(this ApplicationType value)
		{
			switch (value)
			{
				// Each filter has the form "description|pattern", the format that .NET file
				// dialogs expect.
				case ApplicationType.Word: return "Word templates (*.dotx)|*.dotx";
				case ApplicationType.Excel: return "Excel templates (*.xltx)|*.xltx";
				case ApplicationType.PowerPoint: return "PowerPoint templates (*.potx)|*.potx";
				default: return string.Empty;
			}
		}

		public static ApplicationType ToApplicationType(this int value)
		{
			// Numbers outside the enum fall back to None; for example, 99 gives None rather than
			// an unnamed enum value.
			if (Enum.IsDefined(typeof(ApplicationType), value))
				return (ApplicationType)value;
			else
				return ApplicationType.None;
		}
	}
}
