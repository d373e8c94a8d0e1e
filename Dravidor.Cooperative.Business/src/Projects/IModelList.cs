/*
 * Exposes the ids of the project and job that a list of models belongs to.
 */
using System;

namespace Dravidor.Cooperative.Business
{
    public interface IModelList
    {
        Guid ProjectId { get; }
        Guid JobId { get; }
    }
}
