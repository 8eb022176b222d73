// Stand-in for SF.Common.SocialNetwork's SocialNetworkException and SocialErrorType (maker's framework, not in the tree):
// the error every network's exception decorator (104-106) turns a network failure into, with its kind.
using System;

namespace SF.Common.SocialNetwork
{
    /// <summary>
    /// The kind of a social network failure. The user cancel is written UserCanceled by its readers (101) and
    /// UserCancelled by its writers (105, 106): one value.
    /// </summary>
    public enum SocialErrorType
    {
        Unknown,
        NetworkError,
        Auth,
        UserCanceled,
        UserCancelled = UserCanceled,
        // The names the login controllers (076-081) use: a cancel and a network failure under their other names, and the
        // network's service failing, a request it could not process, and the network being unavailable.
        Cancelled = UserCanceled,
        UserCancel = UserCanceled,
        LoginCanceledByUser = UserCanceled,
        NetworkConnectionError = NetworkError,
        Service,
        Processed,
        UnavailableSocialNetwork
    }

    public class SocialNetworkException : Exception
    {
        public SocialNetworkException(string message, Exception innerException, SocialErrorType errorType = SocialErrorType.Unknown)
            : base(message, innerException)
        {
            ErrorType = errorType;
        }

        public SocialErrorType ErrorType { get; }
    }
}
