// Stand-in for Com.Facebook.FacebookSdk (Facebook Android SDK): SDK-wide settings. On a device the SDK's own
// content provider initializes it from the manifest before the app starts, so it reports initialized.
using System.Collections.Generic;

namespace Com.Facebook
{
    public static class FacebookSdk
    {
        static readonly HashSet<LoggingBehavior> LoggingBehaviors = new HashSet<LoggingBehavior>();

        public static bool IsInitialized { get; private set; } = true;
        public static string ApplicationId { get; set; }
        public static string GraphApiVersion { get; set; }
        public static bool IsDebugEnabled { get; set; }
        public static bool AutoLogAppEventsEnabled { get; set; }
        public static string[] DataProcessingOptions { get; private set; }
        public static int DataProcessingCountry { get; private set; }
        public static int DataProcessingState { get; private set; }

        /// <summary>
        /// The context is ignored here, while the SDK reads its settings from the app's manifest
        /// through it.
        /// </summary>
        public static void SdkInitialize(Android.Content.Context context, IInitializeCallback callback)
        {
            IsInitialized = true;
            callback?.OnInitialized();
        }

        /// <summary>
        /// Behaviors are only recorded: nothing here reads them, so no logging follows.
        /// </summary>
        public static void AddLoggingBehavior(LoggingBehavior behavior) => LoggingBehaviors.Add(behavior);

        public static void SetDataProcessingOptions(string[] options) => SetDataProcessingOptions(options, 0, 0);

        public static void SetDataProcessingOptions(string[] options, int country, int state)
        {
            DataProcessingOptions = options;
            DataProcessingCountry = country;
            DataProcessingState = state;
        }

        public interface IInitializeCallback
        {
            void OnInitialized();
        }
    }

    public enum LoggingBehavior
    {
        AppEvents,
        Cache,
        DeveloperErrors,
        GraphApiDebugInfo,
        GraphApiDebugWarning,
        IncludeRawResponses,
        Requests
    }
}
