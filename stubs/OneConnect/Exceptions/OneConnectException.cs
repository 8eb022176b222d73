// Stand-in for the OneConnect SDK's failures (OneConnect.Exceptions): the sign-in failed (OneConnectException), the
// player closed it (OneConnectUserCanceledException), the sign-in page ended with an error code
// (OneConnectExitCodeException), or the device could not reach the account service (OneConnectNoInternetException).
using System;

namespace OneConnect.Exceptions
{
    public class OneConnectException : Exception
    {
        public OneConnectException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    public class OneConnectUserCanceledException : OneConnectException
    {
        public OneConnectUserCanceledException()
            : base("The player closed the OneConnect sign-in.")
        {
        }
    }

    public class OneConnectExitCodeException : OneConnectException
    {
        public OneConnectExitCodeException(string exitCode)
            : base("The OneConnect sign-in ended with " + exitCode + ".")
        {
            ExitCode = exitCode;
        }

        public string ExitCode { get; }
    }

    public class OneConnectNoInternetException : OneConnectException
    {
        public OneConnectNoInternetException(Exception innerException = null)
            : base("The OneConnect account service cannot be reached.", innerException)
        {
        }
    }
}
