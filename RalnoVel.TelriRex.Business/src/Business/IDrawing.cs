/*
 * Read-only drawing view that joins the base drawing, id, project and job id contracts and adds
 * the current revision code, alternative codes, type name and two more title lines.
 */
namespace RalnoVel.TelriRex.Business {
    using Csla;
    using Dravidor.Business;
    using Dravidor.Business.Csla;
    using Dravidor.Cooperative.Business;

    public interface IDrawing : IDrawingBase, IHasId, IHasProjectId, Dravidor.Cooperative.Business.IHasJobId {
        string CurrentRevisionCode { get; }
        string AlternativeNumber { get; }
        string RevisionAlternativeCode { get; }
        string DrawingTypeName { get; }
        string Title3 { get; }
        string Title4 { get; }
    }
}
