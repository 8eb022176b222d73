// Stand-in for the framework's expiration check of a moment (SF.Common.Utils): whether a UTC expiration time has come
// (125/Dashes' super challenges).
using System;

namespace SF.Common.Utils
{
    public static class DateTimeExpirationExtensions
    {
        public static bool IsExpired(this DateTime expiration) => expiration <= DateTime.UtcNow;
    }
}
