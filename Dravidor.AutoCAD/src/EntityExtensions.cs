using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Dravidor.AutoCAD
{
    public static class EntityExtensions
    {
        /// <summary>
        /// A copy of the entity on the entity's own layer, or null when it cannot be copied.
        /// </summary>
        public static Entity TryCloneWithLayer(this Entity entity)
        {
            try
            {
                var clone = (Entity)AcadAllocator.NewClone(entity);
                if (!entity.LayerId.IsNull)
                    clone.LayerId = entity.LayerId;
                return clone;
            }
            catch (Exception ex)
            {
                MessageTools.ShowException(ex);
                return null;
            }
        }

        public static T TryCloneWithLayer<T>(this T entity) where T : Entity
        {
            return TryCloneWithLayer((Entity)entity) as T;
        }
    }
}
