/*
 * Maps Java Facebook SDK exceptions onto the shared exception types, classifying network failures
 * first by message text and then the rest by exception type.
 */
using System;
using Com.Facebook;
using Facebook.Common.Exceptions;

namespace Facebook.XA.Callbacks
{
    public static class ExceptionExtensions
    {
        public static Common.Exceptions.FacebookException ToFacebookException(this Com.Facebook.FacebookException ex)
        {
            // .NETStandard Xamarin platform discrepancies, including Java messages varying by OS version.
            var message = ex.Message ?? string.Empty;
            // Message checks run before the type checks, so any exception, authorization ones
            // included, whose message mentions a connection or an unresolved host becomes
            // FacebookNoInternetException; a message containing ERR_NAME_NOT_RESOLVED maps there
            // whatever its type.
            if (string.Equals(message, "Couldn't find the URL.", StringComparison.InvariantCultureIgnoreCase)
                || message.IndexOf("ERR_NAME_NOT_RESOLVED", StringComparison.InvariantCultureIgnoreCase) != -1
                || message.IndexOf("connection", StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                return new FacebookNoInternetException(exception: ex);
            }

            if (ex is FacebookAuthorizationException)
            {
                // This check is case-sensitive, unlike the ones above, so only an uppercase URL
                // matches.
                if (message.IndexOf("URL", StringComparison.InvariantCulture) != -1)
                {
                    return new FacebookNoInternetException(exception: ex);
                }

                if (message == "User logged in as different Facebook user.")
                {
                    return new FacebookUserChangedException(message);
                }

                // Any other authorization failure becomes an unauthorized-call exception carrying
                // the original message.
                return new FacebookUnauthorizedCallException(message);
            }

            if (ex is FacebookOperationCanceledException)
            {
                return new FacebookUserCancelledException(message);
            }

            // Anything unrecognized is wrapped in the general exception with the Java exception
            // attached.
            return new Common.Exceptions.FacebookException(exception: ex);
        }
    }
}
