namespace Dravidor.Poco
{
	/// <summary>
	/// The role of a mail recipient, as the number an Outlook recipient's Type takes (olTo, olCC,
	/// olBCC).
	/// </summary>
	public static class MailRecipientType
	{
		public const int To = 1;
		public const int Cc = 2;
		public const int Bcc = 3;
	}
}
