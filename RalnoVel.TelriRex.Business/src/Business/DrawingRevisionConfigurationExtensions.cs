/*
 * Gives a sample text for each drawing revision configuration, showing how revision labels are
 * written and how they progress.
 */
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
	public static class DrawingRevisionConfigurationExtensions
	{
		/// <summary>
		/// Each sample uses the base number 100 with one separator style: underscore, square
		/// brackets or round brackets. It shows two series joined by "..", with "&gt;" marking a
		/// step within each series. "Numeric" configurations list the letter series first and then
		/// the digit series, whose start is 0, 1, 00 or 01. "Letter" configurations list a digit
		/// series starting at 0 or 1 first and then the letters. For example,
		/// UnderscoreConstructionNumeric01 returns "100_A &gt; 100_B .. 100_01 &gt; 100_02".
		/// </summary>
		public static string ToExample(this DrawingRevisionConfiguration value)
		{
			switch (value)
			{
				case DrawingRevisionConfiguration.UnderscoreConstructionNumeric0:
					return "100_A > 100_B .. 100_0 > 100_1";
				case DrawingRevisionConfiguration.UnderscoreConstructionNumeric1:
					return "100_A > 100_B .. 100_1 > 100_2";
				case DrawingRevisionConfiguration.UnderscoreConstructionNumeric00:
					return "100_A > 100_B .. 100_00 > 100_01";
				case DrawingRevisionConfiguration.UnderscoreConstructionNumeric01:
					return "100_A > 100_B .. 100_01 > 100_02";
				case DrawingRevisionConfiguration.UnderscoreConstructionLetter0:
					return "100_0 > 100_1 .. 100_A > 100_B";
				case DrawingRevisionConfiguration.UnderscoreConstructionLetter1:
					return "100_1 > 100_2 .. 100_A > 100_B";

				case DrawingRevisionConfiguration.SquareBracketsConstructionNumeric0:
					return "100[A] > 100[B] .. 100[0] > 100[1]";
				case DrawingRevisionConfiguration.SquareBracketsConstructionNumeric1:
					return "100[A] > 100[B] .. 100[1] > 100[2]";
				case DrawingRevisionConfiguration.SquareBracketsConstructionNumeric00:
					return "100[A] > 100[B] .. 100[00] > 100[01]";
				case DrawingRevisionConfiguration.SquareBracketsConstructionNumeric01:
					return "100[A] > 100[B] .. 100[01] > 100[02]";
				case DrawingRevisionConfiguration.SquareBracketsConstructionLetter0:
					return "100[0] > 100[1] .. 100[A] > 100[B]";
				case DrawingRevisionConfiguration.SquareBracketsConstructionLetter1:
					return "100[1] > 100[2] .. 100[A] > 100[B]";

				case DrawingRevisionConfiguration.RoundBracketsConstructionNumeric0:
					return "100(A) > 100(B) .. 100(0) > 100(1)";
				case DrawingRevisionConfiguration.RoundBracketsConstructionNumeric1:
					return "100(A) > 100(B) .. 100(1) > 100(2)";
				case DrawingRevisionConfiguration.RoundBracketsConstructionNumeric00:
					return "100(A) > 100(B) .. 100(00) > 100(01)";
				case DrawingRevisionConfiguration.RoundBracketsConstructionNumeric01:
					return "100(A) > 100(B) .. 100(01) > 100(02)";
				case DrawingRevisionConfiguration.RoundBracketsConstructionLetter0:
					return "100(0) > 100(1) .. 100(A) > 100(B)";
				case DrawingRevisionConfiguration.RoundBracketsConstructionLetter1:
					return "100(1) > 100(2) .. 100(A) > 100(B)";
			}
			// Any configuration without a case, for example a cast numeric value, returns an empty
			// string rather than throwing.
			return string.Empty;
		}
	}
}
