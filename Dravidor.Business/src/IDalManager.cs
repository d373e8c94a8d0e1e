/*
 * Disposable data-access manager that migrates the database asynchronously and hands out providers
 * by type.
 */
using System;
using System.Threading.Tasks;

namespace Dravidor.Business {
    public interface IDalManager : IDisposable {
        Task MigrateDatabaseAsync();
        T GetProvider<T>() where T : class;
    }
}
