/*
 * Lets objects that belong to a job expose the job's id.
 */
using System;

namespace Dravidor.Cooperative.Business
{
    public interface IHasJobId
    {
        Guid JobId { get; }
    }
}
