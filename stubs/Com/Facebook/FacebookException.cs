// Stand-in for the Facebook Android SDK's exceptions (Com.Facebook.FacebookException and subclasses) and FacebookRequestError.
namespace Com.Facebook
{
    public class FacebookException : System.Exception
    {
        public FacebookException(string message = null) : base(message) { }
    }

    public class FacebookAuthorizationException : FacebookException
    {
        public FacebookAuthorizationException(string message = null) : base(message) { }
    }

    public class FacebookOperationCanceledException : FacebookException
    {
        public FacebookOperationCanceledException(string message = null) : base(message) { }
    }

    public class FacebookServiceException : FacebookException
    {
        public FacebookServiceException(FacebookRequestError error, string message = null) : base(message ?? error?.ErrorMessage)
        {
            RequestError = error;
        }

        public FacebookRequestError RequestError { get; }
    }

    public class FacebookRequestError : Java.Lang.Object
    {
        readonly Category _category;

        /// <summary>
        /// Here the category is whatever the caller passes in, while the SDK works it out from the
        /// error's code and subcode.
        /// </summary>
        public FacebookRequestError(int errorCode, string errorMessage, Category category)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
            _category = category;
        }

        public int ErrorCode { get; }
        public string ErrorMessage { get; }
        public Category GetCategory() => _category;

        public enum Category
        {
            LoginRecoverable,
            Other,
            Transient
        }
    }
}
