/*
 * Turns Odnoklassniki API failures into logged SocialNetworkException instances, while passing
 * every call and event subscription through to the wrapped IOdnoklassniki. Each call goes through
 * WrapOdnoklassnikiLogicExceptions, which maps user cancellation to SocialErrorType.UserCancelled
 * and contract or other API errors to Unknown, but rethrows browser and HTTP errors unchanged.
 * GetCurrentUser handles those two kinds with WrapExceptionWithRetry, and every other call uses
 * WrapAllOdnoklassnikiExceptions, which converts whatever OdnoklassnikiException is left.
 */
namespace BRITEVEX.Social.Odnoklassniki
{
    using System;
	using System.Threading.Tasks;
    using global::Odnoklassniki.Api;
    using global::Odnoklassniki.Api.Exceptions;
    using global::Odnoklassniki.Api.Model;
    using SF.Common.Logging;
    using XLog;
    using SF.Common.SocialNetwork;

    public class OdnoklassnikiWrapExceptionDecorator : IOdnoklassniki
    {
        /// <summary>
        /// This is the total number of attempts, not the number of extra tries: with 2, a failed
        /// first call is made once more, and a second failure ends the loop.
        /// </summary>
        private const int FewRetries = 2;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OdnoklassnikiWrapExceptionDecorator));
		private readonly IOdnoklassniki _odnoklassnikiImplementation;

		public OdnoklassnikiWrapExceptionDecorator (IOdnoklassniki odnoklassnikiImplementation)
		{
			_odnoklassnikiImplementation = odnoklassnikiImplementation;
		}

        /// <summary>
        /// Handlers are stored on the wrapped instance, so an exception thrown by a handler is not
        /// converted here.
        /// </summary>
        public event Func<Task> AuthorizationDialogOpening
        {
            add { _odnoklassnikiImplementation.AuthorizationDialogOpening += value; }
            remove { _odnoklassnikiImplementation.AuthorizationDialogOpening -= value; }
        }

        public event Func<Task> AuthorizationDialogClosed
        {
            add { _odnoklassnikiImplementation.AuthorizationDialogClosed += value; }
            remove { _odnoklassnikiImplementation.AuthorizationDialogClosed -= value; }
        }

        public Task<IOdnoklassnikiSession> Authorize(Permission[] permissions = null)
        {
            // A lambda is needed to pass permissions through. In every wrapper the inner method is
            // invoked inside the try, so even an exception thrown synchronously, before any Task
            // exists, is converted.
            return WrapAllOdnoklassnikiExceptions(() => _odnoklassnikiImplementation.Authorize(permissions));
        }

        public Task Logout()
        {
            // The method groups bind to the non-generic overload for Task and to the generic
            // overload for Task<T>.
            return WrapAllOdnoklassnikiExceptions(_odnoklassnikiImplementation.Logout);
        }

        public Task<IOdnoklassnikiSession> GetCurrentSession()
        {
            return WrapAllOdnoklassnikiExceptions(_odnoklassnikiImplementation.GetCurrentSession);
        }

        public Task<User> GetCurrentUser()
        {
            // Only this call retries: with FewRetries, a browser or HTTP error on the first
            // attempt leads to a second attempt.
            return WrapExceptionWithRetry(_odnoklassnikiImplementation.GetCurrentUser, FewRetries);
        }

        public Task<Friend[]> GetFriends()
        {
            return WrapAllOdnoklassnikiExceptions(_odnoklassnikiImplementation.GetFriends);
        }

        public Task<Friend[]> GetInAppFriends()
        {
            return WrapAllOdnoklassnikiExceptions(_odnoklassnikiImplementation.GetInAppFriends);
        }

        public Task<Friend[]> GetOnlineFriends()
        {
            return WrapAllOdnoklassnikiExceptions(_odnoklassnikiImplementation.GetOnlineFriends);
        }

        public Task<IIdentifiedUser[]> InviteFriendsViaDialog()
        {
            return WrapAllOdnoklassnikiExceptions(_odnoklassnikiImplementation.InviteFriendsViaDialog);
        }

        public Task PostToUserWallViaDialog(Post postConfiguration)
        {
            return WrapAllOdnoklassnikiExceptions(() => _odnoklassnikiImplementation.PostToUserWallViaDialog(postConfiguration));
        }

        public event Func<Task> DialogOpening
        {
            add { _odnoklassnikiImplementation.DialogOpening += value; }
            remove { _odnoklassnikiImplementation.DialogOpening -= value; }
        }

        public event Func<Task> DialogClosed
        {
            add { _odnoklassnikiImplementation.DialogClosed += value; }
            remove { _odnoklassnikiImplementation.DialogClosed -= value; }
        }

        /// <summary>
        /// Calls taskFunc until it succeeds or maxNumOfRetries attempts have failed with browser or
        /// HTTP errors, with no delay between attempts. Other errors have already been turned into
        /// SocialNetworkException by the inner wrapper, so they leave on the first attempt without
        /// a retry. With maxNumOfRetries 2: attempt 1 throws a browser error, trialNo 1 is not 2,
        /// so the failure is logged and the loop repeats; attempt 2 throws again, trialNo equals 2,
        /// and a SocialNetworkException with Unknown is thrown. maxNumOfRetries must be at least 1,
        /// because the loop stops only when the two values are equal.
        /// </summary>
        private static async Task<T> WrapExceptionWithRetry<T>(Func<Task<T>> taskFunc, int maxNumOfRetries)
		{
            var trialNo = 0;
            while (true)
			{
				try
				{
                    // trialNo is incremented before the call so that the first attempt counts as 1
                    // when it is compared with maxNumOfRetries.
                    trialNo++;
                    return await WrapOdnoklassnikiLogicExceptions(taskFunc);
				}
                catch (OdnoklassnikiBrowserException ex)
                {
                    if (trialNo == maxNumOfRetries)
				    {
					    Log.Error(LogCategory.Social, "Retried calls did not succeed. Failure with Odnoklassniki API.", ex);
					    throw new SocialNetworkException("Retried calls did not succeed. Failure with Odnoklassniki API.", ex, SocialErrorType.Unknown);
				    }

                    // Each failed attempt before the last is logged at error level, on top of the
                    // log entry the inner wrapper already wrote for the same exception.
                    Log.Error(LogCategory.Social, $"Retry to call Odnoklassniki API once more. Attempt {trialNo} from {maxNumOfRetries}.", ex);
                }
                catch (OdnoklassnikiHttpRequestException ex) {
                    if (trialNo == maxNumOfRetries)
                    {
                        Log.Error(LogCategory.Social, "Retried calls did not succeed. Failure with Odnoklassniki API.", ex);
                        throw new SocialNetworkException("Retried calls did not succeed. Failure with Odnoklassniki API.", ex, SocialErrorType.Unknown);
                    }

                    Log.Error(LogCategory.Social, $"Retry to call Odnoklassniki API once more. Attempt {trialNo} from {maxNumOfRetries}.", ex);
                }
			}
		}

		/// <summary>
		/// Browser and HTTP errors come out of the inner wrapper unchanged. Any
		/// OdnoklassnikiException that reaches this catch is logged again and rethrown as
		/// SocialNetworkException with Unknown, so such a failure produces two log entries.
		/// </summary>
		private static async Task<T> WrapAllOdnoklassnikiExceptions<T>(Func<Task<T>> taskFunc)
		{
            try
            {
                return await WrapOdnoklassnikiLogicExceptions(taskFunc);
            }
            catch (OdnoklassnikiException ex)
            {
                Log.Error(LogCategory.Social, "Failure with Odnoklassniki API.", ex);
                throw new SocialNetworkException("Failure with Odnoklassniki API.", ex, SocialErrorType.Unknown);
            }
		}

		/// <summary>
		/// Applies the same conversion as the generic overload, for calls that return no value,
		/// such as Logout and PostToUserWallViaDialog.
		/// </summary>
		private static async Task WrapAllOdnoklassnikiExceptions(Func<Task> taskFunc)
		{
			try
			{
                await WrapOdnoklassnikiLogicExceptions(taskFunc);
			}
            catch (OdnoklassnikiException ex)
            {
                Log.Error(LogCategory.Social, "Failure with Odnoklassniki API.", ex);
                throw new SocialNetworkException("Failure with Odnoklassniki API.", ex, SocialErrorType.Unknown);
            }
        }

        /// <summary>
        /// Maps the exceptions of a single call, in catch order. Browser and HTTP errors are logged
        /// and rethrown as they are, so that the retry loop can recognise them. A cancellation is
        /// logged at info level and becomes UserCancelled, and contract errors and any remaining
        /// OdnoklassnikiException become Unknown. Exceptions of any other type pass through
        /// untouched.
        /// </summary>
        private static async Task<T> WrapOdnoklassnikiLogicExceptions<T>(Func<Task<T>> taskFunc)
        {
            try
            {
                return await taskFunc();
            }
            catch (OdnoklassnikiBrowserException ex)
            {
                Log.Error(LogCategory.Social, "Received URL navigation error from Odnoklassniki API.", ex);
                // throw; keeps the original exception object and its stack trace, which is what
                // the retry loop catches.
                throw;
            }
            catch (OdnoklassnikiHttpRequestException ex)
            {
                Log.Error(LogCategory.Social, "Received HTTP request error from Odnoklassniki API.", ex);
                throw;
            }
            catch (OdnoklassnikiUserCancelledException ex)
            {
                Log.Info(LogCategory.Social, "User cancelled Odnoklassniki operation.", ex);
                throw new SocialNetworkException("User cancelled Odnoklassniki operation.", ex, SocialErrorType.UserCancelled);
            }
            catch (OdnoklassnikiContractException ex)
            {
                Log.Error(LogCategory.Social, "Received violation contract indication for Odnoklassniki API.", ex);
                throw new SocialNetworkException("Received violation contract indication for Odnoklassniki API.", ex, SocialErrorType.Unknown);
            }
            catch (OdnoklassnikiException ex)
            {
                Log.Error(LogCategory.Social, "Odnoklassniki API call failed.", ex);
                throw new SocialNetworkException("Odnoklassniki API call failed.", ex, SocialErrorType.Unknown);
            }
        }


        /// <summary>
        /// This Task-only version applies the same mapping as the generic overload, so the two must
        /// be kept in step when a case is added.
        /// </summary>
        private static async Task WrapOdnoklassnikiLogicExceptions(Func<Task> taskFunc)
        {
            try
            {
                await taskFunc();
            }
            catch (OdnoklassnikiBrowserException ex)
            {
                Log.Error(LogCategory.Social, "Received URL navigation error from Odnoklassniki API.", ex);
                throw;
            }
            catch (OdnoklassnikiHttpRequestException ex)
            {
                Log.Error(LogCategory.Social, "Received HTTP request error from Odnoklassniki API.", ex);
                throw;
            }
            catch (OdnoklassnikiUserCancelledException ex)
            {
                Log.Info(LogCategory.Social, "User cancelled Odnoklassniki operation.", ex);
                throw new SocialNetworkException("User cancelled Odnoklassniki operation.", ex, SocialErrorType.UserCancelled);
            }
            catch (OdnoklassnikiContractException ex)
            {
                Log.Error(LogCategory.Social, "Received violation contract indication for Odnoklassniki API.", ex);
                throw new SocialNetworkException("Received violation contract indication for Odnoklassniki API.", ex, SocialErrorType.Unknown);
            }
            catch (OdnoklassnikiException ex)
            {
                Log.Error(LogCategory.Social, "Odnoklassniki API call failed.", ex);
                throw new SocialNetworkException("Odnoklassniki API call failed.", ex, SocialErrorType.Unknown);
            }
        }
    }
}
