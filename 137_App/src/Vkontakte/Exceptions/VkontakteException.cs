using System;

namespace Vkontakte.Exceptions
{
    /// <summary>
    /// An error of the Vkontakte client; Create turns an error the web API answered with into its exception (error 5,
    /// "User authorization failed", is UserAuthorizationFailedException, which the client answers by signing in again).
    /// </summary>
    public class VkontakteException : Exception
    {
        public const int UserAuthorizationFailedCode = 5;

        public VkontakteException(string message) : base(message)
        {
        }

        public VkontakteException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>The web API's error code, or 0 when the error did not come from the web API.</summary>
        public int Code { get; private set; }

        public static VkontakteException Create(int code, string message)
        {
            var exception = code == UserAuthorizationFailedCode
                ? new UserAuthorizationFailedException(message)
                : new VkontakteException(message);
            exception.Code = code;
            return exception;
        }
    }

    /// <summary>The player is not signed in, or the network no longer accepts the session's token.</summary>
    public class UserAuthorizationFailedException : VkontakteException
    {
        public UserAuthorizationFailedException(string message) : base(message)
        {
        }
    }

    /// <summary>The browser dialog could not load a page.</summary>
    public class VkontakteBrowserException : VkontakteException
    {
        public VkontakteBrowserException(string message) : base(message)
        {
        }
    }

    /// <summary>The player closed the browser dialog.</summary>
    public class VkontakteUserCancelledException : VkontakteException
    {
        public VkontakteUserCancelledException(string message) : base(message)
        {
        }
    }

    /// <summary>A request could not be made.</summary>
    public class VkontakteHttpRequestException : VkontakteException
    {
        public VkontakteHttpRequestException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>An answer did not have the shape the client reads.</summary>
    public class VkontakteContractException : VkontakteException
    {
        public VkontakteContractException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>Any other failure while processing a request.</summary>
    public class UnknownErrorOccurredException : VkontakteException
    {
        public UnknownErrorOccurredException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
