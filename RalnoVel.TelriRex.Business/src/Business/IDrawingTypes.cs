/*
 * A list of drawing types tied to one project, with lookup by Guid.
 */
namespace RalnoVel.TelriRex.Business {
    using RalnoVel.TelriRex.Business;
    using System;
    using System.Collections.Generic;

    public interface IDrawingTypes : System.Collections.Generic.IList<DrawingType> {
        Project Project { get; }
        DrawingType GetDrawingType(Guid id);
    }
}
