using System.ComponentModel;
using System.Windows.Forms;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Windows;
using Csla.Core;
using System.Linq;
using System.Drawing;
using System;
using System.Collections.Generic;

namespace Dravidor.Windows.Csla
{
    /// <summary>
    /// Class that supports multi-editing (code not pretty, yet works very well).
    /// 
    /// In a nutshell:
    /// 
    /// 1. Create MultiEditHelper with list of target objects.
    /// 
    /// 2: Identify all controls that should support copy to all selected grate items and set them up - e.g.:
    /// 
    /// _helper.SetUp(_c_gradeGroup, EditObject.GradeGroupProperty);
    /// 
    /// or
    /// 
    /// _helper.SetUp(_c_decision, EditObject.DecisionProperty, _btn_copyDecision);
    /// 
    /// or
    /// 
    /// _helper.SetUp(_chk_accommodation, EditObject.HasHealthProperty, EditObjectHealth.AccommodationSupportProperty,
    ///     _btn_copyAccomSupportStatus)
    /// 
    /// Usually a 'copy' (Ctrl + C) button is placed near the edit control if that control is visible by default. If the edit control 
    /// is hidden by default (e.g. becomes visible or invisible because of changes typed etc), then the copy button must be supplied instead 
    /// which is usually shared between multiple edit controls. Eg RC Accommodation support status and level. Controls that can be copied 
    /// can be: checkboxes, radiobuttons, combo boxes, text boxes, or pair of controls: checkbox and text box or combo box - eg folders.
    /// Below are possible combinations.
    ///
    /// Checkbox to follow a property, a 'copy' button is visible beside the checkbox, and also if the object has a child object which is the
    /// container of the property (object has property HasPropertyX and a child object of type PropertyXType which X property is defined), 
    /// the PropertyXType property is passed
    /// void SetUp( CheckBox chk, IPropertyInfo property, IPropertyInfo childProperty, bool createCopyButton = true ) {
    ///
    /// Checkbox to follow a property, a 'copy' button is visible beside the checkbox, no child reference
    ///	void SetUp( CheckBox chk, IPropertyInfo property, bool createCopyButton = true ) {
    ///
    /// Checkbox to follow a property, a 'copy' button is visible externally, and also if the object has a child object which is the
    /// container of the property (object has property HasPropertyX and a child object of type PropertyXType which X property is defined), 
    /// the PropertyXType property is passed
    /// void SetUp( CheckBox chk, IPropertyInfo property, IPropertyInfo childProperty, Button btnCopy ) {	
    ///		
    /// Checkbox to follow a property, a 'copy' button is visible externally, no child reference
    /// void SetUp( CheckBox chk, IPropertyInfo property, Button btnCopy ) {
    ///	
    /// ComboBox to follow a property, and copy button is usually visible near the combobox, and also if the object has a child object which is the
    /// container of the property (object has property HasPropertyX and a child object of type PropertyXType which X property is defined), 
    /// the PropertyXType property is passed
    /// void SetUp( ComboBox cbo, IPropertyInfo property, IPropertyInfo childProperty, bool createCopyButton = true ) {
    ///
    /// ComboBox to follow a property, usually a 'copy' button is visible near the combobox, no child reference
    /// void SetUp( ComboBox cbo, IPropertyInfo property, bool createCopyButton = true ) {
    ///
    /// ComboBox to follow a property, copy button is provided explicitly, and also if the object has a child object which is the
    /// container of the property (object has property HasPropertyX and a child object of type PropertyXType which X property is defined), 
    /// the PropertyXType property is passed
    /// void SetUp( ComboBox cbo, IPropertyInfo property, IPropertyInfo childProperty, Button btnCopy ) {
    ///
    /// ComboBox to follow a property, copy button is provided externally, no child reference
    /// void SetUp( ComboBox cbo, IPropertyInfo property, Button btnCopy ) {
    ///
    /// TextBox to follow a property, and copy button is usually visible near the Textbox, and also if the object has a child object which is the
    /// container of the property (object has property HasPropertyX and a child object of type PropertyXType which X property is defined), 
    /// the PropertyXType property is passed
    /// void SetUp( TextBox cbo, IPropertyInfo property, IPropertyInfo childProperty, bool createCopyButton = true ) {
    ///
    /// TextBox to follow a property, a copy button is usually visible near the textbox, no child reference
    /// void SetUp( TextBox cbo, IPropertyInfo property, bool createCopyButton = true ) {
    ///
    /// TextBox to follow a property, copy button is provided externally, and also if the object has a child object which is the
    /// container of the property (object has property HasPropertyX and a child object of type PropertyXType which X property is defined), 
    /// the PropertyXType property is passed
    /// void SetUp( TextBox cbo, IPropertyInfo property, IPropertyInfo childProperty, Button btnCopy ) {
    ///
    /// TextBox to follow a property, copy button is provided externally, no child reference
    /// void SetUp( TextBox cbo, IPropertyInfo property, Button btnCopy ) {
    ///
    /// CheckBox and ComboBox to follow respecive properties, a copy button is usually near all two controls (ctrl will visible if chk is),
    /// and also if the object has a child object which is the container of the property (object has property HasPropertyX and a 
    /// child object of type PropertyXType which X property is defined), the PropertyXType property is passed
    /// void SetUp( CheckBox chk, IPropertyInfo chkProperty, ComboBox cbo, IPropertyInfo txtProperty, IPropertyInfo childProperty, bool createCopyButton = true ) {
    ///
    /// CheckBox and ComboBox to follow respecive properties, a copy button is usually near all two controls (ctrl will visible if chk is), no child reference
    /// void SetUp( CheckBox chk, IPropertyInfo chkProperty, ComboBox cbo, IPropertyInfo txtProperty, bool createCopyButton = true ) {
    /// 
    /// CheckBox and TextBox to follow respecive properties, a copy button is usually near all two controls (ctrl will visible if chk is), 
    /// and also if the object has a child object which is the container of the property (object has property HasPropertyX and a 
    /// child object of type PropertyXType which X property is defined), the PropertyXType property is passed
    /// void SetUp( CheckBox chk, IPropertyInfo chkProperty, TextBox txt, IPropertyInfo txtProperty, IPropertyInfo childProperty, bool createCopyButton = true ) {
    /// 
    /// CheckBox and TextBox to follow respecive properties, a copy button is usually near all two controls (ctrl will visible if chk is), no child reference
    /// void SetUp( CheckBox chk, IPropertyInfo chkProperty, TextBox txt, IPropertyInfo txtProperty, bool createCopyButton = true ) {
    ///
    /// Radiobutton to follow a property, and a 'copy' button is usually visible externally, and also if the object has a child 
    /// object which is the container of the property (object has property HasPropertyX and a 
    /// child object of type PropertyXType which X property is defined), the PropertyXType property is passed
    /// void SetUp( RadioButton ctl, IPropertyInfo property, IPropertyInfo childProperty, bool createCopyButton = true ) {
    ///
    /// Radiobutton to follow a property, a 'copy' button is usually visible externally, no child reference
    /// void SetUp( RadioButton ctl, IPropertyInfo property, bool createCopyButton = true ) {
    ///
    /// Radiobutton to follow a property, a 'copy' button is provided externally, and also if the object has a child 
    /// object which is the container of the property (object has property HasPropertyX and a 
    /// child object of type PropertyXType which X property is defined), the PropertyXType property is passed
    /// void SetUp( RadioButton ctl, IPropertyInfo property, IPropertyInfo childProperty, Button btnCopy ) {
    ///
    /// Radiobutton to follow a property, a 'copy' button is visible externally, no child reference
    /// void SetUp( RadioButton ctl, IPropertyInfo property, Button btnCopy ) {
    /// </summary>
    public partial class MultiEditHelper<T> where T : BusinessBaseMgd<T>
    {
        #region Properties
        public BindingSource BindList { get; protected set; }
        /// <summary>
        /// The item the binding source is on (the one whose values are copied).
        /// </summary>
        public T Current => BindList.Current as T;
        public DataGridView Grid { get; protected set; }
        public ErrorProvider ErrorProvider { get; protected set; }
        public ToolTip ToolTip { get; protected set; }
        public Dictionary<Object, IPropertyInfo> ControlProperties { get; protected set; }
        public Dictionary<IPropertyInfo, IPropertyInfo> ChildProperties { get; protected set; }
        public Dictionary<Button, Control> CopyButtonControls { get; protected set; }
        public Dictionary<Button, Control[]> CopyButtonPairs { get; protected set; }
        /// <summary>
        /// One shared timer means only one copy is pending at a time, and the latest edited control
        /// is the source.
        /// </summary>
        protected Timer m_timerCopyValue = new Timer();
        protected Object m_controlToCopyFrom = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Copy buttons start in whatever state they were created in. The enable rule is applied
        /// only when the grid selection or a control's Enabled changes. The helper subscribes to
        /// the grid and never unsubscribes, so the grid keeps the helper alive as long as the grid
        /// exists.
        /// </summary>
        public MultiEditHelper( BindingSource bindList, DataGridView grid, ErrorProvider errorProvider, ToolTip toolTip )
        {
            BindList = bindList;
            Grid = grid;
            ErrorProvider = errorProvider;
            ToolTip = toolTip;
            ControlProperties = new Dictionary<object, IPropertyInfo>();
            ChildProperties = new Dictionary<IPropertyInfo, IPropertyInfo>();
            CopyButtonControls = new Dictionary<Button, Control>();
            CopyButtonPairs = new Dictionary<Button, Control[]>();
            grid.SelectionChanged += OnGridSelectionChanged;
        }
        #endregion

        #region Event handling
        /// <summary>
        /// A copy button is enabled only when at least two rows are selected and its control is
        /// enabled. For a pair, either control being enabled is enough. Comparing before assigning
        /// avoids a redundant EnabledChanged on the button.
        /// </summary>
        private void OnGridSelectionChanged( Object sender, EventArgs e )
        {
            bool enabled = Grid.SelectedRows.Count > 1;
            foreach ( var kvp in CopyButtonControls ) {
                var btn = kvp.Key;
                var ctl = kvp.Value;
                var copyBtnEnabled = enabled && ctl.Enabled;

                if ( btn.Enabled != copyBtnEnabled )
                    btn.Enabled = copyBtnEnabled;
            }

            foreach ( var kvp in CopyButtonPairs ) {
                var btn = kvp.Key;
                var pair = kvp.Value;
                var copyBtnEnabled = enabled && ( pair[0].Enabled || pair[1].Enabled );

                if ( btn.Enabled != copyBtnEnabled )
                    btn.Enabled = copyBtnEnabled;
            }
        }
        #endregion

        #region Set up RadioButton
        // Radiobutton to follow a property, and a 'copy' button is usually visible near the radiobutton, no child reference
        public void SetUp( RadioButton ctl, IPropertyInfo property, bool createCopyButton = true )
        {
            SetUp( ctl, property, (IPropertyInfo)null, createCopyButton );
        }

        // Radiobutton to follow a property, and a 'copy' button is usually visible near the radiobutton, and also if the object has a child 
        // object which is the container of the property (object has property HasPropertyX and a 
        // child object of type PropertyXType which X property is defined), the PropertyXType property is passed
        public void SetUp( RadioButton ctl, IPropertyInfo property, IPropertyInfo childProperty, bool createCopyButton = true ) 
        {
            SetUpControl( ctl, property, childProperty, createCopyButton );
        }

        // Radiobutton to follow a property, a 'copy' button is provided externally, no child reference
        public void SetUp( RadioButton ctl, IPropertyInfo property, Button btnCopy )
        {
            SetUpControl( ctl, property, (IPropertyInfo)null, btnCopy );
        }

        // Radiobutton to follow a property, a 'copy' button is provided externally, and also if the object has a child 
        // object which is the container of the property (object has property HasPropertyX and a 
        // child object of type PropertyXType which X property is defined), the PropertyXType property is passed
        public void SetUp( RadioButton ctl, IPropertyInfo property, IPropertyInfo childProperty, Button btnCopy )
        {
            SetUpControl( ctl, property, childProperty, btnCopy );
        }
        #endregion Set up Radiobutton

        #region Set up Checkbox
        // Checkbox to follow a property, a 'copy' button is visible with the checkbox, no child
        public void SetUp( CheckBox chk, IPropertyInfo property, bool createCopyButton = true ) 
        {
            SetUp( chk, property, (IPropertyInfo)null, createCopyButton );
        }

        // Checkbox to follow a property, a 'copy' button is visible with the checkbox, and if the object has a child object 
        // which is the container of the property (object has property HasPropertyX and a child object of type PropertyXType 
        // which X property is defined), the PropertyXType property is passed
        public void SetUp( CheckBox chk, IPropertyInfo property, IPropertyInfo childProperty, bool createCopyButton = true )
        {
            SetUpControl( chk, property, childProperty, createCopyButton );
        }

        // Checkbox to follow a property, a 'copy' button is provided externally, no child
        public void SetUp( CheckBox chk, IPropertyInfo property, Button btnCopy )
        {
            SetUpControl( chk, property, (IPropertyInfo)null, btnCopy );
        }

        // Checkbox to follow a property, a 'copy' button is provided externally, and if the object has a child object 
        // which is the container of the property (object has property HasPropertyX and a child object of type PropertyXType 
        // which X property is defined), the PropertyXType property is passed
        public void SetUp( CheckBox chk, IPropertyInfo property, IPropertyInfo childProperty, Button btnCopy )
        {
            SetUpControl( chk, property, childProperty, btnCopy );
        }
        #endregion Set up Checkbox

        #region Set up ComboBox
        // ComboBox to follow a property, and copy button is usually visible near the combobox, no child reference
        public void SetUp( ComboBox cbo, IPropertyInfo property, bool createCopyButton = true )
        {
            SetUp( cbo, property, (IPropertyInfo)null, createCopyButton );
        }

        // ComboBox to follow a property, a copy button is usually visible near the combobox, and also if the object has a child object which is the
        // container of the property (object has property HasPropertyX and a child object of type PropertyXType which X property is defined), 
        // the PropertyXType property is passed
        public void SetUp( ComboBox cbo, IPropertyInfo property, IPropertyInfo childProperty, bool createCopyButton = true )
        {
            SetUpControl( cbo, property, childProperty, createCopyButton );
        }
        
        // ComboBox to follow a property, copy button is provided externally, no child
        public void SetUp( ComboBox cbo, IPropertyInfo property, Button btnCopy )
        {
            SetUpControl( cbo, property, (IPropertyInfo)null, btnCopy );
        }

        // ComboBox to follow a property, copy button is provided externally, and also if the object has a child object which is the
        // container of the property (object has property HasPropertyX and a child object of type PropertyXType which X property is defined), 
        // the PropertyXType property is passed
        public void SetUp( ComboBox cbo, IPropertyInfo property, IPropertyInfo childProperty, Button btnCopy )
        {
            SetUpControl( cbo, property, childProperty, btnCopy );
        }

        private void OnComboBoxKeyUp( object sender, KeyEventArgs e )
        {
            StartCopyValueTimer( sender );
        }

        /// <summary>
        /// With an editable DropDown, the selected item's value is moved into the text first, so
        /// the copy reads the chosen item and not text typed before it.
        /// </summary>
        private void OnComboBoxSelectionChangedCommitted( object sender, EventArgs e )
        {
            var comboBox = sender as ComboBox;
            if ( comboBox == null ) return;

            if ( comboBox.DropDownStyle == ComboBoxStyle.DropDown )
                comboBox.CopyStringValueToText();

            StartCopyValueTimer( sender );
        }
        #endregion Set up ComboBox

        #region Set up TextBox
        // TextBox to follow a property, and copy button is usually visible near the Textbox, no child
        public void SetUp( TextBox txt, IPropertyInfo property, bool createCopyButton = true )
        {
            SetUp( txt, property, (IPropertyInfo)null, createCopyButton );
        }

        // TextBox to follow a property, and copy button is usually visible near the Textbox, and also if the object has a child object which is the
        // container of the property (object has property HasPropertyX and a child object of type PropertyXType which X property is defined), 
        // the PropertyXType property is passed
        public void SetUp( TextBox txt, IPropertyInfo property, IPropertyInfo childProperty, bool createCopyButton = true )
        {
            SetUpControl( txt, property, childProperty, createCopyButton );
        }

        // TextBox to follow a property, copy button is provided externally, no child reference
        public void SetUp( TextBox txt, IPropertyInfo property, Button btnCopy )
        {
            SetUpControl( txt, property, (IPropertyInfo)null, btnCopy );
        }

        // TextBox to follow a property, copy button is provided externally, and also if the object has a child object which is the
        // container of the property (object has property HasPropertyX and a child object of type PropertyXType which X property is defined), 
        // the PropertyXType property is passed
        public void SetUp( TextBox cbo, IPropertyInfo property, IPropertyInfo childProperty, Button btnCopy )
        {
            SetUpControl( cbo, property, childProperty, btnCopy );
        }

        private void OnTextBoxKeyUp( object sender, KeyEventArgs e )
        {
            StartCopyValueTimer( sender );
        }
        #endregion Set up TextBox

        #region Set up CheckBox and ComboBox
        // CheckBox and ComboBox to follow respecive properties, a copy button is usually near all two controls (ctrl will visible if chk is), 
        // no child reference
        public void SetUp( CheckBox chk, IPropertyInfo chkProperty, ComboBox cbo, IPropertyInfo txtProperty, bool createCopyButton = true )
        {
            SetUpControlPair( chk, chkProperty, cbo, txtProperty, (IPropertyInfo)null, createCopyButton );
        }

        // CheckBox and ComboBox to follow respecive properties, a copy button is usually near all two controls (ctrl will visible if chk is), 
        // and also if the object has a child object which is the container of the property (object has property HasPropertyX and a 
        // child object of type PropertyXType which X property is defined), the PropertyXType property is passed
        public void SetUp( CheckBox chk, IPropertyInfo chkProperty, ComboBox cbo, IPropertyInfo txtProperty, IPropertyInfo childProperty,
            bool createCopyButton = true )
        {
            SetUpControlPair( chk, chkProperty, cbo, txtProperty, childProperty, createCopyButton );
        }
        #endregion Set up CheckBox and ComboBox

        #region Set up CheckBox and TextBox
        // CheckBox and TextBox to follow respecive properties, a copy button is usually near all two controls (ctrl will visible if chk is), 
        // no child reference
        public void SetUp( CheckBox chk, IPropertyInfo chkProperty, TextBox txt, IPropertyInfo txtProperty, bool createCopyButton = true )
        {
            SetUpControlPair( chk, chkProperty, txt, txtProperty, (IPropertyInfo)null, createCopyButton );
        }

        // CheckBox and TextBox to follow respecive properties, a copy button is usually near all two controls (ctrl will visible if chk is), 
        // and also if the object has a child object which is the container of the property (object has property HasPropertyX and a 
        // child object of type PropertyXType which X property is defined), the PropertyXType property is passed
        public void SetUp( CheckBox chk, IPropertyInfo chkProperty, TextBox txt, IPropertyInfo txtProperty, IPropertyInfo childProperty,
            bool createCopyButton = true )
        {
            SetUpControlPair( chk, chkProperty, txt, txtProperty, childProperty, createCopyButton );
        }

        // Generic SetUp for check and (textbox or cbo)
        protected void SetUpControlPair( CheckBox chk, IPropertyInfo chkProperty, Control ctl, IPropertyInfo ctlProperty, IPropertyInfo childProperty,
            bool createCopyButton = true )
        {
            Button btnCopy = null;

            if ( createCopyButton )
                btnCopy = CreateCopyButton( ctl, ctlProperty );

            SetUpControlPair( chk, chkProperty, ctl, ctlProperty, childProperty, btnCopy );
        }

        protected void SetUpControlPair( CheckBox chk, IPropertyInfo chkProperty, Control ctl, IPropertyInfo ctlProperty, IPropertyInfo childProperty,
            Button btnCopy )
        {
            // The checkbox handler is removed before it is added so a checkbox set up again copies
            // once per click. The partner control's handlers below have no such guard, so setting
            // up the same pair twice runs its copy twice.
            chk.Click -= OnValueChanged;
            chk.Click += OnValueChanged;

            if ( ctl is ComboBox ) {
                var comboBox = ctl as ComboBox;

                // Only an editable combo gets the KeyUp hook. In DropDownList style a key press
                // already commits a selection, and that raises SelectionChangeCommitted.
                if ( comboBox.DropDownStyle == ComboBoxStyle.DropDown )
                    comboBox.KeyUp += OnComboBoxKeyUp;

                comboBox.SelectionChangeCommitted += OnComboBoxSelectionChangedCommitted;
            }

            if ( ctl is CheckBox )
                ( (CheckBox)ctl ).Click += OnValueChanged;

            if ( ctl is RadioButton )
                ( (RadioButton)ctl ).Click += OnValueChanged;

            if ( ctl is TextBox )
                ( (TextBox)ctl ).KeyUp += OnTextBoxKeyUp;

            // Both controls map to their own properties, so the timer copy after a single edit
            // moves only the property of the control that was edited.
            ControlProperties[chk] = chkProperty;
            ControlProperties[ctl] = ctlProperty;

            // The same child property holds both the checkbox and partner properties, so both copy
            // through that one child object.
            if ( childProperty != null ) {
                ChildProperties[chkProperty] = childProperty;
                ChildProperties[ctlProperty] = childProperty;
            }

            SetUpCopyPair( chk, ctl, ctlProperty, btnCopy );
        }

        protected void OnValueChanged( Object sender, EventArgs e )
        {
            StartCopyValueTimer( sender );
        }

        /// <summary>
        /// With createCopyButton false the control still copies on every edit, with no button to
        /// copy on demand.
        /// </summary>
        protected void SetUpControl( Control ctl, IPropertyInfo property, IPropertyInfo childProperty, bool createCopyButton = true )
        {
            Button btnCopy = null;

            if ( createCopyButton )
                btnCopy = CreateCopyButton( ctl, property );

            SetUpControl( ctl, property, childProperty, btnCopy );
        }

        /// <summary>
        /// Only ComboBox, CheckBox, RadioButton and TextBox get an edit event. Any other control is
        /// mapped, and can be copied with a button, but an edit on it starts no copy.
        /// </summary>
        protected void SetUpControl( Control ctl, IPropertyInfo property, IPropertyInfo childProperty, Button btnCopy )
        {
            if ( ctl is ComboBox ) {
                var comboBox = ctl as ComboBox;

                if ( comboBox.DropDownStyle == ComboBoxStyle.DropDown )
                    comboBox.KeyUp += OnComboBoxKeyUp;

                comboBox.SelectionChangeCommitted += OnComboBoxSelectionChangedCommitted;
            }

            // Click is used rather than CheckedChanged so a value set from code or by binding
            // starts no copy, only a user action.
            if ( ctl is CheckBox )
                ( (CheckBox)ctl ).Click += OnValueChanged;

            if ( ctl is RadioButton )
                ( (RadioButton)ctl ).Click += OnValueChanged;

            if ( ctl is TextBox )
                ( (TextBox)ctl ).KeyUp += OnTextBoxKeyUp;

            ControlProperties[ctl] = property;

            if ( childProperty != null )
                ChildProperties[property] = childProperty;

            SetUpCopy( ctl, property, btnCopy );
        }

        /// <summary>
        /// The button goes at the control's right edge with the same top, in the control's parent.
        /// The control must already have a parent, or Add fails on null. The name comes from the
        /// property name, so two buttons for the same property in one container get the same name.
        /// </summary>
        private BtnLightweight CreateCopyButton( Control ctl, IPropertyInfo property )
        {
            var btn = new BtnLightweight() {
                AutoSize = false,
                Image = Dravidor.Windows.Properties.Resources.Copy16,
                Location = new Point( ctl.Location.X + ctl.Width, ctl.Location.Y ),
                Name = "btn" + property.Name,
                Size = new Size( 23, 23 )
            };

            ctl.Parent.Controls.Add( btn );

            return btn;
        }

        /// <summary>
        /// This runs the same rule as the selection handler, but only for the buttons tied to the
        /// control that changed. A control appears under one button in each map, so the first match
        /// returns. A control set up with no copy button has no entry, and the handler does
        /// nothing.
        /// </summary>
        private void OnControlEnabledChanged( Object sender, EventArgs e )
        {
            var ctl = sender as Control;
            if ( ctl == null ) return;

            bool enabled = Grid.SelectedRows.Count > 1;

            foreach ( var kvp in CopyButtonControls ) {
                if ( kvp.Value != ctl ) continue;

                var btn = kvp.Key;
                var copyBtnEnabled = enabled && ctl.Enabled;

                if ( btn.Enabled != copyBtnEnabled )
                    btn.Enabled = copyBtnEnabled;

                return;
            }

            foreach ( var kvp in CopyButtonPairs ) {
                var pair = kvp.Value;
                // Contains on the array uses reference equality, which matches the checkbox or the
                // partner control.
                if ( !pair.Contains( ctl ) ) continue;

                var btn = kvp.Key;
                var copyBtnEnabled = enabled && ( pair[0].Enabled || pair[1].Enabled );

                if ( btn.Enabled != copyBtnEnabled )
                    btn.Enabled = copyBtnEnabled;

                return;
            }
        }

        #region Copy functions
        /// <summary>
        /// With no button, the control still copies on edit through the timer but gets no copy
        /// button. Removing the handler before adding it keeps the click from being wired twice
        /// when a button is shared or set up again. The button is left out of tab order so keyboard
        /// navigation moves between edit controls only.
        /// </summary>
        private void SetUpCopy( Control ctl, IPropertyInfo property, Button btnCopy )
        {
            if ( btnCopy == null ) return;

            var tip = string.Format( StringsWin.Copy0ToSelectedItems, property.FriendlyName );

            ToolTip.SetToolTip( btnCopy, tip );
            btnCopy.TabStop = false;

            btnCopy.Click -= Copy;
            btnCopy.Click += Copy;

            ctl.EnabledChanged += OnControlEnabledChanged;
            CopyButtonControls[btnCopy] = ctl;

            // The error icon is pushed right by the button width so it does not cover the button,
            // which sits at the control's right edge. A padding that is already set is kept, so a
            // shared external button does not add its width twice.
            if ( ErrorProvider != null ) {
                var padding = ErrorProvider.GetIconPadding( ctl );

                if ( padding == 0 )
                    ErrorProvider.SetIconPadding( ctl, btnCopy.Width );
            }
        }

        /// <summary>
        /// A click copies at once with no delay, and it replaces any control waiting on the timer
        /// as the source.
        /// </summary>
        private void Copy( object sender, EventArgs e )
        {
            var btn = sender as Button;
            if ( btn == null ) return;

            Control ctl;
            if ( !CopyButtonControls.TryGetValue( btn, out ctl ) ) return;

            CopyValueToSelectedItemsNow( ctl );
        }

        // Copy both controls
        private void SetUpCopyPair( CheckBox chk, Control ctl, IPropertyInfo ctlProperty, Button btnCopy )
        {
            if ( btnCopy == null ) return;

            var tip = string.Format( StringsWin.Copy0ToSelectedItems, ctlProperty.FriendlyName );

            ToolTip.SetToolTip( btnCopy, tip );
            btnCopy.TabStop = false;

            btnCopy.Click += CopyPair;

            chk.EnabledChanged += OnControlEnabledChanged;
            ctl.EnabledChanged += OnControlEnabledChanged;
            // Both controls are stored so one click copies the checkbox first and then its
            // partner. The order matters when the partner's value depends on the checkbox.
            CopyButtonPairs[btnCopy] = new Control[] { chk, ctl };

            if ( ErrorProvider != null ) {
                var padding = ErrorProvider.GetIconPadding( ctl );

                if ( padding == 0 )
                    ErrorProvider.SetIconPadding( ctl, btnCopy.Width );
            }
        }

        /// <summary>
        /// Each control in the pair runs as a full copy pass with its own rebind and reselection,
        /// so the pair costs two passes over the selected rows.
        /// </summary>
        private void CopyPair( object sender, EventArgs e )
        {
            var btn = sender as Button;
            if ( btn == null ) return;

            Control[] ctls;
            if ( !CopyButtonPairs.TryGetValue( btn, out ctls ) ) return;

            // The copy runs even with one row selected. DoActionToSelectedItems then finds only
            // the current record and changes nothing.
            foreach ( var ctl in ctls )
                CopyValueToSelectedItemsNow( ctl );
        }
        #endregion Copy functions

        /// <summary>
        /// Every edit event lands here, so typing restarts the timer and only the last control
        /// touched is copied, about 475 ms after the last keystroke or click. The pending control
        /// is cleared before the row-count check, so a copy queued while several rows were selected
        /// is dropped if the selection falls to one row before the next edit.
        /// </summary>
        protected void StartCopyValueTimer( object controlToCopyFrom )
        {
            m_controlToCopyFrom = null;
            m_timerCopyValue.Stop();

            if ( Grid.SelectedRows.Count < 2 )
                return;

            m_controlToCopyFrom = controlToCopyFrom;
            m_timerCopyValue.Tick -= OnDelayedCopyValueToSelectedItems;
            m_timerCopyValue.Tick += OnDelayedCopyValueToSelectedItems;
            // The interval is set on every start, so a 475 ms pause after the last change triggers
            // the copy. A shorter value would copy partial text on each keystroke, and each copy
            // rebinds the whole list.
            m_timerCopyValue.Interval = 475;
            m_timerCopyValue.Start();
        }

        private void OnDelayedCopyValueToSelectedItems( object sender, EventArgs e )
        {
            // The timer is stopped first so each pause fires one copy, not a repeat every 475 ms.
            m_timerCopyValue.Stop();
            CopyValueToSelectedItemsNow();
        }

        private void CopyValueToSelectedItemsNow( object controlToCopyFrom )
        {
            m_controlToCopyFrom = controlToCopyFrom;
            CopyValueToSelectedItemsNow();
        }

        private void CopyValueToSelectedItemsNow()
        {
            DoActionToSelectedItems( ActionType.CopyValue );
        }

        /// <summary>
        /// CopyValue copies a control's property. The folder actions edit each row's Category
        /// string.
        /// </summary>
        private enum ActionType
        {
            CopyValue,
            CategoryFolderInsert,
            CategoryFolderDelete,
            CategoryFolderRename
        }

        /// <summary>
        /// Every selected row except the current record gets the action, and the current record is
        /// always the source. Nothing happens while no source control has been recorded, and that
        /// check also covers the folder actions. List-change events are held back during the loop
        /// so the grid does not redraw or move its selection for each row.
        /// </summary>
        private void DoActionToSelectedItems( ActionType action, int folderIndex = -1, string folderName = null )
        {
            if ( m_controlToCopyFrom == null )
                return;

            // GetSelectedItems returns an empty array rather than null, so an empty selection only
            // runs the finally block.
            var selItems = GetSelectedItems();
            if ( selItems == null ) return;
            var mem = Current;

            try {
                BindList.RaiseListChangedEvents = false;

                foreach ( var item in selItems ) {
                    // Rows are matched to the current record by reference. Skipping it keeps the
                    // source from being copied onto itself, or from getting a folder change twice.
                    if ( item == mem )
                        continue;

                    switch ( action ) {
                        case ActionType.CopyValue:
                            CopyValue( mem, item );
                            break;
                        case ActionType.CategoryFolderInsert:
                        case ActionType.CategoryFolderDelete:
                        case ActionType.CategoryFolderRename:
                            DoCategoryAction( action, folderIndex, folderName, item );
                            break;
                    }
                }
            }
            finally {
                BindList.RaiseListChangedEvents = true;
                BindList.ResetBindings( false );
                Grid.SetRowsSelected( selItems, true );
            }
        }

        /// <summary>
        /// The source control decides which property is copied. If the control was never set up it
        /// has no entry, and nothing is copied. A property registered with a child property is
        /// copied through that child object, otherwise directly on the record.
        /// </summary>
        protected virtual void CopyValue( T copyFrom, T copyTo )
        {
            if ( m_controlToCopyFrom == null )
                return;

            IPropertyInfo property;

            if ( !ControlProperties.TryGetValue( m_controlToCopyFrom, out property ) )
                return;

            // A child mapping is keyed by property, not by control. Two controls bound to the same
            // property share one child mapping, and the last setup wins.
            if ( ChildProperties.ContainsKey( property ) )
                copyTo.CopyChild( ChildProperties[property], copyFrom, property );
            else
                copyTo.CopyFrom( copyFrom, property );
        }

        /// <summary>
        /// Rows that do not implement IHasCategoryEdit are skipped with no error. Each folder edit
        /// returns a new Category value that replaces the old one.
        /// </summary>
        private void DoCategoryAction( ActionType action, int folderIndex, string folderName, T item )
        {
            var hasCategory = item as IHasCategoryEdit;
            if ( hasCategory == null ) return;

            switch ( action ) {
                case ActionType.CategoryFolderInsert:
                    hasCategory.Category = CtlVirtualFolderEdit.InsertFolder(
                        hasCategory.Category, folderIndex, folderName );
                    break;
                case ActionType.CategoryFolderDelete:
                    hasCategory.Category = CtlVirtualFolderEdit.DeleteFolder(
                        hasCategory.Category, folderIndex, folderName );
                    break;
                case ActionType.CategoryFolderRename:
                    hasCategory.Category = CtlVirtualFolderEdit.RenameFolder(
                        hasCategory.Category, folderIndex, folderName );
                    break;
            }
        }

        /// <summary>
        /// This returns an empty array when the grid is disposed or reading the selection throws.
        /// Callers never get null from it.
        /// </summary>
        public T[] GetSelectedItems()
        {
            T[] list;

            if ( !Grid.IsDisposed ) {
                // Sometimes items are already disposed; the try catch prevents the crash
                try {
                    list = Grid.GetSelectedDataBoundItems<T>( true );
                }
                catch {
                    list = new T[0];
                }
            }
            else {
                list = new T[0];
            }

            return list;
        }
        #endregion
    }
}
