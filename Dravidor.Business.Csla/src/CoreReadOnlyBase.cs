/*
 * A base for read-only business objects. It offers the same private-field property registration
 * helpers as the editable base and exposes the abstract singular and plural friendly names through
 * IFriendlyName. The Object-lambda overloads register with RelationshipTypes.PrivateField. The
 * typed overloads convert their lambda body to Object and forward to those overloads, so every
 * registration ends up as a private field. Derived classes must supply both friendly names.
 */
using Csla;
using System;
using System.Linq.Expressions;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class CoreReadOnlyBase<T> : ReadOnlyBase<T>, IFriendlyName
		where T : CoreReadOnlyBase<T>
	{
		protected abstract string FriendlyNameSingular { get; }
		protected abstract string FriendlyNamePlural { get; }

		protected static PropertyInfo<P> RP<P>(Expression<Func<T, Object>> propertyLambdaExpression)
		{
			return RegisterProperty<P>(propertyLambdaExpression, RelationshipTypes.PrivateField);
		}

		protected static PropertyInfo<P> RP<P>(Expression<Func<T, Object>> propertyLambdaExpression, string friendlyName)
		{
			return RegisterProperty<P>(propertyLambdaExpression, friendlyName, RelationshipTypes.PrivateField);
		}

		/// <summary>
		/// The same registrations with the property type taken from the lambda, as in RP(p =&gt; p.Name).
		/// </summary>
		protected static PropertyInfo<P> RP<P>(Expression<Func<T, P>> propertyLambdaExpression)
		{
			return RP<P>(ToObjectLambda(propertyLambdaExpression));
		}

		protected static PropertyInfo<P> RP<P>(Expression<Func<T, P>> propertyLambdaExpression, string friendlyName)
		{
			return RP<P>(ToObjectLambda(propertyLambdaExpression), friendlyName);
		}

		private static Expression<Func<T, Object>> ToObjectLambda<P>(Expression<Func<T, P>> propertyLambdaExpression)
		{
			return Expression.Lambda<Func<T, Object>>(Expression.Convert(propertyLambdaExpression.Body, typeof(Object)), propertyLambdaExpression.Parameters);
		}

		#region IFriendlyName implementation

		String IFriendlyName.FriendlyNameSingular
		{
			get { return FriendlyNameSingular; }
		}

		String IFriendlyName.FriendlyNamePlural
		{
			get { return FriendlyNamePlural; }
		}

		#endregion
	}
}
