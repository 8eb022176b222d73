/*
 * Extends the shared Facebook settings with Android-only choices: how share and Open Graph share
 * dialogs open, which login behavior the SDK uses, and whether native logs are enabled. The first
 * constructor hands the common values to the base class and stores the Android ones; the second
 * copies the common values from an existing settings object and leaves each Android option at its
 * default of Automatic dialogs, NATIVE_WITH_FALLBACK login and native logs on.
 */
using System;
using Facebook.Common;
using Facebook.XA.Enumerations;

namespace Facebook.XA
{
    public class AndroidFacebookSettings : FacebookSettings
    {
        /// <summary>
        /// These fields are readonly, so the options are fixed once the object is built.
        /// </summary>
        public readonly ShareDialogMode PostDialogBehavior;
        public readonly ShareDialogMode PostOgDialogBehavior;
        public readonly AndroidLoginBehavior LoginBehavior;
        public readonly bool EnableNativeLogs;

        public AndroidFacebookSettings(
            string appId,
            string appNamespace,
            string apiVersion,
            TimeSpan timeout,
            int friendsLimit,
            DataProcessingOptions dataProcessingOptions,
            string clientToken,
            bool enforceSessionChecking = true,
            ShareDialogMode postDialogBehavior = ShareDialogMode.Automatic,
            ShareDialogMode postOgDialogBehavior = ShareDialogMode.Automatic,
            AndroidLoginBehavior loginBehavior = AndroidLoginBehavior.NATIVE_WITH_FALLBACK,
            bool enableNativeLogs = true
        )
            : base(appId, appNamespace, apiVersion, timeout, friendsLimit, dataProcessingOptions, clientToken, enforceSessionChecking)
        {
            PostDialogBehavior = postDialogBehavior;
            PostOgDialogBehavior = postOgDialogBehavior;
            LoginBehavior = loginBehavior;
            EnableNativeLogs = enableNativeLogs;
        }

        /// <summary>
        /// EnforceSessionChecking is carried over explicitly, since the chained constructor would
        /// otherwise default it to true.
        /// </summary>
        public AndroidFacebookSettings(FacebookSettings settings)
            : this(settings.AppId, settings.AppNamespace, settings.ApiVersion, settings.Timeout, settings.FriendsLimit, settings.DataProcessingOptions, settings.ClientToken, settings.EnforceSessionChecking)
        {
        }
    }
}
