using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Reflection;

namespace Dravidor.Data.Ef
{
	public static class DbDataReaderExtensions
	{
		/// <summary>
		/// Reads every row of the current result set into a new T, column to property by name
		/// (ignoring case; columns without a writable property are skipped), then advances the
		/// reader to its next result set, so calls in a row read a multi-result command in order.
		/// </summary>
		public static List<T> Translate<T>(this DbDataReader reader) where T : new()
		{
			var result = new List<T>();
			var properties = new PropertyInfo[reader.FieldCount];
			for (int i = 0; i < reader.FieldCount; i++)
			{
				var property = typeof(T).GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
				if (property != null && property.CanWrite)
					properties[i] = property;
			}

			while (reader.Read())
			{
				var item = new T();
				for (int i = 0; i < properties.Length; i++)
				{
					var property = properties[i];
					if (property == null || reader.IsDBNull(i))
						continue;
					property.SetValue(item, ConvertValue(reader.GetValue(i), property.PropertyType));
				}
				result.Add(item);
			}

			reader.NextResult();
			return result;
		}

		/// <summary>
		/// Converts a value as a data reader returns it to the property's type (a Guid may come
		/// as 16 bytes or text, a DateTime as text, a bool or an enum as a number).
		/// </summary>
		internal static object ConvertValue(object value, Type type)
		{
			var targetType = Nullable.GetUnderlyingType(type) ?? type;
			if (value == null || targetType.IsInstanceOfType(value))
				return value;
			if (targetType == typeof(Guid))
			{
				var bytes = value as byte[];
				return bytes != null ? new Guid(bytes) : new Guid(value.ToString());
			}
			if (targetType.IsEnum)
				return Enum.ToObject(targetType, Convert.ChangeType(value, Enum.GetUnderlyingType(targetType), CultureInfo.InvariantCulture));
			if (targetType == typeof(DateTime) && value is string)
				return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
			if (targetType == typeof(DateTimeOffset) && value is string)
				return DateTimeOffset.Parse((string)value, CultureInfo.InvariantCulture);
			if (targetType == typeof(TimeSpan) && value is string)
				return TimeSpan.Parse((string)value, CultureInfo.InvariantCulture);
			return Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
		}
	}
}
