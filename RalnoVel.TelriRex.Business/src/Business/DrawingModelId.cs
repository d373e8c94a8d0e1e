using System;
using System.Xml.Serialization;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// A small helper structure that contains the Id for a given Drawing and Id for the corresponding DrawingModel.
    /// This is used for three scenarios:
    /// 1. Get a unique list of DrawingModel ids from selected Drawings
    /// 2. Get a unique list of Drawings ids from selected DrawingModels
    /// 3. Get a unique list of both Drawings and DrawingModels from a selection that may include one or both.
    /// </summary>
    public class DrawingModelId
    {
        public Guid DrawingId { get; set; }
        public Guid ModelId { get; set; }

        /// <summary>
        /// Both ids are set together. Guid.Empty is not rejected, so callers must not assume either
        /// id points to an existing record.
        /// </summary>
        public DrawingModelId(Guid drawingId, Guid modelId)
        {
            DrawingId = drawingId;
            ModelId = modelId;
        }

        /// <summary>
        /// Constructor for XmlSerializer: Needed for serialization to Xml
        /// </summary>
        public DrawingModelId() { }
    }
}
