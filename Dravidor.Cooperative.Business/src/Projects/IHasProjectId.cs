/*
 * Lets objects that belong to a project expose the project's id.
 */
using System;

namespace Dravidor.Cooperative.Business
{
    public interface IHasProjectId
    {
        Guid ProjectId { get; }
    }
}
