/*
 * Imports title-block data from drawing files into the project's drawing records. The batch entry
 * point lets the user pick a project, a job and a set of files. It opens each file, runs the
 * single-drawing import on it, closes the file without saving, and gathers every error into one
 * report. The core routine reads the attributes of each border block reference inside one database
 * transaction. It maps the tags named by the matching border definition onto drawing properties,
 * and turns issue-table rows into revisions with parsed dates and signer initials. Small helpers
 * collect a block's attributes and look up tags case-insensitively, applying the text either as-is
 * or parsed as a date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dravidor.Geometry;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Dravidor.Business.Csla;
using Dravidor.AutoCAD;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.Business;
using RalnoVel.TelriRex.WindowsUI;
using AcForms = System.Windows.Forms;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Csla;

namespace RalnoVel.TelriRex.AutoCAD
{
	public partial class Manager
	{
        /// <summary>
        /// Returns null on success, or an Error for the first failure; it returns at once, so any
        /// properties and revisions applied before the failure stay on the drawing object. When
        /// revisionOnly is true and no drawing is passed in, the drawing is found through the
        /// drawing number on the borders and handed back through the ref parameter. The drawing
        /// number itself is written only when revisionOnly is false, and issue rows whose code
        /// already exists on the drawing are skipped only in revision-only mode.
        /// </summary>
        private static Error ImportDrawingOrRevision(Business.Project project, Database database, BorderBlockInfos borderBlockInfos, Guid drawingId, ref Business.Drawing drawing, string issueDateFormat, bool revisionOnly)
        {
            // Default signer initials, used for any revision whose own signer column is blank.
            string drawnBy = string.Empty;
            string checkedBy = string.Empty;
            string approvedBy = string.Empty;
            string verifiedBy = string.Empty;
            string currentOperator = string.Empty;

            Configuration configuration = Configuration.Instance;

            // An empty configured contact id skips the lookup for that role, leaving its default
            // empty until the fallback step below.
            Guid issueDrawnByContactId = configuration.IssueDrawnByContactId;
            Guid issueCheckedByContactId = configuration.IssueCheckedByContactId;
            Guid issueApprovedByContactId = configuration.IssueApprovedByContactId;
            Guid issueVerifiedByContactId = configuration.IssueVerifiedByContactId;

            // Any exception during these lookups is swallowed, which leaves the remaining names
            // empty so they take the fallbacks below instead of failing the import.
            try
            {
                OperatorList operatorInfos = OperatorList.GetList();

                if (issueDrawnByContactId.IsNotEmpty())
                {
                    OperatorInfo info = operatorInfos.GetItem(issueDrawnByContactId);
                    if (info != null) drawnBy = info.Initials;
                }

                if (issueCheckedByContactId.IsNotEmpty())
                {
                    OperatorInfo info = operatorInfos.GetItem(issueCheckedByContactId);
                    if (info != null) checkedBy = info.Initials;
                }

                if (issueApprovedByContactId.IsNotEmpty())
                {
                    OperatorInfo info = operatorInfos.GetItem(issueApprovedByContactId);
                    if (info != null) approvedBy = info.Initials;
                }

                if (issueVerifiedByContactId.IsNotEmpty())
                {
                    OperatorInfo info = operatorInfos.GetItem(issueVerifiedByContactId);
                    if (info != null) verifiedBy = info.Initials;
                }

                OperatorIdentity identity = OperatorIdentity.Current;
                if (identity != null)
                    currentOperator = identity.Initials;
            }
            catch { }

            // Each default that is still empty becomes the current operator's initials, or "-"
            // when there is no operator; e.g. no configured approver and operator initials "AB"
            // give approvedBy "AB".
            bool currentOperatorExists = currentOperator != string.Empty;

            if (drawnBy == string.Empty) drawnBy = currentOperatorExists ? currentOperator : "-";
            if (checkedBy == string.Empty) checkedBy = currentOperatorExists ? currentOperator : "-";
            if (approvedBy == string.Empty) approvedBy = currentOperatorExists ? currentOperator : "-";
            if (verifiedBy == string.Empty) verifiedBy = currentOperatorExists ? currentOperator : "-";

            // Every block and attribute object below is opened through this one transaction, so
            // those objects are used only inside this block.
            using (AutoTransaction transaction = new AutoTransaction(database))
            {
                Transaction acTransaction = transaction.Transaction;
                BlockTable blockTable = (BlockTable)acTransaction.GetObject(database.BlockTableId, OpenMode.ForRead, true);

                // Borders loaded while searching for the drawing are cached by block name, so the
                // main loop can reuse them instead of loading them again.
                Dictionary<string, Business.Border> borders = new Dictionary<string, Border>();

                // Revision-only imports without a given drawing must first identify it from the
                // drawing number attribute; if no border yields a number, the import stops with a
                // not-found error.
                if (revisionOnly && drawing == null)
                {
                    foreach (BorderBlockInfo borderBlockInfo in borderBlockInfos)
                    {
                        BlockReference blockReference = (BlockReference)acTransaction.GetObject(borderBlockInfo.BlockReferenceId, OpenMode.ForRead);
                        string borderName = blockReference.Name;
                        // A dynamic block reference carries an anonymous block name, so the name
                        // of its dynamic definition record is the one used to find the border.
                        if (blockReference.IsDynamicBlock)
                        {
                            BlockTableRecord blockTableRecord = (BlockTableRecord)acTransaction.GetObject(blockReference.DynamicBlockTableRecord, OpenMode.ForRead);
                            borderName = blockTableRecord.Name;
                        }
                        Border border;
                        try
                        {
                            Guid borderId = Border.GetId(borderName);
                            border = Business.Border.GetBorder(borderId);
                            borders[borderName] = border;
                        }
                        catch (Exception ex)
                        {
                            return new Error(ex, string.Format(Dravidor.Business.StringsBiz.LoadingFailed, StringsCtb.Border));
                        }

                        List<AttributeReference> attributeReferences = GetAttributeReferences(acTransaction, blockReference);
                        // Blocks without a drawing number value are skipped; an empty tag in the
                        // border definition also yields null here, so such borders are skipped
                        // too.
                        string drawingNumber = ReadAttribute(attributeReferences, border.DrawingNumber, true);
                        if (string.IsNullOrEmpty(drawingNumber)) continue;

                        try
                        {
                            // A caller-supplied id is used as-is; otherwise the number is resolved
                            // within the project, and an unknown number aborts the whole import.
                            if (drawingId.IsEmpty())
                            {
                                drawingId = Business.Drawing.GetIdByNumber(project.Id, drawingNumber);
                                if (drawingId.IsEmpty())
                                    return new Error(StringsCta.RevisionImportErrorDrawingNumberNotFound);
                            }
                            drawing = Business.Drawing.GetDrawing(drawingId);
                        }
                        catch (Exception ex)
                        {
                            return new Error(ex, string.Format(Dravidor.Business.StringsBiz.LoadingFailed, Dravidor.Cooperative.Business.StringsScb.Drawing));
                        }
                    }

                    if (drawing == null)
                        return new Error(StringsCta.RevisionImportErrorDrawingNumberNotFound);
                }

                // Lambdas cannot capture a ref parameter, so the setter lambdas close over this
                // local copy, which refers to the same drawing object.
                Business.Drawing drawingFinal = drawing;
                // Kept unchanged so the year suffix below is always appended to the caller's
                // format, not to a format already extended on an earlier border.
                string issueDateFormatBase = issueDateFormat;

                foreach (BorderBlockInfo borderBlockInfo in borderBlockInfos)
                {
                    BlockReference blockReference = (BlockReference)acTransaction.GetObject(borderBlockInfo.BlockReferenceId, OpenMode.ForRead);
                    string borderName = blockReference.Name;
                    if (blockReference.IsDynamicBlock)
                    {
                        BlockTableRecord blockTableRecord = (BlockTableRecord)acTransaction.GetObject(blockReference.DynamicBlockTableRecord, OpenMode.ForRead);
                        borderName = blockTableRecord.Name;
                    }

                    Business.Border border;
                    // Borders not cached during the drawing search are loaded here; a failed load
                    // aborts with a border loading error.
                    if (!borders.TryGetValue(borderName, out border))
                    {
                        try
                        {
                            Guid borderId = Border.GetId(borderName);
                            border = Business.Border.GetBorder(borderId);
                        }
                        catch (Exception ex)
                        {
                            return new Error(ex, string.Format(Dravidor.Business.StringsBiz.LoadingFailed, StringsCtb.Border));
                        }
                    }

                    List<AttributeReference> attributeReferences = GetAttributeReferences(acTransaction, blockReference);

                    // The drawing number is overwritten only on a full import; a revision import
                    // keeps the number used to find the drawing.
                    if (!revisionOnly)
                    {
                        bool drawingNumberSet = SetFromAttribute(attributeReferences, border.DrawingNumber, x => drawingFinal.Number = x);
                        if (!drawingNumberSet)
                        {
                            // For this one border name only, when the border's own number tag is
                            // absent, two fixed tags are tried in order as the number source.
                            if (borderName.Equals("HyperSteelPageHeader", StringComparison.CurrentCultureIgnoreCase))
                            {
                                drawingNumberSet = SetFromAttribute(attributeReferences, "DRAWING_NO", x => drawingFinal.Number = x);
                                if (!drawingNumberSet) SetFromAttribute(attributeReferences, "POS_NUM", x => drawingFinal.Number = x);
                            }
                        }
                    }
                    // Values are applied untrimmed, and an attribute that is present but empty
                    // still overwrites the property with an empty string.
                    SetFromAttribute(attributeReferences, border.DrawingAlternativeNumber, x => drawingFinal.AlternativeNumber = x);

                    SetFromAttribute(attributeReferences, border.Title3, x => drawingFinal.Title3 = x);
                    SetFromAttribute(attributeReferences, border.Title4, x => drawingFinal.Title4 = x);

                    SetFromAttribute(attributeReferences, border.DrawnBy, x => drawingFinal.DrawnBy = x);
                    SetFromAttribute(attributeReferences, border.DrawnCertification, x => drawingFinal.DrawnCertification = x);
                    SetFromAttribute(attributeReferences, border.DrawnSignature, x => drawingFinal.DrawnSignature = x);
                    // Date properties resolve to the DateTime overload, which leaves the property
                    // unchanged when the text is blank or cannot be parsed.
                    SetFromAttribute(attributeReferences, border.DrawnDate, x => drawingFinal.DrawnDate = x);

                    SetFromAttribute(attributeReferences, border.CheckedBy, x => drawingFinal.CheckedBy = x);
                    SetFromAttribute(attributeReferences, border.CheckedCertification, x => drawingFinal.CheckedCertification = x);
                    SetFromAttribute(attributeReferences, border.CheckedSignature, x => drawingFinal.CheckedSignature = x);
                    SetFromAttribute(attributeReferences, border.CheckedDate, x => drawingFinal.CheckedDate = x);

                    SetFromAttribute(attributeReferences, border.ApprovedBy, x => drawingFinal.ApprovedBy = x);
                    SetFromAttribute(attributeReferences, border.ApprovedCertification, x => drawingFinal.ApprovedCertification = x);
                    SetFromAttribute(attributeReferences, border.ApprovedSignature, x => drawingFinal.ApprovedSignature = x);
                    SetFromAttribute(attributeReferences, border.ApprovedDate, x => drawingFinal.ApprovedDate = x);

                    SetFromAttribute(attributeReferences, border.DesignedBy, x => drawingFinal.DesignedBy = x);
                    SetFromAttribute(attributeReferences, border.DesignedCertification, x => drawingFinal.DesignedCertification = x);
                    SetFromAttribute(attributeReferences, border.DesignedSignature, x => drawingFinal.DesignedSignature = x);
                    SetFromAttribute(attributeReferences, border.DesignedDate, x => drawingFinal.DesignedDate = x);

                    SetFromAttribute(attributeReferences, border.VerifiedBy, x => drawingFinal.VerifiedBy = x);
                    SetFromAttribute(attributeReferences, border.VerifiedCertification, x => drawingFinal.VerifiedCertification = x);
                    SetFromAttribute(attributeReferences, border.VerifiedSignature, x => drawingFinal.VerifiedSignature = x);
                    SetFromAttribute(attributeReferences, border.VerifiedDate, x => drawingFinal.VerifiedDate = x);

                    SetFromAttribute(attributeReferences, border.DirectedBy, x => drawingFinal.DirectedBy = x);
                    SetFromAttribute(attributeReferences, border.DirectedCertification, x => drawingFinal.DirectedCertification = x);
                    SetFromAttribute(attributeReferences, border.DirectedSignature, x => drawingFinal.DirectedSignature = x);
                    SetFromAttribute(attributeReferences, border.DirectedDate, x => drawingFinal.DirectedDate = x);

                    SetFromAttribute(attributeReferences, border.AuthorisedBy, x => drawingFinal.AuthorisedBy = x);
                    SetFromAttribute(attributeReferences, border.AuthorisedCertification, x => drawingFinal.AuthorisedCertification = x);
                    SetFromAttribute(attributeReferences, border.AuthorisedSignature, x => drawingFinal.AuthorisedSignature = x);
                    SetFromAttribute(attributeReferences, border.AuthorisedDate, x => drawingFinal.AuthorisedDate = x);

                    // A title is marked custom only when the border text differs from the current
                    // title; an equal or missing value leaves both the flag and the title
                    // untouched.
                    string title1 = ReadAttribute(attributeReferences, border.Title1, true);
                    if (!string.IsNullOrEmpty(title1))
                    {
                        if (title1 != drawing.Title1)
                        {
                            drawing.IsCustomTitle1 = true;
                            drawing.Title1 = title1;
                        }
                    }

                    string title2 = ReadAttribute(attributeReferences, border.Title2, true);
                    if (!string.IsNullOrEmpty(title2))
                    {
                        if (title2 != drawing.Title2)
                        {
                            drawing.IsCustomTitle2 = true;
                            drawing.Title2 = title2;
                        }
                    }

                    string scaleFactor = ReadAttribute(attributeReferences, border.ScaleFactor, true);
                    if (!string.IsNullOrEmpty(scaleFactor))
                    {
                        // Strips a leading "1:" or "1 : " so "1:50" parses to 50; text that still
                        // fails to parse, e.g. "AS SHOWN", is kept as an overriding display string
                        // instead.
                        if (scaleFactor.StartsWith("1:")) scaleFactor = scaleFactor.Substring(2);
                        if (scaleFactor.StartsWith("1 : ")) scaleFactor = scaleFactor.Substring(4);
                        double scaleFactorValue;
                        // Parsing uses the current culture, so the decimal separator follows the
                        // user's settings.
                        if (double.TryParse(scaleFactor, out scaleFactorValue)) drawing.ScaleFactor = scaleFactorValue;
                        else
                        {
                            drawing.OverrideScaleDisplay = true;
                            drawing.ScaleDisplay = scaleFactor;
                        }
                    }

                    string sheetNumber;
                    string sheetTotal;
                    // A combined "N/M" attribute takes precedence over separate tags; "3/7" gives
                    // sheet 3 of 7, and "3" alone gives sheet 3 with an empty total.
                    string sheetNSlashM = ReadAttribute(attributeReferences, border.SheetNSlashM, true);
                    if (!string.IsNullOrEmpty(sheetNSlashM))
                    {
                        var sheetNSlashMParts = sheetNSlashM.Split('/');
                        sheetNumber = sheetNSlashMParts.Length > 0 ? sheetNSlashMParts[0].Trim() : string.Empty;
                        sheetTotal = sheetNSlashMParts.Length > 1 ? sheetNSlashMParts[1].Trim() : string.Empty;
                    }
                    else
                    {
                        sheetNumber = ReadAttribute(attributeReferences, border.SheetNumber, true);
                        sheetTotal = ReadAttribute(attributeReferences, border.SheetTotal, true);
                    }
                    // Non-numeric sheet values are ignored and leave the existing sheet number and
                    // total in place.
                    if (!string.IsNullOrEmpty(sheetNumber))
                    {
                        int sheetNumberValue;
                        if (int.TryParse(sheetNumber, out sheetNumberValue)) drawing.SheetNumber = sheetNumberValue;
                    }
                    if (!string.IsNullOrEmpty(sheetTotal))
                    {
                        int sheetTotalValue;
                        if (int.TryParse(sheetTotal, out sheetTotalValue)) drawing.SheetTotal = sheetTotalValue;
                    }

                    SetFromAttribute(attributeReferences, border.Classification, x => drawingFinal.Classification = x);
                    SetFromAttribute(attributeReferences, border.Client, x => drawingFinal.Client = x);
                    SetFromAttribute(attributeReferences, border.Comment, x => drawingFinal.Comment = x);
                    SetFromAttribute(attributeReferences, border.Description, x => drawingFinal.Description = x);
                    SetFromAttribute(attributeReferences, border.Identifier, x => drawingFinal.Identifier = x);
                    SetFromAttribute(attributeReferences, border.Label, x => drawingFinal.Label = x);
                    SetFromAttribute(attributeReferences, border.MultilineText, x => drawingFinal.MultilineText = x);
                    SetFromAttribute(attributeReferences, border.Remark, x => drawingFinal.Remark = x);
                    SetFromAttribute(attributeReferences, border.Subject, x => drawingFinal.Subject = x);
                    SetFromAttribute(attributeReferences, border.WorkflowStatus, x => drawingFinal.WorkflowStatus = x);

                    // Starts at the drawing's drawn date, which may have just been set from this
                    // border, and then tracks the latest revision date accepted so far.
                    DateTime issueDate = drawing.DrawnDate;
                    bool hasIssueDateFormat = !string.IsNullOrEmpty(issueDateFormat);
                    // True only when a format is given and it contains no "y". In that case the
                    // format gains " yyyy", and each date string gets the drawn year appended so
                    // the two match; e.g. "dd MMM" becomes "dd MMM yyyy".
                    bool hasDateFormatYear = hasIssueDateFormat && !issueDateFormatBase.Contains("y");
                    if (hasIssueDateFormat && hasDateFormatYear)
                        issueDateFormat = issueDateFormatBase + " yyyy";

                    // Each issue line of the border names the tags of one revision row; each
                    // non-empty row becomes one revision.
                    foreach (BorderIssueLine item in border.IssueLines)
                    {
                        string revisionCode = ReadAttribute(attributeReferences, item.RevisionCode, true);
                        if (string.IsNullOrEmpty(revisionCode)) continue;
                        // Rows with a blank code or "~" are treated as empty rows and skipped.
                        if (revisionCode == "~") continue;
                        if (revisionOnly)
                        {
                            if (drawing.Revisions.Contains(revisionCode)) continue;
                        }

                        bool isAsBuilt = false;
                        string revisionStatus = ReadAttribute(attributeReferences, item.Description, true);
                        string revisionDrawnBy = ReadAttribute(attributeReferences, item.DrawnBy, true);
                        string revisionCheckedBy = ReadAttribute(attributeReferences, item.CheckedBy, true);
                        string revisionApprovedBy = ReadAttribute(attributeReferences, item.ApprovedBy, true);
                        string revisionVerifiedBy = ReadAttribute(attributeReferences, item.VerifiedBy, true);
                        string revisionDateString = ReadAttribute(attributeReferences, item.Date, true);
                        // The original copy is the one that gets the year appended, while the
                        // "dd.MM.yy" fallback below parses the copy without the added year.
                        string revisionDateStringOriginal = revisionDateString;

                        if (revisionStatus == null) revisionStatus = string.Empty;
                        if (revisionDrawnBy == null) revisionDrawnBy = string.Empty;
                        if (revisionCheckedBy == null) revisionCheckedBy = string.Empty;
                        if (revisionApprovedBy == null) revisionApprovedBy = string.Empty;
                        if (revisionVerifiedBy == null) revisionVerifiedBy = string.Empty;
                        if (revisionDateString == null) revisionDateString = string.Empty;
                        if (revisionDateStringOriginal == null) revisionDateStringOriginal = string.Empty;

                        // The project's as-built status is used as a case-insensitive regular
                        // expression, matched anywhere in the revision description.
                        if (Regex.Match(revisionStatus, project.AsBuiltStatus, RegexOptions.IgnoreCase).Success)
                            isAsBuilt = true;

                        if (hasIssueDateFormat && hasDateFormatYear)
                            revisionDateStringOriginal = revisionDateStringOriginal + " " + drawing.DrawnDate.Year;

                        DateTime revisionDate;
                        bool revisionDateOK = false;

                        try
                        {
                            revisionDate = drawing.DrawnDate;
                            if (hasIssueDateFormat)
                            {
                                // The configured format is tried together with variants derived
                                // from it by rewriting its day token, all parsed exactly with the
                                // current thread culture.
                                string issueDateInvariantFormat = issueDateFormat.Replace(DD, "d").Replace(DD, "d").Replace(DD, "d");

                                string[] formats = new string[]
                                {
                                    issueDateFormat,
                                    issueDateInvariantFormat,
                                    issueDateInvariantFormat.Replace("d", DD),
                                    issueDateInvariantFormat.Replace("d", DDD),
                                    issueDateInvariantFormat.Replace("d", DDDD)
                                };
                                revisionDateOK = DateTime.TryParseExact(revisionDateStringOriginal, formats, System.Threading.Thread.CurrentThread.CurrentCulture, System.Globalization.DateTimeStyles.None, out revisionDate);
                            }
                            if (!revisionDateOK)
                            {
                                string[] formats = new string[]
                                    {
                                        "dd.MM.yy"
                                    };
                                revisionDateOK = DateTime.TryParseExact(revisionDateString, formats, System.Threading.Thread.CurrentThread.CurrentCulture, System.Globalization.DateTimeStyles.None, out revisionDate);
                            }
                            // As a last resort the raw text goes to SmartDate.StringToDate; any
                            // exception it throws ends the import with a date parse error.
                            if (!revisionDateOK)
                                revisionDate = SmartDate.StringToDate(revisionDateString);
                            // A parsed date earlier than the running issue date is moved one year
                            // forward; e.g. a drawing drawn on day 300 of a year with a row parsed
                            // as day 40 of that year gets day 40 of the next year.
                            if (revisionDate.Year < issueDate.Year || (revisionDate.Year == issueDate.Year && revisionDate.DayOfYear < issueDate.DayOfYear))
                                revisionDate = revisionDate.AddYears(1);
                            // Each later row is then compared against the latest date accepted so
                            // far rather than against the drawn date.
                            if (revisionDate > issueDate)
                                issueDate = revisionDate;
                        }
                        catch (Exception ex)
                        {
                            // The exception is dumped and replaced by an error that names the raw
                            // date text and the drawing's file name.
                            ex.Dump();
                            return new Error(StringsCta.DateIssueParseError, revisionDateString, database.Filename);
                        }

                        // Blank signer columns take the defaults worked out at the top of the
                        // method.
                        if (revisionDrawnBy == string.Empty) revisionDrawnBy = drawnBy;
                        if (revisionCheckedBy == string.Empty) revisionCheckedBy = checkedBy;
                        if (revisionApprovedBy == string.Empty) revisionApprovedBy = approvedBy;
                        if (revisionVerifiedBy == string.Empty) revisionVerifiedBy = verifiedBy;

                        // An error from the revision import stops processing of all remaining rows
                        // and borders.
                        Error error = drawing.ImportPublicRevision(revisionCode, isAsBuilt, revisionStatus, revisionDrawnBy, revisionCheckedBy, revisionApprovedBy, revisionVerifiedBy, revisionDate);
                        if (error != null) return error;
                    }

                    // A border may also carry a single current revision code outside the issue
                    // table; it is added only if the drawing does not already have it, in any
                    // import mode.
                    string revisionCodeSingle = ReadAttribute(attributeReferences, border.RevisionCode, true);
                    if (!string.IsNullOrEmpty(revisionCodeSingle))
                    {
                        if (!drawing.Revisions.Contains(revisionCodeSingle))
                        {
                            bool isAsBuilt = false;
                            string revisionStatus = ReadAttribute(attributeReferences, border.RevisionStatus, true);
                            // Signers come from the drawing-level values, which may have just been
                            // read from this border, and fall back to the method's defaults when
                            // empty.
                            string revisionDrawnBy = drawing.DrawnBy;
                            string revisionCheckedBy = drawing.CheckedBy;
                            string revisionApprovedBy = drawing.ApprovedBy;
                            string revisionVerifiedBy = drawing.VerifiedBy;

                            if (revisionStatus == null) revisionStatus = string.Empty;
                            if (revisionDrawnBy == null) revisionDrawnBy = string.Empty;
                            if (revisionCheckedBy == null) revisionCheckedBy = string.Empty;
                            if (revisionApprovedBy == null) revisionApprovedBy = string.Empty;
                            if (revisionVerifiedBy == null) revisionVerifiedBy = string.Empty;

                            if (Regex.Match(revisionStatus, project.AsBuiltStatus, RegexOptions.IgnoreCase).Success)
                                isAsBuilt = true;

                            if (revisionDrawnBy == string.Empty) revisionDrawnBy = drawnBy;
                            if (revisionCheckedBy == string.Empty) revisionCheckedBy = checkedBy;
                            if (revisionApprovedBy == string.Empty) revisionApprovedBy = approvedBy;
                            if (revisionVerifiedBy == string.Empty) revisionVerifiedBy = verifiedBy;

                            // This revision has no date of its own, so it takes the drawing's
                            // drawn date.
                            Error error = drawing.ImportPublicRevision(revisionCodeSingle, isAsBuilt, revisionStatus, revisionDrawnBy, revisionCheckedBy, revisionApprovedBy, revisionVerifiedBy, drawing.DrawnDate);
                            if (error != null) return error;
                        }
                    }
                }
            }

            // A drawing left with an empty drawn-by value gets "-" once all borders are processed.
            if (drawing.DrawnBy == string.Empty) drawing.DrawnBy = "-";

            return null;
        }

        /// <summary>
        /// Opens each attribute of the block reference for read through the caller's transaction,
        /// so the returned objects are usable only while that transaction is open.
        /// </summary>
        private static List<AttributeReference> GetAttributeReferences(Transaction transaction, BlockReference blockReference)
        {
            List<AttributeReference> attributeReferences = new List<AttributeReference>();
            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId attributeRefId in blockReference.AttributeCollection)
            {
                Autodesk.AutoCAD.DatabaseServices.AttributeReference attribute = (Autodesk.AutoCAD.DatabaseServices.AttributeReference)transaction.GetObject(attributeRefId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                attributeReferences.Add(attribute);
            }
            return attributeReferences;
        }

        /// <summary>
        /// Returns the id of the first project drawing type, in project order, whose border file
        /// name matches any of the given block names case-insensitively, or Guid.Empty when none
        /// matches.
        /// </summary>
        private static Guid GetDrawingType(Database database, string[] borderNames, Business.Project project)
        {
            foreach (DrawingType drawingType in project.DrawingTypes)
            {
                string borderName = Border.ExtractName(drawingType.BorderFileName.FileName);

                foreach (string name in borderNames)
                {
                    if (name.Equals(borderName, StringComparison.CurrentCultureIgnoreCase))
                        return drawingType.Id;
                }
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Returns the text of the first attribute whose tag matches case-insensitively, trimmed if
        /// asked. It returns null when the tag is empty or is not found, and a null tag also finds
        /// no match, so callers test only for null or empty.
        /// </summary>
        private static string ReadAttribute(List<AttributeReference> attributes, string attributeTag, bool trim = false)
        {
            if (attributeTag == string.Empty) return null;

            foreach (AttributeReference attribute in attributes)
            {
                if (attribute.Tag.Equals(attributeTag, StringComparison.CurrentCultureIgnoreCase))
                {
                    string s = attribute.TextString;
                    if (trim) s = s.Trim();
                    return s;
                }
            }
            return null;
        }

        /// <summary>
        /// Applies the raw text and returns true whenever the tag is present, even when its value
        /// is empty; callers use the result to try fallback tags.
        /// </summary>
        private static bool SetFromAttribute(List<AttributeReference> attributes, string attributeTag, Action<string> setProperty)
        {
            string value = ReadAttribute(attributes, attributeTag, false);
            if (value != null)
            {
                setProperty.Invoke(value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Cleans the text before parsing: apostrophes and "~" are removed and the misspelling
        /// "Februry" becomes "February". Blank results and parse failures leave the property
        /// unchanged.
        /// </summary>
        private static void SetFromAttribute(List<AttributeReference> attributes, string attributeTag, Action<DateTime> setProperty)
        {
            string value = ReadAttribute(attributes, attributeTag, false);

            if (value == null) return;

            value = value.Replace("'", string.Empty).Replace("Februry", "February").Replace("~", string.Empty);

            if (value == string.Empty) return;

            try
            {
                DateTime dateTimeValue = SmartDate.StringToDate(value);
                setProperty.Invoke(dateTimeValue);
            }
            catch { }
        }

        /// <summary>
        /// Batch import that runs in the AutoCAD session. Cancelling the project and job picker or
        /// the file dialog, or a missing project or job, ends it silently.
        /// </summary>
        public static void ImportDrawings()
        {
            Guid projectId = ProjectId;
            Guid jobId = JobId;

            JobInfo jobInfo = CtUIHelper.SelectProjectAndJob(projectId, jobId);
            if (jobInfo == null) return;
            projectId = jobInfo.ProjectId;
            jobId = jobInfo.Id;

            // when doing multiple imports, the project's revision settings etc can be modified during the import and the client could be using old data, so clear it
            ObjectCache.Project.Clear();
            ObjectCache.Job.Clear();
            Business.Project project = ObjectCache.Project.Get(projectId);
            if (project == null) return;

            Business.Job job = ObjectCache.Job.Get(jobId);
            if (job == null) return;

            FormDrawingImportMultiple form = new FormDrawingImportMultiple(project, job);
            if (AutoCADUtilities.ShowDialog(form) != AcForms.DialogResult.OK) return;

            // The selected files are list view items whose text is the full file name to open.
            var fileNames = form.FileNames;

            FormErrorsResult formErrors = new FormErrorsResult();
            Errors errors = formErrors.Errors;

            bool useExistingFileLocations = form.UseExistingFileLocations;
            string folder = form.Folder;
            string issueDateFormat = form.IssueDateFormat;

            Autodesk.AutoCAD.ApplicationServices.DocumentCollection documents = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;

            // Each file is opened, imported with the dialog's settings, then closed by discarding
            // its changes, so the drawing files themselves are not saved.
            foreach (AcForms.ListViewItem item in fileNames)
            {
                var fileName = item.Text;
                Document docNew = null;
                Error error = OpenDwg(documents, true, fileName, out docNew);
                if (error == null)
                    error = ImportDrawing(project, job, useExistingFileLocations, folder, false, issueDateFormat, form.AutoDeleteIdentityData, false, false);

                // The opened document is closed even when the import failed, so a failing file
                // does not leave a document open in the session.
                if (docNew != null)
                {
                    docNew.CloseAndDiscard();
                    docNew.Dispose();
                }

                if (error != null)
                    errors.Add(error);
            }

            // Errors from all files are collected and shown once at the end, so one failing file
            // does not stop the rest of the batch.
            if (errors.Count > 0)
            {
                formErrors.Text = "Import Multiple Drawings Result";
                AutoCADUtilities.ShowDialog(formErrors);
            }
        }
	}
}
