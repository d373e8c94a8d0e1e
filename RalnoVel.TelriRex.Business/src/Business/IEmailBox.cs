using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// An email box as the email jobs see it: EmailBox when edited, EmailBoxInfo when listed.
    /// </summary>
    public interface IEmailBox : IHasId, IOwnedFolder, IAuthorisationCanCreate
    {
    }
}
