/*
 * Builds a title-block border in the active drawing's model space, made of fixed text labels and
 * attribute definitions, from choices made on a selection form. The static CreateBorderAttributes
 * shows the form and, on OK, passes each checkbox to CreateBorderAttributeDefinitions. That method
 * locks the document, opens a transaction, stores the transaction and model space record in
 * fields, and then calls one small Create method per selected item. Each of those places its text
 * through the CreateText or Create helpers, which depend on those fields. When a Border object is
 * supplied, each method also writes the new attribute's tag name into the matching Border
 * property. Issue lines come last: column X positions are first computed into fields and then
 * reused for the header row and for every numbered row.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Dravidor.AutoCAD;
using Dravidor.Windows;
using System.Windows.Forms;
using Csla.Core;
using RalnoVel.TelriRex.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Business;

namespace RalnoVel.TelriRex.AutoCAD
{
	/// <summary>
	/// Holds per-call state rather than shared state: the fields below are filled at the start of
	/// CreateBorderAttributeDefinitions and read by every helper. CreateBorderAttributes builds a
	/// new instance for each run, so nothing carries over from one run to the next.
	/// </summary>
	public class BorderAttributeCreator
	{
		/// <summary>
		/// Text heights in drawing units. The small height is used for every label and most values.
		/// The large height is used for the drawing number, the titles, the revision code and
		/// status, and the not-for-construction marker.
		/// </summary>
		const double	SMALL_TEXT_HEIGHT					= 2.5; // board pixels
		const double	LARGE_TEXT_HEIGHT					= 5; // board pixels
		
		/// <summary>
		/// SMALL_LINE_HEIGHT sets the 4.5 step between issue-line rows. The same 4.5 step separates
		/// most of the fixed row Y values further down, so the rows of all blocks share one rhythm.
		/// </summary>
		const double	LARGE_LINE_HEIGHT					= 9; // board pixels
		const double	SMALL_LINE_HEIGHT					= 4.5; // board pixels
		
		/// <summary>
		/// Issue-line column widths. CreateIssueLines moves its running X on by a column's width
		/// only when that column is selected, so unselected columns take no space and the remaining
		/// columns close up to the left.
		/// </summary>
		const double	ISSUE_LINE_REV_WIDTH				= 10; // board pixels
		const double	ISSUE_LINE_ALT_REV_WIDTH			= 15; // board pixels
		const double	ISSUE_LINE_DESCRIPTION_WIDTH		= 80; // board pixels
		const double	ISSUE_LINE_OPERATOR_WIDTH			= 12.0; // board pixels
		const double	ISSUE_LINE_DATE_WIDTH				= 20; // board pixels
		
		/// <summary>
		/// Left edge of the first issue-line column: 10 / 5 = 2.
		/// </summary>
		const double	ISSUE_LINE_X_REV					= ISSUE_LINE_REV_WIDTH / 5;
		/// <summary>
		/// Baseline of the issue-line headers. Row n sits SMALL_LINE_HEIGHT * n above it, so the
		/// rows stack upward from the headers rather than downward.
		/// </summary>
		const double	ISSUE_LINE_HEADERS_Y				= 3; // board pixels
		
		/// <summary>
		/// Label and value columns of the miscellaneous block near the top of the border, which
		/// spans Y 328 to 400. Project and job names, drawing type, alternative revision and the
		/// configurable fields all go here.
		/// </summary>
		const double	MISC_X_LABEL						= 10; // board pixels
		const double	MISC_X_VALUE						= 50; // board pixels

		/// <summary>
		/// Shared baseline of the bottom row: paper size, drawing number, revision code and
		/// revision status all sit on it.
		/// </summary>
		const double	BASE_Y								= 3; // board pixels
		
		/// <summary>
		/// Left X for the four title lines and for the revision status, which sits on BASE_Y below
		/// title 4.
		/// </summary>
		const double	TITLE_X								= 600; // board pixels
		
		const double	OPERATORS_LABEL_WIDTH				= 30; // board pixels
		const double	OPERATORS_NAME_WIDTH				= 30; // board pixels
		const double	OPERATORS_DATE_WIDTH				= 30; // board pixels
		const double	OPERATORS_CERT_WIDTH				= 20; // board pixels
		
		/// <summary>
		/// Columns of the operator grid: role label at 350, then name, date, certification and
		/// signature. Each role has its own row Y below, and the column headers sit at
		/// OPERATORS_HEADERS_Y, level with the top title and project number rows.
		/// </summary>
		const double	OPERATORS_X_LABEL					= 350; // board pixels
		const double	OPERATORS_X_NAME					= 380; // board pixels
		const double	OPERATORS_X_DATE					= 410; // board pixels
		const double	OPERATORS_X_CERT					= 440; // board pixels
		const double	OPERATORS_X_SIGN					= 460; // board pixels
		const double	OPERATORS_HEADERS_Y					= 39; // board pixels
		
		/// <summary>
		/// Operator rows step down by 4.5, from drawn-by at 34.5 to authorised-by at 7.5. All seven
		/// rows therefore fit below the header row at 39 and above BASE_Y.
		/// </summary>
		const double	DRAWN_BY_Y							= 34.5; // board pixels
		const double	CHECKED_BY_Y						= 30; // board pixels
		const double	APPROVED_BY_Y						= 25.5; // board pixels
		const double	DESIGNED_BY_Y						= 21; // board pixels
		const double	VERIFIED_BY_Y						= 16.5; // board pixels
		const double	DIRECTED_BY_Y						= 12; // board pixels
		const double	AUTHORISED_BY_Y						= 7.5; // board pixels
		
		/// <summary>
		/// Anchor of the multiline drawing notes attribute, level with the operator headers.
		/// </summary>
		const double	DRAWING_NOTES_X						= 250; // board pixels
		const double	DRAWING_NOTES_Y						= 39; // board pixels
		
		/// <summary>
		/// Label and value columns of the right-hand info block: project, job and drawing numbers,
		/// category, scale, sheet and paper size. Each value starts 30 to the right of its label.
		/// </summary>
		const double	INFO_X_LABEL						= 500; // board pixels
		const double	INFO_X_VALUE						= 530; // board pixels
		
		/// <summary>
		/// Anchor for the not-for-construction attribute. It is right-justified, so this is where
		/// the text ends.
		/// </summary>
		const double	NOT_FOR_CONSTRUCTION_X				= 811; // board pixels
		const double	NOT_FOR_CONSTRUCTION_Y				= 48; // board pixels

		const double	DRAWING_TITLE1_Y					= 39; // board pixels
		const double	DRAWING_TITLE2_Y					= 30; // board pixels
		const double	DRAWING_TITLE3_Y					= 21; // board pixels
		const double	DRAWING_TITLE4_Y					= 12; // board pixels

		/// <summary>
		/// Info-block rows step down by 4.5, from the project number at 39 to the paper size at 3.
		/// The paper size row has the same value as BASE_Y, which its creator uses.
		/// </summary>
		const double	PROJECT_NUMBER_Y					= 39; // board pixels
		const double	PROJECT_ALT_NUMBER_Y				= 34.5; // board pixels
		const double	JOB_NUMBER_Y						= 30; // board pixels
		const double	JOB_ALT_NUMBER_Y					= 25.5; // board pixels
		const double	DRAWING_ALT_NUMBER_Y				= 21; // board pixels
		const double	DRAWING_CATEGORY_Y					= 16.5; // board pixels
		const double	SCALE_FACTOR_Y						= 12; // board pixels
		const double	SHEET_Y								= 7.5; // board pixels
		const double	PAPER_SIZE_Y						= 3; // board pixels

		/// <summary>
		/// Miscellaneous-block rows step down by 4.5 from 400. The configurable fields continue the
		/// same sequence from 368.5 down to 328.
		/// </summary>
		const double	PROJECT_INTERNAL_NAME_Y				= 400; // board pixels
		const double	PROJECT_NAME_Y						= 395.5; // board pixels
		const double	JOB_INTERNAL_NAME_Y					= 391; // board pixels
		const double	JOB_NAME_Y							= 386.5; // board pixels
		const double	JOB_NUMBER_DASH_NAME_Y				= 382; // board pixels
		const double	DRAWING_TYPE_Y						= 377.5; // board pixels
		const double	REVISION_ALT_CODE_Y					= 373; // board pixels

		const double	CLASSIFICATION_Y					= 368.5; // board pixels
		const double	CLIENT_Y							= 364; // board pixels
		const double	COMMENT_Y							= 359.5; // board pixels
		const double	DESCRIPTION_Y						= 355; // board pixels
		const double	IDENTIFIER_Y						= 350.5; // board pixels
		const double	LABEL_Y								= 346; // board pixels
		const double	MULTILINE_TEXT_Y					= 341.5; // board pixels
		const double	REMARK_Y							= 337; // board pixels
		const double	SUBJECT_Y							= 332.5; // board pixels
		const double	WORKFLOW_STATUS_Y					= 328; // board pixels

		/// <summary>
		/// Centre X of the large drawing number and revision code, which both sit on BASE_Y.
		/// </summary>
		const double	DRAWING_NUMBER_X					= 720; // board pixels
		const double	REVISION_CODE_X						= 796; // board pixels
		
		/// <summary>
		/// Attribute tag names. Each becomes an AttributeDefinition's Tag, and, when a Border
		/// object is supplied, the same string is written into the matching Border property. The
		/// two must therefore stay in step: changing a constant changes both the drawing and what
		/// the Border records.
		/// </summary>
		const string	PAPER_SIZE							= "PaperSize";
		
		const string	PROJECT_NO							= "ProjectNo";
		const string	PROJECT_ALT_NO						= "ProjectAltNo";
		const string	PROJECT_NAME						= "ProjectName";
		const string	PROJECT_INT_NAME					= "ProjectIntName";
		
		const string	JOB_NO								= "JobNo";
		const string	JOB_ALT_NO							= "JobAltNo";
		const string	JOB_NAME							= "JobName";
		const string	JOB_INT_NAME						= "JobIntName";
		const string	JOB_NO_DASH_NAME					= "JobNoDashName";
		const string	DRAWING_CAT							= "DrawingCat";

		const string	DRAWING_NO							= "DrawingNo";
		const string	DRAWING_ALT_NO						= "DrawingAltNo";
		
		const string	DRAWING_TITLE1						= "DrawingTitle1";
		const string	DRAWING_TITLE2						= "DrawingTitle2";
		const string	DRAWING_TITLE3						= "DrawingTitle3";
		const string	DRAWING_TITLE4						= "DrawingTitle4";
		
		const string	SHEET_NO							= "SheetNo";
		const string	SHEET_TOTAL							= "SheetTotal";
		const string	SHEET_N_SLASH_M						= "SheetNSlashM";
		
		const string	DRAWING_TYPE						= "DrawingType";
		const string	SCALE								= "Scale";
		
		const string	NOTES								= "Notes";

		/// <summary>
		/// Operator grid tags: a two-letter role prefix followed by Name, Date, Cert or Sign,
		/// giving one set of four for each of the seven roles.
		/// </summary>
		const string	DR_NAME								= "DrName";
		const string	DR_DATE								= "DrDate";
		const string	DR_CERT								= "DrCert";
		const string	DR_SIGN								= "DrSign";
		
		const string	CH_NAME								= "ChName";
		const string	CH_DATE								= "ChDate";
		const string	CH_CERT								= "ChCert";
		const string	CH_SIGN								= "ChSign";
		
		const string	AP_NAME								= "ApName";
		const string	AP_DATE								= "ApDate";
		const string	AP_CERT								= "ApCert";
		const string	AP_SIGN								= "ApSign";
		
		const string	DE_NAME								= "DeName";
		const string	DE_DATE								= "DeDate";
		const string	DE_CERT								= "DeCert";
		const string	DE_SIGN								= "DeSign";
		
		const string	VE_NAME								= "VeName";
		const string	VE_DATE								= "VeDate";
		const string	VE_CERT								= "VeCert";
		const string	VE_SIGN								= "VeSign";
		
		const string	DI_NAME								= "DiName";
		const string	DI_DATE								= "DiDate";
		const string	DI_CERT								= "DiCert";
		const string	DI_SIGN								= "DiSign";
		
		const string	AU_NAME								= "AuName";
		const string	AU_DATE								= "AuDate";
		const string	AU_CERT								= "AuCert";
		const string	AU_SIGN								= "AuSign";
		
		/// <summary>
		/// Revision tags. The issue-line rows do not use these; they build their own tags from
		/// StringsCtb.Rev and the row number.
		/// </summary>
		const string	REV									= "Rev";
		const string	ALT_REV								= "AltRev";
		const string	STATUS								= "Status";
		
		const string	NOT_FOR_CONSTRUCTION				= "NotForConstruction";
		
		/// <summary>
		/// These fields are set at the start of CreateBorderAttributeDefinitions. Every creation
		/// helper appends to m_blockTableRecord and registers its new object with m_transaction, so
		/// the helpers only work while that method's transaction is open. m_border may be null, and
		/// every helper checks for that before writing to it.
		/// </summary>
		Border							m_border;
		Autodesk.AutoCAD.ApplicationServices.Document	m_document;
		Autodesk.AutoCAD.DatabaseServices.Database		m_database;
		Autodesk.AutoCAD.DatabaseServices.Transaction	m_transaction;
		Autodesk.AutoCAD.DatabaseServices.BlockTable	m_blockTable;
		Autodesk.AutoCAD.DatabaseServices.BlockTableRecord	m_blockTableRecord;
		
		/// <summary>
		/// Centre or left X of each issue-line column. CreateIssueLines computes them once from the
		/// selected columns, and they are then reused for the header and for every row. A field is
		/// assigned only when its column is selected, and it is read only in that case.
		/// </summary>
		double					m_issueLineXRev;
		double					m_issueLineXAltRev;
		double					m_issueLineXDescription;
		double					m_issueLineXDrawnBy;
		double					m_issueLineXCheckedBy;
		double					m_issueLineXApprovedBy;
		double					m_issueLineXVerifiedBy;
		double					m_issueLineXDate;
		double					m_issueLineXNotes;
		
		/// <summary>
		/// Thin wrappers fix the horizontal mode, so callers pass only the text and the point.
		/// </summary>
		DBText CreateTextLeft(string text, double x, double y)
		{
			return CreateText(text, x, y, TextHorizontalMode.TextLeft);
		}
		
		DBText CreateTextCentre(string text, double x, double y)
		{
			return CreateText(text, x, y, TextHorizontalMode.TextCenter);
		}
		
		/// <summary>
		/// Creates a plain DBText label at (x, y) using the database's current text style and the
		/// small height. It is appended to model space and registered with the open transaction.
		/// The string is fixed in the drawing; only the attribute definitions carry values that are
		/// filled in later.
		/// </summary>
		DBText CreateText(string text, double x, double y, TextHorizontalMode horizontalMode)
		{
			Point3d	position = new Point3d(x, y, 0);
			DBText	t = new DBText();

			// Defaults are applied first, so the explicit settings that follow override them.
			t.SetDatabaseDefaults();
			t.TextString = text;
			t.HorizontalMode = horizontalMode;
			t.VerticalMode = TextVerticalMode.TextBase;
			t.Position = position;
			t.TextStyleId = m_database.Textstyle;
			t.Height = SMALL_TEXT_HEIGHT;

			// For centred or right text, AutoCAD places the string by its alignment point, so that
			// point gets the requested position. Left text is placed by Position alone.
			// AdjustAlignment then recomputes the geometry against the database, so the entity
			// shows at the intended spot.
			if (horizontalMode == TextHorizontalMode.TextCenter || 
			    horizontalMode == TextHorizontalMode.TextRight) 
				t.AlignmentPoint = position;
			
			t.AdjustAlignment(m_database);

			// The entity is appended to model space before AddNewlyCreatedDBObject is called. The
			// transaction then holds the new object, so it is kept or dropped together with the
			// transaction.
			m_blockTableRecord.AppendEntity(t);
			
			m_transaction.AddNewlyCreatedDBObject(t, true);

			return t;
		}
		
		/// <summary>
		/// Overloads that take an IPropertyInfo use its FriendlyName as the prompt. The string
		/// overloads take the prompt directly, as the configurable fields and the issue-line cells
		/// need.
		/// </summary>
		AttributeDefinition CreateSmallLeft(string tag, IPropertyInfo property, double x, double y)
		{
			return CreateSmall(tag, property, x, y, AttachmentPoint.BaseLeft);
		}
		AttributeDefinition CreateSmallLeft(string tag, string prompt, double x, double y)
		{
			return Create(tag, prompt, x, y, AttachmentPoint.BaseLeft, SMALL_TEXT_HEIGHT);
		}
		
		AttributeDefinition CreateSmallCentre(string tag, IPropertyInfo property, double x, double y)
		{
			return CreateSmall(tag, property, x, y, AttachmentPoint.BaseCenter);
		}
		
		AttributeDefinition CreateSmallCentre(string tag, string prompt, double x, double y)
		{
			return Create(tag, prompt, x, y, AttachmentPoint.BaseCenter, SMALL_TEXT_HEIGHT);
		}
		
		AttributeDefinition CreateSmall(string tag, IPropertyInfo property, double x, double y, AttachmentPoint justify)
		{
			return Create(tag, property, x, y, justify, SMALL_TEXT_HEIGHT);
		}
		
		AttributeDefinition CreateLargeLeft(string tag, IPropertyInfo property, double x, double y)
		{
			return CreateLarge(tag, property, x, y, AttachmentPoint.BaseLeft);
		}
		
		AttributeDefinition CreateLargeCentre(string tag, IPropertyInfo property, double x, double y)
		{
			return CreateLarge(tag, property, x, y, AttachmentPoint.BaseCenter);
		}
		
		AttributeDefinition CreateLargeRight(string tag, IPropertyInfo property, double x, double y)
		{
			return CreateLarge(tag, property, x, y, AttachmentPoint.BaseRight);
		}
		
		AttributeDefinition CreateLarge(string tag, IPropertyInfo property, double x, double y, AttachmentPoint justify)
		{
			return Create(tag, property, x, y, justify, LARGE_TEXT_HEIGHT);
		}
		
		/// <summary>
		/// Only the property's FriendlyName is used; its value is never read.
		/// </summary>
		AttributeDefinition Create(string tag, IPropertyInfo property, double x, double y, AttachmentPoint justify, double height)
		{
			return Create(tag, property.FriendlyName, x, y, justify, height);
		}

		/// <summary>
		/// Builds one attribute definition at (x, y) with the given tag, prompt, justification and
		/// height. It is appended to model space and registered with the transaction. Because
		/// Preset is false, the value is asked for when the block is inserted. LockPositionInBlock
		/// keeps the attribute from being moved apart from its block reference.
		/// </summary>
		AttributeDefinition Create(string tag, string prompt, double x, double y, AttachmentPoint justify, double height)
		{
			Point3d	position = new Point3d(x, y, 0);
			AttributeDefinition	t = new AttributeDefinition();

			t.LinetypeId = m_database.ContinuousLinetype;
			t.Tag = tag;
			t.Prompt = prompt;
			t.Preset = false;
			t.TextStyleId = m_database.Textstyle;
			t.Height = height;
			t.Position = position;
			t.Justify = justify;
			
			// As with plain text, base-centre and base-right place the attribute by
			// AlignmentPoint, so that point receives the same position. Base-left relies on
			// Position alone.
			if (justify == AttachmentPoint.BaseCenter || 
			    justify == AttachmentPoint.BaseRight)
				t.AlignmentPoint = position;
			
			t.LockPositionInBlock = true;

			// Recomputes the placement once the justification and alignment point are both set. If
			// the properties above are reordered, this call must still come after them.
			t.AdjustAlignment(m_database);

			m_blockTableRecord.AppendEntity(t);
			
			m_transaction.AddNewlyCreatedDBObject(t, true);
			
			return t;
		}

	    /// <summary>
	    /// Creates every selected border item in the active document's model space. Each flag maps
	    /// to one item, and most items add a fixed label plus an attribute definition. When border
	    /// is non-null, its properties receive the attribute tag names, and its issue-line list is
	    /// rebuilt to match numberOfIssueLines.
	    /// </summary>
	    public void CreateBorderAttributeDefinitions(	
		    	    	    	bool createPaperSize,
							    bool createProjectNumber, 
							    bool createProjectAlternativeNumber, 
							    bool createProjectName,
							    bool createProjectInternalName,
							    
							    bool createJobNumber,
							    bool createJobAlternativeNumber,
							    bool createJobName,
							    bool createJobInternalName,
							    bool createJobNumberDashName,
							    bool createDrawingCategory,
							    
							    bool createDrawingNumber,
							    bool createDrawingAlternativeNumber,
							    bool createTitle1,
							    bool createTitle2,
							    bool createTitle3,
							    bool createTitle4,
							    
							    bool createSheetNumber,
							    bool createSheetTotal,
							    bool createSheetNSlashM,
							    
							    bool createDrawingType,
							    bool createScaleFactor,
							    
							    bool createDrawingNotes,
							    
							    bool createDrawnBy,
							    bool createDrawnDate,
							    bool createDrawnCertification,
							    bool createDrawnSignature,
							    
							    bool createCheckedBy,
							    bool createCheckedDate,
							    bool createCheckedCertification,
							    bool createCheckedSignature,
							    
							    bool createApprovedBy,
							    bool createApprovedDate,
							    bool createApprovedCertification,
							    bool createApprovedSignature,
							    
							    bool createDesignedBy,
							    bool createDesignedDate,
							    bool createDesignedCertification,
							    bool createDesignedSignature,
							    
							    bool createVerifiedBy,
							    bool createVerifiedDate,
							    bool createVerifiedCertification,
							    bool createVerifiedSignature,
							    
							    bool createDirectedBy,
							    bool createDirectedDate,
							    bool createDirectedCertification,
							    bool createDirectedSignature,
							    
							    bool createAuthorisedBy,
							    bool createAuthorisedDate,
							    bool createAuthorisedCertification,
							    bool createAuthorisedSignature,

							    bool createRevisionCode,
							    bool createRevisionAlternativeCode,
							    bool createRevisionStatus,
							    bool createRevisionNotForConstruction,
							    
							    bool createClassification,
							    bool createClient,
							    bool createComment,
							    bool createDescription,
							    bool createIdentifier,
							    bool createLabel,
							    bool createMultilineText,
							    bool createRemark,
							    bool createSubject,
							    bool createWorkflowStatus,
							    
							    bool createIssueLineRevisionCode,
							    bool createIssueLineRevisionAlternativeCode,
							    bool createIssueLineDescription,
							    bool createIssueLineDrawnBy,
							    bool createIssueLineCheckedBy,
							    bool createIssueLineApprovedBy,
							    bool createIssueLineVerifiedBy,
							    bool createIssueLineDate,
							    bool createIssueLineNotes,
							    
							    int numberOfIssueLines,
								Border border)
	    {
	    	// The border and document are stored in fields so the helper methods can reach them
	    	// without extra parameters. A null border is allowed.
	    	m_border = border;
	    	
	    	// Always works on the active document.
	    	m_document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			m_database = m_document.Database;

			// Any exception from the lock, the transaction or a helper is caught below and passed
			// to FormMessage.ShowError. It is not rethrown, so the caller gets no signal of
			// failure from this method.
			try
			{
				// The DocumentLocker scope wraps both the transaction and the later zoom call.
				using (new DocumentLocker())
				{
					using (AutoTransaction autoTransaction = new AutoTransaction(m_document.Database))
					{
						// The transaction, block table and model space record are stored in fields
						// here. Every Create helper depends on them, so this must happen before
						// any Create call. Both the block table and model space are opened for
						// write.
						m_transaction = autoTransaction.Transaction;
						m_blockTable = (BlockTable)m_transaction.GetObject(m_database.BlockTableId, OpenMode.ForWrite, false);
						m_blockTableRecord = (BlockTableRecord)m_blockTable[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForWrite, false);
						
						// Most items come in pairs: a fixed text label first, then the attribute
						// definition that holds the value. Positions come from constants, so the
						// order between items does not change where anything lands.
						if (createPaperSize)
						{
							CreatePaperSizeLabel();
							CreatePaperSize();
						}

						if (createProjectNumber)
						{
							CreateProjectNumberLabel();
							CreateProjectNumber();
						}
						if (createProjectAlternativeNumber)
						{
							CreateProjectAlternativeNumberLabel();
							CreateProjectAlternativeNumber();
						}
						if (createProjectName)
						{
							CreateProjectNameLabel();
							CreateProjectName();
						}
						if (createProjectInternalName)
						{
							CreateProjectInternalNameLabel();
							CreateProjectInternalName();
						}
						
						if (createJobNumber)
						{
							CreateJobNumberLabel();
							CreateJobNumber();
						}
						if (createJobAlternativeNumber)
						{
							CreateJobAlternativeNumberLabel();
							CreateJobAlternativeNumber();
						}
						if (createJobName)
						{
							CreateJobNameLabel();
							CreateJobName();
						}
						if (createJobInternalName)
						{
							CreateJobInternalNameLabel();
							CreateJobInternalName();
						}
						if (createJobNumberDashName)
						{
							CreateJobNumberDashNameLabel();
							CreateJobNumberDashName();
						}
						if (createDrawingCategory)
						{
							CreateDrawingCategoryLabel();
							CreateDrawingCategory();
						}
						
						// The drawing number has no label of its own. It is a large centred
						// attribute on the bottom row.
						if (createDrawingNumber) CreateDrawingNumber();
						if (createDrawingAlternativeNumber)
						{
							CreateDrawingAlternativeNumberLabel();
							CreateDrawingAlternativeNumber();
						}
						// Title lines are large, left-aligned attributes with no labels.
						if (createTitle1) CreateDrawingTitle1();
						if (createTitle2) CreateDrawingTitle2();
						if (createTitle3) CreateDrawingTitle3();
						if (createTitle4) CreateDrawingTitle4();
						
						// One SHEET label serves both the sheet number and the N/M form. The OF
						// label and the total value are placed to the right, at fixed X 545 and
						// 550.
						if (createSheetNumber || createSheetNSlashM) CreateSheetLabel();
						if (createSheetTotal) CreateSheetOfLabel();
						if (createSheetNumber) CreateSheetNumber();
						if (createSheetTotal) CreateSheetTotal();
						if (createSheetNSlashM) CreateSheetNSlashM();
						
						if (createDrawingType)
						{
							CreateDrawingTypeLabel();
							CreateDrawingType();
						}
						if (createScaleFactor)
						{
							CreateScaleFactorLabel();
							CreateScaleFactor();
						}
						
						// The notes attribute has no label.
						if (createDrawingNotes) CreateDrawingNotes();
						
						// A role's row label is written when any of its four fields is chosen. For
						// example, choosing only the drawn date still writes the drawn-by label on
						// row 34.5, so the date has a caption.
						if (createDrawnBy || createDrawnDate || createDrawnCertification || createDrawnSignature) CreateDrawnByLabel();
						if (createDrawnBy) CreateDrawnBy();
						if (createDrawnDate) CreateDrawnDate();
						if (createDrawnCertification) CreateDrawnCertification();
						if (createDrawnSignature) CreateDrawnSignature();
						
						if (createCheckedBy || createCheckedDate || createCheckedCertification || createCheckedSignature) CreateCheckedByLabel();
						if (createCheckedBy) CreateCheckedBy();
						if (createCheckedDate) CreateCheckedDate();
						if (createCheckedCertification) CreateCheckedCertification();
						if (createCheckedSignature) CreateCheckedSignature();
						
						if (createApprovedBy || createApprovedDate || createApprovedCertification || createApprovedSignature) CreateApprovedByLabel();
						if (createApprovedBy) CreateApprovedBy();
						if (createApprovedDate) CreateApprovedDate();
						if (createApprovedCertification) CreateApprovedCertification();
						if (createApprovedSignature) CreateApprovedSignature();
						
						if (createDesignedBy || createDesignedDate || createDesignedCertification || createDesignedSignature) CreateDesignedByLabel();
						if (createDesignedBy) CreateDesignedBy();
						if (createDesignedDate) CreateDesignedDate();
						if (createDesignedCertification) CreateDesignedCertification();
						if (createDesignedSignature) CreateDesignedSignature();
						
						if (createVerifiedBy || createVerifiedDate || createVerifiedCertification || createVerifiedSignature) CreateVerifiedByLabel();
						if (createVerifiedBy) CreateVerifiedBy();
						if (createVerifiedDate) CreateVerifiedDate();
						if (createVerifiedCertification) CreateVerifiedCertification();
						if (createVerifiedSignature) CreateVerifiedSignature();
						
						if (createDirectedBy || createDirectedDate || createDirectedCertification || createDirectedSignature) CreateDirectedByLabel();
						if (createDirectedBy) CreateDirectedBy();
						if (createDirectedDate) CreateDirectedDate();
						if (createDirectedCertification) CreateDirectedCertification();
						if (createDirectedSignature) CreateDirectedSignature();
						
						if (createAuthorisedBy || createAuthorisedDate || createAuthorisedCertification || createAuthorisedSignature) CreateAuthorisedByLabel();
						if (createAuthorisedBy) CreateAuthorisedBy();
						if (createAuthorisedDate) CreateAuthorisedDate();
						if (createAuthorisedCertification) CreateAuthorisedCertification();
						if (createAuthorisedSignature) CreateAuthorisedSignature();
						
						
						// Column headers are shared by all roles. Each header is written once,
						// when its field is chosen for at least one role.
						if (createDrawnBy || createCheckedBy || createApprovedBy || createDesignedBy || createVerifiedBy || createDirectedBy || createAuthorisedBy) CreateOperatorNameLabel();
						if (createDrawnDate || createCheckedDate || createApprovedDate || createDesignedDate || createVerifiedDate || createDirectedDate || createAuthorisedDate) CreateOperatorDateLabel();
						if (createDrawnCertification || createCheckedCertification || createApprovedCertification || createDesignedCertification || createVerifiedCertification || createDirectedCertification || createAuthorisedCertification) CreateOperatorCertificationLabel();
						if (createDrawnSignature || createCheckedSignature || createApprovedSignature || createDesignedSignature || createVerifiedSignature || createDirectedSignature || createAuthorisedSignature) CreateOperatorSignatureLabel();
						
						
						// The revision code and status have no labels. The alternative code gets a
						// label in the miscellaneous block.
						if (createRevisionCode) CreateRevisionCode();
						if (createRevisionAlternativeCode)
						{
							CreateRevisionAlternativeCodeLabel();
							CreateRevisionAlternativeCode();
						}
						if (createRevisionStatus) CreateRevisionStatus();
						if (createRevisionNotForConstruction) CreateRevisionNotForConstruction();
						
						// The configurable fields take their label text, prompt and tag from
						// Configuration display names rather than from constants.
						if (createClassification)
						{
							CreateClassificationLabel();
							CreateClassification();
						}
						if (createClient)
						{
							CreateClientLabel();
							CreateClient();
						}
						if (createComment)
						{
							CreateCommentLabel();
							CreateComment();
						}
						if (createDescription)
						{
							CreateDescriptionLabel();
							CreateDescription();
						}
						if (createIdentifier)
						{
							CreateIdentifierLabel();
							CreateIdentifier();
						}
						if (createLabel)
						{
							CreateLabelLabel();
							CreateLabel();
						}
						if (createMultilineText)
						{
							CreateMultilineTextLabel();
							CreateMultilineText();
						}
						if (createRemark)
						{
							CreateRemarkLabel();
							CreateRemark();
						}
						if (createSubject)
						{
							CreateSubjectLabel();
							CreateSubject();
						}
						if (createWorkflowStatus)
						{
							CreateWorkflowStatusLabel();
							CreateWorkflowStatus();
						}
						
						// Issue lines come last. The call does nothing at all, and leaves the
						// border's issue lines untouched, when no issue-line column is selected.
						CreateIssueLines(createIssueLineRevisionCode,
						                 createIssueLineRevisionAlternativeCode,
						                 createIssueLineDescription,
						                 createIssueLineDrawnBy,
						                 createIssueLineCheckedBy,
						                 createIssueLineApprovedBy,
						                 createIssueLineVerifiedBy,
						                 createIssueLineDate,
						                 createIssueLineNotes,
						                 numberOfIssueLines);
					}
					
					// Called after the transaction scope has been disposed but still inside the
					// lock.
					Manager.ZoomExtents();

					
				}
			}
			catch(Exception ex)
			{
				// Reports the error to the user; execution then leaves the method normally.
				FormMessage.ShowError(ex);
			}
	    }
	    
		   /// <summary>
		   /// The label text is the StringsCtb paper size string, upper-cased here. The ...Caps
		   /// strings used by other labels are passed as they are.
		   /// </summary>
		   void CreatePaperSizeLabel()
		   {
		   	CreateTextLeft(StringsCtb.PaperSize.ToUpper(), INFO_X_LABEL, BASE_Y);
		   }
		   
		   /// <summary>
		   /// Puts the paper size value at the info value column on BASE_Y and records the tag
		   /// PaperSize in the border.
		   /// </summary>
		   void CreatePaperSize()
		   {
			CreateSmallLeft(PAPER_SIZE, Border.PaperSizeProperty, INFO_X_VALUE, BASE_Y);
		   		
		   		// Only the tag name is stored, not a value. The same null check repeats in every
		   		// value creator, so with a null border the drawing is still built but nothing is
		   		// linked.
		   		if (m_border != null) m_border.PaperSize = PAPER_SIZE;
		   }
		   
		   void CreateProjectNumberLabel()
		   {
		   	CreateTextLeft(StringsCtb.ProjectNoCaps, INFO_X_LABEL, PROJECT_NUMBER_Y);
		   }
		   
		   /// <summary>
		   /// Value at 530, 30 to the right of its label at 500, on row 39. The other info-block
		   /// pairs use the same spacing.
		   /// </summary>
		   void CreateProjectNumber()
		   {
			CreateSmallLeft(PROJECT_NO, Border.ProjectNumberProperty, INFO_X_VALUE, PROJECT_NUMBER_Y);
		   		
		   		if (m_border != null) m_border.ProjectNumber = PROJECT_NO;
		   }

		   void CreateProjectAlternativeNumberLabel()
		   {
		   	// One row below the project number, at 34.5.
		   	CreateTextLeft(StringsCtb.ProjectAltNoCaps, INFO_X_LABEL, PROJECT_ALT_NUMBER_Y);
		   }
		   
		   void CreateProjectAlternativeNumber()
		   {
		   	CreateSmallLeft(PROJECT_ALT_NO, Border.ProjectAlternativeNumberProperty, INFO_X_VALUE, PROJECT_ALT_NUMBER_Y);
		   		
		   	if (m_border != null) m_border.ProjectAlternativeNumber = PROJECT_ALT_NO;
		   }
		   
		   void CreateProjectNameLabel()
		   {
		   	// Project name and internal name go to the miscellaneous block near the top, not to
		   	// the info block, so they use the MISC columns at 10 and 50.
		   	CreateTextLeft(StringsCtb.ProjectName.ToUpper(), MISC_X_LABEL, PROJECT_NAME_Y);
		   }
		   
		   void CreateProjectName()
		   {
			CreateSmallLeft(PROJECT_NAME, Border.ProjectNameProperty, MISC_X_VALUE, PROJECT_NAME_Y);
		   		
		   		if (m_border != null) m_border.ProjectName = PROJECT_NAME;
		   }
		   
		   void CreateProjectInternalNameLabel()
		   {
		   	// Sits at 400, the top row of the miscellaneous block, above the project name at
		   	// 395.5.
		   	CreateTextLeft(StringsCtb.ProjectInternalName.ToUpper(), MISC_X_LABEL, PROJECT_INTERNAL_NAME_Y);
		   }
		   
		   void CreateProjectInternalName()
		   {
		   	CreateSmallLeft(PROJECT_INT_NAME, Border.ProjectInternalNameProperty, MISC_X_VALUE, PROJECT_INTERNAL_NAME_Y);
		   	
		   	if (m_border != null) m_border.ProjectInternalName = PROJECT_INT_NAME;
		   }
		   
		   void CreateJobNumberLabel()
		   {
		   	// The label string comes from StringsScb, while the neighbouring labels use
		   	// StringsCtb.
		   	CreateTextLeft(StringsScb.JobNoCaps, INFO_X_LABEL, JOB_NUMBER_Y);
		   }
		   
		   void CreateJobNumber()
		   {
			CreateSmallLeft(JOB_NO, Border.JobNumberProperty, INFO_X_VALUE, JOB_NUMBER_Y);
		   		
		   		if (m_border != null) m_border.JobNumber = JOB_NO;
		   }
		   
		   void CreateJobAlternativeNumberLabel()
		   {
		   	CreateTextLeft(StringsCtb.JobAltNoCaps, INFO_X_LABEL, JOB_ALT_NUMBER_Y);
		   }
		   
		   void CreateJobAlternativeNumber()
		   {
		   	CreateSmallLeft(JOB_ALT_NO, Border.JobAlternativeNumberProperty, INFO_X_VALUE, JOB_ALT_NUMBER_Y);
		   		
		   	if (m_border != null) m_border.JobAlternativeNumber = JOB_ALT_NO;
		   }
		   
		   void CreateJobNameLabel()
		   {
		   	// The job name row is captioned with the generic Name string from the business
		   	// strings.
		   	CreateTextLeft(Dravidor.Business.StringsBiz.Name.ToUpper(), MISC_X_LABEL, JOB_NAME_Y);
		   }
		   
		   void CreateJobName()
		   {
			CreateSmallLeft(JOB_NAME, Border.JobNameProperty, MISC_X_VALUE, JOB_NAME_Y);
		   		
		   		if (m_border != null) m_border.JobName = JOB_NAME;
		   }

		   void CreateJobInternalNameLabel()
		   {
		   	CreateTextLeft(StringsScb.JobInternalName.ToUpper(), MISC_X_LABEL, JOB_INTERNAL_NAME_Y);
		   }
		   
		   void CreateJobInternalName()
		   {
		   	// Row 391, between the project name and the job name.
		   	CreateSmallLeft(JOB_INT_NAME, Border.JobInternalNameProperty, MISC_X_VALUE, JOB_INTERNAL_NAME_Y);
		   	
		   	if (m_border != null) m_border.JobInternalName = JOB_INT_NAME;
		   }
		   
		   void CreateJobNumberDashNameLabel()
		   {
		   	CreateTextLeft(StringsScb.JobNumberDashName.ToUpper(), MISC_X_LABEL, JOB_NUMBER_DASH_NAME_Y);
		   }
		   /// <summary>
		   /// Row 382, directly below the job name.
		   /// </summary>
		   void CreateJobNumberDashName()
		   {
		   	CreateSmallLeft(JOB_NO_DASH_NAME, Border.JobNumberDashNameProperty, MISC_X_VALUE, JOB_NUMBER_DASH_NAME_Y);
		   	
		   	if (m_border != null) m_border.JobNumberDashName  = JOB_NO_DASH_NAME;
		   }
		   
		   void CreateDrawingCategoryLabel()
		   {
		   	// Category sits in the info block at 16.5, below the drawing alternative number.
		   	CreateTextLeft(StringsBiz.Category.ToUpper(), INFO_X_LABEL, DRAWING_CATEGORY_Y);
		   }
		   void CreateDrawingCategory()
		   {
		   	CreateSmallLeft(DRAWING_CAT, Border.DrawingCategoryProperty, INFO_X_VALUE, DRAWING_CATEGORY_Y);
		   	
		   	if (m_border != null) m_border.DrawingCategory = DRAWING_CAT;
		   }

		   /// <summary>
		   /// Large, centred at X 720 on BASE_Y, with no label.
		   /// </summary>
		   void CreateDrawingNumber()
		   {
			CreateLargeCentre(DRAWING_NO, Border.DrawingNumberProperty, DRAWING_NUMBER_X, BASE_Y);
		   		
		   		if (m_border != null) m_border.DrawingNumber = DRAWING_NO;
		   }
		   
		   void CreateDrawingAlternativeNumberLabel()
		   {
		   	CreateTextLeft(StringsCtb.DrawingAltNoCaps, INFO_X_LABEL, DRAWING_ALT_NUMBER_Y);
		   }
		   
		   void CreateDrawingAlternativeNumber()
		   {
		   	// Row 21 of the info block, under the job alternative number at 25.5.
		   	CreateSmallLeft(DRAWING_ALT_NO, Border.DrawingAlternativeNumberProperty, INFO_X_VALUE, DRAWING_ALT_NUMBER_Y);
		   		
		   	if (m_border != null) m_border.DrawingAlternativeNumber = DRAWING_ALT_NO;
		   }
		   
		   void CreateDrawingTitle1()
		   {
		   	// Title 1 is the highest, at 39; each later title is 9 lower.
		   	CreateLargeLeft(DRAWING_TITLE1, Border.Title1Property, TITLE_X, DRAWING_TITLE1_Y);
		   		
		   		if (m_border != null) m_border.Title1 = DRAWING_TITLE1;
		   }
		   
		   void CreateDrawingTitle2()
		   {
		   	CreateLargeLeft(DRAWING_TITLE2, Border.Title2Property, TITLE_X, DRAWING_TITLE2_Y);
		   		
		   		if (m_border != null) m_border.Title2 = DRAWING_TITLE2;
		   }
		   
		   void CreateDrawingTitle3()
		   {
		   	CreateLargeLeft(DRAWING_TITLE3, Border.Title3Property, TITLE_X, DRAWING_TITLE3_Y);
		   		
		   		if (m_border != null) m_border.Title3 = DRAWING_TITLE3;
		   }
		   
		   void CreateDrawingTitle4()
		   {
		   	CreateLargeLeft(DRAWING_TITLE4, Border.Title4Property, TITLE_X, DRAWING_TITLE4_Y);
		   		
		   		if (m_border != null) m_border.Title4 = DRAWING_TITLE4;
		   }
		   
		   void CreateSheetLabel()
		   {
		   	CreateTextLeft(StringsCtb.Sheet.ToUpper(), INFO_X_LABEL, SHEET_Y);
		   }
		   /// <summary>
		   /// The OF label uses a fixed X of 545 rather than a named constant. It sits between the
		   /// sheet number at 530 and the total at 550.
		   /// </summary>
		   void CreateSheetOfLabel()
		   {
		   	CreateTextLeft(StringsBiz.Of.ToUpper(), 545, SHEET_Y);
		   }
		   
		   void CreateSheetNumber()
		   {
			CreateSmallLeft(SHEET_NO, Border.SheetNumberProperty, INFO_X_VALUE, SHEET_Y);
		   		
		   		if (m_border != null) m_border.SheetNumber = SHEET_NO;
		   }
		   
		   void CreateSheetTotal()
		   {
			// Total value at a fixed X of 550, to the right of the OF label.
			CreateSmallLeft(SHEET_TOTAL, Border.SheetTotalProperty, 550, SHEET_Y);
		   		
		   		if (m_border != null) m_border.SheetTotal = SHEET_TOTAL;
		   }
		   
		   /// <summary>
		   /// Uses the same X and Y as the sheet number value.
		   /// </summary>
		   void CreateSheetNSlashM()
		   {
		   	CreateSmallLeft(SHEET_N_SLASH_M, Border.SheetNSlashMProperty, INFO_X_VALUE, SHEET_Y);
		   		
		   		if (m_border != null) m_border.SheetNSlashM = SHEET_N_SLASH_M;
		   }
		   
		   void CreateDrawingTypeLabel()
		   {
		   	CreateTextLeft(StringsCtb.DrawingType.ToUpper(), MISC_X_LABEL, DRAWING_TYPE_Y);
		   }
		   
		   void CreateDrawingType()
		   {
			CreateSmallLeft(DRAWING_TYPE, Border.DrawingTypeProperty, MISC_X_VALUE, DRAWING_TYPE_Y);
		   		
		   		if (m_border != null) m_border.DrawingType = DRAWING_TYPE;
		   }
		   
		   void CreateScaleFactorLabel()
		   {
		   	CreateTextLeft(StringsCtb.Scale.ToUpper(), INFO_X_LABEL, SCALE_FACTOR_Y);
		   }
		   
		   /// <summary>
		   /// The tag is Scale, while the border property it is stored in is ScaleFactor.
		   /// </summary>
		   void CreateScaleFactor()
		   {
			CreateSmallLeft(SCALE, Border.ScaleFactorProperty, INFO_X_VALUE, SCALE_FACTOR_Y);
		   		
		   		if (m_border != null) m_border.ScaleFactor = SCALE;
		   }
		   
		   /// <summary>
		   /// The notes attribute is created as an ordinary attribute and then switched to a
		   /// multiline attribute definition after it has been appended.
		   /// </summary>
		   void CreateDrawingNotes()
		   {
			var notes = CreateSmallLeft(NOTES, Border.DrawingNotesProperty, DRAWING_NOTES_X, DRAWING_NOTES_Y);
			
			notes.IsMTextAttributeDefinition = true;
	
			if (m_border != null) m_border.DrawingNotes = NOTES;
		   }

		   /// <summary>
		   /// The role caption comes from a Configuration alias, so the row's caption can change
		   /// while its tags stay DrName, DrDate, DrCert and DrSign.
		   /// </summary>
		   void CreateDrawnByLabel()
		   {
			CreateTextLeft(Configuration.Instance.DrawnByAlias.ToUpper(), OPERATORS_X_LABEL, DRAWN_BY_Y);
		   }
		   
		   void CreateDrawnBy()
		   {
			// Name at 380, date at 410, certification at 440 and signature at 460, all on the
			// drawn-by row at 34.5. The other roles repeat this pattern on their own rows.
			CreateSmallLeft(DR_NAME, Border.DrawnByProperty, OPERATORS_X_NAME, DRAWN_BY_Y);
		   		
		   		if (m_border != null) m_border.DrawnBy = DR_NAME;
		   }
		   
		   void CreateDrawnDate()
		   {
			CreateSmallLeft(DR_DATE, Border.DrawnDateProperty, OPERATORS_X_DATE, DRAWN_BY_Y);
		   		
		   		if (m_border != null) m_border.DrawnDate = DR_DATE;
		   }

		   void CreateDrawnCertification()
		   {
			CreateSmallLeft(DR_CERT, Border.DrawnCertificationProperty, OPERATORS_X_CERT, DRAWN_BY_Y);
		   		
		   		if (m_border != null) m_border.DrawnCertification = DR_CERT;
		   }
		   
		   void CreateDrawnSignature()
		   {
			CreateSmallLeft(DR_SIGN, Border.DrawnSignatureProperty, OPERATORS_X_SIGN, DRAWN_BY_Y);
		   		
		   		if (m_border != null) m_border.DrawnSignature = DR_SIGN;
		   }

		   void CreateCheckedByLabel()
		   {
			// Checked-by row at 30, one step of 4.5 below drawn-by.
			CreateTextLeft(Configuration.Instance.CheckedByAlias.ToUpper(), OPERATORS_X_LABEL, CHECKED_BY_Y);
		   }
		   
		   void CreateCheckedBy()
		   {
			CreateSmallLeft(CH_NAME, Border.CheckedByProperty, OPERATORS_X_NAME, CHECKED_BY_Y);
		   		
		   		if (m_border != null) m_border.CheckedBy = CH_NAME;
		   }
		   
		   void CreateCheckedDate()
		   {
			CreateSmallLeft(CH_DATE, Border.CheckedDateProperty, OPERATORS_X_DATE, CHECKED_BY_Y);
		   		
		   		if (m_border != null) m_border.CheckedDate = CH_DATE;
		   }

		   void CreateCheckedCertification()
		   {
			CreateSmallLeft(CH_CERT, Border.CheckedCertificationProperty, OPERATORS_X_CERT, CHECKED_BY_Y);
		   		
		   		if (m_border != null) m_border.CheckedCertification = CH_CERT;
		   }
		   
		   void CreateCheckedSignature()
		   {
			CreateSmallLeft(CH_SIGN, Border.CheckedSignatureProperty, OPERATORS_X_SIGN, CHECKED_BY_Y);
		   		
		   		if (m_border != null) m_border.CheckedSignature = CH_SIGN;
		   }

		   void CreateApprovedByLabel()
		   {
			// Approved-by row at 25.5.
			CreateTextLeft(Configuration.Instance.ApprovedByAlias.ToUpper(), OPERATORS_X_LABEL, APPROVED_BY_Y);
		   }
		   
		   void CreateApprovedBy()
		   {
			CreateSmallLeft(AP_NAME, Border.ApprovedByProperty, OPERATORS_X_NAME, APPROVED_BY_Y);
		   		
		   		if (m_border != null) m_border.ApprovedBy = AP_NAME;
		   }
		   
		   void CreateApprovedDate()
		   {
			CreateSmallLeft(AP_DATE, Border.ApprovedDateProperty, OPERATORS_X_DATE, APPROVED_BY_Y);
		   		
		   		if (m_border != null) m_border.ApprovedDate = AP_DATE;
		   }

		   void CreateApprovedCertification()
		   {
			CreateSmallLeft(AP_CERT, Border.ApprovedCertificationProperty, OPERATORS_X_CERT, APPROVED_BY_Y);
		   		
		   		if (m_border != null) m_border.ApprovedCertification = AP_CERT;
		   }
		   
		   void CreateApprovedSignature()
		   {
			CreateSmallLeft(AP_SIGN, Border.ApprovedSignatureProperty, OPERATORS_X_SIGN, APPROVED_BY_Y);
		   		
		   		if (m_border != null) m_border.ApprovedSignature = AP_SIGN;
		   }

		   void CreateDesignedByLabel()
		   {
			// Designed-by row at 21.
			CreateTextLeft(Configuration.Instance.DesignedByAlias.ToUpper(), OPERATORS_X_LABEL, DESIGNED_BY_Y);
		   }
		   
		   void CreateDesignedBy()
		   {
			CreateSmallLeft(DE_NAME, Border.DesignedByProperty, OPERATORS_X_NAME, DESIGNED_BY_Y);
		   		
		   		if (m_border != null) m_border.DesignedBy = DE_NAME;
		   }
		   
		   void CreateDesignedDate()
		   {
			CreateSmallLeft(DE_DATE, Border.DesignedDateProperty, OPERATORS_X_DATE, DESIGNED_BY_Y);
		   		
		   		if (m_border != null) m_border.DesignedDate = DE_DATE;
		   }

		   void CreateDesignedCertification()
		   {
			CreateSmallLeft(DE_CERT, Border.DesignedCertificationProperty, OPERATORS_X_CERT, DESIGNED_BY_Y);
		   		
		   		if (m_border != null) m_border.DesignedCertification = DE_CERT;
		   }
		   
		   void CreateDesignedSignature()
		   {
			CreateSmallLeft(DE_SIGN, Border.DesignedSignatureProperty, OPERATORS_X_SIGN, DESIGNED_BY_Y);
		   		
		   		if (m_border != null) m_border.DesignedSignature = DE_SIGN;
		   }

		   void CreateVerifiedByLabel()
		   {
			// Verified-by row at 16.5.
			CreateTextLeft(Configuration.Instance.VerifiedByAlias.ToUpper(), OPERATORS_X_LABEL, VERIFIED_BY_Y);
		   }
		   
		   void CreateVerifiedBy()
		   {
			CreateSmallLeft(VE_NAME, Border.VerifiedByProperty, OPERATORS_X_NAME, VERIFIED_BY_Y);
		   		
		   		if (m_border != null) m_border.VerifiedBy = VE_NAME;
		   }
		   
		   void CreateVerifiedDate()
		   {
			CreateSmallLeft(VE_DATE, Border.VerifiedDateProperty, OPERATORS_X_DATE, VERIFIED_BY_Y);
		   		
		   		if (m_border != null) m_border.VerifiedDate = VE_DATE;
		   }

		   void CreateVerifiedCertification()
		   {
			CreateSmallLeft(VE_CERT, Border.VerifiedCertificationProperty, OPERATORS_X_CERT, VERIFIED_BY_Y);
		   		
		   		if (m_border != null) m_border.VerifiedCertification = VE_CERT;
		   }
		   
		   void CreateVerifiedSignature()
		   {
			CreateSmallLeft(VE_SIGN, Border.VerifiedSignatureProperty, OPERATORS_X_SIGN, VERIFIED_BY_Y);
		   		
		   		if (m_border != null) m_border.VerifiedSignature = VE_SIGN;
		   }

		   void CreateDirectedByLabel()
		   {
			// Directed-by row at 12.
			CreateTextLeft(Configuration.Instance.DirectedByAlias.ToUpper(), OPERATORS_X_LABEL, DIRECTED_BY_Y);
		   }
		   
		   void CreateDirectedBy()
		   {
			CreateSmallLeft(DI_NAME, Border.DirectedByProperty, OPERATORS_X_NAME, DIRECTED_BY_Y);
		   		
		   		if (m_border != null) m_border.DirectedBy = DI_NAME;
		   }
		   
		   void CreateDirectedDate()
		   {
			CreateSmallLeft(DI_DATE, Border.DirectedDateProperty, OPERATORS_X_DATE, DIRECTED_BY_Y);
		   		
		   		if (m_border != null) m_border.DirectedDate = DI_DATE;
		   }

		   void CreateDirectedCertification()
		   {
			CreateSmallLeft(DI_CERT, Border.DirectedCertificationProperty, OPERATORS_X_CERT, DIRECTED_BY_Y);
		   		
		   		if (m_border != null) m_border.DirectedCertification = DI_CERT;
		   }
		   
		   void CreateDirectedSignature()
		   {
			CreateSmallLeft(DI_SIGN, Border.DirectedSignatureProperty, OPERATORS_X_SIGN, DIRECTED_BY_Y);
		   		
		   		if (m_border != null) m_border.DirectedSignature = DI_SIGN;
		   }

		   void CreateAuthorisedByLabel()
		   {
			// Authorised-by row at 7.5, the lowest operator row.
			CreateTextLeft(Configuration.Instance.AuthorisedByAlias.ToUpper(), OPERATORS_X_LABEL, AUTHORISED_BY_Y);
		   }
		   
		   void CreateAuthorisedBy()
		   {
			CreateSmallLeft(AU_NAME, Border.AuthorisedByProperty, OPERATORS_X_NAME, AUTHORISED_BY_Y);
		   		
		   		if (m_border != null) m_border.AuthorisedBy = AU_NAME;
		   }
		   
		   void CreateAuthorisedDate()
		   {
			CreateSmallLeft(AU_DATE, Border.AuthorisedDateProperty, OPERATORS_X_DATE, AUTHORISED_BY_Y);
		   		
		   		if (m_border != null) m_border.AuthorisedDate = AU_DATE;
		   }

		   void CreateAuthorisedCertification()
		   {
			CreateSmallLeft(AU_CERT, Border.AuthorisedCertificationProperty, OPERATORS_X_CERT, AUTHORISED_BY_Y);
		   		
		   		if (m_border != null) m_border.AuthorisedCertification = AU_CERT;
		   }
		   
		   void CreateAuthorisedSignature()
		   {
			CreateSmallLeft(AU_SIGN, Border.AuthorisedSignatureProperty, OPERATORS_X_SIGN, AUTHORISED_BY_Y);
		   		
		   		if (m_border != null) m_border.AuthorisedSignature = AU_SIGN;
		   }
		   
		   /// <summary>
		   /// Headers sit on Y 39, one step above the first operator row at 34.5. The certification
		   /// header is a fixed string; the other three come from the business strings.
		   /// </summary>
		   void CreateOperatorNameLabel()
		   {
		   	CreateTextLeft(Dravidor.Business.StringsBiz.Name.ToUpper(), OPERATORS_X_NAME, OPERATORS_HEADERS_Y);
		   }
		   void CreateOperatorDateLabel()
		   {
		   	CreateTextLeft(Dravidor.Business.StringsBiz.Date.ToUpper(), OPERATORS_X_DATE, OPERATORS_HEADERS_Y);
		   	   }
		   void CreateOperatorCertificationLabel()
		   {
		   	CreateTextLeft("CERT", OPERATORS_X_CERT, OPERATORS_HEADERS_Y);
		   }
		   void CreateOperatorSignatureLabel()
		   {
		   	CreateTextLeft(Dravidor.Business.StringsBiz.Signature.ToUpper(), OPERATORS_X_SIGN, OPERATORS_HEADERS_Y);
		   }

		   void CreateRevisionCode()
		   {
			// Large, centred at X 796 on the bottom row, to the right of the drawing number at
			// 720.
			CreateLargeCentre(REV, Border.RevisionCodeProperty, REVISION_CODE_X, BASE_Y);
		   		
		   		if (m_border != null) m_border.RevisionCode = REV;
		   }
		   
		   void CreateRevisionAlternativeCodeLabel()
		   {
		   	// The alternative revision code is placed in the miscellaneous block at 373, away from
		   	// the main revision code.
		   	CreateTextLeft(StringsCtb.AltRev.ToUpper(), MISC_X_LABEL, REVISION_ALT_CODE_Y);
		   }
		   
		   void CreateRevisionAlternativeCode()
		   {
			CreateSmallLeft(ALT_REV, Border.RevisionAlternativeCodeProperty, MISC_X_VALUE, REVISION_ALT_CODE_Y);
		   		
		   		if (m_border != null) m_border.RevisionAlternativeCode = ALT_REV;
		   }

		   void CreateRevisionStatus()
		   {
			CreateLargeLeft(STATUS, Border.RevisionStatusProperty, TITLE_X, BASE_Y);
		   		
		   		if (m_border != null) m_border.RevisionStatus = STATUS;
		   }
		   
		   void CreateRevisionNotForConstruction()
		   {
			// Large and right-justified, so the text ends at X 811, Y 48, and longer values extend
			// to the left.
			CreateLargeRight(NOT_FOR_CONSTRUCTION, Border.RevisionNotForConstructionProperty, NOT_FOR_CONSTRUCTION_X, NOT_FOR_CONSTRUCTION_Y);
		   		
		   		if (m_border != null) m_border.RevisionNotForConstruction = NOT_FOR_CONSTRUCTION;
		   }
		   
		   /// <summary>
		   /// Turns a configured display name into a tag. Text with no space is returned unchanged;
		   /// otherwise it passes through the ToTitleCase and TrimAnyWhiteSpace extensions. The
		   /// text must be non-null, since Contains is called on it directly.
		   /// </summary>
		   static string ToTitleCaseNoSpaces(string text)
		   {
		   	if (!text.Contains(" ")) return text;
		   	return text.ToTitleCase().TrimAnyWhiteSpace();
		   }
		   
		void CreateClassificationLabel()
		 {
			// The caption is the configured display name, upper-cased. The value beside it uses
			// the same name as its prompt.
			CreateTextLeft(Configuration.Instance.DrawingClassificationDisplayNameValue.ToUpper(), MISC_X_LABEL, CLASSIFICATION_Y);
		 }
		 void CreateClassification()
		 {
		 	// The prompt is the display name as configured. The tag is derived from it, and the
		 	// same tag is stored in the border, so renaming the display name changes the tag given
		 	// to definitions created later.
		 	var prompt = Configuration.Instance.DrawingClassificationDisplayNameValue;
		 	var tag = ToTitleCaseNoSpaces(prompt);
			CreateSmallLeft(tag,
			                prompt,
			                MISC_X_VALUE, CLASSIFICATION_Y);
		
			if (m_border != null) m_border.Classification = tag;
		 }
		 
		   void CreateClientLabel()
		   {
		   		
			// Client row at 364, one step below classification at 368.5.
			CreateTextLeft(Configuration.Instance.DrawingClientDisplayNameValue.ToUpper(), MISC_X_LABEL, CLIENT_Y);
		   }
		   
		   void CreateClient()
		   {
		   	// Same scheme as the classification: the display name is the prompt, and its converted
		   	// form is both the tag and the stored border value.
		   	var prompt = Configuration.Instance.DrawingClientDisplayNameValue;
		 	var tag = ToTitleCaseNoSpaces(prompt);
			   	CreateSmallLeft(tag, prompt, MISC_X_VALUE, CLIENT_Y);
		   	
		   		if (m_border != null) m_border.Client = tag;
		   }
		   
		   void CreateCommentLabel()
		   {
			// Comment row at 359.5.
			CreateTextLeft(Configuration.Instance.DrawingCommentDisplayNameValue.ToUpper(), MISC_X_LABEL, COMMENT_Y);
		   }
		   
		   void CreateComment()
		   {
		   	var prompt = Configuration.Instance.DrawingCommentDisplayNameValue;
		 	var tag = ToTitleCaseNoSpaces(prompt);
			   	CreateSmallLeft(tag, prompt, MISC_X_VALUE, COMMENT_Y);
		   		
		   		if (m_border != null) m_border.Comment = tag;
		   }
		   
		   void CreateDescriptionLabel()
		   {
		   	
			// Description row at 355.
			CreateTextLeft(Configuration.Instance.DrawingDescriptionDisplayNameValue.ToUpper(), MISC_X_LABEL, DESCRIPTION_Y);
		   }

		   void CreateDescription()
		   {
		   	var prompt = Configuration.Instance.DrawingDescriptionDisplayNameValue;
		 	var tag = ToTitleCaseNoSpaces(prompt);
			   	CreateSmallLeft(tag, prompt, MISC_X_VALUE, DESCRIPTION_Y);
		   		
		   		if (m_border != null) m_border.Description = tag;
		   }
		   
		   void CreateIdentifierLabel()
		   {
		   		
			// Identifier row at 350.5.
			CreateTextLeft(Configuration.Instance.DrawingIdentifierDisplayNameValue.ToUpper(), MISC_X_LABEL, IDENTIFIER_Y);
		   }
		   
		   void CreateIdentifier()
		   {
		   	var prompt = Configuration.Instance.DrawingIdentifierDisplayNameValue;
		 	var tag = ToTitleCaseNoSpaces(prompt);
			   	CreateSmallLeft(tag, prompt, MISC_X_VALUE, IDENTIFIER_Y);
		   		
		   		if (m_border != null) m_border.Identifier = tag;
		   }
		   
		   void CreateLabelLabel()
		   {
		   		
			// Label row at 346.
			CreateTextLeft(Configuration.Instance.DrawingLabelDisplayNameValue.ToUpper(), MISC_X_LABEL, LABEL_Y);
		   }
		   
		   void CreateLabel()
		   {
		   	var prompt = Configuration.Instance.DrawingLabelDisplayNameValue;
		 	var tag = ToTitleCaseNoSpaces(prompt);
			   	CreateSmallLeft(tag, prompt, MISC_X_VALUE, LABEL_Y);
		   		
		   		if (m_border != null) m_border.Label = tag;
		   }

		   void CreateMultilineTextLabel()
		   {
		   		
			// Multiline text row at 341.5. Unlike the drawing notes, this attribute stays
			// single-line, since IsMTextAttributeDefinition is not set.
			CreateTextLeft(Configuration.Instance.DrawingMultilineTextDisplayNameValue.ToUpper(), MISC_X_LABEL, MULTILINE_TEXT_Y);
		   }
		   
		   void CreateMultilineText()
		   {
		   	var prompt = Configuration.Instance.DrawingMultilineTextDisplayNameValue;
		 	var tag = ToTitleCaseNoSpaces(prompt);
			   	CreateSmallLeft(tag, prompt, MISC_X_VALUE, MULTILINE_TEXT_Y);
		   		
		   		if (m_border != null) m_border.MultilineText = tag;
		   }

		   void CreateRemarkLabel()
		   {
		   		
			// Remark row at 337.
			CreateTextLeft(Configuration.Instance.DrawingRemarkDisplayNameValue.ToUpper(), MISC_X_LABEL, REMARK_Y);
		   }
		   
		   void CreateRemark()
		   {
		   	var prompt = Configuration.Instance.DrawingRemarkDisplayNameValue;
		 	var tag = ToTitleCaseNoSpaces(prompt);
			   	CreateSmallLeft(tag, prompt, MISC_X_VALUE, REMARK_Y);
		   		
		   		if (m_border != null) m_border.Remark = tag;
		   }

		   void CreateSubjectLabel()
		   {
		   		
			// Subject row at 332.5.
			CreateTextLeft(Configuration.Instance.DrawingSubjectDisplayNameValue.ToUpper(), MISC_X_LABEL, SUBJECT_Y);
		   }
		   
		   void CreateSubject()
		   {
		   	var prompt = Configuration.Instance.DrawingSubjectDisplayNameValue;
		 	var tag = ToTitleCaseNoSpaces(prompt);
			   	CreateSmallLeft(tag, prompt, MISC_X_VALUE, SUBJECT_Y);
		   		
		   		if (m_border != null) m_border.Subject = tag;
		   }
		   
		   void CreateWorkflowStatusLabel()
		   {
		   	// Workflow status row at 328, the lowest row of the miscellaneous block.
		   	CreateTextLeft(Configuration.Instance.DrawingWorkflowStatusDisplayNameValue.ToUpper(), MISC_X_LABEL, WORKFLOW_STATUS_Y);
		   }
		   
		   void CreateWorkflowStatus()
		   {
		   	var prompt = Configuration.Instance.DrawingWorkflowStatusDisplayNameValue;
		 	var tag = ToTitleCaseNoSpaces(prompt);
			   	CreateSmallLeft(tag, prompt, MISC_X_VALUE, WORKFLOW_STATUS_Y);
		   		
		   		if (m_border != null) m_border.WorkflowStatus = tag;
		   }
		   
		   /// <summary>
		   /// Lays out the issue-line table. First it walks the selected columns left to right,
		   /// storing each column's X and writing its header. Then it creates numberOfLines rows of
		   /// attribute definitions. When a border is present, it rebuilds the border's issue-line
		   /// list so that each row's tags are stored on the matching list entry.
		   /// </summary>
		   void CreateIssueLines(
		   	bool createRevisionCode, 
		   	bool createRevisionAlternativeCode, 
		   	bool createDescription, 
		   	bool createDrawnBy, 
		   	bool createCheckedBy, 
		   	bool createApprovedBy, 
		   	bool createVerifiedBy, 
		   	bool createDate, 
		   	bool createNotes,  
		   	int numberOfLines)
		   {
		   	// Returns early when no column is selected, so no headers are written and the border's
		   	// issue lines keep their previous contents.
		   	if (!createRevisionCode && 
		   	    !createRevisionAlternativeCode && 
		   	    !createDescription && 
		   	    !createDrawnBy && 
		   	    !createCheckedBy && 
		   	    !createApprovedBy && 
		   	    !createVerifiedBy && 
		   	    !createDate && 
		   	    !createNotes) return;
		   	
		   	// Example: with revision, alternative revision, description, drawn-by, date and notes
		   	// selected, the columns come out as rev centre 7, alt rev centre 19.5, description 27,
		   	// drawn-by 107, date 119 and notes 139.
		   	double firstAvailableX = ISSUE_LINE_X_REV;
		   	if (createRevisionCode)
		   	{
		   		// The revision columns are centred text, so the stored X is the column's middle.
		   		// Starting at 2 with width 10, the centre is 2 + 5 = 7, and the next column starts
		   		// at 12.
		   		m_issueLineXRev = firstAvailableX + ISSUE_LINE_REV_WIDTH / 2;
				CreateIssueLineRevisionCodeLabel();
		   		firstAvailableX += ISSUE_LINE_REV_WIDTH;
		   	}
		   	if (createRevisionAlternativeCode)
		   	{
		   		// Starting at 12 with width 15, the centre is 12 + 7.5 = 19.5, and the next column
		   		// starts at 27. If the revision code is not selected, the start is 2 and the
		   		// centre is 9.5.
		   		m_issueLineXAltRev = firstAvailableX + ISSUE_LINE_ALT_REV_WIDTH / 2;
				CreateIssueLineRevisionAlternativeCodeLabel();
		   		firstAvailableX += ISSUE_LINE_ALT_REV_WIDTH;
		   	}
		   	if (createDescription)
		   	{
		   		// The description, operator, date and notes columns are left-aligned, so their
		   		// stored X is the column's left edge.
		   		m_issueLineXDescription = firstAvailableX;
				CreateIssueLineDescriptionLabel();
		   		firstAvailableX += ISSUE_LINE_DESCRIPTION_WIDTH;
		   	}
		   	if (createDrawnBy)
		   	{
		   		// The four operator columns each take 12.0. For example, drawn-by at 107 pushes
		   		// the next selected column to 119.
		   		m_issueLineXDrawnBy = firstAvailableX;
				CreateIssueLineDrawnByLabel();
		   		firstAvailableX += ISSUE_LINE_OPERATOR_WIDTH;
		   	}
		   	if (createCheckedBy) 
		   	{
		   		m_issueLineXCheckedBy = firstAvailableX;	
				CreateIssueLineCheckedByLabel();
		   		firstAvailableX += ISSUE_LINE_OPERATOR_WIDTH;
		   	}
		   	if (createApprovedBy) 
		   	{
		   		m_issueLineXApprovedBy = firstAvailableX;
				CreateIssueLineApprovedByLabel();
		   		firstAvailableX += ISSUE_LINE_OPERATOR_WIDTH;
		   	}
		   	if (createVerifiedBy) 
		   	{
		   		m_issueLineXVerifiedBy = firstAvailableX;	
				CreateIssueLineVerifiedByLabel();
		   		firstAvailableX += ISSUE_LINE_OPERATOR_WIDTH;
		   	}
		   	if (createDate)
		   	{
		   		m_issueLineXDate = firstAvailableX;
				CreateIssueLineDateLabel();
		   		firstAvailableX += ISSUE_LINE_DATE_WIDTH;
		   	}
		   	// Notes is the last column and has no width constant, so the running X is not moved on
		   	// after it.
		   	if (createNotes)
		   	{
		   		m_issueLineXNotes = firstAvailableX;
				CreateIssueLineNotesLabel();
		   	}
		   	
		   	// clear out and reset the border's issue lines
			if (m_border != null) m_border.IssueLines.Clear();

			// Rows are numbered from 1. A numberOfLines of zero or less writes the headers but no
			// rows. Because the list was cleared first and one entry is added per iteration, index
			// lineNumber - 1 always refers to the entry added in this pass.
			for (int lineNumber = 1; lineNumber <= numberOfLines; lineNumber++)
			{
				// add the newly created issue line
				if (m_border != null) m_border.IssueLines.AddNew();
			
				// id is StringsCtb.Rev with the row number appended, for example that string
				// followed by 3 on the third row. It is the row's tag prefix: the revision code
				// cell uses it as its whole tag, and the other cells add a suffix.
				string id = StringsCtb.Rev + lineNumber.ToString();
				// Row 1 sits at 3 + 4.5 = 7.5, row 2 at 12 and row 3 at 16.5, so the rows climb
				// above the header baseline.
				double y = ISSUE_LINE_HEADERS_Y + SMALL_LINE_HEIGHT * lineNumber;
				
				// Each row repeats the column choice made for the headers and reads the X
				// positions stored above.
				if (createRevisionCode) CreateIssueLineRevisionCode(id, lineNumber, y);
				if (createRevisionAlternativeCode) CreateIssueLineRevisionAlternativeCode(id, lineNumber, y);
				if (createDescription) CreateIssueLineDescription(id, lineNumber, y);
				if (createDrawnBy) CreateIssueLineDrawnBy(id, lineNumber, y);
				if (createCheckedBy) CreateIssueLineCheckedBy(id, lineNumber, y);
				if (createApprovedBy) CreateIssueLineApprovedBy(id, lineNumber, y);
				if (createVerifiedBy) CreateIssueLineVerifiedBy(id, lineNumber, y);
				if (createDate) CreateIssueLineDate(id, lineNumber, y);
				if (createNotes) CreateIssueLineNotes(id, lineNumber, y);
			}
		   }

		   /// <summary>
		   /// The headers share ISSUE_LINE_HEADERS_Y. The two revision headers are centred to match
		   /// their centred values; the rest are left-aligned at the column edge.
		   /// </summary>
		   void CreateIssueLineRevisionCodeLabel()
		   {
		   	CreateTextCentre(StringsCtb.Rev.ToUpper(), m_issueLineXRev, ISSUE_LINE_HEADERS_Y);
		   }
		   
		   void CreateIssueLineRevisionAlternativeCodeLabel()
		   {
		   	CreateTextCentre(StringsCtb.AltRev.ToUpper(), m_issueLineXAltRev, ISSUE_LINE_HEADERS_Y);
		   }
		   
		   void CreateIssueLineDescriptionLabel()
		   {
		   	CreateTextLeft(StringsBiz.Description.ToUpper(), m_issueLineXDescription, ISSUE_LINE_HEADERS_Y);
		   }
		   
		   void CreateIssueLineDrawnByLabel()
		   {
		   	// The four operator headers are fixed strings rather than the Configuration aliases
		   	// used by the operator grid.
		   	CreateTextLeft("DRN", m_issueLineXDrawnBy, ISSUE_LINE_HEADERS_Y);
		   }
		   
		   void CreateIssueLineCheckedByLabel()
		   {
		   	CreateTextLeft("CHK", m_issueLineXCheckedBy, ISSUE_LINE_HEADERS_Y);
		   }
		   
		   void CreateIssueLineApprovedByLabel()
		   {
		   	CreateTextLeft("APP", m_issueLineXApprovedBy, ISSUE_LINE_HEADERS_Y);
		   }
		   
		   void CreateIssueLineVerifiedByLabel()
		   {
		   	CreateTextLeft("VER", m_issueLineXVerifiedBy, ISSUE_LINE_HEADERS_Y);
		   }
		   
		   void CreateIssueLineDateLabel()
		   {
		   	CreateTextLeft(StringsBiz.Date.ToUpper(), m_issueLineXDate, ISSUE_LINE_HEADERS_Y);
		   }
		   
		   void CreateIssueLineNotesLabel()
		   {
		   	CreateTextLeft(StringsBiz.Notes.ToUpper(), m_issueLineXNotes, ISSUE_LINE_HEADERS_Y);
		   }

		   /// <summary>
		   /// The prompt puts the row id in front of the property's friendly name, so each row's
		   /// attribute can be told apart when values are entered.
		   /// </summary>
		   void CreateIssueLineRevisionCode(string id, int lineNumber, double y)
		   {
		   	var prompt = id + " " + BorderIssueLine.RevisionCodeProperty.FriendlyName;
			CreateSmallCentre(id, prompt, m_issueLineXRev, y);
		   		
		   	// lineNumber - 1 indexes the issue line added during this row's loop pass.
		   	if (m_border != null) m_border.IssueLines[lineNumber - 1].RevisionCode = id;
		   }
		   
		   void CreateIssueLineRevisionAlternativeCode(string id, int lineNumber, double y)
		   {
		   	// The other cells' tags are id plus a fixed suffix: Alt, Dr, Ch, Ap and Ve, or the
		   	// Description, Date and Notes strings. Tags differ between rows only through the row
		   	// number.
		   	var tag = id + "Alt";
		   	var prompt = id + " " + BorderIssueLine.RevisionAlternativeCodeProperty.FriendlyName;
			CreateSmallCentre(tag, prompt, m_issueLineXAltRev, y);
		   		
		   	if (m_border != null) m_border.IssueLines[lineNumber - 1].RevisionAlternativeCode = tag;
		   }

		   void CreateIssueLineDescription(string id, int lineNumber, double y)
		   {
		   	// The suffix is the StringsBiz description text as it is, not upper-cased like the
		   	// header.
		   	var tag = id + StringsBiz.Description;
		   	var prompt = id + " " + BorderIssueLine.DescriptionProperty.FriendlyName;
			CreateSmallLeft(tag, prompt, m_issueLineXDescription, y);
		   		
		   	if (m_border != null) m_border.IssueLines[lineNumber - 1].Description = tag;
		   }
		   
		   void CreateIssueLineDrawnBy(string id, int lineNumber, double y)
		   {
		   	var tag = id + "Dr";
		   	var prompt = id + " " + BorderIssueLine.DrawnByProperty.FriendlyName;
			CreateSmallLeft(tag, prompt, m_issueLineXDrawnBy, y);
		   		
		   	if (m_border != null) m_border.IssueLines[lineNumber - 1].DrawnBy = tag;
		   }
		   
		   void CreateIssueLineCheckedBy(string id, int lineNumber, double y)
		   {
		   	var tag = id + "Ch";
		   	var prompt = id + " " + BorderIssueLine.CheckedByProperty.FriendlyName;
			CreateSmallLeft(tag, prompt, m_issueLineXCheckedBy, y);
		   		
		   	if (m_border != null) m_border.IssueLines[lineNumber - 1].CheckedBy = tag;
		   }
		   
		   void CreateIssueLineApprovedBy(string id, int lineNumber, double y)
		   {
		   	var tag = id + "Ap";
		   	var prompt = id + " " + BorderIssueLine.ApprovedByProperty.FriendlyName;
			CreateSmallLeft(tag, prompt, m_issueLineXApprovedBy, y);
		   		
		   	if (m_border != null) m_border.IssueLines[lineNumber - 1].ApprovedBy = tag;
		   }
		   
		   void CreateIssueLineVerifiedBy(string id, int lineNumber, double y)
		   {
		   	var tag = id + "Ve";
		   	var prompt = id + " " + BorderIssueLine.VerifiedByProperty.FriendlyName;
			CreateSmallLeft(tag, prompt, m_issueLineXVerifiedBy, y);
		   		
		   	if (m_border != null) m_border.IssueLines[lineNumber - 1].VerifiedBy = tag;
		   }
		   
		   void CreateIssueLineDate(string id, int lineNumber, double y)
		   {
		   	// The date and notes cells use the business strings as suffixes, so their tags follow
		   	// those strings.
		   	var tag = id + Dravidor.Business.StringsBiz.Date;
		   	var prompt = id + " " + BorderIssueLine.DateProperty.FriendlyName;
			CreateSmallLeft(tag, prompt, m_issueLineXDate, y);
		   		
		   	if (m_border != null) m_border.IssueLines[lineNumber - 1].Date = tag;
		   }
		   
		   void CreateIssueLineNotes(string id, int lineNumber, double y)
		   {
		   	var tag = id + Dravidor.Business.StringsBiz.Notes;
		   	var prompt = id + " " + BorderIssueLine.NotesProperty.FriendlyName;
			CreateSmallLeft(tag, prompt, m_issueLineXNotes, y);
		   		
		   	if (m_border != null) m_border.IssueLines[lineNumber - 1].Notes = tag;
		   }
		   	
		   /// <summary>
		   /// Passes a null owner and a null border, so the form is shown through
		   /// AutoCADUtilities.ShowDialog and no Border object is updated.
		   /// </summary>
		   public static FormBorderAttributesSelect CreateBorderAttributes()
		   {
		   	return CreateBorderAttributes(null, null);
		   }
		   
		   /// <summary>
		   /// Shows the attribute selection form and, when confirmed, creates the selected border attribute definitions.
		   /// </summary>
		   /// <returns>The selection form; its DialogResult tells whether the user confirmed.</returns>
		   public static FormBorderAttributesSelect CreateBorderAttributes(System.Windows.Forms.Form owner, Border border) {	   	
		   	// Only whether an owner was given is checked. A non-null owner uses the form's own
		   	// ShowDialog; a null owner uses AutoCADUtilities.ShowDialog.
		   	FormBorderAttributesSelect	myForm = FormBorderAttributesSelect.NewAttributesCreatorForm();
		   	if(owner != null) {
		   		myForm.ShowDialog();
		   	} else {
			   AutoCADUtilities.ShowDialog(myForm);
		   	}
		   	
		   	// Any result other than OK returns at once and leaves the drawing untouched.
		   	if(myForm.DialogResult != DialogResult.OK) return myForm;
		   	
		   	// A fresh creator for each run, so the per-call fields start empty.
		   	BorderAttributeCreator	icc = new BorderAttributeCreator();

		    	    	// The arguments are all bool and positional. A swapped pair would still
		    	    	// compile but would create the wrong items, so this list must follow the
		    	    	// parameter order of CreateBorderAttributeDefinitions exactly.
		    	    	icc.CreateBorderAttributeDefinitions(	    	    	    	
		    	    	    	    	    	myForm.PaperSize,
									
									myForm.ProjectNumber,
									myForm.ProjectAlternativeNumber,
									myForm.ProjectName,
									myForm.ProjectInternalName,
							 
									myForm.JobNumber,
									myForm.JobAlternativeNumber,
									myForm.JobName,
									myForm.JobInternalName,
									myForm.JobNumberDashName,
									myForm.DrawingCategory,
							    
							  		myForm.DrawingNumber,
									myForm.DrawingAlternativeNumber,
									myForm.Title1,
									myForm.Title2,
									myForm.Title3,
									myForm.Title4,
							    
									myForm.SheetNumber,
									myForm.SheetTotal,
									myForm.SheetNSlashM,
							    
									myForm.DrawingType,
									myForm.ScaleFactor,
							    
									myForm.DrawingNotes,
							    
							   		myForm.DrawnBy,
									myForm.DrawnDate,
									myForm.DrawnCertification,
									myForm.DrawnSignature,
							    
									myForm.CheckedBy,
									myForm.CheckedDate,
									myForm.CheckedCertification,
									myForm.CheckedSignature,
							    
									myForm.ApprovedBy,
									myForm.ApprovedDate,
									myForm.ApprovedCertification,
									myForm.ApprovedSignature,
							    
									myForm.DesignedBy,
									myForm.DesignedDate,
									myForm.DesignedCertification,
									myForm.DesignedSignature,
							    
									myForm.VerifiedBy,
									myForm.VerifiedDate,
									myForm.VerifiedCertification,
									myForm.VerifiedSignature,
							    
									myForm.DirectedBy,
									myForm.DirectedDate,
									myForm.DirectedCertification,
									myForm.DirectedSignature,
							    
									myForm.AuthorisedBy,
									myForm.AuthorisedDate,
									myForm.AuthorisedCertification,
									myForm.AuthorisedSignature,
							    
							    	myForm.RevisionCode,
									myForm.RevisionAlternativeCode,
									myForm.RevisionStatus,
									myForm.RevisionNotForConstruction,
									
									myForm.Classification,
							   		myForm.Client,
							   		myForm.Comment,
							   		myForm.Description,
							   		myForm.Identifier,
							   		myForm.Label,
							   		myForm.MultilineText,
							   		myForm.Remark,
							   		myForm.Subject,
							   		myForm.WorkflowStatus,
							    
									myForm.IssueLineRevisionCode,
									myForm.IssueLineRevisionAlternativeCode,
									myForm.IssueLineDescription,
									myForm.IssueLineDrawnBy,
									myForm.IssueLineCheckedBy,
									myForm.IssueLineApprovedBy,
									myForm.IssueLineVerifiedBy,
									myForm.IssueLineDate,
									myForm.IssueLineNotes,
									
									myForm.NumberOfIssueLines,
								border);

		   	// The form is returned in both cases, so callers can read DialogResult and the chosen
		   	// options.
		   	return myForm;
		   }
	}
}
