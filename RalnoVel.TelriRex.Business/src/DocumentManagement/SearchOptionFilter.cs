using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.EntityFrameworkCore;

namespace RalnoVel.TelriRex.DocumentManagement
{
    /// <summary>
    /// The filter that a search option (DocumentSearchOption, EmailSearchOption) asks for: each
    /// SearchX flag that is set narrows the rows by the column X, found on the entity or on one of
    /// the named one-to-one navigations. A text column matches when it contains the value (LIKE,
    /// by the database's case rules; an empty value sets no filter), a date or number column lies
    /// within XMinimum..XMaximum (the XMinimumParam / XMaximumParam bound where the option has
    /// one), and a flag column equals X. Flags with no column of that name (SearchProperties, the
    /// selected-collection flags) are the caller's. The values go to the database as parameters.
    /// </summary>
    internal static class SearchOptionFilter
    {
        private class Parameter<TValue>
        {
            public TValue Value;
        }

        public static Expression<Func<T, bool>> GetPredicate<T>(object searchOption, params string[] navigations)
        {
            var entity = Expression.Parameter(typeof(T), "e");
            Expression body = Expression.Constant(true);
            foreach (var flag in searchOption.GetType().GetProperties())
            {
                if (flag.PropertyType != typeof(bool) || !flag.Name.StartsWith("Search") || !(bool)flag.GetValue(searchOption))
                    continue;
                string name = flag.Name.Substring("Search".Length);
                var column = GetColumn(entity, name, navigations);
                if (column == null)
                    continue;
                var condition = GetCondition(searchOption, name, column);
                if (condition != null)
                    body = Expression.AndAlso(body, condition);
            }
            return Expression.Lambda<Func<T, bool>>(body, entity);
        }

        /// <summary>
        /// The scalar column of that name (any case) on the entity or on one of its navigations;
        /// null if there is none.
        /// </summary>
        public static Expression GetColumn(Expression entity, string name, params string[] navigations)
        {
            var column = GetScalar(entity, name);
            if (column != null)
                return column;
            foreach (var navigation in navigations)
            {
                column = GetScalar(Expression.Property(entity, navigation), name);
                if (column != null)
                    return column;
            }
            return null;
        }

        private static Expression GetScalar(Expression owner, string name)
        {
            var property = owner.Type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null)
                return null;
            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (type != typeof(string) && !type.IsPrimitive && type != typeof(DateTime))
                return null;
            return Expression.Property(owner, property);
        }

        private static Expression GetCondition(object searchOption, string name, Expression column)
        {
            var optionType = searchOption.GetType();
            var value = optionType.GetProperty(name);
            if (column.Type == typeof(string))
            {
                var text = value?.GetValue(searchOption) as string;
                if (string.IsNullOrEmpty(text))
                    return null;
                var like = typeof(DbFunctionsExtensions).GetMethod(nameof(DbFunctionsExtensions.Like),
                    new[] { typeof(DbFunctions), typeof(string), typeof(string) });
                return Expression.Call(like, Expression.Constant(EF.Functions), column, AsParameter("%" + text + "%", typeof(string)));
            }

            var minimum = optionType.GetProperty(name + "MinimumParam") ?? optionType.GetProperty(name + "Minimum");
            var maximum = optionType.GetProperty(name + "MaximumParam") ?? optionType.GetProperty(name + "Maximum");
            if (minimum != null && maximum != null)
            {
                return Expression.AndAlso(
                    Expression.GreaterThanOrEqual(column, AsParameter(minimum.GetValue(searchOption), column.Type)),
                    Expression.LessThanOrEqual(column, AsParameter(maximum.GetValue(searchOption), column.Type)));
            }

            if (value != null && value.PropertyType == typeof(bool))
                return Expression.Equal(column, AsParameter(value.GetValue(searchOption), column.Type));
            return null;
        }

        /// <summary>
        /// The value converted to the column's type, read from a closure object so that EF Core
        /// sends it as a parameter.
        /// </summary>
        private static Expression AsParameter(object value, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            var converted = value == null ? null : Convert.ChangeType(value, underlying);
            var holder = Activator.CreateInstance(typeof(Parameter<>).MakeGenericType(type));
            holder.GetType().GetField("Value").SetValue(holder, converted);
            return Expression.Field(Expression.Constant(holder), "Value");
        }
    }
}
