/*
 * Builds display strings, sort keys and initials from a person's title, first name, surname and
 * suffix, and supplies title and suffix pick lists. Each Format method first turns null parts into
 * empty strings and trims them. It then joins only the non-empty parts, so no stray comma or space
 * appears. Each To extension returns empty for a null person and otherwise passes that person's
 * parts to its Format method.
 */
using System;
using System.Collections.Generic;

namespace Dravidor.Business
{
	public static class PersonHelper
	{
		#region Titles & suffixes
		// =============================

		#region Titles
		// =============================
		public const string MR = "Mr";
		public const string MRS = "Mrs";
		public const string MISS = "Miss";
		public const string MS = "Ms";
		public const string CAPT = "Capt";
		public const string DR = "Dr";
		public const string GEN = "Gen";
		public const string HON = "Hon";
		public const string PROF = "Prof";
		public const string PS = "Ps";
		public const string PVT = "Pvt";
		public const string REV = "Rev";
		public const string SEN = "Sen";
		public const string SGT = "Sgt";
		public const string ST = "St";

		/// <summary>
		/// GetTitleAndRemove takes the first entry here that matches. Each match needs a following
		/// dot or space, so "Mr" never claims "Mrs Smith".
		/// </summary>
		public static readonly string[] TITLES = new[] { MR, MRS, MISS, MS, CAPT, DR, GEN, HON, PROF, PS, PVT, REV, SEN, SGT, ST };

		/// <summary>
		/// Builds a new array on each call: 16 entries with the leading empty choice, or the 15
		/// titles alone. Changing the result leaves TITLES untouched.
		/// </summary>
		public static string[] GetTitles(bool includeEmptyString = true)
		{
			var list = new List<string>();
			if (includeEmptyString)
				list.Add(string.Empty);
			list.AddRange(TITLES);
			return list.ToArray();
		}

		// =============================
		#endregion Titles

		#region Suffixes
		// =============================
		public const string BA = nameof(BA);
		/// <summary>
		/// nameof yields the constant's own identifier, so BA and BIT hold "BA" and "BIT".
		/// Mixed-case suffixes such as BSc need a literal instead.
		/// </summary>
		public const string BIT = nameof(BIT);
		public const string BSC = "BSc";
		public const string CPA = nameof(CPA);
		public const string DDS = nameof(DDS);
		public const string EDD = "EdD";
		public const string JR = "Jr";
		public const string MA = nameof(MA);
		public const string MD = nameof(MD);
		public const string MSC = "MSc";
		public const string PHD = "PhD";
		public const string SR = "Sr";

		public static readonly string[] SUFFIXES = new[] { BA, BIT, BSC, CPA, DDS, EDD, JR, MA, MD, MSC, PHD, SR };

		/// <summary>
		/// As with GetTitles: a new array of 13 entries with the empty choice first, or the 12
		/// suffixes alone.
		/// </summary>
		public static string[] GetSuffixes(bool includeEmptyString = true)
		{
			var list = new List<string>();
			if (includeEmptyString)
				list.Add(string.Empty);
			list.AddRange(SUFFIXES);
			return list.ToArray();
		}

		// =============================
		#endregion Suffixes

		public static string GetTitleAndRemove(ref string name)
		{
			// For each title this tries "Title." and then "Title ", ignoring case. The first hit
			// returns the title in its listed casing and sets name to the trimmed rest: "dr. Jane
			// Smith" gives "Dr" and "Jane Smith". A bare "Dr" matches neither form, and with no
			// match name is left as passed in.
			foreach (string title in TITLES)
			{
				string s = title + ".";
				if (name.StartsWith(s, StringComparison.CurrentCultureIgnoreCase))
				{
					name = name.Substring(s.Length).Trim();
					return title;
				}
				s = title + " ";
				if (name.StartsWith(s, StringComparison.CurrentCultureIgnoreCase))
				{
					name = name.Substring(s.Length).Trim();
					return title;
				}
			}
			return string.Empty;
		}

		// =============================
		#endregion Titles & suffixes

		#region Surname FirstName
		// =============================

		public static string FormatSurnameFirstName(string surname, string firstName)
		{
			if (surname == null)
				surname = string.Empty;
			if (firstName == null)
				firstName = string.Empty;

			surname = surname.Trim();
			firstName = firstName.Trim();

			// The comma appears only when both parts survive trimming: ("Smith", "Jane") gives
			// "Smith, Jane", but ("Smith", " ") gives "Smith".
			if (surname != string.Empty && firstName != string.Empty)
				return surname + ", " + firstName;
			return surname + firstName;
		}

		public static string ToSurnameFirstName(this IHasPersonName person)
		{
			if (person == null)
				return string.Empty;
			return FormatSurnameFirstName(person.Surname, person.FirstName);
		}

		/// <summary>
		/// The keys are surname then first name. A null person yields an item from a single empty
		/// string rather than null.
		/// </summary>
		public static MultiValueSortItem ToSurnameSort(this IHasPersonName person)
		{
			if (person == null)
				return new MultiValueSortItem(string.Empty);
			return new MultiValueSortItem(person.Surname, person.FirstName);
		}

		// =============================
		#endregion Surname FirstName

		#region Surname Title FirstName Suffix
		// =============================

		/// <summary>
		/// Formats as Surname, (Title|' ')FirstName[, Suffix]
		/// </summary>
		/// <param name="surname"></param>
		/// <param name="title"></param>
		/// <param name="firstName"></param>
		/// <param name="suffix"></param>
		/// <returns></returns>
		public static string FormatSurnameTitleFirstNameSuffix(string surname, string title, string firstName, string suffix)
		{
			if (surname == null)
				surname = string.Empty;
			if (title == null)
				title = string.Empty;
			if (firstName == null)
				firstName = string.Empty;
			if (suffix == null)
				suffix = string.Empty;

			surname = surname.Trim();
			title = title.Trim();
			firstName = firstName.Trim();
			suffix = suffix.Trim();

			// Parts are appended left to right, each with a separator only if something came
			// before it. A comma goes before the title, a space between title and first name (or a
			// comma when there is no title), and a comma before the suffix. ("Smith", "Dr",
			// "Jane", "PhD") gives "Smith, Dr Jane, PhD"; without the title it gives "Smith, Jane,
			// PhD", and without the surname "Dr Jane, PhD".
			string result = string.Empty;
			if (surname != string.Empty)
				result += surname;

			if (title != string.Empty)
			{
				if (result != string.Empty)
					result += ", ";
				result += title;
			}

			if (firstName != string.Empty)
			{
				if (result != string.Empty)
				{
					if (title != string.Empty)
						result += " ";
					else
						result += ", ";
				}
				result += firstName;
			}


			if (suffix != string.Empty)
			{
				if (result != string.Empty)
					result += ", ";
				result += suffix;
			}
			return result;
		}

		public static string ToSurnameTitleFirstNameSuffix(this IHasPersonName person)
		{
			if (person == null)
				return string.Empty;
			return FormatSurnameTitleFirstNameSuffix(person.Surname, person.Title, person.FirstName, person.Suffix);
		}

		// =============================
		#endregion Surname Title FirstName Suffix

		#region Title FirstName Surname Suffix
		// =============================

		/// <summary>
		/// Formats as Title FirstName Surname[, Suffix]
		/// </summary>
		/// <param name="title"></param>
		/// <param name="firstName"></param>
		/// <param name="surname"></param>
		/// <param name="suffix"></param>
		/// <returns></returns>
		public static string FormatTitleFirstNameSurnameSuffix(string title, string firstName, string surname, string suffix)
		{
			if (title == null)
				title = string.Empty;
			if (firstName == null)
				firstName = string.Empty;
			if (surname == null)
				surname = string.Empty;
			if (suffix == null)
				suffix = string.Empty;

			title = title.Trim();
			firstName = firstName.Trim();
			surname = surname.Trim();
			suffix = suffix.Trim();

			// This follows the same pattern, with spaces between title, first name and surname and
			// a comma only before the suffix. ("Dr", "Jane", "Smith", "PhD") gives "Dr Jane Smith,
			// PhD", and a suffix alone gives "PhD".
			string result = string.Empty;
			if (title != string.Empty)
				result += title;

			if (firstName != string.Empty)
			{
				if (result != string.Empty)
					result += " ";
				result += firstName;
			}

			if (surname != string.Empty)
			{
				if (result != string.Empty)
					result += " ";
				result += surname;
			}

			if (suffix != string.Empty)
			{
				if (result != string.Empty)
					result += ", ";
				result += suffix;
			}
			return result;
		}

		public static string ToTitleFirstNameSurnameSuffix(this IHasPersonName person)
		{
			if (person == null)
				return string.Empty;
			return FormatTitleFirstNameSurnameSuffix(person.Title, person.FirstName, person.Surname, person.Suffix);
		}

		// =============================
		#endregion Title FirstName Surname Suffix

		#region First name Surname
		// =============================

		/// <summary>
		/// Formats as FirstName Surname
		/// </summary>
		/// <param name="firstName"></param>
		/// <param name="surname"></param>
		/// <returns></returns>
		public static string FormatFirstNameSurname(string firstName, string surname)
		{
			if (firstName == null)
				firstName = string.Empty;
			if (surname == null)
				surname = string.Empty;

			firstName = firstName.Trim();
			surname = surname.Trim();
			// ("Jane", "Smith") gives "Jane Smith". If either part is blank, the other comes back
			// trimmed with no space.
			if (firstName != string.Empty && surname != string.Empty)
				return firstName + " " + surname;
			return firstName + surname;
		}

		public static string ToFirstNameSurname(this IHasPersonName person)
		{
			if (person == null)
				return string.Empty;
			return FormatFirstNameSurname(person.FirstName, person.Surname);
		}

		/// <summary>
		/// Mirrors ToSurnameSort, with first name as the leading key.
		/// </summary>
		public static MultiValueSortItem ToFirstNameSort(this IHasPersonName person)
		{
			if (person == null)
				return new MultiValueSortItem(string.Empty);
			return new MultiValueSortItem(person.FirstName, person.Surname);
		}

		// =============================
		#endregion First name Surname



		#region Initials
		// =============================

		public static string GetInitials(string firstName, string surname)
		{
			// Takes the first character of each name as given, with no trimming or change of case.
			// So ("jane", "Smith") gives "jS", and a null or empty part is skipped.
			string result = string.Empty;
			if (!string.IsNullOrEmpty(firstName))
				result += firstName[0];
			if (!string.IsNullOrEmpty(surname))
				result += surname[0];
			return result;
		}

		public static string ToInitials(this IHasPersonName person)
		{
			if (person == null)
				return string.Empty;
			return GetInitials(person.FirstName, person.Surname);
		}

		// =============================
		#endregion Initials
	}
}
