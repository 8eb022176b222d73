/*
 * Builds an OdnoklassnikiSession from a token-reply DTO and the app id.
 */
using System;
using Odnoklassniki.Api.Model;
using Odnoklassniki.Model.Dto;
using Odnoklassniki.Model.Session;

namespace Odnoklassniki.Model
{
    internal static class SessionDtoExtension
    {
        public static OdnoklassnikiSession ToSession(this SessionDto session, string appId)
        {
            // The expiry is counted from the moment of conversion: expires_in 600 converted at
            // 10:00 UTC gives 10:10 UTC. Permissions are taken from the DTO as they are.
            return new OdnoklassnikiSession(
                new AccessToken(session.access_token, DateTime.UtcNow + TimeSpan.FromSeconds(session.expires_in)),
                session.permissions, 
                session.refresh_token,
                appId);
        }
    }
}
