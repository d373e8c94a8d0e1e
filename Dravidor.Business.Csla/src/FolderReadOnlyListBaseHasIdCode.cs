/*
 * Read-only list of items with an Id and a Code that also carries a folder name; the name stays
 * null until a derived class sets it.
 */
#region UsingDirectives

using System;

#endregion UsingDirectives

namespace Dravidor.Business.Csla
{
    [Serializable]
    public class FolderReadOnlyListBaseHasIdCode<T, C> : ReadOnlyListBaseHasIdCode<T, C>, IHasFolder where T : FolderReadOnlyListBaseHasIdCode<T, C> where C : IHasId, IHasCode
    {
        #region Implementation of IHasFolder

        public string Folder { get; protected set; }

        #endregion Implementation of IHasFolder
    }
}
