/*
 * Read-only object with an Id and a Code that also holds a file path as a managed property.
 */
#region UsingDirectives

using System;
using global::Csla;
using System.Linq.Expressions;

#endregion UsingDirectives

namespace Dravidor.Business.Csla
{
    [System.Serializable]
    public abstract class IdCodeFilePathReadOnlyBaseMgd<T> : IdCodeReadOnlyBaseMgd<T>, IHasFilePath where T : IdCodeFilePathReadOnlyBaseMgd<T>
    {
        #region Properties

        public static readonly PropertyInfo<string> FilePathProperty = RegisterProperty<string>(p => p.FilePath, StringsBiz.FilePath);
        /// <summary>
        /// ReadProperty and LoadProperty skip authorization and rule checks, and the setter is
        /// protected, so only derived classes such as the DTO loader can set the path.
        /// </summary>
        public string FilePath { get { return ReadProperty(FilePathProperty); } protected set { LoadProperty(FilePathProperty, value); } }

        #endregion Properties
    }
}
