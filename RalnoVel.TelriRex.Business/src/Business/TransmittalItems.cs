/*
 * A CSLA child list holding the OutTransmittalItem entries of an OutTransmittal. The AddNew
 * overloads create an item through OutTransmittalItem's factories and append it. The drawing and
 * document overloads read UseDrawingAlternativeNumbers from the parent transmittal's OutIssue, so
 * they need the list to be parented first. The Has properties scan the items and stop at the first
 * match. Child_Fetch builds the list from OutTransmittalItemData bundles with list-change events
 * suspended.
 */
using System;
using System.Linq;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Csla;
using Csla.Data;
using Dravidor.Business.Csla;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
		[Serializable]
		public class TransmittalItems : CoreBusinessListBase<TransmittalItems, OutTransmittalItem>
		{
				/// <summary>
				/// Casts Parent with as, so this is null when the list's parent is not an
				/// OutTransmittal.
				/// </summary>
				internal OutTransmittal Transmittal { get { return Parent as OutTransmittal; } }

				#region Business Methods

				public OutTransmittalItem AddNew(String filePath)
				{
						var outTransmittalItem = OutTransmittalItem.NewOutTransmittalItem(filePath);
						Add(outTransmittalItem);
						return outTransmittalItem;
				}

				public OutTransmittalItem AddNew(DrawingInfo drawingInfo, DrawingExtension fileType)
				{
						var outTransmittalItem = OutTransmittalItem.NewOutTransmittalItem(drawingInfo, fileType, Transmittal.OutIssue.UseDrawingAlternativeNumbers);
						Add(outTransmittalItem);
						return outTransmittalItem;
				}

				public OutTransmittalItem AddNew(DrawingRevisionRelatedFileInfo drawingRevisionRelatedFileInfo)
				{
						var outTransmittalItem = OutTransmittalItem.NewOutTransmittalItem(drawingRevisionRelatedFileInfo);
						Add(outTransmittalItem);
						return outTransmittalItem;
				}

				public OutTransmittalItem AddNew(DocumentRevisionInfo documentRevisionInfo, Boolean pdf)
				{
						// Documents also follow the issue's drawing alternative-number setting.
						var outTransmittalItem = OutTransmittalItem.NewOutTransmittalItem(documentRevisionInfo, pdf, Transmittal.OutIssue.UseDrawingAlternativeNumbers);
						Add(outTransmittalItem);
						return outTransmittalItem;
				}

				public OutTransmittalItem GetItem(Guid id)
				{
						// A linear scan that returns the first item with a matching Id, or null if
						// none matches.
						foreach (OutTransmittalItem outTransmittalItem in this)
								if (outTransmittalItem.Id == id)
										return outTransmittalItem;

						return null;
				}

				public Boolean HasRevisionCodes
				{
						get
						{
								// Any RevisionCode other than String.Empty counts, including null.
								// HasAlternativeNumbers and HasRevisionAlternativeCodes follow the
								// same rule.
								foreach (OutTransmittalItem outTransmittalItem in this)
										if (outTransmittalItem.RevisionCode != String.Empty)
												return true;

								return false;
						}
				}

				public Boolean HasAlternativeNumbers
				{
						get
						{
								foreach (OutTransmittalItem outTransmittalItem in this)
										if (outTransmittalItem.AlternativeNumber != String.Empty)
												return true;

								return false;
						}
				}

				public Boolean HasRevisionAlternativeCodes
				{
						get
						{
								foreach (OutTransmittalItem outTransmittalItem in this)
										if (outTransmittalItem.RevisionAlternativeCode != String.Empty)
												return true;

								return false;
						}
				}

				public Boolean HasQuantityGT1
				{
						get
						{
								foreach (OutTransmittalItem outTransmittalItem in this)
										if (outTransmittalItem.Quantity > 1)
												return true;

								return false;
						}
				}

				internal void SortByNumberOrFileName()
				{
						// ToArray copies the sorted items before Clear runs; because OrderBy is
						// lazy, clearing first would leave nothing to enumerate. For example,
						// items numbered "B2", "A1" and an attachment named "c.pdf" come back as
						// "A1", "B2", "c.pdf".
						var items = this.OrderBy(i => i.NumberOrFileName).ToArray();
						Clear();
						AddRange(items);
				}

				#endregion

				#region Factory Methods

				internal static TransmittalItems NewTransmittalItems()
				{
						return new TransmittalItems();
				}

				internal static TransmittalItems GetTransmittalItems(OutTransmittalItemData[] data)
				{
						// Casting to object makes the array a single criteria argument, rather
						// than letting it spread across the params array, so that Child_Fetch
						// receives it whole.
						return DataPortal.FetchChild<TransmittalItems>((object)data);
				}

				#endregion

				#region Data Access - called to load existing objects

				private void Child_Fetch(OutTransmittalItemData[] data)
				{
						// A null array leaves the list empty.
						if (data == null)
								return;

						// Events stay off while items are added in bulk and are switched back on
						// after the last Add.
						RaiseListChangedEvents = false;

						foreach (OutTransmittalItemData itemData in data)
								Add(OutTransmittalItem.GetOutTransmittalItem(itemData));

						RaiseListChangedEvents = true;
				}

				#endregion
		}
}
