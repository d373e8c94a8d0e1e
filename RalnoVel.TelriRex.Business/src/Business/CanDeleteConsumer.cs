/*
 * Asks each imported ICanDelete provider whether a business object may be deleted, through a
 * lazily created singleton whose CanDeleteProviders are filled by MEF's ImportMany. QueryCanDelete
 * stops at the first provider that refuses and passes on its reason. With no providers it returns
 * true and a null reason.
 */
using System;
using System.Collections.Generic;
using Dravidor.Cooperative.Business;
using System.ComponentModel.Composition;

namespace RalnoVel.TelriRex.Business
{
    public class CanDeleteConsumer : ExtensionConsumer
    {
        private static CanDeleteConsumer s_instance = null;
        public static CanDeleteConsumer Instance
        {
            get
            {
                if (s_instance == null)
                    s_instance = new CanDeleteConsumer();

                return s_instance;
            }
        }

        public static bool QueryCanDelete(object businessObject, out string reason)
        {
            var instance = Instance;

            reason = null;

            if (instance != null && instance.CanDeleteProviders != null)
            {
                foreach (var lazyX in instance.CanDeleteProviders)
                {
                    // Each provider writes reason, so when all of them accept, reason keeps
                    // whatever the last one set.
                    if (!lazyX.Value.CanDelete(businessObject, out reason))
                        return false;
                }
            }

            return true;
        }

        [ImportMany]
        internal IEnumerable<Lazy<ICanDelete>> CanDeleteProviders { get; private set; }
    }
}
