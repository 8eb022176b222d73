// Stand-in for Facebook.Common.Exceptions (the maker's Facebook framework, not in the tree): the app's own Facebook failure types,
// application exceptions (Core.AppException) as the social requests that catch them (125's gift coupons, 123's cards) show.
using System;

namespace Facebook.Common.Exceptions
{
    public class FacebookException : Core.AppException
    {
        public FacebookException(string message = null, Exception exception = null) : base(message ?? exception?.Message ?? "Facebook error", exception) { }
    }

    public class FacebookNoInternetException : FacebookException
    {
        public FacebookNoInternetException(string message = null, Exception exception = null) : base(message ?? "No connection to Facebook", exception) { }
    }

    public class FacebookUnauthorizedCallException : FacebookException
    {
        public FacebookUnauthorizedCallException(string message = null) : base(message ?? "No valid Facebook session") { }
    }

    public class FacebookUserCancelledException : FacebookException
    {
        public FacebookUserCancelledException(string message = null) : base(message ?? "Cancelled by the user") { }
    }

    public class FacebookUserChangedException : FacebookException
    {
        public FacebookUserChangedException(string message = null) : base(message) { }
    }

    public class FacebookNoPermissionException : FacebookException
    {
        public FacebookNoPermissionException(string[] permissions) : base("Permissions not granted: " + string.Join(", ", permissions))
        {
            Permissions = permissions;
        }

        public string[] Permissions { get; }
    }
}
