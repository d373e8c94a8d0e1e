/*
 * Reads the lines of an in-memory file from its current position. Returns the text after the first
 * line starting with URL= in any case, or an empty string when none does.
 */
using System.Collections.Generic;
using System.IO;

namespace Dravidor.Business
{
	public static class UrlHelper
	{
		private const string URL_EQUALS = "URL=";

		public static string[] GetUrlLines(MemoryStream memoryStream)
		{
			var list = new List<string>();
			// Disposing the reader also disposes the memory stream, so it cannot be read again
			// after this call.
			using (StreamReader reader = new StreamReader(memoryStream))
			{
				while (!reader.EndOfStream)
				{
					var rawLine = reader.ReadLine();
					list.Add(rawLine);
				}
			}

			return list.ToArray();
		}

		public static string GetUrl(MemoryStream memoryStream)
		{
			var lines = GetUrlLines(memoryStream);
			return GetUrl(lines);
		}

		public static string GetUrl(string[] lines)
		{
			foreach (var line in lines)
			{
				if (line.StartsWith(URL_EQUALS, System.StringComparison.CurrentCultureIgnoreCase))
					return line.Substring(4);
			}

			return string.Empty;
		}
	}
}
