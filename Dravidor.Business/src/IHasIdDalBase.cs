/*
 * Data access contract for items keyed by Guid, which must implement IHasId and have a
 * parameterless constructor; it covers fetch, insert, update, delete, existence and update-date
 * checks, listing items or ids, and converting one item to and from a record string.
 */
using System;
using System.Collections.Generic;

namespace Dravidor.Business {
    public interface IHasIdDalBase<T> where T : IHasId, new() {
        string Folder { get; }
        T Fetch(Guid id);
        void Insert(T dto);
        void Update(T dto);
        void Delete(Guid id);
        bool Exists(Guid id);
        DateTime GetDateUpdated(Guid id);
        List<T> FetchList();
        List<FilePathValueItem<T>> FetchListWithFilePaths();
        List<Guid> FetchIds();
        string ToRecordString(T dto);
        T FromRecordString(string recordString);
    }
}
