/*
 * Adds a "load from document class" entry to the More menu of a report template form whose Key is
 * 2. The entry's handler asks for a document class and loads it. Each template field whose id
 * matches one of the class's property types is made visible with a blank header, and every other
 * field is hidden.
 */
using Dravidor.Cooperative.WindowsUI;
using Dravidor.Cooperative.Business;
using System.Windows.Forms;
using System;
using RalnoVel.TelriRex.Business;


namespace RalnoVel.TelriRex.WindowsUI
{
	public class ReportTemplateHelper : IReportTemplateHelper
	{
		public void SetUpFormReportTemplateEdit(FormReportTemplateEdit form)
		{
			if (form.Key == 2)
			{
				var loadMenuItem = new ToolStripMenuItem(StringsCtw.LoadFromDocumentClass + "..." );
				loadMenuItem.Click += LoadFromDocumentClass;
				// The Tag carries the form, so the shared handler can find which form was clicked.
				loadMenuItem.Tag = form;
				form.MenuMore.Items.Add(loadMenuItem);
			}
		}
		private async void LoadFromDocumentClass(object sender, EventArgs e)
		{
			// Each step returns quietly when its value is null, for example when the user cancels
			// the document class selection.
			var menuItem = sender as ToolStripMenuItem; if (menuItem == null) return; 
			var form = menuItem.Tag as FormReportTemplateEdit; if (form == null) return;
			var reportTemplate = form.ReportTemplate; if (reportTemplate == null) return;
			var documentClassInfo = CtUIHelper.SelectDocumentClass(); if (documentClassInfo == null) return;
			var documentClass = await CtUIHelper.TryGetCachedDocumentClassAsync(documentClassInfo.Id); if (documentClass == null) return;
			var propertyDictionary = documentClass.ToPropertyDictionary();
			foreach(var field in reportTemplate.Fields)
			{
				var key = (DocumentPropertyTypeEnum)field.Field; // a report field id is the property type value
				DocumentClassProperty property;
				if(propertyDictionary.TryGetValue(key, out property))
				{
					field.Header = string.Empty;
					field.IsVisible = true;
				}
				else field.IsVisible = false;
			}
			// Makes the form's field filter reflect the visibility changes above.
			form.RefreshFieldsFilter();
		}
	}
}
