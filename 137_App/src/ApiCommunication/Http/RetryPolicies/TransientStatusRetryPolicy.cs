namespace ApiCommunication.Http.RetryPolicies
{
    /// <summary>
    /// Retries the statuses that say "try again": 408 Request Timeout, 429 Too Many Requests and the
    /// server errors 5xx.
    /// </summary>
    public class TransientStatusRetryPolicy : IRetryPolicy
    {
        public bool CanRetry(int errorCode)
        {
            return errorCode == 408 || errorCode == 429 || (errorCode >= 500 && errorCode <= 599);
        }
    }
}
