using Csla;
using Dravidor.Business.Csla;
using System;
using System.Threading.Tasks;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public static partial class DocumentUsedStringValues
    {
        public static string[] GetUsedStringValues(Guid documentCollectionId, DocumentPropertyTypeEnum type)
        {
            return CommandGetValues.Execute(documentCollectionId, type);
        }
        public static async Task<string[]> GetUsedStringValuesAsync(Guid documentCollectionId, DocumentPropertyTypeEnum type)
        {
            return await CommandGetValues.ExecuteAsync(documentCollectionId, type);
        }

        [Serializable()]
        private partial class CommandGetValues : CslaCommandBase<CommandGetValues>
        {
            public static string[] Execute(Guid documentCollectionId, DocumentPropertyTypeEnum type)
            {
                CommandGetValues data = new CommandGetValues(documentCollectionId, type);
                // DataPortal may run the command on a server and return a different instance, so
                // the returned object must replace the local one before Result is read; reading
                // data.Result from the original would miss the fetched values.
                data = DataPortal.Execute<CommandGetValues>(data);
                return data.Result;
            }
            public static async Task<string[]> ExecuteAsync(Guid documentCollectionId, DocumentPropertyTypeEnum type)
            {
                CommandGetValues cmd = new CommandGetValues(documentCollectionId, type);
                cmd = await DataPortal.ExecuteAsync<CommandGetValues>(cmd);
                return cmd.Result;
            }
            /// <summary>
            /// Private setters keep the inputs fixed once the command is built.
            /// </summary>
            public Guid DocumentCollectionId { get; private set; }
            public DocumentPropertyTypeEnum Type { get; private set; }
            public string[] Result { get; private set; }
            private void Create(Guid documentCollectionId, DocumentPropertyTypeEnum type)
            {
                DocumentCollectionId = documentCollectionId;
                Type = type;
            }
            private CommandGetValues(Guid documentCollectionId, DocumentPropertyTypeEnum type)
            {
                Create(documentCollectionId, type);
            }
            /// <summary>
            /// CSLA needs a public parameterless constructor to rebuild the command after it
            /// crosses the data portal; other callers should use the private constructor so both
            /// ids are set.
            /// </summary>
            public CommandGetValues() { }
        }
    }
}
