/*
 * Immutable pair of a token string and its expiry time; IsExpired is evaluated again on every
 * read.
 */
using System;

namespace Odnoklassniki.Api.Model
{
    public class AccessToken
    {
        public readonly DateTime ExpirationTime;
        public readonly string Token;

        public AccessToken(string token, DateTime expirationTime)
        {
            Token = token;
            ExpirationTime = expirationTime;
        }

        /// <summary>
        /// Compares against UtcNow, so ExpirationTime must be in UTC; a time exactly equal to now
        /// still counts as unexpired.
        /// </summary>
        public bool IsExpired => ExpirationTime < DateTime.UtcNow;

        public override string ToString()
        {
            return $"{nameof(AccessToken)} - {nameof(ExpirationTime)}: {ExpirationTime}, {nameof(Token)}: {Token}, {nameof(IsExpired)}: {IsExpired}.";
        }
    }
}
