/*
 * A drop-down editor that holds an AutoCAD attribute tag as a string and shows it as the main
 * button's text. A tag can come from a selection form that NewForm builds and OnFormOK reads back,
 * from picking an attribute definition in the active drawing, or it can be cleared to an empty
 * string. Bind links TagValue to a BindingSource and stores the PropertyInfo that gives the pick
 * prompt its display name. Set AttributeList before the drop-down opens, because NewForm passes it
 * to the form as it stands.
 */
using System;
using System.Windows.Forms;
using Csla.Core;
using Dravidor.Windows;
using Dravidor.Windows.Base;
using System.ComponentModel;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Dravidor.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices.Core;
using RalnoVel.TelriRex.Business;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.AutoCAD
{
    public class CtlBorderAttributeEdit : CtlDropDownBase, INotifyPropertyChanged
    {

        public CtlBorderAttributeEdit()

        {
            InitializeComponent();
            // ReSharper disable once VirtualMemberCallInConstructor
            base.btnButton.IsLightweight = false;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string TagValue
        {
            get => m_tag;
            // Setting raises PropertyChanged and TagValueChanged before the button text updates:
            // a binding with OnPropertyChanged mode writes the new tag to the source at once (Mono's
            // Binding follows only the TagValueChanged event), even when the value is unchanged.
            set
            {
                m_tag = value;
                OnPropertyChanged("TagValue");
                TagValueChanged?.Invoke(this, EventArgs.Empty);
                btnButton.Text = m_tag;
            }
        }

        #region Private members
        private string m_tag;
        /// <summary>
        /// This is the property name that BindProperty binds in Bind. It must stay equal to the
        /// name of TagValue and to the literal string raised in its setter.
        /// </summary>
        public const string TAG = @"TagValue";
        #endregion

        public event EventHandler TagValueChanged;

        public IPropertyInfo PropertyInfo { get; private set; }

        public AttributeList AttributeList { get; set; }

        #region Properties

        /// <summary>
        /// This is empty until Bind has stored a PropertyInfo, so a pick made before binding
        /// prompts with an empty name.
        /// </summary>
        private string FriendlyName => PropertyInfo == null ? string.Empty : GetFriendlyName(PropertyInfo);

        /// <summary>
        /// The match uses reference identity against Border's registered property infos, so a
        /// different instance that describes the same property falls through to its own
        /// FriendlyName. For example, Border.ClientProperty returns the configured client display
        /// name.
        /// </summary>
        private static string GetFriendlyName(IPropertyInfo propertyInfo)
        {
            var configuration = Configuration.Instance;
            if (ReferenceEquals(propertyInfo, Border.ClassificationProperty))
                return configuration.DrawingClassificationDisplayNameValue;
            if (ReferenceEquals(propertyInfo, Border.ClientProperty))
                return configuration.DrawingClientDisplayNameValue;
            if (ReferenceEquals(propertyInfo, Border.CommentProperty))
                return configuration.DrawingCommentDisplayNameValue;
            if (ReferenceEquals(propertyInfo, Border.DescriptionProperty))
                return configuration.DrawingDescriptionDisplayNameValue;
            if (ReferenceEquals(propertyInfo, Border.IdentifierProperty))
                return configuration.DrawingIdentifierDisplayNameValue;
            if (ReferenceEquals(propertyInfo, Border.LabelProperty))
                return configuration.DrawingLabelDisplayNameValue;
            if (ReferenceEquals(propertyInfo, Border.MultilineTextProperty))
                return configuration.DrawingMultilineTextDisplayNameValue;
            if (ReferenceEquals(propertyInfo, Border.RemarkProperty))
                return configuration.DrawingRemarkDisplayNameValue;
            if (ReferenceEquals(propertyInfo, Border.SubjectProperty))
                return configuration.DrawingSubjectDisplayNameValue;
            if (ReferenceEquals(propertyInfo, Border.WorkflowStatusProperty))
                return configuration.DrawingWorkflowStatusDisplayNameValue;
            return propertyInfo.FriendlyName;
        }

        #endregion

        public Binding Bind(BindingSource bindingSource, IPropertyInfo propertyInfo)
        {
            ControlExtensions.TryCreateControl(this);
            PropertyInfo = propertyInfo;
            var binding = this.BindProperty(TAG, bindingSource, propertyInfo, DataSourceUpdateMode.OnPropertyChanged);
            return binding;
        }


        #region CtlDropDownBase implementation

        protected override Form NewForm()
        {
            // The form receives the current tag along with the list.
            var form = new FormAttributeSelect(AttributeList, m_tag);
            return form;
        }

        protected override void OnFormOK(Form form)
        {
            // The cast only works for the form that NewForm created. The value goes through the
            // TagValue setter, so the bound source and the button text update.
            TagValue = ((FormAttributeSelect)form).SelectedTag;
        }

        #endregion CtlDropDownBase implementation

        #region Attribute Selection

        private void ClearAttribute(object sender, EventArgs e)
        {
            // This clears to an empty string, not null, so the binding writes an empty string to
            // the source.
            TagValue = string.Empty;
        }

        private void PickAttribute(object sender, EventArgs e) => PickAttribute();

        /// <summary>
        /// If issueLineNumber is 12 and the friendly name is "Client", the name becomes the
        /// lowercased line-number string, then "12", then "Client", and that is inserted into the
        /// select prompt.
        /// </summary>
        public void PickAttribute(int? issueLineNumber = null)
        {
            // Normal is only a placeholder. The finally block restores the state only when a
            // parent form exists.
            var oldParentWindowState = FormWindowState.Normal;
            if (ParentForm != null)
            {
                oldParentWindowState = ParentForm.WindowState;
                // The parent form is minimized so the drawing view is free for picking while the
                // prompt runs.
                ParentForm.WindowState = FormWindowState.Minimized;
            }

            try
            {
                Utils.SetFocusToDwgView();

                var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                var db = doc.Database;

                // Ask the user to select an attribute
                var ed = doc.Editor;

                var friendlyName = FriendlyName;
                if (issueLineNumber != null)
                    friendlyName = $"{StringsCtb.LineNumber.ToLower()} {issueLineNumber.Value} " + friendlyName;

                var prompt = $"{Environment.NewLine}{string.Format(StringsCta.Select0Attribute, friendlyName)}: ";
                var peo = new PromptEntityOptions(prompt);
                peo.SetRejectMessage(StringsCta.SelectedEntityIsNotAnAttribute);
                // With exactMatch false, AttributeDefinition and its subclasses are accepted. Any
                // other entity shows the reject message, and the editor asks again.
                peo.AddAllowedClass(typeof(AttributeDefinition), false);
                var per = ed.GetEntity(peo);
                // A cancel or any other non-OK status leaves TagValue unchanged. The finally block
                // still restores the parent window.
                if (per.Status != PromptStatus.OK)
                    return;

                using (var at = new AutoTransaction())
                {
                    // Open the selected object for read
                    if (at.Transaction.GetObject(per.ObjectId, OpenMode.ForRead) is AttributeDefinition attributeDefinition)
                        TagValue = attributeDefinition.Tag;
                }
            }
            catch (Exception e)
            {
                // The exception is shown and not rethrown, so TagValue keeps its earlier value
                // unless it was already set.
                FormMessage.ShowError(e);
            }
            finally
            {
                // This runs on every exit path, including the early return, so the parent form
                // never stays minimized.
                if (ParentForm != null)
                {
                    ParentForm.WindowState = oldParentWindowState;
                    ParentForm.BringToFront();
                    ParentForm.Focus();
                }
            }
        }

        #endregion attribute selection

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // When there are no subscribers, this does nothing.
            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs(propertyName));
        }


        #endregion

        #region Component Designer generated code

        private IContainer components = null;
        private BtnButton btnPickAttribute;
        private BtnButton btnClearAttribute;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The widths add up as follows: the main button is 400, the clear button sits at x 400 and
        /// the pick button at x 423, each 23 wide, for a total of 446 that matches the control
        /// size.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPickAttribute = new System.Windows.Forms.BtnButton();
            this.btnClearAttribute = new System.Windows.Forms.BtnButton();
            this.SuspendLayout();
            // 
            // btnButton
            // 
            this.btnButton.IsLightweight = false;
            this.btnButton.Size = new System.Drawing.Size(400, 23);
            // 
            // btnPickAttribute
            // 
            this.btnPickAttribute.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPickAttribute.IsLightweight = true;
            this.btnPickAttribute.Location = new System.Drawing.Point(423, 0);
            this.btnPickAttribute.Name = "btnPickAttribute";
            this.btnPickAttribute.Size = new System.Drawing.Size(23, 23);
            this.btnPickAttribute.TabIndex = 2;
            this.btnPickAttribute.Text = "<";
            this.toolTip.SetToolTip(this.btnPickAttribute, "Pick attribute...");
            this.btnPickAttribute.UseVisualStyleBackColor = true;
            this.btnPickAttribute.Click += new System.EventHandler(this.PickAttribute);
            // 
            // btnClearAttribute
            // 
            this.btnClearAttribute.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClearAttribute.Image = Properties.Resources.Cancel16;
            this.btnClearAttribute.IsLightweight = true;
            this.btnClearAttribute.Location = new System.Drawing.Point(400, 0);
            this.btnClearAttribute.Name = "btnClearAttribute";
            this.btnClearAttribute.Size = new System.Drawing.Size(23, 23);
            this.btnClearAttribute.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnClearAttribute, "Clear attribute");
            this.btnClearAttribute.UseVisualStyleBackColor = true;
            this.btnClearAttribute.Click += new System.EventHandler(this.ClearAttribute);
            // 
            // CtlBorderAttributeEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClearAttribute);
            this.Controls.Add(this.btnPickAttribute);
            this.Name = "CtlBorderAttributeEdit";
            this.Size = new System.Drawing.Size(446, 23);
            this.Controls.SetChildIndex(this.btnPickAttribute, 0);
            this.Controls.SetChildIndex(this.btnClearAttribute, 0);
            this.Controls.SetChildIndex(this.btnButton, 0);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
