/*
 * Edits one multiline text property of a document. BindUI binds the text box to the document and
 * the property, and the box can also be edited in a larger pop-up editor. Typing in the box or
 * accepting the pop-up editor reports a change through OnPropertyValueChanged(false).
 */
using System;
using System.Windows.Forms;
using Dravidor.Windows;
using Keyoti.RapidSpell;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    /// <summary>
    /// User control for a document multiline property.
    /// </summary>
    public class CtlDocumentPropertyMultilineText : CtlDocumentPropertyBase
    {
        #region Constructor

        public CtlDocumentPropertyMultilineText()
        {
            InitializeComponent();

            // Lifts the box's length cap to the largest int, so the box itself sets no practical
            // limit on long values.
            txtValue.MaxLength = Int32.MaxValue;
        }
        #endregion

        #region Public Methods

        public override void SetRapidSpellAsYouType(RapidSpellAsYouType rapidSpellAsYouType)
        {
            // Only the value box is handed to the as-you-type spell checker.
            rapidSpellAsYouType.AddTextBoxBase(txtValue);
        }

        public override void BindUI(ICtlDocumentEdit ctlDocumentEdit, RalnoVel.TelriRex.Business.DocumentClassProperty property)
        {
            // The base binding runs first, then the box is bound to the same document and to the
            // property info of the property's type.
            base.BindUI(ctlDocumentEdit, property);

            txtValue.Bind(ctlDocumentEdit.BindDocument, 
                property.Type.GetPropertyInfo());
        }

        internal override void SetCopyButtonIconPadding(ErrorProvider errorProvider)
        {
            // Moves the error icon beside the value box over by the copy button's width.
            errorProvider.SetIconPadding(txtValue, btnCopy.Width);
        }

        #endregion

        #region Control Properties

        public string Value
        {
            get
            {
                return txtValue.Text;
            }
            // Writable only inside this control, where it is used to store the text accepted from
            // the pop-up editor.
            private set
            {
                txtValue.Text = value;
            }
        }
        #endregion

        #region Event Handlers

        private void OnValueKeyUp(object sender, KeyEventArgs e)
        {
            // Runs on every key release, including keys that change nothing, so listeners can be
            // told of a change when the text stayed the same.
            OnPropertyValueChanged(false);
        }

        private void EditInPopUpWindow(object sender, EventArgs e)
        {
            FormStringEditMultiline childForm = new FormStringEditMultiline(this.Value, this.Property.DisplayName, -1);
            // On cancel the box is left as it was and no change is reported.
            if (childForm.ShowDialog() == DialogResult.OK)
            {
                // The text is written before the notification, so listeners read the new value.
                this.Value = childForm.Value;
                OnPropertyValueChanged(false);
            }
        }

        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtValue = new System.Windows.Forms.TxtTextBox();
            this.btnEditInPopUpWindow = new System.Windows.Forms.BtnButton();
            this.SuspendLayout();
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(573, 3);
            this.toolTip.SetToolTip(this.btnCopy, "Copy {0} to selected documents");
            //
            // txtValue
            //
            this.txtValue.Editable = true;
            this.txtValue.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtValue.Location = new System.Drawing.Point(150, 3);
            this.txtValue.Multiline = true;
            this.txtValue.Name = "txtValue";
            this.txtValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtValue.Size = new System.Drawing.Size(400, 71);
            this.txtValue.TabIndex = 1;
            this.txtValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnValueKeyUp);
            // 
            // btnEditInPopUpWindow
            // 
            this.btnEditInPopUpWindow.Image = global::RalnoVel.TelriRex.WindowsUI.Properties.Resources.FloatWindow16;
            this.btnEditInPopUpWindow.IsLightweight = true;
            this.btnEditInPopUpWindow.Location = new System.Drawing.Point(550, 3);
            this.btnEditInPopUpWindow.Margin = new System.Windows.Forms.Padding(0);
            this.btnEditInPopUpWindow.Name = "btnEditInPopUpWindow";
            this.btnEditInPopUpWindow.Size = new System.Drawing.Size(23, 23);
            this.btnEditInPopUpWindow.TabIndex = 9;
            this.toolTip.SetToolTip(this.btnEditInPopUpWindow, "Edit in pop-up window...");
            this.btnEditInPopUpWindow.UseVisualStyleBackColor = true;
            this.btnEditInPopUpWindow.Click += new System.EventHandler(this.EditInPopUpWindow);
            // 
            // CtlDocumentPropertyMultilineText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnEditInPopUpWindow);
            this.Controls.Add(this.txtValue);
            this.Name = "CtlDocumentPropertyMultilineText";
            this.Size = new System.Drawing.Size(612, 77);
            this.Controls.SetChildIndex(this.lblProperty, 0);
            this.Controls.SetChildIndex(this.btnCopy, 0);
            this.Controls.SetChildIndex(this.txtValue, 0);
            this.Controls.SetChildIndex(this.btnEditInPopUpWindow, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Private Controls

        private TxtTextBox txtValue;
        private BtnButton btnEditInPopUpWindow;
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
