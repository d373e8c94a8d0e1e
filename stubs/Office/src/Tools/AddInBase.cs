// Stand-in for Office: the add-in runtime's base of an add-in's ThisAddIn (Microsoft.Office.Tools.AddInBase).
// Office makes the add-in with the factory and a provider of its host items (the Application), then
// initialises it, makes its ribbons and raises Startup; Shutdown when it unloads. Here a host program does
// that through OfficeStandIn.AddInHost.
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
	public class AddInBase
	{
		private readonly IServiceProvider m_serviceProvider;

		protected AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
		{
			m_serviceProvider = serviceProvider;
			Identifier = identifier;
		}

		public event EventHandler Startup;
		public event EventHandler Shutdown;

		public string Identifier { get; }

		/// <summary>The add-in gets its host items here, before its ribbons are made.</summary>
		protected virtual void Initialize()
		{
		}

		/// <summary>The host item of the given type (the host's Application), or null.</summary>
		protected T GetHostItem<T>(Type type, string primaryCookie) => (T)m_serviceProvider.GetService(type);

		/// <summary>One of each ribbon class (RibbonBase with a parameterless constructor) of the add-in's assembly.</summary>
		protected virtual RibbonBase[] CreateRibbonObjects() =>
			GetType().Assembly.GetTypes()
				.Where(t => typeof(RibbonBase).IsAssignableFrom(t) && !t.IsAbstract
					&& t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				.Select(t => (RibbonBase)Activator.CreateInstance(t, true))
				.ToArray();

		internal void RunInitialize() => Initialize();

		internal RibbonBase[] RunCreateRibbonObjects() => CreateRibbonObjects();

		internal void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);

		internal void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);
	}
}
