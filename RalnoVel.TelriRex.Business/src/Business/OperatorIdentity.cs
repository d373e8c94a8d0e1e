using System;
using System.Linq;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using Csla;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// The operator that has logged in: who they are, their roles and the password hash that the
    /// log-in form may remember. <see cref="Current"/> reads it from Csla.ApplicationContext.User.
    /// </summary>
    [Serializable]
    public class OperatorIdentity : IIdentity
    {
        #region Properties

        public Guid Id { get; private set; }

        /// <summary>The user name the operator logs in with.</summary>
        public string Name { get; private set; } = string.Empty;

        public string PasswordHash { get; private set; } = string.Empty;
        public string DisplayName { get; private set; } = string.Empty;
        public string Initials { get; private set; } = string.Empty;
        public string FirstName { get; private set; } = string.Empty;
        public string Surname { get; private set; } = string.Empty;
        public Guid[] RoleIds { get; private set; } = new Guid[0];

        public string FirstNameSurname
        {
            get { return ContactBase<Contact>.FormatFirstNameSurname(FirstName, Surname); }
        }

        public bool IsAdministrator
        {
            get { return Id == Operator.ADMINISTRATOR_ID; }
        }

        public string AuthenticationType
        {
            get { return "TelriRex"; }
        }

        public bool IsAuthenticated
        {
            get { return true; }
        }

        /// <summary>
        /// The identity of the operator logged in, or null when nobody is.
        /// </summary>
        public static OperatorIdentity Current
        {
            get { return ApplicationContext.User?.Identity as OperatorIdentity; }
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion
        #region Password Hash

        /// <summary>
        /// The hash stored in Operator.PasswordHash: SHA-256 of the UTF-8 password, as Base64. An
        /// empty password has an empty hash, which is what a password reset stores.
        /// </summary>
        public static string HashPassword(string password)
        {
            if (string.IsNullOrEmpty(password))
                return string.Empty;
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
        }

        #endregion
        #region Factory Methods

        /// <summary>
        /// Throws AuthenticationException for an unknown user name and InvalidCredentialException
        /// for a wrong password. With isPasswordHashed the password is the stored hash itself.
        /// </summary>
        internal static async Task<OperatorIdentity> GetOperatorIdentityAsync(string userName, string password, bool isPasswordHashed)
        {
            var cmd = new CommandGetOperatorIdentity(userName, password, isPasswordHashed);
            try
            {
                cmd = await DataPortal.ExecuteAsync(cmd);
            }
            catch (DataPortalException ex) when (ex.InnerException is AuthenticationException)
            {
                // The data portal wraps what DataPortal_Execute throws; the log-in form tells a
                // wrong user name from a wrong password by these two exceptions.
                throw ex.InnerException;
            }
            return cmd.Result;
        }

        [Serializable]
        private class CommandGetOperatorIdentity : CslaCommandBase<CommandGetOperatorIdentity>
        {
            public string UserName { get; private set; }
            public string Password { get; private set; }
            public bool IsPasswordHashed { get; private set; }
            public OperatorIdentity Result { get; private set; }

            public CommandGetOperatorIdentity(string userName, string password, bool isPasswordHashed)
            {
                UserName = (userName ?? string.Empty).Trim();
                Password = password ?? string.Empty;
                IsPasswordHashed = isPasswordHashed;
            }

            public CommandGetOperatorIdentity()
            {
            }

            protected override void DataPortal_Execute()
            {
                using (var ctx = new EfDbContext(ConnectionStringHelper.ConnectionString))
                {
                    string userName = UserName.ToLower();
                    var data = ctx.Operators.Where(o => o.UserName.ToLower() == userName)
                        .Select(o => new
                        {
                            o.Id, o.UserName, o.PasswordHash, o.DisplayName, o.Initials,
                            o.Contact.FirstName, o.Contact.Surname,
                            RoleIds = o.OperatorRoles.Select(r => r.RoleId).ToList(),
                        })
                        .FirstOrDefault();
                    if (data == null)
                        throw new AuthenticationException(UserName);

                    string passwordHash = IsPasswordHashed ? Password : HashPassword(Password);
                    if (passwordHash != (data.PasswordHash ?? string.Empty))
                        throw new InvalidCredentialException(UserName);

                    Result = new OperatorIdentity
                    {
                        Id = data.Id,
                        Name = data.UserName,
                        PasswordHash = data.PasswordHash ?? string.Empty,
                        DisplayName = data.DisplayName ?? string.Empty,
                        Initials = data.Initials ?? string.Empty,
                        FirstName = data.FirstName ?? string.Empty,
                        Surname = data.Surname ?? string.Empty,
                        RoleIds = data.RoleIds.ToArray(),
                    };
                }
            }
        }

        #endregion
    }
}
