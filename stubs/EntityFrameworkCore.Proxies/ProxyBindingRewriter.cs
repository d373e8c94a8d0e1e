// Stand-in for Microsoft.EntityFrameworkCore.Proxies: binds each entity type to a factory that
// creates its lazy-loading proxy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Castle.DynamicProxy;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;

namespace Microsoft.EntityFrameworkCore.Proxies.Internal
{
	public class ProxyBindingRewriter : IModelFinalizedConvention
	{
		const string CONSTRUCTOR_BINDING = "ConstructorBinding";

		static readonly MethodInfo s_createProxy = typeof(ProxyFactory).GetMethod(nameof(ProxyFactory.CreateLazyLoadingProxy));

		public void ProcessModelFinalized(IConventionModelBuilder modelBuilder, IConventionContext<IConventionModelBuilder> context)
		{
			foreach (var entityType in modelBuilder.Metadata.GetEntityTypes())
			{
				var clrType = entityType.ClrType;
				if (clrType == null || clrType.IsAbstract)
					continue;
				if (clrType.IsSealed)
					throw new InvalidOperationException("The entity type '" + clrType.Name + "' is sealed, so no lazy-loading proxy can be made of it.");

				var binding = (InstantiationBinding)entityType[CONSTRUCTOR_BINDING];
				if (binding == null)
					throw new InvalidOperationException("The entity type '" + clrType.Name + "' has no constructor EF Core can use.");

				foreach (var navigation in entityType.GetNavigations())
				{
					// GetMethod.IsVirtual is also true for a non-virtual getter that implements an
					// interface, which is compiled as virtual final. This stub accepts such a
					// navigation, whereas EF Core rejects it as not virtual.
					if (navigation.PropertyInfo == null || !navigation.PropertyInfo.GetMethod.IsVirtual)
						throw new InvalidOperationException("Navigation property '" + navigation.Name + "' on entity type '" + clrType.Name + "' is not virtual: lazy-loading proxies need virtual navigation properties.");
					// EF Core sets and reads navigations through their fields, so that its own
					// fix-up never triggers a load.
					navigation.SetPropertyAccessMode(PropertyAccessMode.Field);
				}

				entityType.SetAnnotation(CONSTRUCTOR_BINDING, new FactoryMethodBinding(
					ProxyFactory.Instance,
					s_createProxy,
					new List<ParameterBinding>
					{
						new EntityTypeParameterBinding(),
						new DependencyInjectionParameterBinding(typeof(ILazyLoader), typeof(ILazyLoader)),
						new ObjectArrayParameterBinding(binding.ParameterBindings),
					},
					ProxyFactory.Instance.GetProxyType(clrType)));
			}
		}
	}

	/// <summary>
	/// Creates the proxies; Castle.Core builds one proxy class per entity class.
	/// </summary>
	public class ProxyFactory
	{
		public static readonly ProxyFactory Instance = new ProxyFactory();

		readonly ProxyGenerator m_generator = new ProxyGenerator();

		public Type GetProxyType(Type entityClrType)
		{
			return m_generator.ProxyBuilder.CreateClassProxyType(entityClrType, Type.EmptyTypes, ProxyGenerationOptions.Default);
		}

		public object CreateLazyLoadingProxy(IEntityType entityType, ILazyLoader loader, object[] constructorArguments)
		{
			return m_generator.CreateClassProxy(entityType.ClrType, Type.EmptyTypes, ProxyGenerationOptions.Default, constructorArguments,
				new LazyLoadingInterceptor(entityType, loader));
		}
	}

	/// <summary>
	/// Before a navigation property's getter runs, has the loader load the navigation.
	/// </summary>
	public class LazyLoadingInterceptor : IInterceptor
	{
		readonly HashSet<string> m_navigationNames;
		readonly ILazyLoader m_loader;

		public LazyLoadingInterceptor(IEntityType entityType, ILazyLoader loader)
		{
			m_navigationNames = new HashSet<string>(entityType.GetNavigations().Select(n => n.Name));
			m_loader = loader;
		}

		public void Intercept(IInvocation invocation)
		{
			var name = invocation.Method.Name;
			if (name.StartsWith("get_", StringComparison.Ordinal) && invocation.Arguments.Length == 0 && m_navigationNames.Contains(name.Substring(4)))
				m_loader.Load(invocation.Proxy, name.Substring(4));
			invocation.Proceed();
		}
	}
}
