/*
 * Reports whether the process command line has an exact "-Embedding" argument, giving false on
 * error.
 */
using System;
using System.Linq;

namespace Dravidor.Office
{
	public static class OfficeHelper
	{
		public static bool IsEmbedded
		{
			get
			{
				try
				{
					return System.Environment.GetCommandLineArgs().Contains("-Embedding");
				}
				catch (Exception ex)
				{
					ex.Dump();
				}
				return false;
			}
		}
	}
}
