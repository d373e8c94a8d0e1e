/*
 * Formats transmittal references for spreadsheet cells as a number, a date or both in either
 * order, joins several with commas, and builds the matching pick list of four styles.
 */
using System;
using System.Linq;
using System.Text;

namespace RalnoVel.TelriRex.Business
{
	public static class XlsxTransmittalDisplayStyleExtensions
	{
		/// <summary>
		/// Built once from localized strings when the type first initializes, with the number word
		/// lowercased; the list labels reuse it.
		/// </summary>
		private static readonly string TRANSMITTAL_NUMBER = $"{StringsCtb.Transmittal} {Dravidor.Business.StringsBiz.Number.ToLower()}";

		public static Dravidor.Business.DisplayValueItems GetList(this XlsxTransmittalDisplayStyle value, bool castValueToInt)
		{
			Dravidor.Business.DisplayValueItems list = new Dravidor.Business.DisplayValueItems();
			list.Add($"{TRANSMITTAL_NUMBER}, {Dravidor.Business.StringsBiz.Date.ToLower()}", XlsxTransmittalDisplayStyle.TransmittalNumberDate, castValueToInt);
			list.Add($"{Dravidor.Business.StringsBiz.Date}, {TRANSMITTAL_NUMBER.ToLower()}", XlsxTransmittalDisplayStyle.DateTransmittalNumber, castValueToInt);
			list.Add(TRANSMITTAL_NUMBER, XlsxTransmittalDisplayStyle.TransmittalNumber, castValueToInt);
			list.Add(Dravidor.Business.StringsBiz.Date, XlsxTransmittalDisplayStyle.Date, castValueToInt);
			return list;
		}

		/// <summary>
		/// The number and date are joined by a single space in the order the style names; an
		/// unlisted style gives an empty string.
		/// </summary>
		public static string ToString(this XlsxTransmittalDisplayStyle value, ITransmittalData transmittal)
		{
			string number = transmittal.Number;
			DateTime date = transmittal.Date;

			switch (value)
			{
				case XlsxTransmittalDisplayStyle.TransmittalNumberDate:
					return $"{number} {DateToString(date)}";
				case XlsxTransmittalDisplayStyle.DateTransmittalNumber:
					return $"{DateToString(date)} {number}";
				case XlsxTransmittalDisplayStyle.TransmittalNumber:
					return number;
				case XlsxTransmittalDisplayStyle.Date:
					return $"{DateToString(date)}";
				default:
					return string.Empty;
			}
		}

		private static string DateToString(DateTime date)
		{
			// Gives a two-digit day, month and year; the slash is the custom format's date
			// separator, so the current culture may replace it.
			return date.ToString("dd/MM/yy");
		}

		public static string ToString(this XlsxTransmittalDisplayStyle value, ITransmittalData[] transmittals)
		{
			StringBuilder sb = new StringBuilder();
			// An empty array yields an empty string.
			foreach (var transmittal in transmittals)
			{
				if (sb.Length > 0)
					sb.Append(", ");
				sb.Append(ToString(value, transmittal));
			}

			return sb.ToString();
		}
	}
}
