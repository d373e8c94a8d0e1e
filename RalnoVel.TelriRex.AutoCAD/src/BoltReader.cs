/*
 * Reads bolt block insertions from an AutoCAD drawing and replaces the stored bolt records for the
 * drawings named by the document's identity data. UpdateBolts picks either the single drawing id
 * or each paper space drawing and calls GetBolts for each. It then deletes the existing bolts for
 * all those ids and saves the new ones. GetBolts walks every insertion of each known bolt block
 * name inside one transaction, using CollectPlacements to follow nested insertions up to a layout.
 * GetBolt turns each insertion's attributes into a bolt record through ReadAttribute and ReadInt.
 * Any exception is logged and shown rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using CTSB = RalnoVel.TelriRex.Business;
using Dravidor.AutoCAD;
using Dravidor.Cooperative.AutoCAD;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.AutoCAD 
{
    public static class BoltReader
    {
        // *****************************************************************
        // Block Name Attributes.

        private const string BLOCK_V5  = "BBL_V5";
        private const string BLOCK_V6  = "BBL_V6";
        private const string BLOCK_V7  = "BBL_V7";
        private const string BLOCK_V8  = "BBL_V8";
        private const string BLOCK_V8E = "BBL_V8E";

        // *****************************************************************
        // Block Name Properties.

        private static string[] BoltBlockNames
        {
            // A new array is built on each access, and its order sets the order in which bolts are
            // gathered and later saved.
            get { return new string[] { BLOCK_V5, BLOCK_V6, BLOCK_V7, BLOCK_V8, BLOCK_V8E }; }
        }

        // *****************************************************************
        // Public methods.

        public static void UpdateBolts(DocumentData documentData)
        {
            try
            {
                IdentityData identity = documentData.IdentityData;
                
                // With no usable identity, nothing is read and no stored bolts are deleted.
                if (identity == null || identity.IsEmpty) return;

                Document document = documentData.Document;
                List<CTSB.Bolt> bolts = new List<CTSB.Bolt>();
                List<Guid> drawingIds = new List<Guid>();

                // A set drawing id takes precedence, so the paper space drawings are ignored and
                // GetBolts gets null, which skips viewport visibility filtering.
                if (identity.DrawingId.IsNotEmpty())
                {
                    drawingIds.Add(identity.DrawingId);
                    bolts.AddRange(GetBolts(document, identity.DrawingId, null));
                }
                else
                {
                    foreach (PaperSpaceDrawing paperSpaceDrawing in identity.PaperSpaceDrawings)
                    {
                        drawingIds.Add(paperSpaceDrawing.DrawingId);
                        bolts.AddRange(GetBolts(document, paperSpaceDrawing.DrawingId, paperSpaceDrawing));
                    }
                }

                // Deletion runs only after every drawing has been read, so an exception while
                // reading leaves the existing records untouched.
                foreach (Guid drawingId in drawingIds) { CTSB.Bolt.DeleteBolts(drawingId); }
                // Save returns a bolt object, which replaces the unsaved instance in the list.
                for (int i = 0; i < bolts.Count; i++) { bolts[i] = bolts[i].Save(); }
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, so the caller returns normally after the
                // message is shown.
                CtlConsole.Instance.AddMessage(ex);
                FormMessage.ShowError(ex);
            }
        }

        // *****************************************************************
        // Private methods.

        private static List<CTSB.Bolt> GetBolts(Document document, Guid drawingId, PaperSpaceDrawing paperSpaceDrawing)
        {
            Database database = document.Database;

            List<CTSB.Bolt> bolts = new List<CTSB.Bolt>();

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                BlockTable blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);

                foreach (string boltBlockName in BoltBlockNames)
                {
                    if (blockTable.Has(boltBlockName))
                    {
                        ObjectId boltBlockTableID = blockTable[boltBlockName];
                        BlockTableRecord boltBlockTableRecord = (BlockTableRecord)transaction.GetObject(boltBlockTableID, OpenMode.ForRead);
                        // References nested inside other blocks are counted once per insertion of
                        // the blocks that contain them.
                        ObjectIdCollection ownerBlockRefIdCol = boltBlockTableRecord.GetBlockReferenceIds(true, true);

                        foreach (ObjectId ownerBlockRefId in ownerBlockRefIdCol)
                        {
                            // The owner of this reference is either a layout or another block
                            // definition that nests the bolt block.
                            BlockReference blockReference = (BlockReference)transaction.GetObject(ownerBlockRefId, OpenMode.ForRead);

                            List<Matrix3d> placements = new List<Matrix3d>();
                            // Each chain of insertions that ends at a layout yields one matrix, so
                            // a bolt inside a block inserted three times in model space gets three
                            // placements and three bolt records.
                            CollectPlacements(transaction, blockReference.OwnerId, Matrix3d.Identity, placements);

                            foreach (Matrix3d placement in placements)
                            {
                                if (paperSpaceDrawing != null)
                                {
                                    // GeometricExtents are in the space of the containing block
                                    // definition, and applying the placement brings them into the
                                    // layout's space before the viewport test.
                                    Extents3d extents = blockReference.GeometricExtents;
                                    extents.TransformBy(placement);

                                    // MinPoint and MaxPoint are the min and max coords of the block reference in world units.
                                    var minPoint = extents.MinPoint;
                                    var maxPoint = extents.MaxPoint;

                                    // Check the block reference is visible in the layout viewport.
                                    if (!AutoCADUtilities.IsVisibleInLayoutViewport(paperSpaceDrawing.LayoutId, minPoint, maxPoint))
                                    {
                                        continue;
                                    }
                                }

                                // Every placement reads attributes from the same nested reference,
                                // so the records produced for one nested bolt carry identical
                                // values.
                                bolts.Add(GetBolt(drawingId,transaction, blockReference));
                            }
                        }
                    }
                }

                // The transaction only reads, and committing ends it without changes.
                transaction.Commit();
            }

            return bolts;
        }
        


        /// <summary>
        /// Recursively climbs from a block definition to every layout that inserts it, directly or
        /// through further blocks. At each step the outer insertion's BlockTransform is multiplied
        /// in front of the accumulated transform, so inner transforms apply first. With a bolt
        /// inside block A, and A inserted inside block B, the result is B's transform times A's
        /// transform.
        /// </summary>
        private static void CollectPlacements(Transaction transaction, ObjectId ownerId, Matrix3d transform, List<Matrix3d> placements)
        {
            BlockTableRecord owner = transaction.GetObject(ownerId, OpenMode.ForRead) as BlockTableRecord;
            // A non-block-table-record owner adds no placement, so that insertion yields no bolt.
            if (owner == null) return;

            // Model space and paper space layouts both end the chain, and the accumulated matrix
            // is that insertion path's placement.
            if (owner.IsLayout)
            {
                placements.Add(transform);
                return;
            }

            foreach (ObjectId outerId in owner.GetBlockReferenceIds(true, true))
            {
                BlockReference outer = (BlockReference)transaction.GetObject(outerId, OpenMode.ForRead);
                CollectPlacements(transaction, outer.OwnerId, outer.BlockTransform * transform, placements);
            }
        }

        private static CTSB.Bolt GetBolt(Guid drawingId, Transaction transaction, BlockReference blockReference)
        {
            var attributeCollection = blockReference.AttributeCollection;

            // Attributes are opened once, and each lookup below scans this list.
            List<AttributeReference> listAttributes = new List<AttributeReference>();

            foreach (ObjectId objectId in attributeCollection)
            {
                listAttributes.Add((AttributeReference)transaction.GetObject(objectId, OpenMode.ForRead));
            }

            // A missing BBL_MARK attribute gives an empty mark.
            var mark = ReadAttribute(listAttributes, "BBL_MARK");

            var bolt = CTSB.Bolt.NewBolt(drawingId, mark);

            bolt.Location = ReadAttribute(listAttributes, "BBL_LOC");
            // The washer and nut counts below use the same rule: a missing or non-numeric
            // attribute becomes 0.
            bolt.Quantity = ReadInt(listAttributes, "BBL_QTY");
            bolt.Description = ReadAttribute(listAttributes, "BBL_DESC");
            bolt.Grade = ReadAttribute(listAttributes, "BBL_GRADE");
            bolt.Tension = ReadAttribute(listAttributes, "BBL_TENSION");
            bolt.GripPly = ReadAttribute(listAttributes, "BBL_GRIP");
            bolt.Treatment = ReadAttribute(listAttributes, "BBL_FINISH");
            bolt.LoadWashers = ReadInt(listAttributes, "W1");
            bolt.ExtraWashers = ReadInt(listAttributes, "W2");
            bolt.BevelWashers = ReadInt(listAttributes, "W3");
            bolt.LockNuts = ReadInt(listAttributes, "N1");
            bolt.NylocNuts = ReadInt(listAttributes, "N2");
            bolt.Note1 = ReadAttribute(listAttributes, "BBL_NOTE1");
            bolt.Note2 = ReadAttribute(listAttributes, "BBL_NOTE2");

            return bolt;
        }

        private static string ReadAttribute(List<AttributeReference> listAttributes, string attributeTag)
        {
            // An empty tag returns an empty string without searching.
            if (attributeTag == string.Empty) return string.Empty;

            foreach (AttributeReference attributeReference in listAttributes)
            {
                // The tag match is case-sensitive and ordinal, and the first matching attribute
                // wins.
                if (attributeReference.Tag.Equals(attributeTag)) return attributeReference.TextString;
            }

            return string.Empty;
        }

        private static int ReadInt(List<AttributeReference> listAttributes, string attributeTag)
        {
            string value = ReadAttribute(listAttributes, attributeTag);

            if (value != string.Empty)
            {
                int result;
                // TryParse accepts "12" as 12, but "12.5" or "x" fail and fall through to 0.
                if (Int32.TryParse(value, out result)) return result;
            }

            return 0;
        }
    }
}
