using System;
using System.Linq;
using Dravidor.Cooperative.DalEf;

namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// The record kinds whose integer ids of the older store are mapped to Guids (the Type column
    /// of IdentityMap).
    /// </summary>
    public enum IdentityMapType : short
    {
        Project = 1,
        Job = 2,
        Model = 3,
        Drawing = 4,
    }

    /// <summary>
    /// Looks up the Guid that an integer id of the older store became.
    /// </summary>
    public static class IdentityMap
    {
        public static Guid GetNewId(IdentityMapType type, int oldId)
        {
            return GetNewId(type, oldId, ConnectionStringHelper.ConnectionString);
        }

        /// <summary>
        /// Guid.Empty when the id was never mapped.
        /// </summary>
        public static Guid GetNewId(IdentityMapType type, int oldId, string connectionString)
        {
            short typeValue = (short)type;
            using (var context = new EfDbContext(connectionString))
            {
                return context.IdentityMaps
                    .Where(m => m.Type == typeValue && m.OldId == oldId)
                    .Select(m => m.NewId)
                    .FirstOrDefault();
            }
        }
    }
}
