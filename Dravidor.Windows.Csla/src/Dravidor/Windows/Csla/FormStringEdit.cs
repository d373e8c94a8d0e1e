/*
 * A dialog that edits a StringValue inside an edit level, like the file name dialog. It also
 * accepts an extra business rule, which is checked against the starting text. BindUI opens the
 * level and binds it. RebindUIAsync applies or cancels it, and reopens and rebinds when the
 * applied text is invalid. Value is meant to be read after a successful save.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla.Rules;
using Dravidor.Business.Csla;

namespace Dravidor.Windows.Csla
{
	/// <summary>
	/// Asks for one line of text (a StringValue: required, at most maxLength characters, and
	/// whatever rule the caller adds); OK is enabled while the text is valid. Value is the text.
	/// </summary>
	public class FormStringEdit : FormBaseEdit
	{
		private StringValue m_stringValue;

		private LblLabel lblValue;
		private TxtTextBox txtValue;

		protected FormStringEdit()
		{
			InitializeComponent();
			OKOnEnterKeyUp = true;
		}

		/// <summary>
		/// Chains with no extra rule.
		/// </summary>
		public FormStringEdit(string caption, string value, int maxLength)
			: this(caption, value, maxLength, null)
		{
		}

		public FormStringEdit(string caption, string value, int maxLength, BusinessRule rule)
			: this()
		{
			Text = caption;
			lblValue.Text = StringValue.ValueProperty.FriendlyName + ":";
			txtValue.MaxLength = maxLength;
			// A null value becomes an empty string before the rules see it.
			m_stringValue = StringValue.NewStringValue(value ?? string.Empty, maxLength);
			if (rule != null)
			{
				m_stringValue.AddBusinessRule(rule);
				// The rules are rechecked so that the added rule judges the starting text too.
				// That way, OK is already disabled when the form is shown if the starting text
				// breaks the rule.
				m_stringValue.CheckRules();
			}
			BusinessObject = m_stringValue;
			txtValue.Bind(bindObject, StringValue.ValueProperty);
			BindUI();
		}

		public override bool UseFormTextSuffix
		{
			get { return false; }
		}

		public string Value
		{
			get { return m_stringValue.Value; }
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			SetOKApplyEnabled();
			txtValue.Focus();
			txtValue.SelectAll();
		}

		private void BindUI()
		{
			m_stringValue.BeginEdit();
			bindObject.DataSource = m_stringValue;
		}

		/// <summary>
		/// Nothing is stored: the text is kept when it is valid.
		/// </summary>
		protected override Task<bool> RebindUIAsync(bool saveObject, bool rebind)
		{
			bindObject.Unbind(saveObject);
			bool operationCompleted = true;
			if (saveObject)
			{
				m_stringValue.ApplyEdit();
				operationCompleted = m_stringValue.IsValid;
			}
			else
				m_stringValue.CancelEdit();
			// When the text is invalid, a new edit level is opened and bound, and false keeps the
			// edit going.
			if (rebind || !operationCompleted) BindUI();
			return Task.FromResult(operationCompleted);
		}

		private void InitializeComponent()
		{
			this.lblValue = new System.Windows.Forms.LblLabel();
			this.txtValue = new System.Windows.Forms.TxtTextBox();
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindObject
			// 
			this.bindObject.DataSource = typeof(Dravidor.Business.Csla.StringValue);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.txtValue);
			this.pnlMain.Controls.Add(this.lblValue);
			this.pnlMain.Size = new System.Drawing.Size(424, 76);
			// 
			// pnlBottomBaseDialog
			// 
			this.pnlBottomBaseDialog.Location = new System.Drawing.Point(0, 76);
			this.pnlBottomBaseDialog.Size = new System.Drawing.Size(424, 35);
			// 
			// lblValue
			// 
			this.lblValue.AutoSize = true;
			this.lblValue.Location = new System.Drawing.Point(12, 15);
			this.lblValue.Name = "lblValue";
			this.lblValue.TabIndex = 0;
			this.lblValue.Text = "Value:";
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(12, 36);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(400, 23);
			this.txtValue.TabIndex = 1;
			// 
			// FormStringEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(424, 111);
			this.Name = "FormStringEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit";
			((System.ComponentModel.ISupportInitialize)(this.bindObject)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
