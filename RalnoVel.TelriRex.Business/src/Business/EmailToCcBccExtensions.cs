namespace RalnoVel.TelriRex.Business
{
    public static class EmailToCcBccExtensions
    {
        /// <summary>
        /// As a report column shows it: "To", "CC" or "BCC"; None shows nothing.
        /// </summary>
        public static string Display(this EmailToCcBcc value)
        {
            switch (value)
            {
                case EmailToCcBcc.To: return "To";
                case EmailToCcBcc.Cc: return "CC";
                case EmailToCcBcc.Bcc: return "BCC";
                default: return string.Empty;
            }
        }
    }
}
