/*
 * Wraps an injected CSLA data portal with fetch and delete by Guid, each in a blocking and an
 * awaitable form. Every method passes the Guid as criteria to the portal stored by the
 * constructor, which derived factories can also replace.
 */
#region UsingDirectives

using System;
using System.Threading.Tasks;
using Csla;

#endregion UsingDirectives

namespace Dravidor.Business.Csla
{
    public abstract class FactoryBase<T>
    {
        /// <summary>
        /// Shared by all four methods; it must be set before any of them is called.
        /// </summary>
        protected IDataPortal<T> DataPortal { get; set; }

        public FactoryBase(IDataPortal<T> dataPortal)
        {
            DataPortal = dataPortal;
        }

        public T Get(Guid id)
        {
            return DataPortal.Fetch(id);
        }

        public async Task<T> GetAsync(Guid id)
        {
            return await DataPortal.FetchAsync(id);
        }

        public void Delete(Guid id)
        {
            DataPortal.Delete(id);
        }

        public async Task DeleteAsync(Guid id)
        {
            await DataPortal.DeleteAsync(id);
        }
    }
}
