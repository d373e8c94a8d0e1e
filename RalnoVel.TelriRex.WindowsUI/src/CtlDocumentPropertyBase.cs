/*
 * Defines a base user control for editing one document property, made of a caption label and a
 * copy button with a tooltip. The caption, tooltip and the stored owner, property and type are all
 * set by BindUI. BindUI must run before value changes are forwarded, because
 * OnPropertyValueChanged passes them to the owner it stores.
 */
using RalnoVel.TelriRex.Business;
using System.Windows.Forms;
using System;
using System.ComponentModel;
using Keyoti.RapidSpell;
using Dravidor.Windows.Base;

namespace RalnoVel.TelriRex.WindowsUI
{
	public class CtlDocumentPropertyBase : UserControlBase
	{
		#region Fields
		
		protected System.Windows.Forms.ToolTip toolTip;
		private System.ComponentModel.IContainer components;
	
		public ICtlDocumentEdit CtlDocumentEdit { get; private set; }
		public DocumentClassProperty Property { get; private set; }
		public DocumentPropertyTypeEnum Type { get; private set; }
		#endregion Fields

		#region Common
		
		public CtlDocumentPropertyBase()
		{
			InitializeComponent();
		}
		
		public virtual void SetRapidSpellAsYouType(RapidSpellAsYouType rapidSpellAsYouType)
		{
			
		}

		/// <summary>
		/// Derived controls can call this to drop the caption, leaving the copy button alone in the
		/// row.
		/// </summary>
		protected void RemoveLabel()
		{
			this.Controls.Remove(this.lblProperty);
		}
			
		/// <summary>
		/// Caches property.Type so later change notifications need not touch the property. A
		/// DisplayName of "Title" gives the caption "Title:" and a tooltip formatted from the same
		/// name.
		/// </summary>
		public virtual void BindUI(ICtlDocumentEdit ctlDocumentEdit, DocumentClassProperty property)
		{
			this.CtlDocumentEdit = ctlDocumentEdit;

			this.Property = property;
			this.Type = property.Type;

			this.lblProperty.Text = property.DisplayName + ":";

			string toolTip = String.Format(StringsCtw.Copy0ToSelectedDocuments, property.DisplayName);
			this.toolTip.SetToolTip(this.btnCopy, toolTip);
		}
		
		protected void OnPropertyValueChanged(bool handleImmediately)
		{
			// No owner exists until BindUI has run, so earlier changes are dropped.
			if (this.CtlDocumentEdit == null)
				return;

			this.CtlDocumentEdit.OnPropertyValueChanged(this.Type, handleImmediately);
		}

		internal virtual void SetCopyButtonIconPadding(ErrorProvider errorProvider)
		{
			
		}
		#endregion Common

		#region IDisposable implementation

		/// <summary>
		/// The container owns the tooltip, so disposing it also releases the tooltip.
		/// </summary>
		protected override void Dispose(bool disposing)
		{	
			if(disposing && components != null)
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}

		#endregion IDisposable implementation           

		#region Visual Studio generated code

		public System.Windows.Forms.LblLabel lblProperty;
		public System.Windows.Forms.BtnLightweight btnCopy;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblProperty = new System.Windows.Forms.LblLabel();
			this.btnCopy = new System.Windows.Forms.BtnLightweight();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// lblProperty
			// 
			this.lblProperty.AutoEllipsis = true;
			this.lblProperty.Location = new System.Drawing.Point(3, 6);
			this.lblProperty.Name = "lblProperty";
			this.lblProperty.Size = new System.Drawing.Size(144, 18);
			this.lblProperty.TabIndex = 0;
			this.lblProperty.Text = "(Property):";
			// 
			// btnCopy
			// 
			this.btnCopy.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.Copy16;
			this.btnCopy.IsLightweight = true;
			this.btnCopy.Location = new System.Drawing.Point(550, 3);
			this.btnCopy.Margin = new System.Windows.Forms.Padding(0, 3, 16, 3);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(23, 23);
			this.btnCopy.TabIndex = 10;
			this.btnCopy.UseVisualStyleBackColor = true;
			// 
			// CtlDocumentPropertyBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.lblProperty);
			this.Name = "CtlDocumentPropertyBase";
			this.Size = new System.Drawing.Size(589, 29);
			this.ResumeLayout(false);
		}
		#endregion Visual Studio generated code
	}
}
