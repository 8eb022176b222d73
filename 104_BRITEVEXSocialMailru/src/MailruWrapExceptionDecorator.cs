/*
 * Wraps another IMailRu so that Mail.Ru failures reach callers as SocialNetworkException, and logs
 * each one. Every call goes through WrapMailruLogicExceptions. It converts user cancellation,
 * contract errors and other MailRuException at once, but rethrows browser and HTTP errors
 * unchanged. GetCurrentUser, PostToWall, CheckPermission and ShareLink add WrapExceptionWithRetry,
 * which repeats the call on those two errors up to FewRetries attempts. The other calls use
 * WrapAllMailruExceptions, which converts them without retrying. Events and CurrentSession pass
 * straight through.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MailRu;
using MailRu.Exceptions;
using MailRu.Model;
using XLog;
using SF.Common.Logging;
using SF.Common.SocialNetwork;

namespace BRITEVEX.Social.Mailru
{
    using User = global::MailRu.Model.User;
    public class MailruWrapExceptionDecorator: IMailRu
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MailruWrapExceptionDecorator));

        /// <summary>
        /// This counts attempts, not extra tries: with 2 the call is made at most twice, once plus
        /// one retry.
        /// </summary>
        private const int FewRetries = 2;

        private readonly IMailRu _mailRuImplementation;

        public MailruWrapExceptionDecorator(IMailRu mailRuImplementation)
        {
            _mailRuImplementation = mailRuImplementation;
        }
        public event Func<Task> NativeDialogOpened
        {
            add { _mailRuImplementation.NativeDialogOpened += value; }
            remove { _mailRuImplementation.NativeDialogOpened -= value; }
        }

        public event Func<Task> NativeDialogClosed
        {
            add { _mailRuImplementation.NativeDialogClosed += value; }
            remove { _mailRuImplementation.NativeDialogClosed -= value; }
        }

        public Session CurrentSession => _mailRuImplementation.CurrentSession;

        /// <summary>
        /// Authentication is not retried, so a single HTTP or browser failure ends the call.
        /// </summary>
        public Task<Session> Authenticate(Permission[] permissions = null)
        {
            return WrapAllMailruExceptions(
                () => _mailRuImplementation.Authenticate(permissions));
        }

        /// <summary>
        /// Like Authenticate, refresh and logout errors are handled on their first occurrence.
        /// </summary>
        public Task<Session> RefreshSession()
        {
            return WrapAllMailruExceptions(
                () => _mailRuImplementation.RefreshSession());
        }

        public Task Logout()
        {
            return WrapAllMailruExceptions(
                () => _mailRuImplementation.Logout());
        }

        /// <summary>
        /// Each retried method passes a lambda, so every attempt makes a fresh inner call instead
        /// of awaiting the same faulted Task again.
        /// </summary>
        public Task<User> GetCurrentUser()
        {
            return WrapExceptionWithRetry(
                () => _mailRuImplementation.GetCurrentUser(), FewRetries);
        }

        public Task<string> PostToWall(string message, string title = null, string userText = null, string imageUrl = null, string linkOne = null, string linkOneText = null,
            string linkTwo = null, string linkTwoText = null)
        {
            return WrapExceptionWithRetry(
                () => _mailRuImplementation.PostToWall(message, title, userText, imageUrl, linkOne, linkOneText, linkTwo, linkTwoText), FewRetries);
        }

        public Task<bool> CheckPermission(Permission permission)
        {
            return WrapExceptionWithRetry(
                () => _mailRuImplementation.CheckPermission(permission), FewRetries);
        }

        public Task<string> ShareLink(string url, string title = null, string message = null, string imageUrl = null, string userText = null)
        {
            return WrapExceptionWithRetry(
                () => _mailRuImplementation.ShareLink(url, title, message, imageUrl, userText), FewRetries);
        }

        public Task<bool> InviteFriend()
        {
            return WrapAllMailruExceptions(
                () => _mailRuImplementation.InviteFriend());
        }

        /// <summary>
        /// Friend queries pass ids and results through untouched; only their exceptions change.
        /// </summary>
        public Task<IReadOnlyCollection<User>> GetFriendInfo(params string[] ids)
        {
            return WrapAllMailruExceptions(
                () => _mailRuImplementation.GetFriendInfo(ids));
        }

        public Task<IReadOnlyCollection<string>> GetFriendsIds()
        {
            return WrapAllMailruExceptions(
                () => _mailRuImplementation.GetFriendsIds());
        }

        public Task<IReadOnlyCollection<User>> GetFriends()
        {
            return WrapAllMailruExceptions(
                () => _mailRuImplementation.GetFriends());
        }

        public Task<IReadOnlyCollection<string>> GetInAppFriendsIds()
        {
            return WrapAllMailruExceptions(
                () => _mailRuImplementation.GetInAppFriendsIds());
        }

        public Task<IReadOnlyCollection<User>> GetInAppFriends()
        {
            return WrapAllMailruExceptions(
                () => _mailRuImplementation.GetInAppFriends());
        }

        public Task<IReadOnlyCollection<string>> GetOnlineFriendsIds()
        {
            return WrapAllMailruExceptions(
                () => _mailRuImplementation.GetOnlineFriendsIds());
        }

        public Task<IReadOnlyCollection<User>> GetOnlineFriends()
        {
            return WrapAllMailruExceptions(
                () => _mailRuImplementation.GetOnlineFriends());
        }

        /// <summary>
        /// Loops until taskFunc succeeds or an exception not caught here escapes. Trace with
        /// maxNumOfRetries 2: attempt 1 throws MailRuHttpRequestException, trialNo 1 differs from
        /// 2, so it logs and loops. Attempt 2 throws again, trialNo equals 2, so it throws
        /// SocialNetworkException with NetworkError and that last exception as inner.
        /// SocialNetworkException from the inner helper is not caught here and ends the loop at
        /// once.
        /// </summary>
        private static async Task<T> WrapExceptionWithRetry<T>(Func<Task<T>> taskFunc, int maxNumOfRetries)
        {
            // The loop stops on repeated failures only when trialNo equals the limit exactly, so
            // the limit must be at least 1.
            int trialNo = 0;

            while (true)
            {
                try
                {
                    trialNo++;
                    // A failing attempt is logged twice: once inside WrapMailruLogicExceptions and
                    // once in the catch below.
                    return await WrapMailruLogicExceptions(taskFunc);
                }
                catch (MailRuBrowserException exception)
                {
                    if (trialNo == maxNumOfRetries)
                    {
                        Log.Error(LogCategory.Social, "Retried calls did not succeed. Failure with Mailru API.", exception);
                        throw new SocialNetworkException(
                            "Retried calls did not succeed. Failure with Mailru API.",
                            exception,
                            SocialErrorType.NetworkError);
                    }

                    Log.Error(LogCategory.Social, $"Retry to call Mailru API once more. Attempt {trialNo} from {maxNumOfRetries}.", exception);
                }
                catch (MailRuHttpRequestException exception)
                {
                    if (trialNo == maxNumOfRetries)
                    {
                        Log.Error(LogCategory.Social, "Retried calls did not succeed. Failure with Mailru API.", exception);
                        throw new SocialNetworkException(
                            "Retried calls did not succeed. Failure with Mailru API.",
                            exception,
                            SocialErrorType.NetworkError);
                    }

                    Log.Error(LogCategory.Social, $"Retry to call Mailru API once more. Attempt {trialNo} from {maxNumOfRetries}.", exception);
                }
            }
        }

        /// <summary>
        /// Catches any MailRuException that escapes WrapMailruLogicExceptions, which rethrows only
        /// browser and HTTP errors unchanged. It logs the exception again and throws
        /// SocialNetworkException of type NetworkError; anything else propagates as is.
        /// </summary>
        private static async Task<T> WrapAllMailruExceptions<T>(Func<Task<T>> taskFunc)
        {
            try
            {
                return await WrapMailruLogicExceptions(taskFunc);
            }
            catch (MailRuException exception)
            {
                Log.Error(LogCategory.Social, "Failure with Mailru API.", exception);
                throw new SocialNetworkException("Failure with Mailru API.", exception, SocialErrorType.NetworkError);
            }
        }

        /// <summary>
        /// Overload for calls that return a plain Task, such as Logout, which cannot bind to the
        /// Func&lt;Task&lt;T&gt;&gt; version.
        /// </summary>
        private static async Task WrapAllMailruExceptions(Func<Task> taskFunc)
        {
            try
            {
                await WrapMailruLogicExceptions(taskFunc);
            }
            catch (MailRuException exception)
            {
                Log.Error(LogCategory.Social, "Failure with Mailru API.", exception);
                throw new SocialNetworkException("Failure with Mailru API.", exception, SocialErrorType.NetworkError);
            }
        }

        /// <summary>
        /// Catch order matters: the specific MailRu types come before MailRuException, so only an
        /// exception matching none of them gets the generic message. Browser and HTTP errors use a
        /// bare throw, which keeps the original exception and stack so the callers can retry or
        /// convert it. User cancellation becomes SocialErrorType.Auth and is logged at Info.
        /// Contract and other MailRu errors become NetworkError. Calling taskFunc inside the try
        /// also catches a synchronous throw from it.
        /// </summary>
        private static async Task<T> WrapMailruLogicExceptions<T>(Func<Task<T>> taskFunc)
        {
            try
            {
                return await taskFunc();
            }
            catch (MailRuBrowserException exception)
            {
                Log.Error(LogCategory.Social, "Received URL navigation error from Mailru API.", exception);
                throw;
            }
            catch (MailRuHttpRequestException exception)
            {
                Log.Error(LogCategory.Social, "Received HTTP request error from Mailru API.", exception);
                throw;
            }
            catch (MailRuUserCancelledException exception)
            {
                Log.Info(LogCategory.Social, "User cancelled Mailru operation.", exception);
                throw new SocialNetworkException("User cancelled Mailru operation.", exception, SocialErrorType.Auth);
            }
            catch (MailRuContractException exception)
            {
                Log.Error(LogCategory.Social, "Received violation contract indication for Mailru API.", exception);
                throw new SocialNetworkException("Received violation contract indication for Mailru API.", exception, SocialErrorType.NetworkError);
            }
            catch (MailRuException exception)
            {
                Log.Error(LogCategory.Social, "Mailru API call failed.", exception);
                throw new SocialNetworkException("Mailru API call failed.", exception, SocialErrorType.NetworkError);
            }
        }

        /// <summary>
        /// Non-generic twin of the method above, with the same catch order and mapping; change both
        /// together.
        /// </summary>
        private static async Task WrapMailruLogicExceptions(Func<Task> taskFunc)
        {
            try
            {
                await taskFunc();
            }
            catch (MailRuBrowserException exception)
            {
                Log.Error(LogCategory.Social, "Received URL navigation error from Mailru API.", exception);
                throw;
            }
            catch (MailRuHttpRequestException exception)
            {
                Log.Error(LogCategory.Social, "Received HTTP request error from Mailru API.", exception);
                throw;
            }
            catch (MailRuUserCancelledException exception)
            {
                Log.Info(LogCategory.Social, "User cancelled Mailru operation.", exception);
                throw new SocialNetworkException("User cancelled Mailru operation.", exception, SocialErrorType.Auth);
            }
            catch (MailRuContractException exception)
            {
                Log.Error(LogCategory.Social, "Received violation contract indication for Mailru API.", exception);
                throw new SocialNetworkException("Received violation contract indication for Mailru API.", exception, SocialErrorType.NetworkError);
            }
            catch (MailRuException exception)
            {
                Log.Error(LogCategory.Social, "Mailru API call failed.", exception);
                throw new SocialNetworkException("Mailru API call failed.", exception, SocialErrorType.NetworkError);
            }
        }
    }
}
