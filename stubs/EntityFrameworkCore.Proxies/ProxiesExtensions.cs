// Stand-in for Microsoft.EntityFrameworkCore.Proxies: UseLazyLoadingProxies makes every entity the
// context materialises a Castle.Core proxy whose virtual navigation properties load themselves
// through EF Core's ILazyLoader on first read.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Microsoft.EntityFrameworkCore.Metadata.Conventions.Infrastructure;
using Microsoft.EntityFrameworkCore.Proxies.Internal;
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.EntityFrameworkCore
{
	public static class ProxiesExtensions
	{
		public static DbContextOptionsBuilder UseLazyLoadingProxies(this DbContextOptionsBuilder optionsBuilder, bool useLazyLoadingProxies = true)
		{
			var extension = new ProxiesOptionsExtension(useLazyLoadingProxies);
			((IDbContextOptionsBuilderInfrastructure)optionsBuilder).AddOrUpdateExtension(extension);
			return optionsBuilder;
		}

		public static DbContextOptionsBuilder<TContext> UseLazyLoadingProxies<TContext>(this DbContextOptionsBuilder<TContext> optionsBuilder, bool useLazyLoadingProxies = true)
			where TContext : DbContext
		{
			return (DbContextOptionsBuilder<TContext>)UseLazyLoadingProxies((DbContextOptionsBuilder)optionsBuilder, useLazyLoadingProxies);
		}
	}
}

namespace Microsoft.EntityFrameworkCore.Proxies.Internal
{
	/// <summary>
	/// The option, and the convention that puts the proxies into the model.
	/// </summary>
	public class ProxiesOptionsExtension : IDbContextOptionsExtension
	{
		public ProxiesOptionsExtension(bool useLazyLoadingProxies)
		{
			UseLazyLoadingProxies = useLazyLoadingProxies;
			Info = new ExtensionInfo(this);
		}

		public bool UseLazyLoadingProxies { get; private set; }

		public DbContextOptionsExtensionInfo Info { get; private set; }

		public void ApplyServices(IServiceCollection services)
		{
			new EntityFrameworkServicesBuilder(services).TryAdd<IConventionSetPlugin, ProxiesConventionSetPlugin>();
		}

		/// <summary>
		/// Nothing is checked in this stub. EF Core's own extension throws here when an internal
		/// service provider supplied by the application lacks the proxies convention plugin.
		/// </summary>
		public void Validate(IDbContextOptions options)
		{
		}

		sealed class ExtensionInfo : DbContextOptionsExtensionInfo
		{
			public ExtensionInfo(ProxiesOptionsExtension extension)
				: base(extension)
			{
			}

			new ProxiesOptionsExtension Extension { get { return (ProxiesOptionsExtension)base.Extension; } }

			public override bool IsDatabaseProvider { get { return false; } }

			public override string LogFragment { get { return Extension.UseLazyLoadingProxies ? "using lazy-loading proxies " : string.Empty; } }

			public override long GetServiceProviderHashCode()
			{
				return Extension.UseLazyLoadingProxies ? 541 : 0;
			}

			public override void PopulateDebugInfo(IDictionary<string, string> debugInfo)
			{
				debugInfo["Proxies:" + nameof(ProxiesExtensions.UseLazyLoadingProxies)] = GetServiceProviderHashCode().ToString();
			}
		}
	}

	public class ProxiesConventionSetPlugin : IConventionSetPlugin
	{
		readonly IDbContextOptions m_options;

		public ProxiesConventionSetPlugin(IDbContextOptions options)
		{
			m_options = options;
		}

		public ConventionSet ModifyConventions(ConventionSet conventionSet)
		{
			var extension = m_options.FindExtension<ProxiesOptionsExtension>();
			if (extension != null && extension.UseLazyLoadingProxies)
			{
				// After the constructor bindings are found and before the model is validated and
				// closed to changes.
				var conventions = conventionSet.ModelFinalizedConventions;
				var names = conventions.Select(c => c.GetType().Name).ToList();
				int index = names.IndexOf("ConstructorBindingConvention");
				if (index < 0)
					index = names.IndexOf("ValidatingConvention") - 1;
				conventions.Insert(index < 0 ? conventions.Count : index + 1, new ProxyBindingRewriter());
			}
			return conventionSet;
		}
	}
}
