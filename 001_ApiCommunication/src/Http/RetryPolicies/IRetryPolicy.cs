/*
 * Judges one status code retryable; a retry needs only one agreeing policy.
 */
namespace ApiCommunication.Http.RetryPolicies
{
  public interface IRetryPolicy
  {
    bool CanRetry(int errorCode);
  }
}
