/*
 * Read-only object with an Id, a Code and a file path that CSLA loads as a child from a value item
 * pairing a path with a DTO. The path is stored first, then the DTO's Id and Code are copied.
 */
#region UsingDirectives

using System;
using global::Csla;

#endregion UsingDirectives

namespace Dravidor.Business.Csla
{
    [System.Serializable]
    public abstract class IdCodeFilePathDtoReadOnlyBaseMgd<T, D> : IdCodeFilePathReadOnlyBaseMgd<T>, IHasFilePath where T : IdCodeFilePathDtoReadOnlyBaseMgd<T, D> where D : IHasId, IHasCode
    {
        #region Child Factory Methods (synchronous)

        /// <summary>
        /// Private and found by name by the CSLA data portal during a child fetch.
        /// </summary>
        private void Child_Fetch(FilePathValueItem<D> filePathDto)
        {
            FilePath = filePathDto.FilePath;
            FromDto(filePathDto.Value);
        }

        /// <summary>
        /// Overrides that add more fields keep Id and Code set only if they call base.
        /// </summary>
        protected virtual void FromDto(D dto)
        {
            Id = dto.Id;
            Code = dto.Code;
        }

        #endregion Child Factory Methods (synchronous)
    }
}
