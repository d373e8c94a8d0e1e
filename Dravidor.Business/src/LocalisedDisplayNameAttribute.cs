using System;
using System.ComponentModel;
using System.Resources;

namespace Dravidor.Business
{
    /// <summary>
    /// A display name read from a resource, so it follows the user's language. A missing resource
    /// shows its name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    public class LocalisedDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly ResourceManager m_resourceManager;
        private readonly string m_resourceName;

        public LocalisedDisplayNameAttribute(ResourceManager resourceManager, string resourceName)
        {
            m_resourceManager = resourceManager;
            m_resourceName = resourceName;
        }

        public override string DisplayName
        {
            get
            {
                string text = m_resourceManager == null ? null : m_resourceManager.GetString(m_resourceName);
                return string.IsNullOrEmpty(text) ? m_resourceName : text;
            }
        }
    }
}
