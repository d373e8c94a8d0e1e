/*
 * Wraps one existing drawing's read-only details with an editable new number and a drawing-name
 * format, so the file name a renumbered drawing would get can be previewed and validated before it
 * is applied. GetDrawingToReNumber runs Child_Fetch through the data portal, which stores the
 * source DrawingInfo, seeds the new number from the current one and loads a format built from the
 * given default. NewDwgFileName is computed on every read from the format, the new number and the
 * current revision code. Change notifications from NewNumber and from the format child keep bound
 * views and rules in step with that derived name.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Dravidor.Business;
using Dravidor.Business.Csla;
using StringsScb = Dravidor.Cooperative.Business.StringsScb;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    #region DrawingToReNumber
    [Serializable]
    public class DrawingToReNumber : SelectableBusinessBase<DrawingToReNumber>
    {
        public static readonly PropertyInfo<String> NewNumberProperty = RP<String>(p => p.NewNumber, StringsCtb.NewNumber);
        [Required, StringLength(50)]
        public String NewNumber
        {
            get { return GetProperty(NewNumberProperty, m_newNumber); }
            set
            {
                // Assigning the same value again raises no change notification and re-runs no
                // rules.
                if (m_newNumber != value)
                {
                    SetProperty(NewNumberProperty, ref m_newNumber, value);
                    // The file name is announced as changed only when the format contains the
                    // drawing-number token, since only then does the number affect it; with a
                    // format lacking "<DrawingNo>", editing the number leaves the previewed name
                    // unchanged.
                    if (DrawingNameFormat.Value.Contains("<DrawingNo>"))
                        OnPropertyChanged(NewDwgFileNameProperty.Name);
                }
            }
        }

        public static readonly PropertyInfo<DrawingNameFormat> DrawingNameFormatProperty = RegisterProperty<DrawingNameFormat>(c => c.DrawingNameFormat, StringsCtb.DrawingNameFormat, RelationshipTypes.LazyLoad);
        public DrawingNameFormat DrawingNameFormat
        {
            get
            {
                // If neither Child_Fetch nor an earlier read has loaded the field, a new format is
                // created and loaded on first access, so later reads of Value go through the same
                // child.
                if (!FieldManager.FieldExists(DrawingNameFormatProperty))
                    LoadProperty(DrawingNameFormatProperty, DrawingNameFormat.NewDrawingNameFormat());
                return GetProperty(DrawingNameFormatProperty);
            }
        }

        public static readonly PropertyInfo<String> DrawingNameFormatDisplayProperty = RP<String>(p => p.DrawingNameFormatDisplay, StringsCtb.DrawingNameFormat);
        public String DrawingNameFormatDisplay
        {
            // Setting this writes into the format child, which reaches OnChildChanged and
            // refreshes the display and file-name notifications there.
            get { return DrawingNameFormat.Value; }
            set { DrawingNameFormat.Value = value; }
        }

        public static readonly PropertyInfo<String> NewDwgFileNameProperty = RP<String>(p => p.NewDwgFileName, StringsCtb.NewDwgFileName);
        public String NewDwgFileName
        {
            get
            {
                // Nothing is cached: the name is rebuilt each time from format, new number and
                // current revision code, then turned into a DWG file name using the parent
                // drawing's model, model file and folder.
                String drawingNameFormat = DrawingNameFormat.Value;
                String drawingName = Drawing.GetName(m_drawingInfo.ProjectId, drawingNameFormat, m_newNumber, CurrentRevisionCode.ToString());
                return Drawing.GetDwgFileName(m_drawingInfo.ModelId, m_drawingInfo.ModelFileName, m_drawingInfo.FolderPath, drawingName);
            }
        }

        /// <summary>
        /// Right after Child_Fetch this is false, because the new number is seeded from the same
        /// Number value it is compared with.
        /// </summary>
        public Boolean IsNumberChanged { get { return m_newNumber != Number.Value; } }

        protected override void OnChildChanged(ChildChangedEventArgs e)
        {
            base.OnChildChanged(e);
            // Edits inside the format child do not pass through a setter here, so rules on the
            // format property are re-checked explicitly before both derived strings are announced.
            BusinessRules.CheckRules(DrawingNameFormatProperty);
            OnPropertyChanged(DrawingNameFormatDisplayProperty.Name);
            OnPropertyChanged(NewDwgFileNameProperty.Name);
        }

        #region Parent Drawing Properties
        /// <summary>
        /// Set only in Child_Fetch; Id, GetIdValue, ToString and every parent-drawing property
        /// below read it, so none of them can be used before the fetch.
        /// </summary>
        DrawingInfo m_drawingInfo;

        public static readonly PropertyInfo<String> CategoryProperty = RP<String>(p => p.Category, StringsBiz.Category);
        public Guid Id { get { return m_drawingInfo.Id; } }
        public String Category { get { return m_drawingInfo.Category; } }
        public static readonly PropertyInfo<MultiValueSortItem> CategorySortProperty = RP(p => p.CategorySort, StringsBiz.Category);
        public MultiValueSortItem CategorySort { get { return m_drawingInfo.CategorySort; } }
        public static readonly PropertyInfo<String> CategoryOrNoneProperty = RP<String>(p => p.CategoryOrNone, StringsBiz.Category);
        public String CategoryOrNone { get { return m_drawingInfo.CategoryOrNone; } }
        public static readonly PropertyInfo<String> NumberProperty = RP<String>(p => p.Number, StringsCtb.CurrentNumber);
        public SortValueItem Number { get { return m_drawingInfo.Number; } }
        public static readonly PropertyInfo<String> CurrentRevisionCodeProperty = RP<String>(p => p.CurrentRevisionCode, StringsCtb.RevisionCode);
        public MultiValueSortItem CurrentRevisionCode { get { return m_drawingInfo.CurrentRevisionCode; } }
        public static readonly PropertyInfo<SortValueItem> AlternativeNumberProperty = RP(p => p.AlternativeNumber, StringsCtb.AlternativeNumber);
        public SortValueItem AlternativeNumber { get { return m_drawingInfo.AlternativeNumber; } }
        public static readonly PropertyInfo<String> RevisionAlternativeCodeProperty = RP<String>(p => p.RevisionAlternativeCode, StringsCtb.AlternativeRevisionCode);
        public MultiValueSortItem RevisionAlternativeCode { get { return m_drawingInfo.RevisionAlternativeCode; } }
        public String NameFormat { get { return m_drawingInfo.NameFormat; } }
        public String CurrentName { get { return m_drawingInfo.CurrentName; } }
        public static readonly PropertyInfo<String> DwgFileNameProperty = RP<String>(p => p.DwgFileName, StringsCtb.CurrentFileName);
        public String DwgFileName { get { return m_drawingInfo.DwgFileName; } }
        public static readonly PropertyInfo<String> Title1Property = RP<String>(p => p.Title1, StringsCtb.Title1);
        public String Title1 { get { return m_drawingInfo.Title1; } }
        public static readonly PropertyInfo<String> Title2Property = RP<String>(p => p.Title2, StringsCtb.Title2);
        public String Title2 { get { return m_drawingInfo.Title2; } }
        public static readonly PropertyInfo<String> Title3Property = RP<String>(p => p.Title3, StringsCtb.Title3);
        public String Title3 { get { return m_drawingInfo.Title3; } }
        public static readonly PropertyInfo<String> Title4Property = RP<String>(p => p.Title4, StringsCtb.Title4);
        public String Title4 { get { return m_drawingInfo.Title4; } }
        public static readonly PropertyInfo<String> DrawingTypeNameProperty = RP<String>(p => p.DrawingTypeName, StringsCtb.DrawingType);
        public String DrawingTypeName { get { return m_drawingInfo.DrawingTypeName; } }
        public String Folder { get { return m_drawingInfo.FolderPath; } }
        public static readonly PropertyInfo<String> BorderPathProperty = RP<String>(p => p.BorderPath, StringsCtb.BorderPath);
        public String BorderPath { get { return m_drawingInfo.BorderPath; } }
        #endregion
        /// <summary>
        /// The framework's identity value for this object is the parent drawing's Id.
        /// </summary>
        protected override object GetIdValue()
        {
            return m_drawingInfo.Id;
        }

        #region String representation
        public override string ToString()
        {
            return ((object)m_drawingInfo).ToString();
        }
        #endregion
        #region AddBusinessRules
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // When NewNumber changes, the rules on NewDwgFileName run again, so file-name
            // validation follows each number edit.
            BusinessRules.AddRule(new Dependency(NewNumberProperty, NewDwgFileNameProperty));
            BusinessRules.AddRule(new ValidateNewDwgFileNameRule() { PrimaryProperty = NewDwgFileNameProperty });
            BusinessRules.AddRule(new UniqueValueRule<String>(NewNumberProperty));
        }
        /// <summary>
        /// Rule that validates the previewed file name; it has no stored value of its own and reads
        /// the derived property from the target.
        /// </summary>
        class ValidateNewDwgFileNameRule : BusinessRule
        {
            protected override void Execute(IRuleContext context)
            {
                DrawingToReNumber drawingMenu = (DrawingToReNumber)context.Target;
                // The current DwgFileName is passed along with the new name; a null result means
                // the name passed, and any other string becomes the error message on
                // NewDwgFileName.
                String result = Drawing.ValidateDwgFileName(drawingMenu.NewDwgFileName, false, drawingMenu.DwgFileName);
                if (result != null)
                    context.AddErrorResult(result);
            }
        }
        #endregion

        #region Factory
        /// <summary>
        /// Builds the object as a child, with its state coming entirely from the supplied
        /// DrawingInfo and default format string.
        /// </summary>
        public static DrawingToReNumber GetDrawingToReNumber(DrawingInfo drawingInfo, String defaultFileNameFormat)
        {
            return DataPortal.FetchChild<DrawingToReNumber>(drawingInfo, defaultFileNameFormat);
        }
        /// <summary>
        /// RunLocal keeps the fetch in the calling process; it only copies the supplied values and
        /// performs no data access.
        /// </summary>
        [RunLocal]
        void Child_Fetch(DrawingInfo drawingInfo, String defaultFileNameFormat)
        {
            m_drawingInfo = drawingInfo;
            // Writing the field directly raises no notification and runs no rules, so the object
            // starts with the current number and IsNumberChanged false.
            m_newNumber = drawingInfo.Number.Value;
            // LoadProperty sets the format without running rules or marking the object changed, so
            // a freshly fetched object starts unedited.
            LoadProperty(DrawingNameFormatProperty, DrawingNameFormat.GetDrawingNameFormat(defaultFileNameFormat));
        }
        #endregion
        #region Validation
        /// <summary>
        /// Starts empty rather than null, so comparisons in the NewNumber setter made before a
        /// fetch work on a string.
        /// </summary>
        String m_newNumber = String.Empty;
        #endregion
        #region Singular, Plural
        protected override String FriendlyNameSingular { get { return StringsScb.Drawing; } }
        protected override String FriendlyNamePlural { get { return StringsScb.Drawings; } }
        string m_oldDrawingNameFormat = string.Empty;
        #endregion
    }
    #endregion
}
