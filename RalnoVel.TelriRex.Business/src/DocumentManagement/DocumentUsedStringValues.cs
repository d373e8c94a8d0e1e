/*
 * Reads, for one document collection, the distinct values stored under one document property type,
 * as strings. Both public static methods wrap a CSLA command: each builds a CommandGetValues
 * holding the collection id and the property type, runs it through the data portal (sync or
 * async), and returns the command's Result. The database work happens in DataPortal_Execute, which
 * maps the property type to a column expression on the EF Document entity and queries that
 * collection's documents.
 */
using Csla;
using Dravidor.Business.Csla;
using System;
using System.Linq;
using System.Linq.Expressions;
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
                // The data portal returns the command after it has run, which can be a different
                // instance from the one passed in, so Result must be read from the returned
                // object.
                data = DataPortal.Execute<CommandGetValues>(data);
                return data.Result;
            }
            public static async Task<string[]> ExecuteAsync(Guid documentCollectionId, DocumentPropertyTypeEnum type)
            {
                CommandGetValues cmd = new CommandGetValues(documentCollectionId, type);
                cmd = await DataPortal.ExecuteAsync<CommandGetValues>(cmd);
                return cmd.Result;
            }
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
            /// The data portal needs a public parameterless constructor to create the command,
            /// while the callers above use the private constructor that sets both properties.
            /// </summary>
            public CommandGetValues() { }

            /// <summary>
            /// The distinct non-empty values of the property (a column of the document or of one of
            /// its value rows, by the property's field name) in the collection's documents, sorted;
            /// none for a property with no such column.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                using (var ctx = new RalnoVel.TelriRex.DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
                {
                    // The column expression and both lambdas below share this one parameter, so
                    // they all refer to the same Document.
                    var document = Expression.Parameter(typeof(RalnoVel.TelriRex.DalEf.Document), "d");
                    var column = SearchOptionFilter.GetColumn(document, Type.GetFieldName(),
                        "DocumentOperator", "DocumentNumeric", "DocumentDate", "DocumentStringAD", "DocumentStringEP", "DocumentStringRZ");
                    if (column == null)
                    {
                        Result = new string[0];
                        return;
                    }
                    // Copying the id into a local lets the query capture a plain Guid value
                    // instead of a property of the command.
                    Guid documentCollectionId = DocumentCollectionId;
                    var documents = ctx.Documents.Where(d => d.DocumentCollectionId == documentCollectionId);
                    // String columns are projected and de-duplicated in the database. Other column
                    // types are boxed to object, loaded, and turned into text in memory before
                    // Distinct, so two rows holding 5 give one "5".
                    var values = column.Type == typeof(string)
                        ? documents.Select(Expression.Lambda<Func<RalnoVel.TelriRex.DalEf.Document, string>>(column, document)).Distinct().ToArray()
                        : documents.Select(Expression.Lambda<Func<RalnoVel.TelriRex.DalEf.Document, object>>(Expression.Convert(column, typeof(object)), document))
                            .ToArray().Select(v => v?.ToString()).Distinct().ToArray();
                    // Nulls (no value) and empty strings are dropped before sorting, so {"b",
                    // null, "", "a"} becomes {"a", "b"}.
                    Result = values.Where(v => !string.IsNullOrEmpty(v)).OrderBy(v => v).ToArray();
                }
            }
        }
    }
}
