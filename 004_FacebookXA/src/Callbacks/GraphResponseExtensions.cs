/*
 * Turns Facebook SDK request errors into the shared exception types. A GraphResponse that carries
 * an Error goes through GetExceptionFromError. That method tests the numeric error code first,
 * then the error's category, and otherwise returns a FacebookException with the SDK message.
 * GetExceptionFromException handles exceptions already raised: a cancellation becomes
 * FacebookUserCancelledException, a service exception reuses the error mapping through its
 * RequestError, and anything else is wrapped.
 */
using System;

using Facebook.Common.Exceptions;
using Com.Facebook;

using FacebookException = Facebook.Common.Exceptions.FacebookException;

namespace Facebook.XA.Callbacks
{
    public static class GraphResponseExtensions
    {
        /// <summary>
        /// These codes are matched against ErrorCode before any category check, so a match here
        /// overrides the category.
        /// </summary>
        const Int32 UserCancelledErrorCode = 4201;
        const Int32 UserNotAuthorizedErrorCode = 190;

        /// <summary>
        /// Gets the exception from response.
        /// </summary>
        /// <returns>The exception from response.</returns>
        /// <param name='response'>Response.</param>
        /// <param name='permissions'>Extra information.</param>
        public static Exception GetExceptionFromResponse(
            this GraphResponse response,
            params String[] permissions)
        {
            if (response.Error != null)
                return response.Error.GetExceptionFromError(permissions);

            // Null means the response carried no error.
            return null;
        }

        /// <summary>
        /// Gets the exception from error.
        /// </summary>
        /// <returns>The exception from error.</returns>
        /// <param name='error'>Error.</param>
        /// <param name='permissions'>Permissions.</param>
        public static Exception GetExceptionFromError(
            this FacebookRequestError error,
            params String[] permissions)
        {
            var category = error.GetCategory();
            // For example, an error with code 190 and category Transient still yields
            // FacebookUnauthorizedCallException rather than FacebookNoInternetException.
            if (error.ErrorCode == UserCancelledErrorCode)
            {
                return new FacebookUserCancelledException(error.ErrorMessage);
            }
            else if (error.ErrorCode == UserNotAuthorizedErrorCode)
            {
                return new FacebookUnauthorizedCallException();
            }
            else if (category == FacebookRequestError.Category.LoginRecoverable)
            {
                return new FacebookUnauthorizedCallException();
            }
            else if (category == FacebookRequestError.Category.Transient)
            {
                return new FacebookNoInternetException("TODO:");
            }
            else if (category == FacebookRequestError.Category.Other)
            {
                return new FacebookException(error.ErrorMessage);
            }
            // Categories not tested above fall through to the same FacebookException that Other
            // produces.
            return new FacebookException(error.ErrorMessage);
        }

        /// <summary>
        /// Gets an exception corresponding to the given exception that was raised due to an error
        /// condition.
        /// </summary>
        /// <returns>The exception from exception.</returns>
        /// <param name='exception'>Exception.</param>
        public static Exception GetExceptionFromException(this Exception exception)
        {
            if (exception == null)
                return null;

            // This is tested before the service-exception cast, so a cancellation is reported as
            // user-cancelled with a fixed message.
            if (exception is FacebookOperationCanceledException)
                return new FacebookUserCancelledException("Cancelled");

            var serviceException = exception as FacebookServiceException;
            if (serviceException != null)
            {
                var error = GetExceptionFromError(serviceException.RequestError);
                if (error != null)
                {
                    return error;
                }
            }
            // Any other exception becomes the inner exception of a FacebookException with a null
            // message, so its original type and stack stay reachable.
            return new FacebookException(null, exception);
        }
    }
}
