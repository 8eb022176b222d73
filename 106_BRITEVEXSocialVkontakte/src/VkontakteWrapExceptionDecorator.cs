/*
 * Decorates an IVkontakteSdk so that failures from the inner SDK leave as SocialNetworkException
 * instead of raw Vkontakte exceptions, logging each one. Every wrapped call goes through
 * WrapVkontakteLogicExceptions, which converts cancellation, contract and general Vkontakte errors
 * but rethrows browser and HTTP errors unchanged. An outer wrapper then either retries those (user
 * lookup by id and the current profile) or wraps them without retry. Events, GetCurrentUser and
 * GetCurrentSession are forwarded to the inner instance untouched.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SF.Common.Logging;
using SF.Common.SocialNetwork;
using Vkontakte;
using Vkontakte.DTOs.Input;
using Vkontakte.DTOs.Output;
using Vkontakte.Exceptions;
using LogCategory = SF.Common.Logging.LogCategory;

namespace BRITEVEX.Social.Vkontakte
{
    using User = global::Vkontakte.DTOs.Output.User;
    public class VkontakteWrapExceptionDecorator : IVkontakteSdk
    {
        /// <summary>
        /// Total attempts, counting the first: with 2, one failed call is retried once and the
        /// second failure is thrown.
        /// </summary>
        private const int FewRetries = 2;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("VkontakteWrapExceptionDecorator", null);

        private readonly IVkontakteSdk _vkontakte;

        public VkontakteWrapExceptionDecorator(IVkontakteSdk vkontakte)
        {
            _vkontakte = vkontakte;
        }

        /// <summary>
        /// trialNo is raised before each attempt and compared after a failure, so with
        /// maxNumOfRetries 2 the first browser or HTTP failure logs and loops, and the second
        /// throws SocialNetworkException. Any other failure was already converted by the inner
        /// wrapper and escapes at once without retry.
        /// </summary>
        private static async Task<T> WrapExceptionWithRetry<T>(Func<Task<T>> taskFunc, int maxNumOfRetries)
        {
            int trialNo = 0;
            while (true)
            {
                try
                {
                    trialNo++;
                    return await WrapVkontakteLogicExceptions(taskFunc);
                }
                catch (VkontakteBrowserException ex)
                {
                    if (trialNo == maxNumOfRetries)
                    {
                        Log.Error(LogCategory.Social, "Retried calls did not succeed. Failure with Vkontakte API.", ex);
                        throw new SocialNetworkException("Retried calls did not succeed. Failure with Vkontakte API.", ex);
                    }

                    Log.Error(LogCategory.Social,
                        $"Retry to call Vkontakte API once more. Attempt {trialNo} from {maxNumOfRetries}.", ex);
                    continue;
                }
                catch (VkontakteHttpRequestException ex)
                {
                    if (trialNo == maxNumOfRetries)
                    {
                        Log.Error(LogCategory.Social, "Retried calls did not succeed. Failure with Vkontakte API.", ex);
                        throw new SocialNetworkException("Retried calls did not succeed. Failure with Vkontakte API.", ex);
                    }

                    Log.Error(LogCategory.Social,
                        $"Retry to call Vkontakte API once more. Attempt {trialNo} from {maxNumOfRetries}.", ex);
                    continue;
                }
            }
        }

        /// <summary>
        /// No retry here; the catch handles Vkontakte exceptions that the inner wrapper rethrows
        /// unchanged, such as browser and HTTP failures when they are VkontakteException types, so
        /// those too leave as SocialNetworkException.
        /// </summary>
        private static async Task<T> WrapAllVkontakteExceptions<T>(Func<Task<T>> taskFunc)
        {
            try
            {
                return await WrapVkontakteLogicExceptions(taskFunc);
            }
            catch (VkontakteException e)
            {
                Log.Error(LogCategory.Social, "Failure with Vkontakte API.", e);
                throw new SocialNetworkException("Failure with Vkontakte API.", e);
            }
        }

        /// <summary>
        /// Same as the generic version for calls with no result, used by Logout and PostToWall.
        /// </summary>
        private static async Task WrapAllVkontakteExceptions(Func<Task> taskFunc)
        {
            try
            {
                await WrapVkontakteLogicExceptions(taskFunc);
            }
            catch (VkontakteException e)
            {
                Log.Error(LogCategory.Social, "Failure with Vkontakte API.", e);
                throw new SocialNetworkException("Failure with Vkontakte API.", e);
            }
        }

        /// <summary>
        /// Specific exception types are tested before the general VkontakteException clause, so
        /// cancellation keeps its UserCancelled error type. Browser and HTTP errors use a bare
        /// throw, keeping the original exception and stack trace so the caller's outer wrapper can
        /// choose between retrying and wrapping.
        /// </summary>
        private static async Task<T> WrapVkontakteLogicExceptions<T>(Func<Task<T>> taskFunc)
        {
            try
            {
                return await taskFunc();
            }
            catch (VkontakteBrowserException ex)
            {
                Log.Error(LogCategory.Social, "Received URL navigation error from Vkontakte API.", ex);
                throw;
            }
            catch (VkontakteHttpRequestException ex)
            {
                Log.Error(LogCategory.Social, "Received HTTP request error from Vkontakte API.", ex);
                throw;
            }
            catch (VkontakteUserCancelledException ex)
            {
                // Cancellation is logged at Info, not Error, and tagged so callers can tell a
                // user's choice from a failure.
                Log.Info(LogCategory.Social, "User cancelled Vkontakte operation.", ex);
                throw new SocialNetworkException("User cancelled Vkontakte operation.", ex, SocialErrorType.UserCancelled);
            }
            catch (VkontakteContractException ex)
            {
                Log.Error(LogCategory.Social, "Received violation contract indication for Vkontakte API.", ex);
                throw new SocialNetworkException("Received violation contract indication for Vkontakte API.", ex);
            }
            catch (VkontakteException e)
            {
                Log.Error(LogCategory.Social, "Vkontakte API call failed.", e);
                throw new SocialNetworkException("Vkontakte API call failed.", e);
            }
        }

        /// <summary>
        /// Mirror of the generic version for tasks without a result; keep both catch lists in step
        /// when changing either.
        /// </summary>
        private static async Task WrapVkontakteLogicExceptions(Func<Task> taskFunc)
        {
            try
            {
                await taskFunc();
            }
            catch (VkontakteBrowserException ex)
            {
                Log.Error(LogCategory.Social, "Received URL navigation error from Vkontakte API.", ex);
                throw;
            }
            catch (VkontakteHttpRequestException ex)
            {
                Log.Error(LogCategory.Social, "Received HTTP request error from Vkontakte API.", ex);
                throw;
            }
            catch (VkontakteUserCancelledException ex)
            {
                Log.Info(LogCategory.Social, "User cancelled Vkontakte operation.", ex);
                throw new SocialNetworkException("User cancelled Vkontakte operation.", ex, SocialErrorType.UserCancelled);
            }
            catch (VkontakteContractException ex)
            {
                Log.Error(LogCategory.Social, "Received violation contract indication for Vkontakte API.", ex);
                throw new SocialNetworkException("Received violation contract indication for Vkontakte API.", ex);
            }
            catch (VkontakteException e)
            {
                Log.Error(LogCategory.Social, "Vkontakte API call failed.", e);
                throw new SocialNetworkException("Vkontakte API call failed.", e);
            }
        }

        public event Func<Task> DialogOpened
        {
            // Handlers are attached directly to the inner instance, so this decorator keeps no
            // handler list and raises nothing itself.
            add { _vkontakte.DialogOpened += value; }
            remove { _vkontakte.DialogOpened -= value; }
        }

        public event Func<Task> DialogClosed
        {
            add { _vkontakte.DialogClosed += value; }
            remove { _vkontakte.DialogClosed -= value; }
        }
        
        /// <summary>
        /// Login failures are wrapped but never retried.
        /// </summary>
        public Task<UserSession> Login(VkontaktePermissions vkontaktePermissions)
        {
            return WrapAllVkontakteExceptions(() => _vkontakte.Login(vkontaktePermissions));
        }

        public Task Logout()
        {
            return WrapAllVkontakteExceptions(() => _vkontakte.Logout());
        }

        public Task<User> GetCurrentUser()
        {
            // Passes straight through, without logging or wrapping, so exceptions reach the caller
            // exactly as the inner instance throws them.
            return _vkontakte.GetCurrentUser();
        }

        public UserSession GetCurrentSession()
        {
            // Synchronous and unwrapped; the inner instance's result is returned directly.
            return _vkontakte.GetCurrentSession();
        }

        public Task<User> GetUserById(long userId)
        {
            // One of the two retried calls, allowed FewRetries attempts in total.
            return WrapExceptionWithRetry(() => _vkontakte.GetUserById(userId), maxNumOfRetries: FewRetries);
        }

        public Task<List<User>> GetUsersByIds(IEnumerable<long> userIds)
        {
            // Wrapped without retry, unlike the single-user lookup above.
            return WrapAllVkontakteExceptions(() => _vkontakte.GetUsersByIds(userIds));
        }

        public Task<UserProfile> GetCurrentUserProfile()
        {
            return WrapExceptionWithRetry(() => _vkontakte.GetCurrentUserProfile(), maxNumOfRetries: FewRetries);
        }

        public Task<List<Friend>> GetCurrentUserFriends()
        {
            return WrapAllVkontakteExceptions(() => _vkontakte.GetCurrentUserFriends());
        }

        public Task<List<MinUser>> GetInvitableFriends()
        {
            return WrapAllVkontakteExceptions(() => _vkontakte.GetInvitableFriends());
        }

        public Task<VkontaktePermissions> GetCurrentUserPermissions()
        {
            return WrapAllVkontakteExceptions(() => _vkontakte.GetCurrentUserPermissions());
        }

        /// <summary>
        /// Not retried, so this layer never sends a failed post a second time.
        /// </summary>
        public Task PostToWall(string message, string link)
        {
            return WrapAllVkontakteExceptions(() => _vkontakte.PostToWall(message, link));
        }
    }
}
