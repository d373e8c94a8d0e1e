/*
 * Read-only pairing of an id and a description. It can only be built inside this assembly, through
 * the internal constructor. The two friendly-name overrides supply the singular and plural display
 * strings for the type.
 */
using Dravidor.Business.Csla;
using System;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class AddressDescription : CoreReadOnlyBase<AddressDescription>
    {
        public Guid Id { get; private set; }
        public String Description { get; private set; }

        internal AddressDescription(Guid id, string description)
        {
            this.Id = id;
            this.Description = description;
        }

        #region Standard Stuff

        protected override string FriendlyNameSingular { get { return StringsCtb.AddressDescription; } }
        protected override string FriendlyNamePlural { get { return StringsCtb.AddressDescriptions; } }

        #endregion

    }
}
