using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Dravidor.AutoCAD
{
    /// <summary>
    /// Block definitions of the working database (found, or read from a drawing file) and block
    /// references with their attributes and extended data.
    /// </summary>
    public static class AcadBlockTools
    {
        /// <summary>
        /// The block definition of that name in the working database, or ObjectId.Null.
        /// </summary>
        public static ObjectId FindBlock(string blockName)
        {
            if (string.IsNullOrEmpty(blockName))
                return ObjectId.Null;
            var database = HostApplicationServices.WorkingDatabase;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var blocks = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
                return blocks.Has(blockName) ? blocks[blockName] : ObjectId.Null;
            }
        }

        /// <summary>
        /// The block of that name; when blockName is a drawing file, the block named after the file,
        /// read from it when the drawing does not have it yet. ObjectId.Null when neither exists.
        /// </summary>
        public static ObjectId CreateOrGetBlock(string blockName)
        {
            var blockId = FindBlock(blockName);
            if (!blockId.IsNull || string.IsNullOrEmpty(blockName) || !File.Exists(blockName))
                return blockId;
            var name = Path.GetFileNameWithoutExtension(blockName);
            blockId = FindBlock(name);
            if (!blockId.IsNull)
                return blockId;
            var database = HostApplicationServices.WorkingDatabase;
            using (var blockDatabase = new Database(false, true))
            {
                blockDatabase.ReadDwgFile(blockName, FileOpenMode.OpenForReadAndAllShare, true, null);
                blockId = database.Insert(name, blockDatabase, true);
                blockDatabase.CloseInput(true);
            }
            return blockId;
        }

        /// <summary>
        /// The block name of a block reference; null for other entities.
        /// </summary>
        public static string GetBlockName(ObjectId objectId)
        {
            using (var transaction = objectId.Database.TransactionManager.StartTransaction())
            {
                var blockReference = transaction.GetObject(objectId, OpenMode.ForRead) as BlockReference;
                return blockReference?.Name;
            }
        }

        /// <summary>
        /// Places the block: the reference given by blkRefId when it is valid (its old attributes are
        /// replaced), else a new one in owner. The block transform is xform scaled by scale; the
        /// attributes come from the block's attribute definitions, with the values of
        /// attributeValues (keyed by tag) where given; the extended data is written last.
        /// </summary>
        public static BlockReference MakeBlockReference(Transaction tr, ObjectId blkRefId, BlockTableRecord owner, ObjectId blkId, Matrix3d xform, double scale, Dictionary<string, string> attributeValues, IXData xdata)
        {
            BlockReference blockReference;
            if (blkRefId.IsValid && !blkRefId.IsErased)
            {
                blockReference = (BlockReference)tr.GetObject(blkRefId, OpenMode.ForWrite);
                foreach (ObjectId attributeId in blockReference.AttributeCollection)
                    tr.GetObject(attributeId, OpenMode.ForWrite).Erase();
                blockReference.BlockTableRecord = blkId;
            }
            else
            {
                blockReference = new BlockReference(Point3d.Origin, blkId);
                if (!owner.IsWriteEnabled)
                    owner.UpgradeOpen();
                owner.AppendEntity(blockReference);
                tr.AddNewlyCreatedDBObject(blockReference, true);
            }
            blockReference.BlockTransform = xform * Matrix3d.Scaling(scale, Point3d.Origin);

            var definition = (BlockTableRecord)tr.GetObject(blkId, OpenMode.ForRead);
            var blockTransform = blockReference.BlockTransform;
            foreach (ObjectId id in definition)
            {
                var attributeDefinition = tr.GetObject(id, OpenMode.ForRead) as AttributeDefinition;
                if (attributeDefinition == null || attributeDefinition.Constant)
                    continue;
                var attribute = new AttributeReference();
                attribute.SetAttributeFromBlock(attributeDefinition, blockTransform);
                // Tags are compared without case, as the host compares them.
                if (attributeValues != null)
                    foreach (var pair in attributeValues)
                        if (string.Equals(pair.Key, attributeDefinition.Tag, StringComparison.OrdinalIgnoreCase))
                            attribute.TextString = pair.Value ?? string.Empty;
                blockReference.AttributeCollection.AppendAttribute(attribute);
                tr.AddNewlyCreatedDBObject(attribute, true);
            }

            if (xdata != null)
                xdata.SetXData(blockReference);
            return blockReference;
        }
    }
}
