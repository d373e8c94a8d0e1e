/*
 * Wraps any given identity in a CSLA principal, adding nothing beyond the base constructor.
 */
using System;
using System.Security.Principal;

namespace Dravidor.CslaExtensions
{
    [Serializable]
    public class CustomPrincipal : Csla.Security.CslaPrincipal
    {
        public CustomPrincipal(IIdentity identity) : base(identity)
        {
        }
    }
}
