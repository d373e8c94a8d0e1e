/*
 * Collects the parts of an email and sends or displays it through Outlook interop. SendMail starts
 * Outlook and logs on to MAPI. It builds the mail from the template file when TemplatePath names
 * an existing file, and from a blank mail item otherwise. It then replaces template keys, adds
 * attachments and the three recipient lists, and shows or sends the mail. The mail item and the
 * application are released in finally blocks. GetAccountForEmailAddress chooses the sending
 * account from From.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Office.Interop.Outlook;
using Dravidor.Poco;

namespace Dravidor.Office
{
	public class OutlookEmail
	{
		public string From { get; set; }


		/// <summary>
		/// Gets or sets the subject of email.
		/// </summary>
		/// <value>
		/// The subject of email.
		/// </value>
		public string Subject { get; set; }

		public string TemplatePath { get; set; }

		public string Body { get; set; }

		public bool IsBodyHtml { get; set; }

		public OutlookTemplateKeyValues TemplateKeyValues { get; private set; }
		public OutlookAttachments Attachments { get; private set; }
		public OutlookRecipients RecipientsTo { get; private set; }
		public OutlookRecipients RecipientsCc { get; private set; }
		public OutlookRecipients RecipientsBcc { get; private set; }

		/// <summary>
		/// The collections are created here and have private setters, so they are never null. An
		/// empty TemplatePath means no template is used.
		/// </summary>
		public OutlookEmail()
		{
			Body = String.Empty;
			TemplatePath = string.Empty;
			TemplateKeyValues = new OutlookTemplateKeyValues();
			Attachments = new OutlookAttachments();
			RecipientsTo = new OutlookRecipients();
			RecipientsCc = new OutlookRecipients();
			RecipientsBcc = new OutlookRecipients();
		}

		public void SendMail(bool display)
		{
			var outlook = new Microsoft.Office.Interop.Outlook.Application();
			try
			{
				Microsoft.Office.Interop.Outlook.NameSpace ns = outlook.GetNamespace("MAPI");
				var missing = Type.Missing;
				// Uses the default profile with no password. false hides the logon dialog, and
				// true starts a new session.
				ns.Logon(missing, missing, false, true);

				bool isTemplate = false;
				MailItem mail = null;
				try
				{
					if (!string.IsNullOrEmpty(TemplatePath) && File.Exists(TemplatePath))
					{
						isTemplate = true;
						// Sets the property on this object, so IsBodyHtml stays true after the
						// call.
						IsBodyHtml = true;
						mail = (MailItem)outlook.CreateItemFromTemplate(TemplatePath);
					}
					else
						mail = (MailItem)outlook.CreateItem(OlItemType.olMailItem);

					if (!string.IsNullOrEmpty(From))
					{
						Account account = GetAccountForEmailAddress(outlook, From);
						// If no account matches, SendUsingAccount stays unset.
						if (account != null)
							mail.SendUsingAccount = account;
					}

					// The subject is always treated as plain text when keys are replaced.
					mail.Subject = TemplateKeyValues.ReplaceKeys(Subject, isBodyHtml: false);
					if (isTemplate)
						mail.HTMLBody = TemplateKeyValues.ReplaceKeys(mail.HTMLBody, isBodyHtml: true);
					else
					{
						// Without a template, IsBodyHtml decides both how keys are replaced and
						// whether the text goes to HTMLBody or Body.
						string body = TemplateKeyValues.ReplaceKeys(Body, IsBodyHtml);
						if (IsBodyHtml)
							mail.HTMLBody = body;
						else
							mail.Body = body;
					}

					Attachments.AddAttachments(mail);
					RecipientsTo.AddToMail(mail, MailRecipientType.To);
					RecipientsCc.AddToMail(mail, MailRecipientType.Cc);
					RecipientsBcc.AddToMail(mail, MailRecipientType.Bcc);

					// Display(false) shows the mail without blocking. Otherwise the mail is sent
					// at once.
					if (display)
						mail.Display(false);
					else
						mail.Send();
				}
				finally
				{
					if (mail != null)
						Marshal.FinalReleaseComObject(mail);
				}
			}
			finally
			{
				Marshal.FinalReleaseComObject(outlook);
			}
		}

		// see https://docs.microsoft.com/en-us/dotnet/api/microsoft.office.interop.outlook.sendusingaccount
		//
		// For those who are looking to set the Account with the same email address:
		static StringComparer s_comparer = StringComparer.CurrentCultureIgnoreCase;
		/// <summary>
		/// For each account in order, checks SmtpAddress, then DisplayName, then UserName, ignoring
		/// case under the current culture. The first account matching on any of them wins.
		/// </summary>
		public static Account GetAccountForEmailAddress(Microsoft.Office.Interop.Outlook.Application application, string emailAddress)
		{
			// Loop over the Accounts collection of the current Outlook session.
			Accounts accounts = application.Session.Accounts;
			foreach (Account account in accounts)
			{
				// When the email address matches, return the account.
				if (account.SmtpAddress != null && s_comparer.Equals(account.SmtpAddress, emailAddress))
					return account;
				if (account.DisplayName != null && s_comparer.Equals(account.DisplayName, emailAddress))
					return account;
				if (account.UserName != null && s_comparer.Equals(account.UserName, emailAddress))
					return account;
			}

			// If no account with email address was found, return null.
			return null;
		}
	}
}
