/*
 * A base for editable business objects. It adds property registration helpers that keep values in
 * the class's own private fields, and it can force a save. It passes rule checks and change
 * notifications through the ICheckRulesPlus interface, and exposes the abstract singular and
 * plural names through IFriendlyName. Derived classes must supply both friendly names.
 */
#nullable enable

using Csla;
using Csla.Core;
using Csla.Rules;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Dravidor.Business.Csla
{
	[Serializable]
	public abstract class CoreBusinessBase<T> : BusinessBase<T>, ICheckRulesPlus, IFriendlyName
		where T : CoreBusinessBase<T>
	{
		protected abstract string FriendlyNameSingular { get; }
		protected abstract string FriendlyNamePlural { get; }

		protected override Task<T?> SaveAsync(bool forceUpdate, object? userState, bool isSync)
		{
			// A forced update marks the object dirty before the base save, even when no property
			// changed.
			if (forceUpdate)
				MarkDirty();

			return base.SaveAsync(forceUpdate, userState, isSync);
		}

		/// <summary>
		/// Example: "  Red " is reloaded as "Red", while "Red" is left alone. LoadProperty writes
		/// the value without the rule checks that SetProperty would run.
		/// </summary>
		protected void TrimAndLoadProperty(PropertyInfo<string> property)
		{
			var oldValue = GetProperty(property);

			var newValue = oldValue.Trim();
			if (oldValue != newValue)
				LoadProperty(property, newValue);
		}

		/// <summary>
		/// Registers the property as a private field, so its value lives in a backing field of the
		/// derived class rather than in the base's field storage.
		/// </summary>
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

		/// <summary>
		/// Wraps the typed lambda body in a conversion to Object, so p =&gt; p.Id of type Guid
		/// becomes p =&gt; (object)p.Id and fits the Object-returning registration.
		/// </summary>
		private static Expression<Func<T, Object>> ToObjectLambda<P>(Expression<Func<T, P>> propertyLambdaExpression)
		{
			return Expression.Lambda<Func<T, Object>>(Expression.Convert(propertyLambdaExpression.Body, typeof(Object)), propertyLambdaExpression.Parameters);
		}

		public void DumpEditLevel()
		{
			EditLevel.Dump(ToString());
			BindingEdit.Dump("Binding edit");
		}

		#region ICheckRules implementation

		bool ICheckRulesPlus.IsSuppressRuleChecking
		{
			get { return BusinessRules.SuppressRuleChecking; }
		}

		/// <summary>
		/// Check all rules.
		/// </summary>
		public virtual void CheckRules()
		{
			BusinessRules.CheckRules();
		}

		/// <summary>
		/// Rules are checked first so that handlers of the change notification see the updated
		/// broken-rule state.
		/// </summary>
		void ICheckRulesPlus.CheckRulesAndRaiseOnPropertyChanged(IPropertyInfo property)
		{
			BusinessRules.CheckRules(property);
			OnPropertyChanged(property);
		}

		void ICheckRulesPlus.CheckAllRulesAndRaiseOnPropertyChanged()
		{
			BusinessRules.CheckRules();
			// Raises a change notification for an unknown property, meaning any bound property may
			// have changed after all rules ran.
			OnUnknownPropertyChanged();
		}

		/// <summary>
		/// Check all rules and return a task that completes when all rules have checked.
		/// </summary>
		public async Task CheckAllRulesAndWaitForAllRulesToComplete()
		{
			var taskCompletionSource = new TaskCompletionSource<Boolean>();

			EventHandler allRulesCompleteHandler = (sender, e) => taskCompletionSource.SetResult(true);
			// The handler is attached before CheckRules runs so that a completion raised while the
			// rules are still being checked is not missed. It is detached only after the awaited
			// task completes.
			ValidationComplete += allRulesCompleteHandler;

			BusinessRules.CheckRules();

			await taskCompletionSource.Task;

			ValidationComplete -= allRulesCompleteHandler;
		}

		#endregion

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
