using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace RalnoVel.TelriRex.AutoCAD
{
    /// <summary>
    /// A border block reference found in the current space: the border's block definition, the
    /// reference itself and the border's name.
    /// </summary>
    public class BorderBlockInfo
    {
        public BorderBlockInfo(ObjectId blockId, ObjectId blockReferenceId, string name)
        {
            BlockId = blockId;
            BlockReferenceId = blockReferenceId;
            Name = name;
        }

        public ObjectId BlockId { get; private set; }
        public ObjectId BlockReferenceId { get; private set; }
        public string Name { get; private set; }
    }

    /// <summary>
    /// The border block references of the current space, in the order found.
    /// </summary>
    public class BorderBlockInfos : List<BorderBlockInfo>
    {
        public BorderBlockInfo Add(ObjectId blockId, ObjectId blockReferenceId, string name)
        {
            var borderBlockInfo = new BorderBlockInfo(blockId, blockReferenceId, name);
            Add(borderBlockInfo);
            return borderBlockInfo;
        }

        /// <summary>
        /// The border names, each once (compared without case).
        /// </summary>
        public string[] GetNames()
        {
            var names = new List<string>();
            foreach (BorderBlockInfo borderBlockInfo in this)
                if (!names.Exists(n => n.Equals(borderBlockInfo.Name, StringComparison.CurrentCultureIgnoreCase)))
                    names.Add(borderBlockInfo.Name);
            return names.ToArray();
        }
    }
}
