namespace Dravidor.Office
{
	/// <summary>
	/// Releases the Office COM objects that the helpers of this library release when they are done
	/// with them (the helpers name it as Marshal, and this class comes before the framework's
	/// System.Runtime.InteropServices.Marshal for them). An object that is no COM object, such as one
	/// of the Office stand-in, holds nothing to release, so the call does nothing for it, where the
	/// framework's FinalReleaseComObject throws.
	/// </summary>
	internal static class Marshal
	{
		public static int FinalReleaseComObject(object o)
		{
			if (!System.Runtime.InteropServices.Marshal.IsComObject(o))
				return 0;
			return System.Runtime.InteropServices.Marshal.FinalReleaseComObject(o);
		}
	}
}
