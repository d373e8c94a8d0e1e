/*
 * Flattens text to one line: runs of newlines collapse first, so each line break, blank lines
 * included, becomes one space.
 */
namespace Dravidor.Business
{
	public static class StringHelper
	{
		private static readonly string DOUBLE_NEW_LINE = System.Environment.NewLine + System.Environment.NewLine;

		public static string ToSingleLine(string text)
		{
			while (text.Contains(DOUBLE_NEW_LINE))
				text = text.Replace(DOUBLE_NEW_LINE, System.Environment.NewLine);
			text = text.Replace(System.Environment.NewLine, " ");
			return text;
		}

	}
}
