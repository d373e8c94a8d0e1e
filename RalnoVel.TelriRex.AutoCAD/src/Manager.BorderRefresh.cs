/*
 * Refreshes the title-block attributes of border block references in the active drawing from
 * project, job, drawing and revision data, and places signature and extended-data raster images at
 * matching attributes. RefreshBorder sets the layout, collects the border references and opens
 * each one in a single transaction. It fills attributes through UpdateAttribute, which finds every
 * attribute with a matching tag through GetAttributeReferences. AttachSignatures and AttachImage
 * create or reuse one raster image definition per record name and space, and clear earlier images
 * of it through RemoveImages and EraseImages. All writes commit together after the last border,
 * and the paper-space layout that was current at the start is restored on the way out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using RalnoVel.TelriRex.Business;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Windows;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

using SbAutoCAD = Dravidor.AutoCAD;
using SbcAutoCAD = Dravidor.Cooperative.AutoCAD;

namespace RalnoVel.TelriRex.AutoCAD
{
	public partial class Manager
	{
        /// <summary>
        /// Refreshes every border, or only the one named borderName (compared case-insensitively in
        /// the current culture). It returns null on success or when the project or job isn't found,
        /// and an Error when layout setup fails, no border block is found or any step throws. Pairs
        /// in attributeValuesToSet are written before the standard fields, so a tag also mapped by
        /// a border field ends with the border field's value.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Bug in compiler. Catches exception, calls PaperSpaceLayout and rethrows ... does not see call as rethrow.")]
        private static Error RefreshBorder(Drawing drawing, string borderName = null, Dictionary<string, string> attributeValuesToSet = null)
		{
			// Get all variables
			Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			Database database = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;
            Error error = null;

            // Read before any layout switch so the finally block can put the user back on the
            // layout they started from, whichever path leaves the try.
            string currentPaperSpaceLayout = SbAutoCAD.AutoCADUtilities.CurrentPaperSpaceLayoutName;
            try
            {
                #region Check that if there are multiple borders, they're in paper space
                if (drawing.IsPaperSpace)
                {
                    error = SetCurrentLayout(document, drawing);
                    error = RenameLayout(drawing);
                    if (error != null) return error;
                }
                #endregion

                #region Set the current layout
                // If the drawing is model space, then the layout just needs to be set to Model
                if (error == null) error = SetCurrentLayout(document, drawing);
                // Model-space drawings reach this with error still null and set the layout once;
                // paper-space drawings set it a second time, after the rename.
                if (error != null) return error;
                #endregion

                #region Check whether there are border titleblocks
                // An empty list means the current layout holds no recognised border title block,
                // reported with the layout name and the file name.
                var borderBlockInfos = TryGetBorderBlockInfos();
                if (borderBlockInfos.Count == 0) return new Error(StringsCta.BorderNotFound, LayoutManager.Current.CurrentLayout, SbcAutoCAD.CoManager.DwgFileName);
                #endregion

                #region Update Material Schedules, Bolt Summaries and files related to drawing
                // Runs before the transaction below is opened, so these updates are not part of
                // the border commit.
                if (Configuration.Instance.EnableSteelDetailerOptions)
                    UpdateMaterialSchedulesBoltsAndRelatedFiles(document, drawing);
                #endregion

                #region Get the project and job
                Project project = ObjectCache.Project.Get(drawing.ProjectId);
                // Returning null here leaves the border untouched yet reports success; the finally
                // block still restores the starting layout.
                if (project == null) return null;
                Job job = ObjectCache.Job.Get(drawing.JobId);
                if (job == null) return null;
                #endregion

                // Zooms before the document lock is taken and the transaction opens.
                ZoomExtents();

                // The lock is held for the whole transaction, so every attribute, image definition
                // and image write happens under it. The commit comes only after all borders, so an
                // exception in any border discards the writes made to all of them.
                using (new SbAutoCAD.DocumentLocker())
                {
                    using (var transaction = database.TransactionManager.StartTransaction())
                    {
                        foreach (var blockInfo in borderBlockInfos)
                        {
                            // Process just one border, or all of the borders
                            if (borderName != null)
                            {
                                // With borderName null this check is skipped and every border
                                // found is refreshed.
                                if (!blockInfo.Name.Equals(borderName, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    continue;
                                }
                            }

                            // Get some information about the border block
                            var borderBlockReference = (BlockReference)transaction.GetObject(blockInfo.BlockReferenceId, OpenMode.ForWrite);
                            // Opened for write because its attribute references are collected
                            // below and their text and images changed.
                            var borderBlockName = borderBlockReference.Name;

                            // If it's a dynamic block, then get the dynamic block name
                            if (borderBlockReference.IsDynamicBlock)
                            {
                            	// For a dynamic block the reference's own block can be an
                            	// anonymous definition, so the name used to find the border comes
                            	// from the dynamic block table record the reference was made from.
                            	var dynamicBlockTableRecord = (BlockTableRecord)transaction.GetObject(borderBlockReference.DynamicBlockTableRecord, OpenMode.ForRead);
                                borderBlockName = dynamicBlockTableRecord.Name;
                            }

                            // Get the appropriate border
                            var borderId = Border.GetId(borderBlockName);
                            // The border supplies the attribute tag for each field, the date
                            // formats and the issue-line layout used below.
                            var border = Border.GetBorder(borderId);

                            // Get the attributes defined in the border block
                            var attributes = new List<AttributeReference>();
                            // All attribute references are opened for write up front; every
                            // UpdateAttribute and AttachImage call below searches this one list by
                            // tag.
                            foreach (ObjectId attributeId in borderBlockReference.AttributeCollection)
                                attributes.Add((AttributeReference)transaction.GetObject(attributeId, OpenMode.ForWrite));

                            #region Update attributes that require certain values
                            if (attributeValuesToSet != null)
                            {
                                foreach (var attribute in attributeValuesToSet)
                                    UpdateAttribute(attributes, attribute.Key, attribute.Value);
                            }
                            #endregion

                            #region Get variables that will be used inside each Update...Attribute routine
                            var drawingRevision = drawing.CurrentRevision;
                            // A sheet number or total of zero or less gives an empty string, so
                            // SheetNumber 0 clears the attribute instead of writing "0".
                            var sheetNumber = drawing.SheetNumber > 0 ? drawing.SheetNumber.ToString() : string.Empty;
                            var sheetTotal = drawing.SheetTotal > 0 ? drawing.SheetTotal.ToString() : string.Empty;
                            var drawingNotes = CtUtility.ReplaceNewLinesWithAutoCADNewLines(drawing.Notes);
                            var drawingDateFormat = border.DrawingDateFormat;
                            var revisionDateFormat = border.RevisionDateFormat;
                            #endregion

                            #region Attribute Text: Border
                            // Each call writes the value to every attribute whose tag matches the
                            // border's configured tag; an empty configured tag skips the call, and
                            // a tag with no matching attribute changes nothing.
                            UpdateAttribute(attributes, border.PaperSize, border.BorderPaperSize);
                            #endregion
                            
                            #region Attribute Text: Project
                            UpdateAttribute(attributes, border.ProjectNumber, project.Number);
                            UpdateAttribute(attributes, border.ProjectAlternativeNumber, project.AlternativeNumber);
                            UpdateAttribute(attributes, border.ProjectName, project.Name);
                            UpdateAttribute(attributes, border.ProjectInternalName, project.InternalName);
                            #endregion
                            
                            #region Attribute Text: Job
                            UpdateAttribute(attributes, border.JobNumber, job.Number);
                            UpdateAttribute(attributes, border.JobAlternativeNumber, job.AlternativeNumber);
                            UpdateAttribute(attributes, border.JobName, job.Name);
                            UpdateAttribute(attributes, border.JobInternalName, job.InternalName);
                            UpdateAttribute(attributes, border.JobNumberDashName, job.JobNumberDashName);
                            #endregion

                            #region Attribute Text: Drawing
                            UpdateAttribute(attributes, border.DrawingCategory, drawing.Category);
                            UpdateAttribute(attributes, border.DrawingNumber, drawing.Number);
                            UpdateAttribute(attributes, border.DrawingAlternativeNumber, drawing.AlternativeNumber);
                            UpdateAttribute(attributes, border.Title1, drawing.Title1);
                            UpdateAttribute(attributes, border.Title2, drawing.Title2);
                            UpdateAttribute(attributes, border.Title3, drawing.Title3);
                            UpdateAttribute(attributes, border.Title4, drawing.Title4);
                            UpdateAttribute(attributes, border.SheetNumber, sheetNumber);
                            UpdateAttribute(attributes, border.SheetTotal, sheetTotal);
                            UpdateAttribute(attributes, border.SheetNSlashM, drawing.SheetNSlashM);
                            UpdateAttribute(attributes, border.DrawingType, drawing.DrawingTypeName);
                            UpdateAttribute(attributes, border.ScaleFactor, drawing.ScaleFactorDisplay);
                            UpdateAttribute(attributes, border.DrawingNotes, drawingNotes);
                            UpdateAttribute(attributes, border.DrawingFileNameOnly, drawing.DwgFileNameOnly);
                            UpdateAttribute(attributes, border.DrawingFileRelativePath, drawing.DwgFileRelativePath);
                            UpdateAttribute(attributes, border.DrawingFileFullPath, drawing.DwgFileName);
                            UpdateAttribute(attributes, border.DrawnBy, drawing.DrawnBy);
                            // Signer dates use the border's drawing date format; issue-line dates
                            // further down use its separate revision date format.
                            UpdateAttribute(attributes, border.DrawnDate, drawing.FormatDrawnDate(drawingDateFormat));
                            UpdateAttribute(attributes, border.DrawnCertification, drawing.DrawnCertification);
                            UpdateAttribute(attributes, border.CheckedBy, drawing.CheckedBy);
                            UpdateAttribute(attributes, border.CheckedDate, drawing.FormatCheckedDate(drawingDateFormat));
                            UpdateAttribute(attributes, border.CheckedCertification, drawing.CheckedCertification);
                            UpdateAttribute(attributes, border.ApprovedBy, drawing.ApprovedBy);
                            UpdateAttribute(attributes, border.ApprovedDate, drawing.FormatApprovedDate(drawingDateFormat));
                            UpdateAttribute(attributes, border.ApprovedCertification, drawing.ApprovedCertification);
                            UpdateAttribute(attributes, border.DesignedBy, drawing.DesignedBy);
                            UpdateAttribute(attributes, border.DesignedDate, drawing.FormatDesignedDate(drawingDateFormat));
                            UpdateAttribute(attributes, border.DesignedCertification, drawing.DesignedCertification);
                            UpdateAttribute(attributes, border.VerifiedBy, drawing.VerifiedBy);
                            UpdateAttribute(attributes, border.VerifiedDate, drawing.FormatVerifiedDate(drawingDateFormat));
                            UpdateAttribute(attributes, border.VerifiedCertification, drawing.VerifiedCertification);
                            UpdateAttribute(attributes, border.DirectedBy, drawing.DirectedBy);
                            UpdateAttribute(attributes, border.DirectedDate, drawing.FormatDirectedDate(drawingDateFormat));
                            UpdateAttribute(attributes, border.DirectedCertification, drawing.DirectedCertification);
                            UpdateAttribute(attributes, border.AuthorisedBy, drawing.AuthorisedBy);
                            UpdateAttribute(attributes, border.AuthorisedDate, drawing.FormatAuthorisedDate(drawingDateFormat));
                            UpdateAttribute(attributes, border.AuthorisedCertification, drawing.AuthorisedCertification);
                            #endregion

                            #region Attribute Text: Revision
                            UpdateAttribute(attributes, border.RevisionCode, drawingRevision.Code);
                            UpdateAttribute(attributes, border.RevisionAlternativeCode, drawingRevision.AlternativeCode);
                            UpdateAttribute(attributes, border.RevisionStatus, drawingRevision.Status);
                            UpdateAttribute(attributes, border.RevisionNotForConstruction, drawingRevision.NotForConstructionStatus);
                            #endregion

                            #region Attribute Text: Drawing Object
                            UpdateAttribute(attributes, border.Classification, drawing.Classification);
                            UpdateAttribute(attributes, border.Client, drawing.Client);
                            UpdateAttribute(attributes, border.Comment, drawing.Comment);
                            UpdateAttribute(attributes, border.Description, drawing.Description);
                            UpdateAttribute(attributes, border.Identifier, drawing.Identifier);
                            UpdateAttribute(attributes, border.Label, drawing.Label);
                            UpdateAttribute(attributes, border.MultilineText, drawing.MultilineTextWithAutoCADNewLines);
                            UpdateAttribute(attributes, border.Remark, drawing.Remark);
                            UpdateAttribute(attributes, border.Subject, drawing.Subject);
                            UpdateAttribute(attributes, border.WorkflowStatus, drawing.WorkflowStatus);
                            #endregion

                            #region Attach Signatures to Border
                            // Passes the reference's scale factors so signature images grow with
                            // the border block.
                            AttachSignatures(transaction, document, database, attributes, border, drawing, borderBlockReference.ScaleFactors);
                            #endregion

                            #region Top up the issue lines with drawing revisions
                            List<DrawingRevision> issuedDrawingRevisions;
                            // For an as-built revision with the project's as-built-only flag set,
                            // the issue lines show just the current revision. Otherwise they show
                            // the revisions for public issue, filtered by the project's
                            // preliminary, for-approval and for-tender display settings.
                            if (drawingRevision.AsBuilt && project.AsBuiltRevsDisplayAsBuiltOnly)
                            {
                                issuedDrawingRevisions = new List<DrawingRevision>();
                                issuedDrawingRevisions.Add(drawingRevision);
                            }
                            else
                            {
                                issuedDrawingRevisions = drawing.GetRevisionsForPublicIssue(project.ConstructionRevsDisplayPreliminary, project.ConstructionRevsDisplayForApproval, project.ConstructionRevsDisplayForTender);
                            }
                            
                            var issueLines = border.IssueLines;

                            int issuedRevisionOffset = 0;
                            if (issuedDrawingRevisions.Count > issueLines.Count) issuedRevisionOffset = issuedDrawingRevisions.Count - issueLines.Count;

                            for (var i = 0; i < issueLines.Count; i++)
                            {
                                if (i >= issuedDrawingRevisions.Count)
                                {
                                    var issueLine = issueLines[i];

                                    UpdateAttribute(attributes, issueLine.RevisionCode, string.Empty);
                                    UpdateAttribute(attributes, issueLine.RevisionAlternativeCode, string.Empty);
                                    UpdateAttribute(attributes, issueLine.Description, string.Empty);
                                    UpdateAttribute(attributes, issueLine.DrawnBy, string.Empty);
                                    UpdateAttribute(attributes, issueLine.CheckedBy, string.Empty);
                                    UpdateAttribute(attributes, issueLine.ApprovedBy, string.Empty);
                                    UpdateAttribute(attributes, issueLine.VerifiedBy, string.Empty);
                                    UpdateAttribute(attributes, issueLine.Date, string.Empty);
                                    UpdateAttribute(attributes, issueLine.Notes, string.Empty);
                                }
                                else
                                {
                                    var issuedRevision = issuedDrawingRevisions[issuedRevisionOffset + i];
                                    // Issue-line dates use the border's revision date format, not
                                    // the drawing date format used for signer dates.
                                    var revisionDate = issuedRevision.Date.ToString(revisionDateFormat);
                                    var revisionNotes = CtUtility.ReplaceNewLinesWithAutoCADNewLines(issuedRevision.Notes);

                                    var issueLine = issueLines[i];

                                    UpdateAttribute(attributes, issueLine.RevisionCode, issuedRevision.Code);
                                    UpdateAttribute(attributes, issueLine.RevisionAlternativeCode, issuedRevision.AlternativeCode);
                                    UpdateAttribute(attributes, issueLine.Description, issuedRevision.Description);
                                    UpdateAttribute(attributes, issueLine.DrawnBy, issuedRevision.IssueDrawnBy);
                                    UpdateAttribute(attributes, issueLine.CheckedBy, issuedRevision.IssueCheckedBy);
                                    UpdateAttribute(attributes, issueLine.ApprovedBy, issuedRevision.IssueApprovedBy);
                                    UpdateAttribute(attributes, issueLine.VerifiedBy, issuedRevision.IssueVerifiedBy);
                                    UpdateAttribute(attributes, issueLine.Date, revisionDate);
                                    UpdateAttribute(attributes, issueLine.Notes, revisionNotes);
                                }
                            }
                            #endregion

                            #region Attach Extended Data Attributes
                            // Only project properties that have a matching border extended data
                            // entry are written; the rest are skipped.
                            if (project.HasExtendedData)
                            {
                                var extendedDataProperties = border.ProjectExtendedDataProperties;

                                foreach (var property in project.ExtendedData.GenericObject.Properties)
                                {
                                    var cgpId = property.GenericClassPropertyId;
                                    var borderExtendedDataProperty = extendedDataProperties.GetBorderExtendedDataPropertyByGenericClassPropertyId(cgpId);
                                    if (borderExtendedDataProperty == null) continue; // Border doesn't require this value

                                    // Property types not listed in the switch, and image URLs,
                                    // leave the value empty for the write at the end of the loop.
                                    var value = string.Empty;

                                    switch (property.PropertyTypeDataType)
                                    {
                                        case DataTypeEnum.Date:
                                            value = property.DateTimeValue.ToString(drawingDateFormat);
                                            break;
                                        case DataTypeEnum.Text:
                                        case DataTypeEnum.Url:
                                            value = property.StringValue;
                                            break;
                                        case DataTypeEnum.MultilineText:
                                            value = CtUtility.ReplaceNewLinesWithAutoCADNewLines(property.StringValue);
                                            break;
                                        case DataTypeEnum.ImageUrl:
                                            // Attach Extended Data Image
                                            AttachImage(transaction, document, database, attributes, borderExtendedDataProperty.Attribute, property.StringValue, cgpId.ToString(), borderBlockReference.ScaleFactors);
                                            break;
                                        case DataTypeEnum.Bool:
                                        case DataTypeEnum.BoolYesNo:
                                        case DataTypeEnum.BoolOnOff:
                                            value = property.BoolValueDisplay;
                                            break;
                                        case DataTypeEnum.Integer:
                                            value = property.IntegerValue.ToString();
                                            break;
                                        case DataTypeEnum.Categorical:
                                            var categoricalDataType = CategoricalDataType.GetCategoricalDataType(property.CategoricalDataTypeId);
                                            // The stored integer is mapped to its display value
                                            // through the property's categorical data type.
                                            value = categoricalDataType.ToValue(property.IntegerValue);
                                            break;
                                        case DataTypeEnum.Decimal:
                                            value = property.DecimalValue.ToString();
                                            break;
                                        case DataTypeEnum.Guid:
                                            value = property.GuidValue.ToString();
                                            break;
                                    }

                                    UpdateAttribute(attributes, borderExtendedDataProperty.Attribute, value);
                                }
                            }
                            #endregion
                        }

                        // Commits every border's attribute and image changes at once, after all
                        // borders have been processed.
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the try ends the refresh with an Error wrapping it. The
                // transaction is disposed without a commit, so none of its changes are kept.
                return new Error(ex, 
                    StringsCta.BorderRefreshFailed);
            }
            finally
            {
                // Runs after every return inside the try as well as after exceptions, restoring
                // the paper-space layout name read at the start.
                SetCurrentLayout(document, currentPaperSpaceLayout);
            }

			// Reached only when the try finished without returning, meaning the refresh succeeded.
			return null;
		}
		/// <summary>
		/// Sets the text of every attribute reference with the given tag, giving duplicates the
		/// same value; an empty tag makes this a no-op.
		/// </summary>
		private static void UpdateAttribute(List<AttributeReference> attributes, string attributeTag, string value)
		{
			AttributeReference[] attributeReferences = GetAttributeReferences(attributes, attributeTag);
			if (attributeReferences == null) return;
            foreach (var ar in attributeReferences) ar.TextString = value;
		}
        // This is refactored because the code is identical when updating the Revision Issue Line or the Signature values
        private static AttributeReference[] GetAttributeReferences(List<AttributeReference> attributes, string attributeTag)
        {
            // An empty tag means the border doesn't use that field, and null tells callers to skip
            // it. Otherwise an array, possibly empty, of every attribute whose tag matches under
            // s_comparer is returned.
            if (attributeTag == string.Empty) return null;
            var attributeReferences = new List<AttributeReference>();
            foreach (var ar in attributes)
            {
                if (s_comparer.Equals(ar.Tag, attributeTag)) attributeReferences.Add(ar);
            }
            return attributeReferences.ToArray();
        }
        /// <summary>
        /// Each signature is keyed by its property name and the space it is placed in, so each
        /// signer role of each layout keeps its own image definition.
        /// </summary>
        private static void AttachSignatures(Transaction tr, Document doc, Database db, List<AttributeReference> attributes, Border border, Drawing drawing, Scale3d scale)
        {
            // Each signer role passes the border's attribute tag, the drawing's image file name
            // and the signature property's name as the record name; all roles share the border's
            // scale.
            AttachImage(tr, doc, db, attributes, border.DrawnSignature, drawing.DrawnSignature, Drawing.DrawnSignatureProperty.Name, scale);
            AttachImage(tr, doc, db, attributes, border.CheckedSignature, drawing.CheckedSignature, Drawing.CheckedSignatureProperty.Name, scale);
            AttachImage(tr, doc, db, attributes, border.ApprovedSignature, drawing.ApprovedSignature, Drawing.ApprovedSignatureProperty.Name, scale);
            AttachImage(tr, doc, db, attributes, border.DesignedSignature, drawing.DesignedSignature, Drawing.DesignedSignatureProperty.Name, scale);
            AttachImage(tr, doc, db, attributes, border.VerifiedSignature, drawing.VerifiedSignature, Drawing.VerifiedSignatureProperty.Name, scale);
            AttachImage(tr, doc, db, attributes, border.DirectedSignature, drawing.DirectedSignature, Drawing.DirectedSignatureProperty.Name, scale);
            AttachImage(tr, doc, db, attributes, border.AuthorisedSignature, drawing.AuthorisedSignature, Drawing.AuthorisedSignatureProperty.Name, scale);
        }
        /// <summary>
        /// Places the image file at each attribute reference with the given tag, sized from its
        /// pixel dimensions and the border scale. When the file is missing or can't be read as an
        /// image, the file name goes into the attribute text instead. The definition is found or
        /// created under recordName plus the current space handle, so record "X" in a space with
        /// handle 1F becomes "X_1F".
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Bug in compiler. Catches exception, calls PaperSpaceLayout and rethrows ... does not see call as rethrow.")]
        private static void AttachImage(Transaction transaction, Document document, Database database, List<AttributeReference> attributes, string attributeTag, string fileName, string recordName, Scale3d scaleFactor)
        {
            AttributeReference[] attributeReferences = GetAttributeReferences(attributes, attributeTag);
            if (attributeReferences == null) return;
            // Images of a definition keyed by the record name alone are replaced by this space's own.
            RemoveImages(transaction, database, recordName);
            // Appended after the first RemoveImages call, so that call clears the unsuffixed
            // record and every later lookup uses this space's record.
            recordName += "_" + database.CurrentSpaceId.Handle;

            foreach (var ar in attributeReferences)
            {
                // Default to no text, only drawn when a file doesn't exist - in which case, we write the filename
                ar.TextString = string.Empty;

                #region Check that the attribute is to have something attached
                // An empty file name removes this space's images for the record and leaves the
                // attribute blank, clearing any earlier image.
                if (fileName == string.Empty)
                {
                    RemoveImages(transaction, database, recordName);
                    continue;
                }
                #endregion

                try
                {
                    #region Check that the file exists. If it doesn't write the filename
                    // A missing file puts its name in the attribute text and ends the loop, so
                    // later attributes with this tag are not processed.
                    if (!System.IO.File.Exists(fileName))
                    {
                        ar.TextString = fileName;
                        break;
                    }
                    #endregion

                    // Modify the X and Y axis scale factors to match the drop down scale factors
                    Vector3d scaleX = Vector3d.XAxis.MultiplyBy(scaleFactor.X);
                    // The axes start at the border's X and Y scale and are then multiplied by the
                    // image size below.
                    Vector3d scaleY = Vector3d.YAxis.MultiplyBy(scaleFactor.Y);

                    #region Determine the aspect ratio of the image, and adjust the X and Y axes of the photo to match that aspect ratio
                    try
                    {
                        using (System.Drawing.Image image = System.Drawing.Image.FromFile(fileName))
                        {
                            // Pixel counts are multiplied by 25.4 / 300 to give drawing units. A
                            // 600 by 300 pixel image becomes 50.8 by 25.4, and with a border X
                            // scale of 2 it spans 101.6 along X.
                            double width = (double)image.Width * 25.4 / 300.0;
                            double height = (double)image.Height * 25.4 / 300.0;

                            scaleX = scaleX.MultiplyBy(width);
                            scaleY = scaleY.MultiplyBy(height);
                        }
                    }
                    catch
                    {
                        // A file that exists but can't be loaded as an image is handled like a
                        // missing one: its name is shown and the loop ends.
                        ar.TextString = fileName;
                        break;
                    }
                    #endregion

                    #region Attach and register the RasterImageDef
                    ObjectId dictionaryObjectId;

                    // Check for existing image dictionary - create one if it's not there
                    dictionaryObjectId = RasterImageDef.GetImageDictionary(database);
                    // When no image dictionary exists yet, one is created so the definition has
                    // somewhere to be stored.
                    if (dictionaryObjectId.IsNull)
                        dictionaryObjectId = RasterImageDef.CreateImageDictionary(database);
                    var dict = (DBDictionary)transaction.GetObject(dictionaryObjectId, OpenMode.ForRead);

                    // Look for existing ref def, replace or create new if required
                    RasterImageDef imageDef;
                    ObjectId imageDefId;
                    // The dictionary entry is keyed by recordName, one per signature property or
                    // extended data property id and space, so each spot in the border reuses its
                    // own definition and only its file name changes.
                    if (dict.Contains(recordName))
                    {
                        imageDefId = dict.GetAt(recordName);
                        // A reused definition keeps its id, so images built from it earlier can be
                        // found and erased below.
                        imageDef = (RasterImageDef)transaction.GetObject(imageDefId, OpenMode.ForWrite);
                    }
                    else
                    {
                        // The dictionary is upgraded to write only when a new entry has to be
                        // added.
                        dict.UpgradeOpen();
                        imageDef = new RasterImageDef();
                        imageDefId = dict.SetAt(recordName, imageDef);
                    }

                    // Assign image file
                    imageDef.ActiveFileName = fileName;
                    imageDef.SourceFileName = fileName;

                    // Load
                    imageDef.Load();

                    // Register a newly created image definition with the transaction
                    if (imageDef.IsNewObject) transaction.AddNewlyCreatedDBObject(imageDef, true);
                    #endregion

                    #region Remove any RasterImages that have the same RasterImageDef
                    // Opened for write because the new image is appended to it; this is the same
                    // space whose handle suffixes the record name.
                    var ms = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite);
                    // Erasing earlier images of this definition before appending keeps repeated
                    // refreshes from stacking images on top of each other.
                    EraseImages(transaction, ms, imageDefId);
                    #endregion

                    #region Attach Image
                    RasterImage rasterImage = new RasterImage();
                    rasterImage.ImageDefId = imageDefId;
                    rasterImage.Layer = ar.Layer;
                    // The attribute's position is the image origin, and the two axis vectors set
                    // its width and height in drawing units; the image also takes the attribute's
                    // layer.
                    rasterImage.Orientation = new CoordinateSystem3d(ar.Position, scaleX, scaleY);
                    rasterImage.ImageTransparency = true;
                    rasterImage.ShowImage = true;

                    // Add the new object to the block table record and the transaction
                    ms.AppendEntity(rasterImage);
                    // The image is registered with the transaction so it is kept on commit and
                    // dropped if the refresh fails.
                    transaction.AddNewlyCreatedDBObject(rasterImage, true);
                    #endregion

                    #region Associate the RasterDef and RasterImage - this establishes a reactor
                    // Always keep reactors on when associating the image.
                    // Turning them off would break automatic updating if 
                    // performed automatically on document open and save.
                    RasterImage.EnableReactors(true);
                    // Links the image to its definition so the definition tracks the image that
                    // uses it.
                    rasterImage.AssociateRasterDef(imageDef);
                    #endregion
                }
                catch (Exception ex)
                {
                    // A failure is logged to the console and the loop moves on to the next
                    // attribute with this tag.
                    CtlConsole.Instance.AddMessage(ex);
                }
            }

            return;
        }
        private static void RemoveImages(Transaction transaction, Database database, string recordName)
        {
            // With no image dictionary there are no definitions, and so no images to remove.
            ObjectId dictionaryObjectId = RasterImageDef.GetImageDictionary(database);
            if (dictionaryObjectId.IsNull) return;
            var dict = (DBDictionary)transaction.GetObject(dictionaryObjectId, OpenMode.ForRead);
            if (!dict.Contains(recordName)) return;
            ObjectId imageDefId = dict.GetAt(recordName);
            // The space is opened for read only; EraseImages upgrades just the images it erases.
            var space = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForRead);
            EraseImages(transaction, space, imageDefId);
        }
        private static void EraseImages(Transaction transaction, BlockTableRecord space, ObjectId imageDefId)
        {
            // Scans every entity in the given space and erases each raster image that references
            // the definition id; other entities and images of other definitions are left alone.
            foreach (ObjectId id in space)
            {
                var image = transaction.GetObject(id, OpenMode.ForRead) as RasterImage;
                // Comparing as object bypasses any equality operator the type defines, so this
                // only checks whether the cast gave null.
                if ((object)image == null) continue;
                if (image.ImageDefId == imageDefId)
                {
                    // The image was opened for read during the scan and must be upgraded to write
                    // before it can be erased.
                    image.UpgradeOpen();
                    image.Erase();
                }
            }
        }
    }
}
