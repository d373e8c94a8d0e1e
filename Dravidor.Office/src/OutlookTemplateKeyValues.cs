/*
 * A placeholder-to-value map that replaces each key in a body with its value, turning newlines
 * into <br> for HTML bodies.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;


namespace Dravidor.Office
{
	public class OutlookTemplateKeyValues: Dictionary<string, string> {
		public string ReplaceKeys(string body, bool isBodyHtml){
			string result = body;
			foreach (KeyValuePair<string, string> kv in this) {
				string value = kv.Value;
				if(isBodyHtml){
					value = value.Replace(Environment.NewLine, "<br>");
				}
				// Keys are applied in dictionary order, so a key inside an earlier value is also
				// replaced.
				result = result.Replace(kv.Key, value);
			}
			return result;
		}
	}
}
