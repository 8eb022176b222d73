/*
 * Turns a deserialized token reply into a Session, converting the lifetime in seconds into an
 * absolute UTC expiry.
 */
using System;
using MailRu.Model;

namespace MailRu.Dto
{
    internal class SessionDto
    {
        public string refresh_token;

        public long expires_in;

        public string x_mailru_vid;

        public string access_token;
    }

    internal static class SessionDtoExtension
    {
        public static Session ToSession(this SessionDto @this, string appId, Permission[] permissions) 
        {
            // Expiry is counted from the current clock, so expires_in 3600 received at 12:00 UTC
            // gives 13:00 UTC.
            return new Session(new Token(@this.access_token, DateTime.UtcNow + TimeSpan.FromSeconds(@this.expires_in)), @this.x_mailru_vid, permissions, @this.refresh_token, appId);
        }
    }
}
