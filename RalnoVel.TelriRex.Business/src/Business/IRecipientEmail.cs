/*
 * Adds email details to a recipient: address, display name, settable To/Cc/Bcc routing, an
 * advice-only flag and web portal link ids.
 */
using System;
using Csla.Core;
using Dravidor.Business;

namespace RalnoVel.TelriRex.Business
{
    public interface IRecipientEmail : IRecipient
    {
        Guid EmailAddressId { get; }

        string Email { get; }
        string DisplayName { get; }

        /// <summary>
        /// EmailToCcBcc sits beside the separate To, Cc and Bcc flags.
        /// </summary>
        EmailToCcBcc EmailToCcBcc { get; set; }
        bool To { get; set; }
        bool Cc { get; set; }
        bool Bcc { get; set; }
        bool IsAdviceOnly { get; set; }
        bool IsWebPortalRecipient { get; set; }
        /// <summary>
        /// The portal user id is nullable, but the link id is not.
        /// </summary>
        Guid? WebPortalUserId { get; set; }
        Guid WebPortalLinkId { get; set; }
    }
}
