/*
 * Pairs an access token value with its absolute UTC expiry, which IsExpired compares against.
 */
using System;

namespace MailRu.Model
{
    public class Token
    {
        public readonly DateTime ExpirationTime;
        public readonly string Value;

        public Token(string value, DateTime expirationTime)
        {
            Value = value;
            ExpirationTime = expirationTime;
        }
    }
}
