// Stand-in for Office: the Outlook mail item and its parts. An item file (.msg) of this stand-in is XML:
// subject, bodies, sender, times, recipients, attachments (their content included), MAPI properties set
// through the PropertyAccessor, and user properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
	public class MailItem
	{
		private const string RootName = "OfficeStandInMailItem";
		private const string MessageIdProperty = "http://schemas.microsoft.com/mapi/proptag/0x1035001E";
		private readonly Application m_application;
		private string m_body;
		private string m_htmlBody;
		private string m_path;

		internal MailItem(Application application, string path)
		{
			m_application = application;
			m_path = path;
		}

		public string Subject { get; set; }

		/// <summary>The plain text; taken from the HTML body when only that was set.</summary>
		public string Body
		{
			get => m_body ?? (m_htmlBody == null ? null : WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(m_htmlBody, @"<br\s*/?>|</p>", "\r\n", RegexOptions.IgnoreCase), "<[^>]*>", string.Empty)));
			set => m_body = value;
		}

		/// <summary>The HTML body; made from the plain text when only that was set.</summary>
		public string HTMLBody
		{
			get => m_htmlBody ?? "<html><body>" + WebUtility.HtmlEncode(m_body ?? string.Empty).Replace("\r\n", "<br>").Replace("\n", "<br>") + "</body></html>";
			set => m_htmlBody = value;
		}

		public string SenderName { get; private set; }
		public string SenderEmailAddress { get; private set; }
		public DateTime ReceivedTime { get; private set; } = DateTime.Now;
		public DateTime SentOn { get; private set; }
		public Account SendUsingAccount { get; set; }
		public Recipients Recipients { get; } = new Recipients();
		public Attachments Attachments { get; } = new Attachments();
		public PropertyAccessor PropertyAccessor { get; } = new PropertyAccessor();
		public UserProperties UserProperties { get; } = new UserProperties();

		/// <summary>Files the item under "Sent Items", from the account to use (else the default one).</summary>
		public void Send()
		{
			// Unlike Outlook, which hands the message to the account's transport, nothing is
			// transmitted here: the checks and sender fields below only prepare the item, and the
			// file written under Sent Items is the whole effect of sending.
			if (Recipients.Count == 0 || Recipients.Cast<Recipient>().Any(r => !r.Resolve()))
				throw new COMException("Outlook does not recognize one or more names.");
			var account = SendUsingAccount ?? m_application.Session.Accounts.Default;
			SenderName = account.DisplayName;
			SenderEmailAddress = account.SmtpAddress;
			SentOn = ReceivedTime = DateTime.Now;
			if (PropertyAccessor.GetProperty(MessageIdProperty) == null)
				PropertyAccessor.SetProperty(MessageIdProperty, "<" + Guid.NewGuid().ToString("N") + "@" + Environment.MachineName.ToLowerInvariant() + ">");
			m_path = MailStore.NewItemPath(OlDefaultFolders.olFolderSentMail);
			Save(m_path);
		}

		/// <summary>There is no window: the item is filed under "Drafts", where the user finds it.</summary>
		public void Display([Optional] object Modal)
		{
			// Modal is ignored and the call returns at once, where Outlook with Modal true would
			// wait until the user closes the window.
			if (m_path == null)
				m_path = MailStore.NewItemPath(OlDefaultFolders.olFolderDrafts);
			Save(m_path);
		}

		public void SaveAs(string Path, [Optional] object Type)
		{
			// Outlook also writes text, HTML, RTF and other formats; here any type other than the
			// two MSG values throws, and even those write this XML layout rather than a
			// compound-file .msg.
			if (!(Type is Missing) && Type != null && !OlSaveAsType.olMSG.Equals(Type) && !OlSaveAsType.olMSGUnicode.Equals(Type))
				throw new NotSupportedException("The Office stand-in saves mail items as .msg only, not " + Type + ".");
			Save(Path);
		}

		/// <summary>Removes the item's file from its folder.</summary>
		public void Delete()
		{
			if (m_path != null && File.Exists(m_path))
				File.Delete(m_path);
			m_path = null;
		}

		public void Close(OlInspectorClose SaveMode)
		{
			// olDiscard and olPromptForSave do nothing here, and no prompt is ever shown; olSave
			// writes only an item that already has a file.
			if (SaveMode == OlInspectorClose.olSave && m_path != null)
				Save(m_path);
		}

		/// <summary>Makes the item a new one, not filed anywhere (an item made from a template).</summary>
		internal void Detach() => m_path = null;

		internal static MailItem Load(Application application, string path)
		{
			XElement root;
			try
			{
				root = XDocument.Load(path).Root;
			}
			catch (System.Xml.XmlException ex)
			{
				throw new NotSupportedException("The Office stand-in reads only its own mail item files, not " + path + ".", ex);
			}
			if (root?.Name != RootName)
				throw new NotSupportedException("The Office stand-in reads only its own mail item files, not " + path + ".");
			var item = new MailItem(application, Path.GetFullPath(path))
			{
				Subject = (string)root.Element("Subject"),
				m_body = (string)root.Element("Body"),
				m_htmlBody = (string)root.Element("HTMLBody"),
				SenderName = (string)root.Element("SenderName"),
				SenderEmailAddress = (string)root.Element("SenderEmailAddress"),
				ReceivedTime = (DateTime?)root.Element("ReceivedTime") ?? DateTime.Now,
				SentOn = (DateTime?)root.Element("SentOn") ?? default(DateTime),
			};
			foreach (var element in root.Elements("Recipient"))
				item.Recipients.Load((string)element.Attribute("Name"), (string)element.Attribute("Address"), (int)element.Attribute("Type"));
			foreach (var element in root.Elements("Attachment"))
			{
				var attachment = item.Attachments.Load((string)element.Attribute("DisplayName"), (string)element.Attribute("FileName"),
					Convert.FromBase64String((string)element.Element("Data") ?? string.Empty));
				attachment.PropertyAccessor.Load(element.Elements("Property"));
			}
			item.PropertyAccessor.Load(root.Elements("Property"));
			foreach (var element in root.Elements("UserProperty"))
			{
				var type = (OlUserPropertyType)Enum.Parse(typeof(OlUserPropertyType), (string)element.Attribute("Type"));
				item.UserProperties.Add((string)element.Attribute("Name"), type).Value = Values.FromText(element);
			}
			return item;
		}

		private void Save(string path)
		{
			var root = new XElement(RootName,
				new XElement("Subject", Subject),
				m_body == null ? null : new XElement("Body", m_body),
				m_htmlBody == null ? null : new XElement("HTMLBody", m_htmlBody),
				new XElement("SenderName", SenderName),
				new XElement("SenderEmailAddress", SenderEmailAddress),
				new XElement("ReceivedTime", ReceivedTime),
				SentOn == default(DateTime) ? null : new XElement("SentOn", SentOn),
				Recipients.Cast<Recipient>().Select(r => new XElement("Recipient",
					new XAttribute("Name", r.Name ?? string.Empty), new XAttribute("Address", r.Address ?? string.Empty), new XAttribute("Type", r.Type))),
				Attachments.Cast<Attachment>().Select(a => new XElement("Attachment",
					new XAttribute("DisplayName", a.DisplayName ?? string.Empty), new XAttribute("FileName", a.FileName ?? string.Empty),
					a.PropertyAccessor.Save(), new XElement("Data", Convert.ToBase64String(a.Data)))),
				PropertyAccessor.Save(),
				UserProperties.Cast<UserProperty>().Select(p => Values.ToElement("UserProperty", p.Name, (object)p.Value, new XAttribute("Type", p.Type))));
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
			new XDocument(root).Save(path);
		}
	}

	public class Recipients : IEnumerable
	{
		private readonly List<Recipient> m_items = new List<Recipient>();

		internal Recipients()
		{
		}

		public int Count => m_items.Count;

		/// <summary>A To recipient with the name or address given.</summary>
		public Recipient Add(string Name)
		{
			var recipient = new Recipient(Name, Name, (int)OlMailRecipientType.olTo);
			m_items.Add(recipient);
			return recipient;
		}

		public IEnumerator GetEnumerator() => m_items.ToArray().GetEnumerator();

		internal void Load(string name, string address, int type) => m_items.Add(new Recipient(name, address, type));
	}

	public class Recipient
	{
		private static readonly Regex EmailAddress = new Regex(@"^[^@\s]+@[^@\s]+$");

		internal Recipient(string name, string address, int type)
		{
			Name = name;
			Address = address;
			Type = type;
		}

		public string Name { get; }
		public string Address { get; }

		/// <summary>An OlMailRecipientType value.</summary>
		public int Type { get; set; }

		public bool Resolved { get; private set; }

		/// <summary>There is no address book: an e-mail address resolves, anything else does not.</summary>
		public bool Resolve() => Resolved = Address != null && EmailAddress.IsMatch(Address);
	}

	public class Attachments : IEnumerable
	{
		private readonly List<Attachment> m_items = new List<Attachment>();

		internal Attachments()
		{
		}

		public int Count => m_items.Count;

		/// <summary>Attaches a copy of the file at Source.</summary>
		public Attachment Add(object Source, [Optional] object Type, [Optional] object Position, [Optional] object DisplayName)
		{
			// Type and Position are ignored: Outlook can also attach by reference or take an
			// Outlook item as Source, while here Source must be a file path and its bytes are
			// always copied in.
			string path = (string)Source;
			string fileName = System.IO.Path.GetFileName(path);
			return Load(DisplayName as string ?? fileName, fileName, File.ReadAllBytes(path));
		}

		public IEnumerator GetEnumerator() => m_items.ToArray().GetEnumerator();

		internal Attachment Load(string displayName, string fileName, byte[] data)
		{
			var attachment = new Attachment(displayName, fileName, data);
			m_items.Add(attachment);
			return attachment;
		}
	}

	public class Attachment
	{
		internal Attachment(string displayName, string fileName, byte[] data)
		{
			DisplayName = displayName;
			FileName = fileName;
			Data = data;
		}

		public string DisplayName { get; set; }
		public string FileName { get; }
		/// <summary>
		/// Fixed at olByValue, matching Add, which always copies the file's bytes.
		/// </summary>
		public OlAttachmentType Type => OlAttachmentType.olByValue;
		public PropertyAccessor PropertyAccessor { get; } = new PropertyAccessor();
		internal byte[] Data { get; }
	}

	/// <summary>MAPI properties by schema name; one never set reads as null.</summary>
	public class PropertyAccessor
	{
		private readonly Dictionary<string, object> m_values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		internal PropertyAccessor()
		{
		}

		/// <summary>
		/// Outlook raises a COMException for a property that does not exist; here that case gives
		/// null, and the schema name is not checked for form.
		/// </summary>
		public dynamic GetProperty(string SchemaName) => m_values.TryGetValue(SchemaName, out var value) ? value : null;

		public void SetProperty(string SchemaName, object Value) => m_values[SchemaName] = Value;

		public void DeleteProperty(string SchemaName)
		{
			if (!m_values.Remove(SchemaName))
				throw new COMException("The property \"" + SchemaName + "\" is unknown or cannot be found.");
		}

		internal IEnumerable<XElement> Save() => m_values.Select(p => Values.ToElement("Property", p.Key, p.Value));

		internal void Load(IEnumerable<XElement> elements)
		{
			foreach (var element in elements)
				m_values[(string)element.Attribute("Name")] = Values.FromText(element);
		}
	}

	public class UserProperties : IEnumerable
	{
		private readonly List<UserProperty> m_items = new List<UserProperty>();

		internal UserProperties()
		{
		}

		public int Count => m_items.Count;

		/// <summary>The property with the name, or null.</summary>
		public UserProperty this[string Name] => m_items.FirstOrDefault(p => string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase));

		public UserProperty Add(string Name, OlUserPropertyType Type, [Optional] object AddToFolderFields, [Optional] object DisplayFormat)
		{
			// AddToFolderFields and DisplayFormat are ignored, so the folder's field list is never
			// changed.
			var property = new UserProperty(this, Name, Type);
			m_items.Add(property);
			return property;
		}

		public IEnumerator GetEnumerator() => m_items.ToArray().GetEnumerator();

		internal void Remove(UserProperty property) => m_items.Remove(property);
	}

	public class UserProperty
	{
		private readonly UserProperties m_parent;

		internal UserProperty(UserProperties parent, string name, OlUserPropertyType type)
		{
			m_parent = parent;
			Name = name;
			Type = type;
		}

		public string Name { get; }
		public OlUserPropertyType Type { get; }
		public dynamic Value { get; set; }

		public void Delete() => m_parent.Remove(this);
	}

	/// <summary>Property values in an item file: the text of the value and its type.</summary>
	internal static class Values
	{
		public static XElement ToElement(string elementName, string name, object value, params object[] more) =>
			new XElement(elementName, new XAttribute("Name", name), new XAttribute("ValueType", value?.GetType().Name ?? "Null"), more,
				value is DateTime d ? d.ToString("o", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture));

		public static object FromText(XElement element)
		{
			string text = element.Value;
			switch ((string)element.Attribute("ValueType"))
			{
				case "Null": return null;
				case "Boolean": return bool.Parse(text);
				case "Int32": return int.Parse(text, CultureInfo.InvariantCulture);
				case "Double": return double.Parse(text, CultureInfo.InvariantCulture);
				case "DateTime": return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
				default: return text;
			}
		}
	}
}
