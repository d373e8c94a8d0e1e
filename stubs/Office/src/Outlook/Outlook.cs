// Stand-in for Office: Microsoft.Office.Interop.Outlook, the members the project calls. The mail store is a
// folder (OFFICE_STANDIN_MAILSTORE, else "Office stand-in/Outlook" in the local application data folder) with
// one sub-folder per default folder; a mail item is a file in an item format of this stand-in (XML, saved
// with the extension .msg). Send files the item under "Sent Items", Display under "Drafts"; nothing leaves
// the machine. The one account is the current user's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	public class Application
	{
		public Application()
		{
			Session = new NameSpace(this);
		}

		public NameSpace Session { get; }

		/// <summary>The MAPI namespace, the only one there is.</summary>
		public NameSpace GetNamespace(string Type) => Session;

		public object CreateItem(OlItemType ItemType)
		{
			if (ItemType != OlItemType.olMailItem)
				throw new NotSupportedException("The Office stand-in creates mail items only, not " + ItemType + ".");
			return new MailItem(this, null);
		}

		/// <summary>A new mail with the content of the template, which is an item file of this stand-in.</summary>
		public object CreateItemFromTemplate(string TemplatePath, [Optional] object InFolder)
		{
			var item = MailItem.Load(this, TemplatePath);
			item.Detach();
			return item;
		}
	}

	public class NameSpace
	{
		private readonly Application m_application;

		internal NameSpace(Application application)
		{
			m_application = application;
			string user = Environment.UserName;
			Accounts = new Accounts(new Account(user, user, user + "@" + Environment.MachineName.ToLowerInvariant()));
		}

		public Accounts Accounts { get; }

		public void Logon([Optional] object Profile, [Optional] object Password, [Optional] object ShowDialog, [Optional] object NewSession)
		{
		}

		public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType) => new MAPIFolder(m_application, MailStore.FolderPath(FolderType));

		/// <summary>Opens an item file of this stand-in (a .msg written by MailItem.SaveAs).</summary>
		public object OpenSharedItem(string Path) => MailItem.Load(m_application, Path);
	}

	public class Accounts : IEnumerable
	{
		private readonly Account[] m_items;

		internal Accounts(params Account[] items) => m_items = items;

		public int Count => m_items.Length;

		internal Account Default => m_items[0];

		public IEnumerator GetEnumerator() => m_items.GetEnumerator();
	}

	public class Account
	{
		internal Account(string displayName, string userName, string smtpAddress)
		{
			DisplayName = displayName;
			UserName = userName;
			SmtpAddress = smtpAddress;
		}

		public string DisplayName { get; }
		public string UserName { get; }
		public string SmtpAddress { get; }
	}

	public class MAPIFolder
	{
		private readonly Application m_application;
		private readonly string m_path;

		internal MAPIFolder(Application application, string path)
		{
			m_application = application;
			m_path = path;
		}

		public string Name => Path.GetFileName(m_path);

		public Items Items => new Items(Directory.Exists(m_path)
			? Directory.GetFiles(m_path, "*.msg").OrderBy(f => f).Select(f => MailItem.Load(m_application, f)).ToArray()
			: new MailItem[0]);
	}

	public class Items : IEnumerable
	{
		private readonly MailItem[] m_items;

		internal Items(MailItem[] items) => m_items = items;

		public int Count => m_items.Length;

		public IEnumerator GetEnumerator() => m_items.GetEnumerator();
	}

	internal static class MailStore
	{
		private static string Root =>
			Environment.GetEnvironmentVariable("OFFICE_STANDIN_MAILSTORE")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Office stand-in", "Outlook");

		public static string FolderPath(OlDefaultFolders folder)
		{
			switch (folder)
			{
				case OlDefaultFolders.olFolderSentMail: return Path.Combine(Root, "Sent Items");
				case OlDefaultFolders.olFolderDrafts: return Path.Combine(Root, "Drafts");
				default: throw new NotSupportedException("The Office stand-in has no folder " + folder + ".");
			}
		}

		/// <summary>A new item file name in the folder.</summary>
		public static string NewItemPath(OlDefaultFolders folder)
		{
			string path = FolderPath(folder);
			Directory.CreateDirectory(path);
			return Path.Combine(path, DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".msg");
		}
	}

	public enum OlItemType
	{
		olMailItem = 0,
	}

	public enum OlDefaultFolders
	{
		olFolderSentMail = 5,
		olFolderDrafts = 16,
	}

	public enum OlMailRecipientType
	{
		olOriginator = 0,
		olTo = 1,
		olCC = 2,
		olBCC = 3,
	}

	public enum OlAttachmentType
	{
		olByValue = 1,
	}

	public enum OlSaveAsType
	{
		olMSG = 3,
		olMSGUnicode = 9,
	}

	public enum OlUserPropertyType
	{
		olText = 1,
		olYesNo = 6,
		olInteger = 20,
	}

	public enum OlFormatText
	{
		olFormatTextText = 1,
	}

	public enum OlInspectorClose
	{
		olSave = 0,
		olDiscard = 1,
		olPromptForSave = 2,
	}
}
