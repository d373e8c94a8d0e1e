namespace Dravidor.Business
{
	/// <summary>
	/// Provides support for a client tool to register a custom component
	/// </summary>
	public static class ProgressBarHelper
    {
		/// <summary>
		/// Gets/sets the provider
		/// </summary>
		public static IProgressBarProvider Provider { get; set; }

		/// <summary>
		/// Stays null until a client registers a provider. Callers must handle a null progress bar.
		/// </summary>
		public static bool HasProvider { get { return Provider != null; } }

		/// <summary>
		/// If a progress bar provider (custom user control) is registered, it will return that, otherwise will return null.
		/// </summary>
		/// <returns></returns>
		public static IProgressBar NewProgressBarMaybe()
		{
			if (HasProvider)
				return Provider.NewProgressBar();
			return null;
		}
	}
}
