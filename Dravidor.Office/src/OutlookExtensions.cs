/*
 * Extension methods read and write custom values on Outlook mail items in two stores: named MAPI
 * string properties through PropertyAccessor, and the item's UserProperties collection. Typed
 * getters for Guid, bool and int read the stored value and return null when it is missing or will
 * not convert. The MAPI setters always store text, so the MAPI bool, int and Guid helpers
 * round-trip through strings. The class also reads an attachment's content id and a message's
 * internet id, lists recipient addresses, fetches the Sent Items, and runs full garbage-collection
 * passes.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;

namespace Dravidor.Office
	{
	public static class OutlookExtensions
		{
		public const string PR_ATTACH_CONTENT_ID = "http://schemas.microsoft.com/mapi/proptag/0x3712001E";
		/// <summary>
		/// Namespace prefix for named properties: MapiSchemaName turns key "State" into this value
		/// + "/State", so every MAPI key helper here reads and writes under this one prefix.
		/// </summary>
		public const string TELRIREX_SCHEMA= "http://schemas.microsoft.com/mapi/string/{00020329-0000-0000-C000-000000000046}"; 
		public const string PR_INTERNET_MESSAGE_ID = "http://schemas.microsoft.com/mapi/proptag/0x1035001E";

		public static string ContentId(this Attachment mailAttachment)
			{
			// GetProperty returns an untyped value, so null means no content id was returned.
			dynamic contentId = mailAttachment.PropertyAccessor.GetProperty(PR_ATTACH_CONTENT_ID);
			if (contentId != null)
				return contentId.ToString();

			return null;
			}

		public static string MapiSchemaName(string key){
			return TELRIREX_SCHEMA +"/" + key;
		}
		public static string GetMapiStringProperty(this MailItem mailItem, string key){
			try {
				string fullKey = MapiSchemaName(key);
				// Assigning the dynamic result to string throws at runtime for a non-string value,
				// which lands in the catch and returns null, the same as a missing property.
				string result = mailItem.PropertyAccessor.GetProperty(fullKey);
				return result;
			} catch (Exception ex){ ex.Dump();
				//Not Found 
			}
			return null;
		}

		/// <summary>
		/// Failures are caught and not reported, so callers cannot tell whether the value was
		/// stored.
		/// </summary>
		public static void SetMapiStringProperty(this MailItem mailItem, string key, string value){
			try {
				string fullKey = MapiSchemaName(key);
				mailItem.PropertyAccessor.SetProperty(fullKey, value);
			} catch (Exception ex){ ex.Dump();
			}
		}

		/// <summary>
		/// True only when DeleteProperty completed without throwing.
		/// </summary>
		public static bool RemoveMapiProperty(this MailItem mailItem, string key){
			try {
				string fullKey = MapiSchemaName(key);
				mailItem.PropertyAccessor.DeleteProperty(fullKey);
				return true;
			} catch (Exception ex){ ex.Dump();
			}
			return false;
		}

		public static Guid? GetMapiGuidProperty(this MailItem mailItem, string key){
			string value = mailItem.GetMapiStringProperty(key);
			// Null, empty or non-Guid text all give null.
			if(!String.IsNullOrEmpty(value)){
				Guid id;
				if(Guid.TryParse(value, out id)){
					return id;
				}	
			}
			return null;
		}
		public static void SetMapiGuidProperty(this MailItem mailItem, string key, Guid guid){
			// Stored as Guid text that GetMapiGuidProperty parses back.
			mailItem.SetMapiStringProperty(key, guid.ToString());
		}

		/// <summary>
		/// Accepts the "1"/"0" written by SetMapiBoolProperty, and otherwise text such as "True"
		/// through Convert.ToBoolean; any other text throws and yields null.
		/// </summary>
		public static bool? GetMapiBoolProperty(this MailItem mailItem, string key){
			try {
				string value = mailItem.GetMapiStringProperty(key);
				if(value == "1")
					return true;
				if(value == "0")
					return false;
				if(!String.IsNullOrEmpty(value)){
					bool result = Convert.ToBoolean(value);
					return result;
				}
			} catch (Exception ex){ ex.Dump();
			}	
			return null;
		}
		public static void SetMapiBoolProperty(this MailItem mailItem, string key, bool value){
			mailItem.SetMapiStringProperty(key, value ? "1": "0");
		}

		public static int? GetMapiIntProperty(this MailItem mailItem, string key){
			try {
				string value = mailItem.GetMapiStringProperty(key);
				if(!String.IsNullOrEmpty(value)){
					// Non-numeric or out-of-range text, such as "abc" or "3000000000", throws here
					// and the method returns null.
					int result = Convert.ToInt32(value);
					return result;
				}
			} catch (Exception ex){ ex.Dump();
			}	
			return null;
		}
		public static void SetMapiIntProperty(this MailItem mailItem, string key, int value){
			mailItem.SetMapiStringProperty(key, value.ToString());
		}

		public static string MessageId(this MailItem mailItem){
			// There is no null check: if GetProperty returns null, ToString throws to the caller.
			string messageId = mailItem.PropertyAccessor.GetProperty(PR_INTERNET_MESSAGE_ID).ToString();
			return messageId;
		}


		public static string GetUserStringProperty(this MailItem mailItem, string key){
			try {
				UserProperty prop = mailItem.UserProperties[key];
				if(prop != null){
					// The stored value is turned into text whatever its property type.
					dynamic result = prop.Value.ToString();
					return result;
				}
			} catch (Exception ){
			}			
			return null;
		}

		public static void SetUserStringProperty(this MailItem mailItem, string key, string value){
			UserProperty prop = mailItem.UserProperties[key];
			// A missing property is created as text, and true also adds it to the folder's fields;
			// an existing property keeps its type and is overwritten.
			if(prop==null)
				prop = mailItem.UserProperties.Add(key, OlUserPropertyType.olText, true, OlFormatText.olFormatTextText);
			if(prop != null)
				prop.Value = value;
		}

		public static Guid? GetUserGuidProperty(this MailItem mailItem, string key){
			UserProperty prop = mailItem.UserProperties[key];
			Guid guid = Guid.Empty;
			// Null is returned both when the property is missing and when its value is not a Guid.
			if(prop != null && Guid.TryParse(prop.Value, out guid))
				return guid;
			return null;
		}
		public static void SetUserGuidProperty(this MailItem mailItem, string key, Guid value){
			mailItem.SetUserStringProperty(key, value.ToString());
		}

		public static bool? GetUserBoolProperty(this MailItem mailItem, string key){
			try {
				UserProperty prop = mailItem.UserProperties[key];
				if(prop == null)
					return null;
				// Values that Convert.ToBoolean cannot handle end in the catch and give null.
				dynamic result =  Convert.ToBoolean(prop.Value);
				return result;
			} catch {
			}			
			return null;
		}

		public static void SetUserBoolProperty(this MailItem mailItem, string key, bool value){
			UserProperty prop = mailItem.UserProperties[key];
			// A new property is created with the yes/no type so the bool is stored natively.
			if(prop==null)
				prop = mailItem.UserProperties.Add(key, OlUserPropertyType.olYesNo, true, OlFormatText.olFormatTextText);
			prop.Value = value;
		}

		public static int? GetUserIntProperty(this MailItem mailItem, string key){
			try {
				UserProperty prop = mailItem.UserProperties[key];
				if(prop == null)
					return null;
				dynamic result =  Convert.ToInt32(prop.Value);
				return result;
			} catch {
			}			
			return null;
		}

		public static void SetUserIntProperty(this MailItem mailItem, string key, int value){
			UserProperty prop = mailItem.UserProperties[key];
			if(prop==null)
				prop = mailItem.UserProperties.Add(key, OlUserPropertyType.olInteger, true, OlFormatText.olFormatTextText);
			prop.Value = value;
		}

		/// <summary>
		/// A missing key is a no-op.
		/// </summary>
		public static void RemoveUserProperty(this MailItem mailItem, string key){
			UserProperty prop = mailItem.UserProperties[key];
			if (prop != null)
				prop.Delete();
		}


		public static string[] GetToAddresses(this MailItem mailItem){
			var list = new System.Collections.Generic.List<string>();
			try {
			// If enumeration fails partway, the addresses gathered so far are still returned.
			foreach (Recipient recipient in mailItem.Recipients) {
				list.Add(recipient.Address);
				}
			} catch(Exception ex){ex.Dump();}
			return list.ToArray ();
		}

		public static Items GetSentItems(this Application app){
			NameSpace nameSpace = app.GetNamespace("MAPI");
			// Items of the default Sent Mail folder in the MAPI namespace.
			return nameSpace.GetDefaultFolder(OlDefaultFolders.olFolderSentMail).Items;
		}	

		/// <summary>
		/// Two collect-and-finalize passes: objects that become unreachable only after the first
		/// pass's finalizers run are collected in the second.
		/// </summary>
		public static void GarbageCollect() {
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}



	}






	
}
