using System;

namespace Dravidor.Data.Ef
{
	/// <summary>
	/// Where an entity type is stored: its table name, quoted for the database of the context.
	/// </summary>
	public class EfTableDefinition
	{
		public EfTableDefinition(Type entityType, string tableName)
		{
			EntityType = entityType;
			TableName = tableName;
		}

		public Type EntityType { get; private set; }

		/// <summary>
		/// The table name with its schema, quoted for use in SQL text.
		/// </summary>
		public string TableName { get; private set; }
	}
}
