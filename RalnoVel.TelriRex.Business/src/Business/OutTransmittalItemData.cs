/*
 * Bundles a stored transmittal item row with the values joined from its drawing, document or
 * drawing-related file, and computes a sort key for it. Three of the public constructors chain
 * into the private constructor, filling the fields that do not apply with empty strings or null.
 * The related-file constructor sets its fields directly. Every constructor ends by calling
 * GenerateSortValue, so the sort key depends on which id ends up set.
 * OutTransmittalItem.Child_Fetch reads these properties to rebuild an item.
 */
using System;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
		internal class OutTransmittalItemData
		{
				public RalnoVel.TelriRex.DalEf.OutTransmittalItem OutTransmittalItem { get; private set; }
				public String JobNumber { get; private set; }
				public String JobName { get; private set; }
				public String JobInternalName { get; private set; }
				public String JobNameOrInternalName { get; private set; }
				public Guid? DrawingId { get; private set; }
				public Guid? DrawingRevisionRelatedFileId { get; private set; }
				public string DrawingRevisionRelatedFileCode { get; private set; }
				public Guid? DocumentId { get; private set; }
				public string Number { get; private set; }
				public string RevisionCode { get; private set; }
				public string AlternativeNumber { get; private set; }
				public string RevisionAlternativeCode { get; private set; }
				public string Title1 { get; private set; }
				public string Title2 { get; private set; }
				public string Title3 { get; private set; }
				public string Title4 { get; private set; }
				public Dravidor.Business.SortValueItem SortValue { get; private set; }

				/// <summary>
				/// Prefixes each key with a group digit: 0 for drawings, 1 for related files, 2 for
				/// documents and 3 for everything else, so the groups sort in that order. Inside a
				/// group, drawings sort by Number, related files by the row's file name and
				/// documents by Number. Each of these passes through SortValueItem, while the last
				/// group uses the raw file name.
				/// </summary>
				private void GenerateSortValue()
				{
						if (DrawingId.HasValue)
								SortValue = new SortValueItem("0 " + new SortValueItem(Number).SortValue);
						else if (DrawingRevisionRelatedFileId.HasValue)
								SortValue = new SortValueItem("1 " + new SortValueItem(OutTransmittalItem.FileName).SortValue);
						else if (DocumentId.HasValue)
								SortValue = new SortValueItem("2 " + new SortValueItem(Number).SortValue);
						else
								SortValue = new SortValueItem("3 " + OutTransmittalItem.FileName);
				}

				/// <summary>
				/// Row only: both the drawing id and the document id end up null, so the item sorts
				/// in group 3.
				/// </summary>
				public OutTransmittalItemData(RalnoVel.TelriRex.DalEf.OutTransmittalItem transmittalItem)
						: this(transmittalItem,
            String.Empty,
            String.Empty,
            String.Empty,
            null,
            null,
            String.Empty,
            String.Empty,
            String.Empty,
            String.Empty,
            String.Empty,
            String.Empty,
            String.Empty)
				{ }

				/// <summary>
				/// Drawing shape: passes a null document id into the private constructor. If
				/// drawingId is also null, the item sorts in group 3.
				/// </summary>
				public OutTransmittalItemData(RalnoVel.TelriRex.DalEf.OutTransmittalItem outTransmittalItem,
            String jobNumber,
            String jobName,
            String jobInternalName,
            Guid? drawingId,
            String number,
            String revisionCode,
            String alternativeNumber,
            String revisionAlternativeCode,
            String title1,
            String title2,
            String title3,
            String title4)
						: this(outTransmittalItem,
            jobNumber,
            jobName,
            jobInternalName,
            drawingId,
            null,
            number,
            revisionCode,
            alternativeNumber,
            revisionAlternativeCode,
            title1,
            title2,
            title3,
            title4)
				{ }

				/// <summary>
				/// Document shape: the job fields and the alternative revision code are set to
				/// String.Empty, and the drawing id is null.
				/// </summary>
				public OutTransmittalItemData(RalnoVel.TelriRex.DalEf.OutTransmittalItem outTransmittalItem,
            Guid? documentId,
            string number,
            string revisionCode,
            string alternativeNumber,
            string title1,
            string title2,
            string title3,
            string title4)
						: this(outTransmittalItem,
            String.Empty,
            String.Empty,
            String.Empty,
            null,
            documentId,
            number,
            revisionCode,
            alternativeNumber,
            String.Empty,
            title1,
            title2,
            title3,
            title4)
				{ }

				/// <summary>
				/// Takes the related-file id from the row itself rather than from a parameter.
				/// Number and titles stay empty, so OutTransmittalItem later parses them from the
				/// file name.
				/// </summary>
				public OutTransmittalItemData(RalnoVel.TelriRex.DalEf.OutTransmittalItem outTransmittalItem, String drawingRevisionRelatedFileCode)
				{
						OutTransmittalItem = outTransmittalItem;
						DrawingRevisionRelatedFileId = outTransmittalItem.DrawingRevisionRelatedFileId;
						DrawingRevisionRelatedFileCode = drawingRevisionRelatedFileCode;
						JobNumber = String.Empty;
						JobName = String.Empty;
						JobInternalName = String.Empty;
						JobNameOrInternalName = String.Empty;
						Number = String.Empty;
						RevisionCode = String.Empty;
						AlternativeNumber = String.Empty;
						RevisionAlternativeCode = String.Empty;
						Title1 = String.Empty;
						Title2 = String.Empty;
						Title3 = String.Empty;
						Title4 = String.Empty;
						GenerateSortValue();
				}

				private OutTransmittalItemData(RalnoVel.TelriRex.DalEf.OutTransmittalItem outTransmittalItem,
            string jobNumber,
            string jobName,
            string jobInternalName,
            Guid? drawingId,
            Guid? documentId,
            string number,
            string revisionCode,
            string alternativeNumber,
            string revisionAlternativeCode,
            string title1,
            string title2,
            string title3,
            string title4)
				{
						OutTransmittalItem = outTransmittalItem;
						JobNumber = jobNumber;
						JobName = jobName;
						JobInternalName = jobInternalName;
						// Prefers the internal name unless it equals String.Empty. For example,
						// jobName "Harbour" with internal name "" gives "Harbour". A null internal
						// name is not equal to String.Empty, so null would be chosen.
						JobNameOrInternalName = jobInternalName != String.Empty ? jobInternalName : jobName;
						DrawingId = drawingId;
						DrawingRevisionRelatedFileId = null;
						DocumentId = documentId;
						Number = number;
						RevisionCode = revisionCode;
						AlternativeNumber = alternativeNumber;
						RevisionAlternativeCode = revisionAlternativeCode;
						Title1 = title1;
						Title2 = title2;
						Title3 = title3;
						Title4 = title4;
						// Must run last, because it reads the ids, Number and FileName assigned
						// above.
						GenerateSortValue();
				}
		}
}
