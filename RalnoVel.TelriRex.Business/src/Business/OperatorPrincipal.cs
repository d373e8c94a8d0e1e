using System;
using System.Security.Principal;
using System.Threading.Tasks;
using Csla;
using Csla.Security;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The principal set on Csla.ApplicationContext.User once an operator has logged in; the
    /// static members read the operator logged in now.
    /// </summary>
    [Serializable]
    public class OperatorPrincipal : CslaPrincipal
    {
        private OperatorPrincipal(OperatorIdentity identity)
            : base(identity)
        {
        }

        /// <summary>
        /// Checks the user name and password against the stored operator and, when they match,
        /// makes that operator the current user. See OperatorIdentity for the exceptions.
        /// </summary>
        public static async Task<OperatorIdentity> LogInAsync(string userName, string password, bool isPasswordHashed)
        {
            var identity = await OperatorIdentity.GetOperatorIdentityAsync(userName, password, isPasswordHashed);
            ApplicationContext.User = new OperatorPrincipal(identity);
            return identity;
        }

        public static void LogOut()
        {
            ApplicationContext.User = new CslaPrincipal(new GenericIdentity(string.Empty));
        }

        public static bool IsAuthenticated
        {
            get { return OperatorIdentity.Current != null; }
        }

        public static bool IsAdministrator
        {
            get
            {
                var identity = OperatorIdentity.Current;
                return identity != null && identity.IsAdministrator;
            }
        }

        public static string DisplayName
        {
            get { return OperatorIdentity.Current?.DisplayName ?? string.Empty; }
        }

        public static string Initials
        {
            get { return OperatorIdentity.Current?.Initials ?? string.Empty; }
        }
    }
}
