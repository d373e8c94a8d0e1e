/*
 * Reformats phone numbers typed in many styles into spaced groups: "(02) 9876-5432" becomes "02
 * 9876 5432". Handles 13, 1300, 1800, mobile, +61 and landline forms, chosen by prefix and length
 * after brackets, dashes and spaces are removed. Values containing letters come back only trimmed.
 */
using System;

namespace Dravidor.Business
{
	public static class PhoneNumberHelper
	{
		public static string SanitisePhoneNumber(string value)
		{
			value = value.Trim();

			// Ignore if it already contains letters, eg Skype
			foreach (var c in value)
			{
				if (char.IsLetter(c))
					return value;
			}

			value = value.RemoveAnyExtraWhiteSpace();

			var originalValue = value;

			// Format known area codes eg "08)"
			if (value.StartsWith("02)") ||
				value.StartsWith("03)") ||
				value.StartsWith("04)") ||
				value.StartsWith("07)") ||
				value.StartsWith("08)"))
			{
				// Drops the closing bracket: "08)1234 5678" becomes "081234 5678".
				value = originalValue.Substring(0, 2);
				if (originalValue.Length > 3)
					value += originalValue.Substring(3);
			}

			// Remove brackets eg "(08)
			if (value.StartsWith("("))
				value = value.Replace("(", string.Empty).Replace(")", string.Empty);

			// 13 1313
			if (value.StartsWith("13"))
			{
				// This runs before spaces and dashes are removed, so "131313" becomes "13 13 13",
				// while "13 13 13" (8 characters) comes back as typed.
				if (value.Length == 6)
					return Format13Number(value);
				if (value.Length == 7 || value.Length == 8)
					return value;
			}

			// Remove typical characters
			value = value
				.Replace("-", string.Empty)
				.Replace("—", string.Empty)
				.Replace(" ", string.Empty);


			// 1300, 1800, 04
			if (value.StartsWith("1300") || value.StartsWith("1800") || value.StartsWith("04"))
			{
				if (value.Length == 10)
					return Format1300or1800orMobile(value);
			}



			// +61
			if (value.StartsWith("+61"))
			{
				if (value.Length == 12 || value.Length == 13)
					return FormatPlus61Number(value);
			}


			// 02
			if (value.Length == 10)
				return FormatLandlineWithAreaCode(value);

			// No 02
			if (value.Length == 8)
				return FormatLandlineWithoutAreaCode(value);

			// Lengths that match no rule get the value as it stood before any bracket or
			// punctuation changes.
			return originalValue;
		}

		private static string Format13Number(string value)
		{
			return value.Insert(4, " ").Insert(2, " ");
		}

		private static string Format1300or1800orMobile(string value)
		{
			// Inserting at the higher index first keeps the lower index valid: "0412345678"
			// becomes "0412345 678", then "0412 345 678".
			return value.Insert(7, " ").Insert(4, " ");
		}

		private static string FormatPlus61Number(string value)
		{
			if (value.StartsWith("+610"))
				value = "+61" + value.Substring(4);

			if (value.StartsWith("+614"))
			{
				// "+61412345678" gives "+61 412 345 678". A 0 after +61 is removed first, and
				// other numbers such as "+61298765432" give "+61 2 9876 5432".
				return value.Insert(9, " ").Insert(6, " ").Insert(3, " ");
			}

			return value.Insert(8, " ").Insert(4, " ").Insert(3, " ");
		}

		private static string FormatLandlineWithAreaCode(string value)
		{
			return value.Insert(6, " ").Insert(2, " ");
		}

		private static string FormatLandlineWithoutAreaCode(string value)
		{
			return value.Insert(4, " ");
		}

	}
}
