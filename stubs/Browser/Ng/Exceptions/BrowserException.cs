// Stand-in for the in-app browser's failures (Browser.Ng.Exceptions): a page failed (BrowserException), the player
// closed the browser (BrowserUserCancelledException), or the device has no connection (BrowserNoInternetException).
using System;

namespace Browser.Ng.Exceptions
{
    public class BrowserException : Exception
    {
        public BrowserException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    public class BrowserUserCancelledException : BrowserException
    {
        public BrowserUserCancelledException()
            : base("The player closed the browser.")
        {
        }
    }

    public class BrowserNoInternetException : BrowserException
    {
        public BrowserNoInternetException(Exception innerException = null)
            : base("No connection.", innerException)
        {
        }
    }
}
