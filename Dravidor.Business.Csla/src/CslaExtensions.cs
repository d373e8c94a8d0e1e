/*
 * Walks up the Parent chain, starting with the given object itself, and returns the first object
 * that is a T, or null if none is.
 */
using Csla.Core;

namespace Dravidor.Business.Csla
{
    public static class CslaExtensions
    {
        public static T GetAncestorAs<T>(this IParent instance)
            where T : class
        {
            while (instance != null)
            {
                var ancestor = instance as T;
                if (!(ancestor is null))
                    return ancestor;

                instance = instance.Parent;
            }

            return default(T);
        }
    }
}
