/*
 * Keeps one border record as a CSLA editable business object. It holds a long run of string fields
 * in private backing fields, a child list of extended data properties and a lazily created child
 * list of issue lines. The static factories reach the data-access methods through the DataPortal.
 * Fetch copies every column straight into the backing fields, while insert and update go the other
 * way through SetData, which trims each field, and then hand the loaded children to
 * UpdateChildren. The LastChanged value read at fetch or taken after a save is carried between
 * calls and copied back into the entity on update. Static helpers build template drawing paths
 * under the install path and look up a border's Id by name through a small server-side command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Data.Ef;
using Csla;
using Csla.Rules.CommonRules;
using Csla.Core;
using System.IO;
namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Built as a <see cref="Border"/> state tracking class wrapping Border table data through Entity Framework components dependent on Poco classes.
    /// </summary>
    [Serializable]
    public class Border: CtBusinessBase<Border>, IHasId
    {
        #region Properties

        /// <summary>
        /// Set in DataPortal_Create with Guid.NewGuid or copied from the row in DataPortal_Fetch.
        /// Id has no setter, so nothing else changes it. SetData writes it to the entity as is, and
        /// DataPortal_DeleteSelf uses it as the key.
        /// </summary>
        private Guid m_id;
        /// <summary>
        /// Has no registered property, so CSLA does not track it. It is filled from the row on
        /// fetch and refreshed from the entity after each SaveChanges in insert and update. It is
        /// copied back into the entity before an update is attached.
        /// </summary>
        private DateTime m_lastChanged;

        /// <summary>
        /// Each PropertyInfo below pairs a property lambda with a display label from the
        /// StringsBiz, StringsCtb or StringsScb classes. The accessors pass these to GetProperty
        /// and SetProperty so CSLA can raise change notification and run rules for that property.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RP<Guid>(p => p.Id, StringsBiz.Id);
        public static readonly PropertyInfo<string> NameProperty = RP<string>(p => p.Name, StringsBiz.Name);
        public static readonly PropertyInfo<string> LastFilePathProperty = RP<string>(p => p.LastFilePath, StringsCtb.LastFilePath);
        /// <summary>
        /// The label is built once at type initialisation: the Border text, a space, then the paper
        /// size text lower-cased with the culture current at that moment.
        /// </summary>
        public static readonly PropertyInfo<string> BorderPaperSizeProperty = RP<string>(p => p.BorderPaperSize, StringsCtb.Border + " " + StringsCtb.PaperSize.ToLower());
        public static readonly PropertyInfo<string> PaperSizeProperty = RP<string>(p => p.PaperSize, StringsCtb.PaperSize);
        public static readonly PropertyInfo<string> ProjectNumberProperty = RP<string>(p => p.ProjectNumber, StringsCtb.ProjectNumber);
        public static readonly PropertyInfo<string> ProjectAlternativeNumberProperty = RP<string>(p => p.ProjectAlternativeNumber, StringsCtb.ProjectAlternativeNumber);
        public static readonly PropertyInfo<string> ProjectNameProperty = RP<string>(p => p.ProjectName, StringsCtb.ProjectName);
        public static readonly PropertyInfo<string> ProjectInternalNameProperty = RP<string>(p => p.ProjectInternalName, StringsCtb.ProjectInternalName);
        /// <summary>
        /// The job labels for JobNumber, JobName, JobInternalName and JobNumberDashName come from
        /// StringsScb, while JobAlternativeNumber and the project labels come from StringsCtb.
        /// </summary>
        public static readonly PropertyInfo<string> JobNumberProperty = RP<string>(p => p.JobNumber, StringsScb.JobNumber);
        public static readonly PropertyInfo<string> JobAlternativeNumberProperty = RP<string>(p => p.JobAlternativeNumber, StringsCtb.JobAlternativeNumber);
        public static readonly PropertyInfo<string> JobNameProperty = RP<string>(p => p.JobName, StringsScb.JobName);
        public static readonly PropertyInfo<string> JobInternalNameProperty = RP<string>(p => p.JobInternalName, StringsScb.JobInternalName);
        public static readonly PropertyInfo<string> JobNumberDashNameProperty = RP<string>(p => p.JobNumberDashName, StringsScb.JobNumberDashName);
        public static readonly PropertyInfo<string> DrawingCategoryProperty = RP<string>(p => p.DrawingCategory, StringsCtb.DrawingCategory);
        public static readonly PropertyInfo<string> DrawingNumberProperty = RP<string>(p => p.DrawingNumber, StringsCtb.DrawingNumber);
        public static readonly PropertyInfo<string> DrawingAlternativeNumberProperty = RP<string>(p => p.DrawingAlternativeNumber, StringsCtb.DrawingAlternativeNumber);
        public static readonly PropertyInfo<string> Title1Property = RP<string>(p => p.Title1, StringsCtb.Title1);
        public static readonly PropertyInfo<string> Title2Property = RP<string>(p => p.Title2, StringsCtb.Title2);
        public static readonly PropertyInfo<string> Title3Property = RP<string>(p => p.Title3, StringsCtb.Title3);
        public static readonly PropertyInfo<string> Title4Property = RP<string>(p => p.Title4, StringsCtb.Title4);
        public static readonly PropertyInfo<string> SheetNumberProperty = RP<string>(p => p.SheetNumber, StringsCtb.SheetNumber);
        public static readonly PropertyInfo<string> SheetTotalProperty = RP<string>(p => p.SheetTotal, StringsCtb.SheetTotal);
        public static readonly PropertyInfo<string> SheetNSlashMProperty = RP<string>(p => p.SheetNSlashM, StringsCtb.SheetNSlashM);
        public static readonly PropertyInfo<string> DrawingTypeProperty = RP<string>(p => p.DrawingType, StringsCtb.DrawingType);
        public static readonly PropertyInfo<string> ScaleFactorProperty = RP<string>(p => p.ScaleFactor, StringsCtb.ScaleFactor);
        public static readonly PropertyInfo<string> DrawingNotesProperty = RP<string>(p => p.DrawingNotes, StringsCtb.DrawingNotes);
        public static readonly PropertyInfo<string> DrawingFileNameOnlyProperty = RP<string>(p => p.DrawingFileNameOnly, StringsCtb.DrawingFileNameOnly);
        public static readonly PropertyInfo<string> DrawingFileRelativePathProperty = RP<string>(p => p.DrawingFileRelativePath, StringsCtb.DrawingFileRelativePath);
        public static readonly PropertyInfo<string> DrawingFileFullPathProperty = RP<string>(p => p.DrawingFileFullPath, StringsCtb.DrawingFileFullPath);
        public static readonly PropertyInfo<string> DrawnByProperty = RP<string>(p => p.DrawnBy, StringsCtb.DrawnBy);
        public static readonly PropertyInfo<string> DrawnDateProperty = RP<string>(p => p.DrawnDate, StringsCtb.DrawnDate);
        public static readonly PropertyInfo<string> DrawnCertificationProperty = RP<string>(p => p.DrawnCertification, StringsCtb.DrawnCertification);
        public static readonly PropertyInfo<string> DrawnSignatureProperty = RP<string>(p => p.DrawnSignature, StringsCtb.DrawnSignature);
        public static readonly PropertyInfo<string> CheckedByProperty = RP<string>(p => p.CheckedBy, StringsCtb.CheckedBy);
        public static readonly PropertyInfo<string> CheckedDateProperty = RP<string>(p => p.CheckedDate, StringsCtb.CheckedDate);
        public static readonly PropertyInfo<string> CheckedCertificationProperty = RP<string>(p => p.CheckedCertification, StringsCtb.CheckedCertification);
        public static readonly PropertyInfo<string> CheckedSignatureProperty = RP<string>(p => p.CheckedSignature, StringsCtb.CheckedSignature);
        public static readonly PropertyInfo<string> ApprovedByProperty = RP<string>(p => p.ApprovedBy, StringsCtb.ApprovedBy);
        public static readonly PropertyInfo<string> ApprovedDateProperty = RP<string>(p => p.ApprovedDate, StringsCtb.ApprovedDate);
        public static readonly PropertyInfo<string> ApprovedCertificationProperty = RP<string>(p => p.ApprovedCertification, StringsCtb.ApprovedCertification);
        public static readonly PropertyInfo<string> ApprovedSignatureProperty = RP<string>(p => p.ApprovedSignature, StringsCtb.ApprovedSignature);
        public static readonly PropertyInfo<string> DesignedByProperty = RP<string>(p => p.DesignedBy, StringsCtb.DesignedBy);
        public static readonly PropertyInfo<string> DesignedDateProperty = RP<string>(p => p.DesignedDate, StringsCtb.DesignedDate);
        public static readonly PropertyInfo<string> DesignedCertificationProperty = RP<string>(p => p.DesignedCertification, StringsCtb.DesignedCertification);
        public static readonly PropertyInfo<string> DesignedSignatureProperty = RP<string>(p => p.DesignedSignature, StringsCtb.DesignedSignature);
        public static readonly PropertyInfo<string> VerifiedByProperty = RP<string>(p => p.VerifiedBy, StringsCtb.VerifiedBy);
        public static readonly PropertyInfo<string> VerifiedDateProperty = RP<string>(p => p.VerifiedDate, StringsCtb.VerifiedDate);
        public static readonly PropertyInfo<string> VerifiedCertificationProperty = RP<string>(p => p.VerifiedCertification, StringsCtb.VerifiedCertification);
        public static readonly PropertyInfo<string> VerifiedSignatureProperty = RP<string>(p => p.VerifiedSignature, StringsCtb.VerifiedSignature);
        public static readonly PropertyInfo<string> DirectedByProperty = RP<string>(p => p.DirectedBy, StringsCtb.DirectedBy);
        public static readonly PropertyInfo<string> DirectedDateProperty = RP<string>(p => p.DirectedDate, StringsCtb.DirectedDate);
        public static readonly PropertyInfo<string> DirectedCertificationProperty = RP<string>(p => p.DirectedCertification, StringsCtb.DirectedCertification);
        public static readonly PropertyInfo<string> DirectedSignatureProperty = RP<string>(p => p.DirectedSignature, StringsCtb.DirectedSignature);
        public static readonly PropertyInfo<string> AuthorisedByProperty = RP<string>(p => p.AuthorisedBy, StringsCtb.AuthorisedBy);
        public static readonly PropertyInfo<string> AuthorisedDateProperty = RP<string>(p => p.AuthorisedDate, StringsCtb.AuthorisedDate);
        public static readonly PropertyInfo<string> AuthorisedCertificationProperty = RP<string>(p => p.AuthorisedCertification, StringsCtb.AuthorisedCertification);
        public static readonly PropertyInfo<string> AuthorisedSignatureProperty = RP<string>(p => p.AuthorisedSignature, StringsCtb.AuthorisedSignature);
        public static readonly PropertyInfo<string> RevisionCodeProperty = RP<string>(p => p.RevisionCode, StringsCtb.RevisionCode);
        /// <summary>
        /// The property is RevisionAlternativeCode but its label key is
        /// StringsCtb.AlternativeRevisionCode, with the words in the other order.
        /// </summary>
        public static readonly PropertyInfo<string> RevisionAlternativeCodeProperty = RP<string>(p => p.RevisionAlternativeCode, StringsCtb.AlternativeRevisionCode);
        public static readonly PropertyInfo<string> RevisionStatusProperty = RP<string>(p => p.RevisionStatus, StringsCtb.RevisionStatus);
        /// <summary>
        /// The label key is NotForConstruction without the Revision prefix the property name
        /// carries.
        /// </summary>
        public static readonly PropertyInfo<string> RevisionNotForConstructionProperty = RP<string>(p => p.RevisionNotForConstruction, StringsCtb.NotForConstruction);
        public static readonly PropertyInfo<string> ClassificationProperty = RP<string>(p => p.Classification, StringsCtb.Classification);
        public static readonly PropertyInfo<string> ClientProperty = RP<string>(p => p.Client, StringsBiz.Client);
        public static readonly PropertyInfo<string> CommentProperty = RP<string>(p => p.Comment, StringsBiz.Comment);
        public static readonly PropertyInfo<string> DescriptionProperty = RP<string>(p => p.Description, StringsBiz.Description);
        public static readonly PropertyInfo<string> IdentifierProperty = RP<string>(p => p.Identifier, StringsCtb.Identifier);
        public static readonly PropertyInfo<string> LabelProperty = RP<string>(p => p.Label, StringsCtb.Label);
        public static readonly PropertyInfo<string> MultilineTextProperty = RP<string>(p => p.MultilineText, StringsBiz.MultilineText);
        public static readonly PropertyInfo<string> RemarkProperty = RP<string>(p => p.Remark, StringsCtb.Remark);
        public static readonly PropertyInfo<string> SubjectProperty = RP<string>(p => p.Subject, StringsCtb.Subject);
        public static readonly PropertyInfo<string> WorkflowStatusProperty = RP<string>(p => p.WorkflowStatus, StringsCtb.WorkflowStatus);
        /// <summary>
        /// Both date format properties register like the others. Their defaults are set in
        /// DataPortal_Create, not in the field initialisers, which leave them empty.
        /// </summary>
        public static readonly PropertyInfo<string> DrawingDateFormatProperty = RP<string>(p => p.DrawingDateFormat, StringsCtb.DrawingDateFormat);
        public static readonly PropertyInfo<string> RevisionDateFormatProperty = RP<string>(p => p.RevisionDateFormat, StringsCtb.RevisionDateFormat);

        /// <summary>
        /// Get the Id value
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public Guid Id
        {
            // Read-only, so the value comes from m_id set by create or fetch.
            // DataObjectField(true, true) marks it as primary key and identity for data-bound
            // designers.
            get { return GetProperty(IdProperty, m_id); }
        }

        private string m_name = String.Empty;
        /// <summary>
        /// Maintain Name
        /// </summary>
        [Required]
        [StringLength(255)]
        public string Name
        {
            // The empty-string default means a new border starts with no name until a caller sets
            // one. GetId and Exists search on this value.
            get { return GetProperty(NameProperty, m_name); }
            // The setter stores the value as given, spaces included; trimming happens only in
            // SetData when the object is saved.
            set { SetProperty(NameProperty, ref m_name, value); }
        }

        /// <summary>
        /// Gets or sets the last file path.
        /// </summary>
        /// <value>The last file path value.</value>
        /// 
        private string m_lastFilePath = string.Empty;
        /// <summary>
        /// This attribute applies to the LastFilePath property below, not to the field above it.
        /// Its 255 limit matches Name and is wider than the 50 used by most fields further down.
        /// </summary>
        [StringLength(255)]

        public string LastFilePath
        {
            // Read and written like the other string fields; nothing in this class fills it from
            // the template paths or from ExtractName.
            get { return GetProperty(LastFilePathProperty, m_lastFilePath); }
            set { SetProperty(LastFilePathProperty, ref m_lastFilePath, value); }
        }

        /// <summary>
        /// Template base names. Each matching path property joins one of them with
        /// DataBase.InstallPath and a .dwg extension, so A1STANDARD gives Path.Combine(InstallPath,
        /// "A1Standard.dwg").
        /// </summary>
        public const string A1STANDARD = "A1Standard";
        public const string A1SIDE = "A1Side";
        public const string A2STANDARD = "A2Standard";
        public const string A3STANDARD = "A3Standard";

        private string m_borderPaperSize = string.Empty;
        /// <summary>
        /// A 20-character limit, tighter than PaperSize's 50.
        /// </summary>
        [StringLength(20)]

        public string BorderPaperSize
        {
            // Nothing in this class ties this text to the A1STANDARD-style constants; it is saved
            // and loaded as a plain column.
            get { return GetProperty(BorderPaperSizeProperty, m_borderPaperSize); }
            set { SetProperty(BorderPaperSizeProperty, ref m_borderPaperSize, value); }
        }

        private string m_paperSize = string.Empty;
        [StringLength(50)]

        public string PaperSize
        {
            // Kept apart from BorderPaperSize. Both are saved in SetData and read back in
            // DataPortal_Fetch as independent columns.
            get { return GetProperty(PaperSizeProperty, m_paperSize); }
            set { SetProperty(PaperSizeProperty, ref m_paperSize, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data ProjectNumber number.
        /// </summary>
        /// <value>The project ProjectNumber value.</value>
        /// 
        private string m_projectNumber = string.Empty;
        /// <summary>
        /// Fifty characters, like most of the extended data fields that follow. The doc comment
        /// above sits on the backing field, but the attribute belongs to the property.
        /// </summary>
        [StringLength(50)]

        public string ProjectNumber
        {
            // A string, so a value such as 007 keeps its leading zeros; no numeric check is made
            // here.
            get { return GetProperty(ProjectNumberProperty, m_projectNumber); }
            set { SetProperty(ProjectNumberProperty, ref m_projectNumber, value); }
        }

        private string m_projectAlternativeNumber = string.Empty;
        [StringLength(50)]

        public string ProjectAlternativeNumber
        {
            // Stored beside ProjectNumber with no link between the two; changing one leaves the
            // other as it was.
            get { return GetProperty(ProjectAlternativeNumberProperty, m_projectAlternativeNumber); }
            set { SetProperty(ProjectAlternativeNumberProperty, ref m_projectAlternativeNumber, value); }
        }

        private string m_projectName = string.Empty;
        [StringLength(50)]
        public string ProjectName
        {
            // Fifty characters, far below the 255 Name allows.
            get { return GetProperty(ProjectNameProperty, m_projectName); }
            set { SetProperty(ProjectNameProperty, ref m_projectName, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data ProjectInternalName.
        /// </summary>
        /// <value>The project ProjectInternalName value.</value>
        /// 
        private string m_projectInternalName = string.Empty;
        [StringLength(50)]

        public string ProjectInternalName
        {
            // Set and read only through CSLA's GetProperty and SetProperty, so an edit marks the
            // object dirty and DataPortal_Update writes the row.
            get { return GetProperty(ProjectInternalNameProperty, m_projectInternalName); }
            set { SetProperty(ProjectInternalNameProperty, ref m_projectInternalName, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data JobNumber number.
        /// </summary>
        /// <value>The project JobNumber value.</value>
        /// 
        private string m_jobNumber = string.Empty;
        [StringLength(50)]

        public string JobNumber
        {
            // Plain text with no format check; SetData trims it before saving.
            get { return GetProperty(JobNumberProperty, m_jobNumber); }
            set { SetProperty(JobNumberProperty, ref m_jobNumber, value); }
        }

        private string m_jobAlternativeNumber = string.Empty;
        [StringLength(50)]

        public string JobAlternativeNumber
        {
            // Independent of JobNumber, and saved as its own column.
            get { return GetProperty(JobAlternativeNumberProperty, m_jobAlternativeNumber); }
            set { SetProperty(JobAlternativeNumberProperty, ref m_jobAlternativeNumber, value); }
        }

        private string m_jobName = string.Empty;
        [StringLength(50)]

        public string JobName
        {
            // Label comes from StringsScb, like JobNumber.
            get { return GetProperty(JobNameProperty, m_jobName); }
            set { SetProperty(JobNameProperty, ref m_jobName, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data JobInternalName.
        /// </summary>
        /// <value>The project JobInternalName value.</value>
        /// 
        private string m_jobInternalName = string.Empty;
        [StringLength(50)]

        public string JobInternalName
        {
            // Loaded from and saved to its own column like the other job fields.
            get { return GetProperty(JobInternalNameProperty, m_jobInternalName); }
            set { SetProperty(JobInternalNameProperty, ref m_jobInternalName, value); }
        }

        private string m_jobNumberDashName = string.Empty;
        [StringLength(50)]

        public string JobNumberDashName
        {
            // Held as its own column. Nothing here rebuilds it from JobNumber and JobName when
            // those change, so it can drift from them until a caller sets it again.
            get { return GetProperty(JobNumberDashNameProperty, m_jobNumberDashName); }
            set { SetProperty(JobNumberDashNameProperty, ref m_jobNumberDashName, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Drawing Category.
        /// </summary>
        /// <value>The project Drawing Category value.</value>
        /// 
        private string m_drawingCategory = string.Empty;
        [StringLength(50)]

        public string DrawingCategory
        {
            // Free text; no list of allowed categories is checked in this class.
            get { return GetProperty(DrawingCategoryProperty, m_drawingCategory); }
            set { SetProperty(DrawingCategoryProperty, ref m_drawingCategory, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Drawing Number.
        /// </summary>
        /// <value>The project Drawing Number value.</value>
        /// 
        private string m_drawingNumber = string.Empty;
        [StringLength(50)]

        public string DrawingNumber
        {
            // Text, so the number can hold letters, dashes or leading zeros as entered.
            get { return GetProperty(DrawingNumberProperty, m_drawingNumber); }
            set { SetProperty(DrawingNumberProperty, ref m_drawingNumber, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Drawing Alternative Number.
        /// </summary>
        /// <value>The project Drawing Alternative Number value.</value>
        /// 
        private string m_drawingAlternativeNumber = string.Empty;
        [StringLength(50)]

        public string DrawingAlternativeNumber
        {
            // Separate from DrawingNumber and saved independently.
            get { return GetProperty(DrawingAlternativeNumberProperty, m_drawingAlternativeNumber); }
            set { SetProperty(DrawingAlternativeNumberProperty, ref m_drawingAlternativeNumber, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Title.
        /// </summary>
        /// <value>The project Title value.</value>
        /// 
        private string m_title1 = string.Empty;
        [StringLength(50)]

        public string Title1
        {
            get { return GetProperty(Title1Property, m_title1); }
            // Four title slots follow the same pattern. Nothing here joins them; each is saved and
            // loaded as its own 50-character column.
            set { SetProperty(Title1Property, ref m_title1, value); }
        }


        /// <summary>
        /// Gets or sets the project extended data Title.
        /// </summary>
        /// <value>The project Title value.</value>
        /// 
        private string m_title2 = string.Empty;
        [StringLength(50)]

        public string Title2
        {
            get { return GetProperty(Title2Property, m_title2); }
            // Second of the four title slots, stored as its own column.
            set { SetProperty(Title2Property, ref m_title2, value); }
        }



        /// <summary>
        /// Gets or sets the project extended data Title.
        /// </summary>
        /// <value>The project Title value.</value>
        /// 
        private string m_title3 = string.Empty;
        [StringLength(50)]

        public string Title3
        {
            // Third of the four title slots, stored as its own column.
            get { return GetProperty(Title3Property, m_title3); }
            set { SetProperty(Title3Property, ref m_title3, value); }
        }


        /// <summary>
        /// Gets or sets the project extended data Title.
        /// </summary>
        /// <value>The project Title value.</value>
        /// 
        private string m_title4 = string.Empty;
        [StringLength(50)]

        public string Title4
        {
            // Fourth and last title slot; Title1 to Title4 appear in that order in both SetData
            // and DataPortal_Fetch.
            get { return GetProperty(Title4Property, m_title4); }
            set { SetProperty(Title4Property, ref m_title4, value); }
        }



        /// <summary>
        /// Gets or sets the project extended data Sheet Number.
        /// </summary>
        /// <value>The project Sheet Number value.</value>
        /// 
        private string m_sheetNumber = string.Empty;
        [StringLength(50)]

        public string SheetNumber
        {
            // Kept as text, so "01" and "1" are different values and no numeric comparison with
            // SheetTotal is made.
            get { return GetProperty(SheetNumberProperty, m_sheetNumber); }
            set { SetProperty(SheetNumberProperty, ref m_sheetNumber, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Sheet Total.
        /// </summary>
        /// <value>The project Sheet Total value.</value>
        /// 
        private string m_sheetTotal = string.Empty;
        [StringLength(50)]

        public string SheetTotal
        {
            // A string, with no check that it is at least SheetNumber.
            get { return GetProperty(SheetTotalProperty, m_sheetTotal); }
            set { SetProperty(SheetTotalProperty, ref m_sheetTotal, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Sheet N/M.
        /// </summary>
        /// <value>The project Sheet N/M value.</value>
        /// 
        private string m_sheetNSlashM = string.Empty;
        [StringLength(50)]

        public string SheetNSlashM
        {
            // Stored on its own and not computed from SheetNumber and SheetTotal. With SheetNumber
            // "3" and SheetTotal "7", this stays whatever it was until a caller sets it.
            get { return GetProperty(SheetNSlashMProperty, m_sheetNSlashM); }
            set { SetProperty(SheetNSlashMProperty, ref m_sheetNSlashM, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Drawing Type.
        /// </summary>
        /// <value>The project Drawing Type value.</value>
        /// 
        private string m_drawingType = string.Empty;
        [StringLength(50)]

        public string DrawingType
        {
            // Free text, with no check against a fixed set of drawing types.
            get { return GetProperty(DrawingTypeProperty, m_drawingType); }
            set { SetProperty(DrawingTypeProperty, ref m_drawingType, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Scale Factor.
        /// </summary>
        /// <value>The project Scale Factor value.</value>
        /// 
        private string m_scaleFactor = string.Empty;
        [StringLength(50)]

        public string ScaleFactor
        {
            // Held as text; this class never parses it into a number.
            get { return GetProperty(ScaleFactorProperty, m_scaleFactor); }
            set { SetProperty(ScaleFactorProperty, ref m_scaleFactor, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Drawing Notes.
        /// </summary>
        /// <value>The project Drawing Notes value.</value>
        /// 
        private string m_drawingNotes = string.Empty;
        [StringLength(50)]

        public string DrawingNotes
        {
            // Limited to 50 characters like the short fields, though the name suggests longer
            // text.
            get { return GetProperty(DrawingNotesProperty, m_drawingNotes); }
            set { SetProperty(DrawingNotesProperty, ref m_drawingNotes, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data DrawingFileNameOnly.
        /// </summary>
        /// <value>The project DrawingFileNameOnly value.</value>
        /// 
        private string m_drawingFileNameOnly = string.Empty;
        [StringLength(50)]

        public string DrawingFileNameOnly
        {
            // Not derived from DrawingFileFullPath here, and ExtractName is not applied to it by
            // this class.
            get { return GetProperty(DrawingFileNameOnlyProperty, m_drawingFileNameOnly); }
            set { SetProperty(DrawingFileNameOnlyProperty, ref m_drawingFileNameOnly, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data DrawingFileRelativePath.
        /// </summary>
        /// <value>The project DrawingFileRelativePath value.</value>
        /// 
        private string m_drawingFileRelativePath = string.Empty;
        [StringLength(50)]

        public string DrawingFileRelativePath
        {
            // Stored as given; no relation to LastFilePath or the install path is enforced.
            get { return GetProperty(DrawingFileRelativePathProperty, m_drawingFileRelativePath); }
            set { SetProperty(DrawingFileRelativePathProperty, ref m_drawingFileRelativePath, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data DrawingFileFullPath.
        /// </summary>
        /// <value>The project DrawingFileFullPath value.</value>
        /// 
        private string m_drawingFileFullPath = string.Empty;
        [StringLength(50)]

        public string DrawingFileFullPath
        {
            // Capped at 50 characters, while LastFilePath allows 255.
            get { return GetProperty(DrawingFileFullPathProperty, m_drawingFileFullPath); }
            set { SetProperty(DrawingFileFullPathProperty, ref m_drawingFileFullPath, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Drawn By.
        /// </summary>
        /// <value>The project Drawn By value.</value>
        /// 
        private string m_drawnBy = string.Empty;
        [StringLength(50)]

        public string DrawnBy
        {
            // The By, Date, Certification and Signature quartet repeats for Checked, Approved,
            // Designed, Verified, Directed and Authorised. Every member is a 50-character string
            // saved and loaded the same way.
            get { return GetProperty(DrawnByProperty, m_drawnBy); }
            set { SetProperty(DrawnByProperty, ref m_drawnBy, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Drawn Date.
        /// </summary>
        /// <value>The project Drawn Date value.</value>
        /// 
        private string m_drawnDate = string.Empty;
        [StringLength(50)]

        public string DrawnDate
        {
            // The date is kept as text. DrawingDateFormat is not applied to it anywhere in this
            // class, so the stored string is whatever the caller put in.
            get { return GetProperty(DrawnDateProperty, m_drawnDate); }
            set { SetProperty(DrawnDateProperty, ref m_drawnDate, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Drawn Certification.
        /// </summary>
        /// <value>The project Drawn Certification value.</value>
        /// 
        private string m_drawnCertification = string.Empty;
        [StringLength(50)]

        public string DrawnCertification
        {
            // Free text in the drawn quartet, trimmed on save like the rest.
            get { return GetProperty(DrawnCertificationProperty, m_drawnCertification); }
            set { SetProperty(DrawnCertificationProperty, ref m_drawnCertification, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Drawn Signature.
        /// </summary>
        /// <value>The project Drawn Signature value.</value>
        /// 
        private string m_drawnSignature = string.Empty;
        [StringLength(50)]

        public string DrawnSignature
        {
            // The signature is a string of up to 50 characters, not an image or binary value.
            get { return GetProperty(DrawnSignatureProperty, m_drawnSignature); }
            set { SetProperty(DrawnSignatureProperty, ref m_drawnSignature, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Checked By.
        /// </summary>
        /// <value>The project Checked By value.</value>
        /// 
        private string m_checkedBy = string.Empty;
        [StringLength(50)]

        public string CheckedBy
        {
            // Start of the checked quartet, which follows the drawn one field for field.
            get { return GetProperty(CheckedByProperty, m_checkedBy); }
            set { SetProperty(CheckedByProperty, ref m_checkedBy, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Checked Date.
        /// </summary>
        /// <value>The project Checked Date value.</value>
        /// 
        private string m_checkedDate = string.Empty;
        [StringLength(50)]

        public string CheckedDate
        {
            // A string date, like DrawnDate, with no parsing here.
            get { return GetProperty(CheckedDateProperty, m_checkedDate); }
            set { SetProperty(CheckedDateProperty, ref m_checkedDate, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Checked Certification.
        /// </summary>
        /// <value>The project Checked Certification value.</value>
        /// 
        private string m_checkedCertification = string.Empty;
        [StringLength(50)]

        public string CheckedCertification
        {
            get { return GetProperty(CheckedCertificationProperty, m_checkedCertification); }
            set { SetProperty(CheckedCertificationProperty, ref m_checkedCertification, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Checked Signature.
        /// </summary>
        /// <value>The project Checked Signature value.</value>
        /// 
        private string m_checkedSignature = string.Empty;
        [StringLength(50)]

        public string CheckedSignature
        {
            get { return GetProperty(CheckedSignatureProperty, m_checkedSignature); }
            set { SetProperty(CheckedSignatureProperty, ref m_checkedSignature, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Approved By.
        /// </summary>
        /// <value>The project Approved By value.</value>
        /// 
        private string m_approvedBy = string.Empty;
        [StringLength(50)]

        public string ApprovedBy
        {
            // Start of the approved quartet.
            get { return GetProperty(ApprovedByProperty, m_approvedBy); }
            set { SetProperty(ApprovedByProperty, ref m_approvedBy, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Approved Date.
        /// </summary>
        /// <value>The project Approved Date value.</value>
        /// 
        private string m_approvedDate = string.Empty;
        [StringLength(50)]

        public string ApprovedDate
        {
            // Text, not a DateTime, so no date validation happens here.
            get { return GetProperty(ApprovedDateProperty, m_approvedDate); }
            set { SetProperty(ApprovedDateProperty, ref m_approvedDate, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Approved Certification.
        /// </summary>
        /// <value>The project Approved Certification value.</value>
        /// 
        private string m_approvedCertification = string.Empty;
        [StringLength(50)]

        public string ApprovedCertification
        {
            get { return GetProperty(ApprovedCertificationProperty, m_approvedCertification); }
            set { SetProperty(ApprovedCertificationProperty, ref m_approvedCertification, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Approved Signature.
        /// </summary>
        /// <value>The project Approved Signature value.</value>
        /// 
        private string m_approvedSignature = string.Empty;
        [StringLength(50)]

        public string ApprovedSignature
        {
            get { return GetProperty(ApprovedSignatureProperty, m_approvedSignature); }
            set { SetProperty(ApprovedSignatureProperty, ref m_approvedSignature, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Designed By.
        /// </summary>
        /// <value>The project Designed By value.</value>
        /// 
        private string m_designedBy = string.Empty;
        [StringLength(50)]

        public string DesignedBy
        {
            // Start of the designed quartet.
            get { return GetProperty(DesignedByProperty, m_designedBy); }
            set { SetProperty(DesignedByProperty, ref m_designedBy, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Designed Date.
        /// </summary>
        /// <value>The project Designed Date value.</value>
        /// 
        private string m_designedDate = string.Empty;
        [StringLength(50)]

        public string DesignedDate
        {
            get { return GetProperty(DesignedDateProperty, m_designedDate); }
            set { SetProperty(DesignedDateProperty, ref m_designedDate, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Designed Certification.
        /// </summary>
        /// <value>The project Designed Certification value.</value>
        /// 
        private string m_designedCertification = string.Empty;
        [StringLength(50)]

        public string DesignedCertification
        {
            get { return GetProperty(DesignedCertificationProperty, m_designedCertification); }
            set { SetProperty(DesignedCertificationProperty, ref m_designedCertification, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Designed Signature.
        /// </summary>
        /// <value>The project Designed Signature value.</value>
        /// 
        private string m_designedSignature = string.Empty;
        [StringLength(50)]

        public string DesignedSignature
        {
            get { return GetProperty(DesignedSignatureProperty, m_designedSignature); }
            set { SetProperty(DesignedSignatureProperty, ref m_designedSignature, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Verified By.
        /// </summary>
        /// <value>The project Verified By value.</value>
        /// 
        private string m_verifiedBy = string.Empty;
        [StringLength(50)]

        public string VerifiedBy
        {
            // Start of the verified quartet.
            get { return GetProperty(VerifiedByProperty, m_verifiedBy); }
            set { SetProperty(VerifiedByProperty, ref m_verifiedBy, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Verified Date.
        /// </summary>
        /// <value>The project Verified Date value.</value>
        /// 
        private string m_verifiedDate = string.Empty;
        [StringLength(50)]

        public string VerifiedDate
        {
            get { return GetProperty(VerifiedDateProperty, m_verifiedDate); }
            set { SetProperty(VerifiedDateProperty, ref m_verifiedDate, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Verified Certification.
        /// </summary>
        /// <value>The project Verified Certification value.</value>
        /// 
        private string m_verifiedCertification = string.Empty;
        [StringLength(50)]

        public string VerifiedCertification
        {
            get { return GetProperty(VerifiedCertificationProperty, m_verifiedCertification); }
            set { SetProperty(VerifiedCertificationProperty, ref m_verifiedCertification, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Verified Signature.
        /// </summary>
        /// <value>The project Verified Signature value.</value>
        /// 
        private string m_verifiedSignature = string.Empty;
        [StringLength(50)]

        public string VerifiedSignature
        {
            get { return GetProperty(VerifiedSignatureProperty, m_verifiedSignature); }
            set { SetProperty(VerifiedSignatureProperty, ref m_verifiedSignature, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Directed By.
        /// </summary>
        /// <value>The project Directed By value.</value>
        /// 
        private string m_directedBy = string.Empty;
        [StringLength(50)]

        public string DirectedBy
        {
            // Start of the directed quartet.
            get { return GetProperty(DirectedByProperty, m_directedBy); }
            set { SetProperty(DirectedByProperty, ref m_directedBy, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Directed Date.
        /// </summary>
        /// <value>The project Directed Date value.</value>
        /// 
        private string m_directedDate = string.Empty;
        [StringLength(50)]

        public string DirectedDate
        {
            get { return GetProperty(DirectedDateProperty, m_directedDate); }
            set { SetProperty(DirectedDateProperty, ref m_directedDate, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Directed Certification.
        /// </summary>
        /// <value>The project Directed Certification value.</value>
        /// 
        private string m_directedCertification = string.Empty;
        [StringLength(50)]

        public string DirectedCertification
        {
            get { return GetProperty(DirectedCertificationProperty, m_directedCertification); }
            set { SetProperty(DirectedCertificationProperty, ref m_directedCertification, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Directed Signature.
        /// </summary>
        /// <value>The project Directed Signature value.</value>
        /// 
        private string m_directedSignature = string.Empty;
        [StringLength(50)]

        public string DirectedSignature
        {
            get { return GetProperty(DirectedSignatureProperty, m_directedSignature); }
            set { SetProperty(DirectedSignatureProperty, ref m_directedSignature, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Authorised By.
        /// </summary>
        /// <value>The project Authorised By value.</value>
        /// 
        private string m_authorisedBy = string.Empty;
        [StringLength(50)]

        public string AuthorisedBy
        {
            // Start of the authorised quartet, the last of the six.
            get { return GetProperty(AuthorisedByProperty, m_authorisedBy); }
            set { SetProperty(AuthorisedByProperty, ref m_authorisedBy, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Authorised Date.
        /// </summary>
        /// <value>The project Authorised Date value.</value>
        /// 
        private string m_authorisedDate = string.Empty;
        [StringLength(50)]

        public string AuthorisedDate
        {
            get { return GetProperty(AuthorisedDateProperty, m_authorisedDate); }
            set { SetProperty(AuthorisedDateProperty, ref m_authorisedDate, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Authorised Certification.
        /// </summary>
        /// <value>The project Authorised Certification value.</value>
        /// 
        private string m_authorisedCertification = string.Empty;
        [StringLength(50)]

        public string AuthorisedCertification
        {
            get { return GetProperty(AuthorisedCertificationProperty, m_authorisedCertification); }
            set { SetProperty(AuthorisedCertificationProperty, ref m_authorisedCertification, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Authorised Signature.
        /// </summary>
        /// <value>The project Authorised Signature value.</value>
        /// 
        private string m_authorisedSignature = string.Empty;
        [StringLength(50)]

        public string AuthorisedSignature
        {
            get { return GetProperty(AuthorisedSignatureProperty, m_authorisedSignature); }
            set { SetProperty(AuthorisedSignatureProperty, ref m_authorisedSignature, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Revision Code.
        /// </summary>
        /// <value>The project Revision Code value.</value>
        /// 
        private string m_revisionCode = string.Empty;
        [StringLength(50)]

        public string RevisionCode
        {
            // Revision code as free text; nothing here orders or increments revisions.
            get { return GetProperty(RevisionCodeProperty, m_revisionCode); }
            set { SetProperty(RevisionCodeProperty, ref m_revisionCode, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Revision Alternative Code.
        /// </summary>
        /// <value>The project Revision Alternative Code value.</value>
        /// 
        private string m_revisionAlternativeCode = string.Empty;
        [StringLength(50)]

        public string RevisionAlternativeCode
        {
            get { return GetProperty(RevisionAlternativeCodeProperty, m_revisionAlternativeCode); }
            set { SetProperty(RevisionAlternativeCodeProperty, ref m_revisionAlternativeCode, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Revision Status.
        /// </summary>
        /// <value>The project Revision Status value.</value>
        /// 
        private string m_revisionStatus = string.Empty;
        [StringLength(50)]

        public string RevisionStatus
        {
            // Free text with no fixed set of statuses checked.
            get { return GetProperty(RevisionStatusProperty, m_revisionStatus); }
            set { SetProperty(RevisionStatusProperty, ref m_revisionStatus, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Revision NotForConstruction.
        /// </summary>
        /// <value>The project Revision NotForConstruction value.</value>
        /// 
        private string m_revisionNotForConstruction = string.Empty;
        [StringLength(50)]

        public string RevisionNotForConstruction
        {
            // Kept as a string rather than a bool, so any text up to 50 characters is accepted.
            get { return GetProperty(RevisionNotForConstructionProperty, m_revisionNotForConstruction); }
            set { SetProperty(RevisionNotForConstructionProperty, ref m_revisionNotForConstruction, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Classification.
        /// </summary>
        /// <value>The project Classification value.</value>
        /// 
        private string m_classification = string.Empty;
        [StringLength(50)]

        public string Classification
        {
            // Free text, saved and loaded like its neighbours.
            get { return GetProperty(ClassificationProperty, m_classification); }
            set { SetProperty(ClassificationProperty, ref m_classification, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Client.
        /// </summary>
        /// <value>The project Client value.</value>
        /// 
        private string m_client = string.Empty;
        [StringLength(50)]
        public string Client
        {
            // The Client label comes from StringsBiz rather than StringsCtb.
            get { return GetProperty(ClientProperty, m_client); }
            set { SetProperty(ClientProperty, ref m_client, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Comment.
        /// </summary>
        /// <value>The project Comment value.</value>
        /// 
        private string m_comment = string.Empty;
        [StringLength(50)]

        public string Comment
        {
            // Fifty characters, the same as the other general text fields.
            get { return GetProperty(CommentProperty, m_comment); }
            set { SetProperty(CommentProperty, ref m_comment, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Description.
        /// </summary>
        /// <value>The project Description value.</value>
        /// 
        private string m_description = string.Empty;
        [StringLength(50)]

        public string Description
        {
            // Label from StringsBiz; limited to 50 characters.
            get { return GetProperty(DescriptionProperty, m_description); }
            set { SetProperty(DescriptionProperty, ref m_description, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Identifier.
        /// </summary>
        /// <value>The project Identifier value.</value>
        /// 
        private string m_identifier = string.Empty;
        [StringLength(50)]

        public string Identifier
        {
            // A text field unrelated to the Guid Id; the key used for fetch and delete is Id.
            get { return GetProperty(IdentifierProperty, m_identifier); }
            set { SetProperty(IdentifierProperty, ref m_identifier, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Label.
        /// </summary>
        /// <value>The project Label value.</value>
        /// 
        private string m_label = string.Empty;
        [StringLength(50)]

        public string Label
        {
            // Free text of up to 50 characters.
            get { return GetProperty(LabelProperty, m_label); }
            set { SetProperty(LabelProperty, ref m_label, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Multiline Text.
        /// </summary>
        /// <value>The project Multiline Text value.</value>
        /// 
        private string m_multilineText = string.Empty;
        [StringLength(50)]

        public string MultilineText
        {
            // Line breaks count toward the 50 characters. The Trim in SetData also strips leading
            // and trailing newlines, so blank lines at either end are lost on save.
            get { return GetProperty(MultilineTextProperty, m_multilineText); }
            set { SetProperty(MultilineTextProperty, ref m_multilineText, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Remark.
        /// </summary>
        /// <value>The project Remark value.</value>
        /// 
        private string m_remark = string.Empty;
        [StringLength(50)]

        public string Remark
        {
            // Free text, trimmed on save.
            get { return GetProperty(RemarkProperty, m_remark); }
            set { SetProperty(RemarkProperty, ref m_remark, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Subject.
        /// </summary>
        /// <value>The project Subject value.</value>
        /// 
        private string m_subject = string.Empty;
        [StringLength(50)]

        public string Subject
        {
            // Free text of up to 50 characters.
            get { return GetProperty(SubjectProperty, m_subject); }
            set { SetProperty(SubjectProperty, ref m_subject, value); }
        }

        /// <summary>
        /// Gets or sets the project extended data Workflow Status.
        /// </summary>
        /// <value>The project Workflow Status value.</value>
        /// 
        private string m_workflowStatus = string.Empty;
        [StringLength(50)]

        public string WorkflowStatus
        {
            // Free text; no list of workflow states is checked here.
            get { return GetProperty(WorkflowStatusProperty, m_workflowStatus); }
            set { SetProperty(WorkflowStatusProperty, ref m_workflowStatus, value); }
        }

        // Label date format (entered as .net value)
        private string m_drawingDateFormat = string.Empty;
        /// <summary>
        /// Required, up to 20 characters. DataPortal_Create sets it to dd.MM.yyyy, while a fetched
        /// border keeps whatever was stored.
        /// </summary>
        [Required]
        [StringLength(20)]
        public string DrawingDateFormat
        {
            get { return GetProperty(DrawingDateFormatProperty, m_drawingDateFormat); }
            set { SetProperty(DrawingDateFormatProperty, ref m_drawingDateFormat, value); }
        }

        // Label date format (entered as .net value)
        private string m_revisionDateFormat = string.Empty;
        /// <summary>
        /// Defaults in DataPortal_Create to dd.MM.yy, a two-digit-year form, unlike the drawing
        /// default.
        /// </summary>
        [Required]
        [StringLength(20)]
        public string RevisionDateFormat
        {
            get { return GetProperty(RevisionDateFormatProperty, m_revisionDateFormat); }
            set { SetProperty(RevisionDateFormatProperty, ref m_revisionDateFormat, value); }
        }


        #endregion

        /// <summary>
        /// Returns the file name without folder or extension. The argument must not be null,
        /// because Trim is called on it first.
        /// </summary>
        public static string ExtractName(string path)
        {
            // Trimming comes before the empty check, so input made only of spaces counts as empty.
            path = path.Trim();
            // An empty string comes back as is without reaching Path.
            if (path == string.Empty) return path;
            // Only the last dot starts the extension. "  Borders/A1.Side.dwg " trims, drops the
            // folder and gives A1.Side.
            return Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// Computed on each read, so a change to DataBase.InstallPath shows up at the next access;
        /// nothing checks that the file exists.
        /// </summary>
        public static string A1StandardBorderPath
        {
            get
            {
                // The install folder is the base for all four template paths.
                string currentDirectory = DataBase.InstallPath;
                return Path.Combine(currentDirectory, A1STANDARD + ".dwg");
            }
        }

        /// <summary>
        /// Same pattern as A1StandardBorderPath, using A1SIDE, which gives InstallPath combined
        /// with A1Side.dwg.
        /// </summary>
        public static string A1SideBorderPath
        {
            get
            {
                string currentDirectory = DataBase.InstallPath;
                return Path.Combine(currentDirectory, A1SIDE + ".dwg");
            }
        }

        /// <summary>
        /// Same pattern, using A2STANDARD.
        /// </summary>
        public static string A2StandardBorderPath
        {
            get
            {
                string currentDirectory = DataBase.InstallPath;
                return Path.Combine(currentDirectory, A2STANDARD + ".dwg");
            }
        }

        /// <summary>
        /// Same pattern, using A3STANDARD, the last of the four templates.
        /// </summary>
        public static string A3StandardBorderPath
        {
            get
            {
                string currentDirectory = DataBase.InstallPath;
                return Path.Combine(currentDirectory, A3STANDARD + ".dwg");
            }
        }

        #region Factory Methods
        /// <summary>
        /// The cache is cleared before the base save starts, so BorderList is invalidated even if
        /// the save then fails.
        /// </summary>
        protected override System.Threading.Tasks.Task<Border> SaveAsync(bool forceUpdate, object userState, bool isSync)
        {
            // A static call on BorderList rather than on an instance.
            BorderList.InvalidateCache();

            return base.SaveAsync(forceUpdate, userState, isSync);
            //Invalidate the cache to cause the next request for this object to go 
            //to the database. This insures that <Type> collection serverside are 
            //reloaded.
        }
        /// <summary>
        /// A read-only child loaded by DataPortal_Create and DataPortal_Fetch, so objects from
        /// either path always have the field and UpdateChildren always offers it for saving.
        /// </summary>
        public BorderExtendedDataProperties ProjectExtendedDataProperties
        {
            get { return GetProperty(ProjectExtendedDataPropertiesProperty); }
        }

        /// <summary>
        /// Registered without a relationship flag, unlike IssueLinesProperty. The getter above
        /// reads it directly with no lazy fallback.
        /// </summary>
        public static readonly PropertyInfo<BorderExtendedDataProperties> ProjectExtendedDataPropertiesProperty = RegisterProperty<BorderExtendedDataProperties>(p => p.ProjectExtendedDataProperties, StringsCtb.ProjectExtendedDataProperties);

        /// <summary>
        /// The LazyLoad relationship lets the field stay absent until first read, which the
        /// IssueLines getter and UpdateChildren both rely on.
        /// </summary>
        public static readonly PropertyInfo<BorderIssueLines> IssueLinesProperty = RegisterProperty<BorderIssueLines>(p => p.IssueLines, StringsCtb.IssueLines, RelationshipTypes.LazyLoad);
        public BorderIssueLines IssueLines
        {
            get
            {
                // A border from DataPortal_Create has no issue lines field until this getter runs.
                // The first read installs an empty list through LoadProperty, so callers never get
                // null and the parent is not marked dirty.
                if (!FieldManager.FieldExists(IssueLinesProperty))
                    LoadProperty(IssueLinesProperty, BorderIssueLines.NewBorderIssueLines());
                // After a fetch the field already holds the stored lines, so this returns them
                // instead of a new list.
                return GetProperty(IssueLinesProperty);
            }
        }

        #endregion Factory Methods

        #region Extra Business Rules
        /// <summary>
        /// Adds no rules of its own, so the rules in force are whatever the base call registers.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Removing this call would drop every rule the base classes add.
            base.AddBusinessRules();
        }

        #endregion Extra Business Rules

        #region Factory Methods

        /// <summary>
        /// Creates a new instance of the <see cref="Border"/> class.
        /// </summary>
        public static Border NewBorder()
        {
            // Runs DataPortal_Create and returns a new, unsaved object; its first Save goes to
            // DataPortal_Insert.
            return DataPortal.Create<Border>();
        }

        /// <summary>
        /// Gets an existing <see cref="Border"/> class.
        /// </summary>
        /// <param name="id">The id value.</param>
        public static Border GetBorder(Guid id)
        {
            // Runs DataPortal_Fetch, which uses Single, so an unknown id makes the fetch fail
            // instead of returning null.
            return DataPortal.Fetch<Border>(id);
        }

        /// <summary>
        /// Deletes the <see cref="Border"/> class with the specified Id value.
        /// </summary>
        /// <param name="id">The id value.</param>
        public static void DeleteBorder(Guid id)
        {
            // Deletes by key through DataPortal_Delete without fetching the object, so the cache
            // invalidation in SaveAsync does not run on this path.
            DataPortal.Delete<Border>(id);
        }

        #endregion

        #region Data Access only
        /// <summary>
        /// Creates a new object.
        /// </summary>
        protected override void DataPortal_Create()
        {
            // We need to set a default Id value when we create a new object otherwise
            // Use of any method that requires an IdObject Property value will fail because
            // we do not know what the Id of an object will be until AFTER a save. 
            m_id = Guid.NewGuid();
            // Its Properties are passed to the child factory together with the BorderExtendedData
            // object type.
            var sheetExtendedData = Dravidor.Cooperative.Business.GenericClass.GetProjectExtendedDataGenericClass();
            //  I need to load all the extra properties
            var extendedDataProperty = BorderExtendedDataProperties.NewBorderExtendedDataProperties(GenericObjectType.BorderExtendedData, sheetExtendedData.Properties);

            // Set through the public setters, so these go through SetProperty rather than straight
            // into the fields. The drawing default writes day.month.four-digit year.
            DrawingDateFormat = "dd.MM.yyyy";
            // The revision default uses a two-digit year.
            RevisionDateFormat = "dd.MM.yy";

            // LoadProperty places the child without running rules or raising change events for it,
            // unlike the setters just above.
            LoadProperty(ProjectExtendedDataPropertiesProperty, extendedDataProperty);

            // Runs all rules once the defaults and child are in place, so the results reflect the
            // empty Name and other starting values before any edit.
            BusinessRules.CheckRules();
        }
        /// <summary>
        /// Loads a <see cref="Border"/> object from the database, based on given Id value.
        /// </summary>
        /// <param name="id">The Id value of the object to fetch.</param>
        private void DataPortal_Fetch(Guid id)
        {
            // DbContextManager shares one reference-counted context per connection string, and
            // disposing the manager at the end of the block releases this use of it.
            using (var db = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                // Single fails when no row, or more than one, has this id.
                var data = db.DbContext.Borders.Single(b => b.Id == id);
                // Fields are written directly rather than through the setters, so loading raises
                // no change notification and runs no rules for these values.
                m_id = data.Id;
                m_name = data.Name;
                m_lastFilePath = data.LastFilePath;

                m_paperSize = data.PaperSize;
                m_borderPaperSize = data.BorderPaperSize;

                m_projectNumber = data.ProjectNumber;
                m_projectAlternativeNumber = data.ProjectAlternativeNumber;
                m_projectName = data.ProjectName;
                m_projectInternalName = data.ProjectInternalName;

                m_jobNumber = data.JobNumber;
                m_jobAlternativeNumber = data.JobAlternativeNumber;
                m_jobName = data.JobName;
                m_jobInternalName = data.JobInternalName;
                m_jobNumberDashName = data.JobNumberDashName;

                m_drawingCategory = data.DrawingCategory;
                m_drawingNumber = data.DrawingNumber;
                m_drawingAlternativeNumber = data.DrawingAlternativeNumber;

                m_title1 = data.Title1;
                m_title2 = data.Title2;
                m_title3 = data.Title3;
                m_title4 = data.Title4;

                m_sheetNumber = data.SheetNumber;
                m_sheetTotal = data.SheetTotal;
                m_sheetNSlashM = data.SheetNSlashM;

                m_drawingType = data.DrawingType;
                m_scaleFactor = data.ScaleFactor;

                m_drawingNotes = data.DrawingNotes;

                m_drawingFileNameOnly = data.DrawingFileNameOnly;
                m_drawingFileRelativePath = data.DrawingFileRelativePath;
                m_drawingFileFullPath = data.DrawingFileFullPath;

                m_drawnBy = data.DrawnBy;
                m_drawnDate = data.DrawnDate;
                m_drawnCertification = data.DrawnCertification;
                m_drawnSignature = data.DrawnSignature;

                m_checkedBy = data.CheckedBy;
                m_checkedDate = data.CheckedDate;
                m_checkedCertification = data.CheckedCertification;
                m_checkedSignature = data.CheckedSignature;

                m_approvedBy = data.ApprovedBy;
                m_approvedDate = data.ApprovedDate;
                m_approvedCertification = data.ApprovedCertification;
                m_approvedSignature = data.ApprovedSignature;

                m_designedBy = data.DesignedBy;
                m_designedDate = data.DesignedDate;
                m_designedCertification = data.DesignedCertification;
                m_designedSignature = data.DesignedSignature;

                m_verifiedBy = data.VerifiedBy;
                m_verifiedDate = data.VerifiedDate;
                m_verifiedCertification = data.VerifiedCertification;
                m_verifiedSignature = data.VerifiedSignature;

                m_directedBy = data.DirectedBy;
                m_directedDate = data.DirectedDate;
                m_directedCertification = data.DirectedCertification;
                m_directedSignature = data.DirectedSignature;

                m_authorisedBy = data.AuthorisedBy;
                m_authorisedDate = data.AuthorisedDate;
                m_authorisedCertification = data.AuthorisedCertification;
                m_authorisedSignature = data.AuthorisedSignature;

                m_revisionCode = data.RevisionCode;
                m_revisionAlternativeCode = data.RevisionAlternativeCode;
                m_revisionStatus = data.RevisionStatus;
                m_revisionNotForConstruction = data.RevisionNotForConstruction;

                m_classification = data.Classification;
                m_client = data.Client;
                m_comment = data.Comment;
                m_description = data.Description;
                m_identifier = data.Identifier;
                m_label = data.Label;
                m_multilineText = data.MultilineText;
                m_remark = data.Remark;
                m_subject = data.Subject;
                m_workflowStatus = data.WorkflowStatus;

                m_drawingDateFormat = data.DrawingDateFormat;
                m_revisionDateFormat = data.RevisionDateFormat;

                // Kept for DataPortal_Update, which copies it back into the entity it attaches.
                m_lastChanged = data.LastChanged;
                // This border's extended data rows, ordered by the SortOrder of the generic class
                // property each row refers to.
                var extendedDataProperties = db.DbContext.BorderExtendedDataProperties.Where(p => p.BorderId == m_id).OrderBy(p => p.GenericClassProperty.SortOrder).ToArray();
                // Definitions of the project extended data class in SortOrder. They are projected
                // to Id, type name and sort order, so only those values are selected from the
                // database.
                var genericClassPropertyTinyData = db.DbContext.GenericClassProperties.Where(p => p.GenericClassId == GenericClass.PROJECT_EXTENDED_DATA_ID).OrderBy(p => p.SortOrder).Select(p => new GenericClassPropertyTinyData()
                {
                    Id = p.Id,
                    PropertyTypeName = p.PropertyType.Name,
                    SortOrder =p.SortOrder
                }).ToArray();

                // Filled in memory from the array above, after the query has already run.
                List<RalnoVel.TelriRex.DalEf.BorderExtendedDataProperty> d = new List<RalnoVel.TelriRex.DalEf.BorderExtendedDataProperty>();
                foreach (var pr in extendedDataProperties)
                {
                    // Only rows whose GenericObjectType equals BorderExtendedData are kept; the
                    // query itself filtered by BorderId alone.
                    if (pr.GenericObjectType == (int)GenericObjectType.BorderExtendedData)
                        d.Add(pr);
                }
                // The child factory gets both this border's stored values and the full ordered
                // list of definitions.
                var projectExtendedDataProperties = BorderExtendedDataProperties.GetBorderExtendedDataProperties(GenericObjectType.BorderExtendedData, d.ToArray(), genericClassPropertyTinyData);
                LoadProperty(ProjectExtendedDataPropertiesProperty, projectExtendedDataProperties);

                // The row's issue lines are sorted by LineNumber, so the child list follows
                // LineNumber order, not the order the collection returns.
                var lines =
                     data.BorderIssueLines.OrderBy(i => i.LineNumber).ToArray();
                // With the field loaded here, the lazy getter returns these lines rather than
                // creating an empty list.
                LoadProperty(IssueLinesProperty, BorderIssueLines.GetBorderIssueLines(lines));
            }
        }

        /// <summary>
        /// The TransactionScope covers both the Border row and the children's saves in
        /// UpdateChildren. A failure in a child therefore rolls back the new Border row as well.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var db = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                var dbContext = db.DbContext;

                // A new entity is filled from the backing fields; SetData trims them first, so
                // object and row agree afterwards.
                var data = new RalnoVel.TelriRex.DalEf.Border();
                SetData(data);
                dbContext.Borders.Add(data);
                // The Border row is written before UpdateChildren, so the children, which are
                // passed this object as parent, are saved only after it exists.
                dbContext.SaveChanges();
                // The LastChanged read here is the value the next DataPortal_Update sends back.
                m_lastChanged = data.LastChanged; //  get the time stamp
                UpdateChildren();
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var db = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                // When only children changed, the Border row is not written and m_lastChanged
                // keeps its value.
                if (IsSelfDirty)
                {
                    var dbContext = db.DbContext;
                    // A fresh entity built from the current fields stands in for the row, and
                    // AttachAsModified receives it with no read before the write.
                    var data = new RalnoVel.TelriRex.DalEf.Border();
                    SetData(data);
                    // LastChanged is set before the attach, so the entity carries the value this
                    // object last read instead of the DateTime default of a new entity.
                    data.LastChanged = m_lastChanged; //  insert the time stamp
                    dbContext.AttachAsModified<RalnoVel.TelriRex.DalEf.Border>(data);
                    dbContext.SaveChanges();
                    m_lastChanged = data.LastChanged; //  update the time stamp
                }
                // Runs whether or not the parent row was written, so edits to issue lines or
                // extended data alone are still saved.
                UpdateChildren();
            }
        }

        /// <summary>
        /// Copies every backing field into the entity, trimming each value and writing the trimmed
        /// text back to the field, so after a save the object holds exactly what went to the
        /// database. For example, a Title1 of "  Plan A " becomes "Plan A" in both places. Each
        /// field must be non-null here, since Trim is called on it, and the direct field writes
        /// raise no change notification.
        /// </summary>
        private void SetData(RalnoVel.TelriRex.DalEf.Border data)
        {
            // The Id is copied unchanged; it is the only field here that is not trimmed.
            data.Id = m_id;
            // The chained assignment trims first, stores the result in m_name, then copies the
            // same string to the entity.
            data.Name = m_name = m_name.Trim();
            data.LastFilePath = m_lastFilePath = m_lastFilePath.Trim();

            data.BorderPaperSize = m_borderPaperSize = m_borderPaperSize.Trim();
            data.PaperSize = m_paperSize = m_paperSize.Trim();

            data.ProjectNumber = m_projectNumber = m_projectNumber.Trim();
            data.ProjectAlternativeNumber = m_projectAlternativeNumber = m_projectAlternativeNumber.Trim();
            data.ProjectName = m_projectName = m_projectName.Trim();
            data.ProjectInternalName = m_projectInternalName = m_projectInternalName.Trim();

            data.JobNumber = m_jobNumber = m_jobNumber.Trim();
            data.JobAlternativeNumber = m_jobAlternativeNumber = m_jobAlternativeNumber.Trim();
            data.JobName = m_jobName = m_jobName.Trim();
            data.JobInternalName = m_jobInternalName = m_jobInternalName.Trim();
            data.JobNumberDashName = m_jobNumberDashName = m_jobNumberDashName.Trim();

            data.DrawingCategory = m_drawingCategory = m_drawingCategory.Trim();
            data.DrawingNumber = m_drawingNumber = m_drawingNumber.Trim();
            data.DrawingAlternativeNumber = m_drawingAlternativeNumber = m_drawingAlternativeNumber.Trim();

            data.Title1 = m_title1 = m_title1.Trim();
            data.Title2 = m_title2 = m_title2.Trim();
            data.Title3 = m_title3 = m_title3.Trim();
            data.Title4 = m_title4 = m_title4.Trim();

            data.SheetNumber = m_sheetNumber = m_sheetNumber.Trim();
            data.SheetTotal = m_sheetTotal = m_sheetTotal.Trim();
            data.SheetNSlashM = m_sheetNSlashM = m_sheetNSlashM.Trim();

            data.DrawingType = m_drawingType = m_drawingType.Trim();
            data.ScaleFactor = m_scaleFactor = m_scaleFactor.Trim();

            data.DrawingNotes = m_drawingNotes = m_drawingNotes.Trim();

            data.DrawingFileNameOnly = m_drawingFileNameOnly = m_drawingFileNameOnly.Trim();
            data.DrawingFileRelativePath = m_drawingFileRelativePath = m_drawingFileRelativePath.Trim();
            data.DrawingFileFullPath = m_drawingFileFullPath = m_drawingFileFullPath.Trim();

            data.DrawnBy = m_drawnBy = m_drawnBy.Trim();
            data.DrawnDate = m_drawnDate = m_drawnDate.Trim();
            data.DrawnCertification = m_drawnCertification = m_drawnCertification.Trim();
            data.DrawnSignature = m_drawnSignature = m_drawnSignature.Trim();

            data.CheckedBy = m_checkedBy = m_checkedBy.Trim();
            data.CheckedDate = m_checkedDate = m_checkedDate.Trim();
            data.CheckedCertification = m_checkedCertification = m_checkedCertification.Trim();
            data.CheckedSignature = m_checkedSignature = m_checkedSignature.Trim();

            data.ApprovedBy = m_approvedBy = m_approvedBy.Trim();
            data.ApprovedDate = m_approvedDate = m_approvedDate.Trim();
            data.ApprovedCertification = m_approvedCertification = m_approvedCertification.Trim();
            data.ApprovedSignature = m_approvedSignature = m_approvedSignature.Trim();

            data.DesignedBy = m_designedBy = m_designedBy.Trim();
            data.DesignedDate = m_designedDate = m_designedDate.Trim();
            data.DesignedCertification = m_designedCertification = m_designedCertification.Trim();
            data.DesignedSignature = m_designedSignature = m_designedSignature.Trim();

            data.VerifiedBy = m_verifiedBy = m_verifiedBy.Trim();
            data.VerifiedDate = m_verifiedDate = m_verifiedDate.Trim();
            data.VerifiedCertification = m_verifiedCertification = m_verifiedCertification.Trim();
            data.VerifiedSignature = m_verifiedSignature = m_verifiedSignature.Trim();

            data.DirectedBy = m_directedBy = m_directedBy.Trim();
            data.DirectedDate = m_directedDate = m_directedDate.Trim();
            data.DirectedCertification = m_directedCertification = m_directedCertification.Trim();
            data.DirectedSignature = m_directedSignature = m_directedSignature.Trim();

            data.AuthorisedBy = m_authorisedBy = m_authorisedBy.Trim();
            data.AuthorisedDate = m_authorisedDate = m_authorisedDate.Trim();
            data.AuthorisedCertification = m_authorisedCertification = m_authorisedCertification.Trim();
            data.AuthorisedSignature = m_authorisedSignature = m_authorisedSignature.Trim();

            data.RevisionCode = m_revisionCode = m_revisionCode.Trim();
            data.RevisionAlternativeCode = m_revisionAlternativeCode = m_revisionAlternativeCode.Trim();
            data.RevisionStatus = m_revisionStatus = m_revisionStatus.Trim();
            data.RevisionNotForConstruction = m_revisionNotForConstruction = m_revisionNotForConstruction.Trim();

            data.Classification = m_classification = m_classification.Trim();
            data.Client = m_client = m_client.Trim();
            data.Comment = m_comment = m_comment.Trim();
            data.Description = m_description = m_description.Trim();
            data.Identifier = m_identifier = m_identifier.Trim();
            data.Label = m_label = m_label.Trim();
            data.MultilineText = m_multilineText = m_multilineText.Trim();
            data.Remark = m_remark = m_remark.Trim();
            data.Subject = m_subject = m_subject.Trim();
            data.WorkflowStatus = m_workflowStatus = m_workflowStatus.Trim();

            // Date formats are trimmed like every other field, so a format entered with trailing
            // spaces loses them.
            data.DrawingDateFormat = m_drawingDateFormat = m_drawingDateFormat.Trim();
            data.RevisionDateFormat = m_revisionDateFormat = m_revisionDateFormat.Trim();
        }

        /// <summary>
        /// Saves each child only if its field has been loaded. DataPortal.UpdateChild passes this
        /// border as parent, and CSLA picks the child's data method from that child's state.
        /// </summary>
        private void UpdateChildren()
        {
            // Always true for objects from create or fetch, which both load this child.
            if (FieldManager.FieldExists(ProjectExtendedDataPropertiesProperty))
                DataPortal.UpdateChild(ReadProperty(ProjectExtendedDataPropertiesProperty), this);
            // False for a new border whose IssueLines was never read, so no empty list is saved in
            // that case.
            if (FieldManager.FieldExists(IssueLinesProperty))
                DataPortal.UpdateChild(ReadProperty(IssueLinesProperty), this);
        }

        /// <summary>
        /// Runs when a fetched border is marked for deletion and saved, and reuses the key-based
        /// delete with this object's Id.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(m_id);
        }

        /// <summary>
        /// Also reached straight from DataPortal.Delete in DeleteBorder, and it runs inside a
        /// transaction on that path too.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Guid id)
        {
            using (var db = Csla.Data.EntityFrameworkCore.DbContextManager<RalnoVel.TelriRex.DalEf.EfDbContext>.GetManager(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
            {
                // DeleteByPK removes the row for this id without loading it first.
                db.DbContext.DeleteByPK<RalnoVel.TelriRex.DalEf.Border>(id);
            }
        }

        /// <summary>
        /// True when some border's Name matches exactly. The lookup runs as a command through the
        /// DataPortal rather than fetching a Border.
        /// </summary>
        public static bool Exists(string name)
        {
            Guid id = GetId(name);
            // FirstOrDefault over Guid gives Guid.Empty when nothing matches, and that is the
            // value IsNotEmpty is applied to.
            return id.IsNotEmpty();
        }

        /// <summary>
        /// Same test as Exists, awaiting the asynchronous command instead of blocking.
        /// </summary>
        public static async Task<bool> ExistsAsync(string name)
        {
            Guid id = await GetIdAsync(name);
            return id.IsNotEmpty();
        }

        /// <summary>
        /// Returns Guid.Empty when no border has the name. With duplicate names, the query takes
        /// the first match without any ordering, so which Id comes back is not fixed.
        /// </summary>
        public static Guid GetId(string name)
        {
            return CommandGetId.GetId(name);
        }

        /// <summary>
        /// Asynchronous counterpart of GetId, with the same empty result when no name matches.
        /// </summary>
        public static async Task<Guid> GetIdAsync(string name)
        {
            return await CommandGetId.GetIdAsync(name);
        }

        /// <summary>
        /// Marked Serializable so the command can travel to wherever the DataPortal runs it and
        /// back: Name goes out and Result comes back.
        /// </summary>
        [Serializable]
        private class CommandGetId : CslaCommandBase<CommandGetId>
        {
            public static Guid GetId(string name)
            {
                CommandGetId cmdGetId = new CommandGetId(name);
                // The DataPortal returns the executed command, which may be a different instance
                // from the one sent, so the variable is replaced before Result is read.
                cmdGetId = DataPortal.Execute(cmdGetId);
                return cmdGetId.Result;
            }

            public static async Task<Guid> GetIdAsync(string name)
            {
                CommandGetId cmdGetId = new CommandGetId(name);
                // As in GetId, the awaited result replaces the local command before Result is
                // read.
                cmdGetId = await DataPortal.ExecuteAsync(cmdGetId);
                return cmdGetId.Result;
            }

            /// <summary>
            /// Set once through Create by the private constructor; the public parameterless
            /// constructor leaves it null.
            /// </summary>
            public string Name { get; private set; }

            /// <summary>
            /// Guid.Empty until DataPortal_Execute assigns it.
            /// </summary>
            public Guid Result { get; private set; }

            private void Create(string name)
            {
                Name = name;
            }
            private CommandGetId(string name)
            {
                Create(name);
            }

            /// <summary>
            /// Public and empty, separate from the private constructor the two factory methods use.
            /// </summary>
            public CommandGetId()
            { }

            protected override void DataPortal_Execute()
            {
                // Creates its own EfDbContext instead of going through DbContextManager, and
                // disposes it when the using block ends.
                using (var dbCTX = new RalnoVel.TelriRex.DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
                {
                    // Only the Id column is selected. The equality test on Name is translated to
                    // the database, so case and trailing-space handling follow its comparison
                    // rules.
                    Result =
                        dbCTX.Borders.Where(
                            b => b.Name == Name).Select(b => b.Id).FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Supplies the singular display name to the base class from StringsCtb.
        /// </summary>
        protected override string FriendlyNameSingular
        {
            get
            {
                return StringsCtb.Border;
            }
        }
        /// <summary>
        /// Supplies the plural display name to the base class from StringsCtb.
        /// </summary>
        protected override string FriendlyNamePlural
        {
            get
            {
                return StringsCtb.Borders;
            }
        }
        #endregion
    }
}
