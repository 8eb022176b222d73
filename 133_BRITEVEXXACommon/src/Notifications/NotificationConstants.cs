/*
 * Holds notification intent names and resolves intent targets from the running package.
 */
using Android.Content;

namespace BRITEVEX.XA.Common.Notifications
{
    public static class NotificationConstants
    {
        /// <summary>
        /// The package placeholder is replaced at runtime, and only the opened action has a getter
        /// that does this.
        /// </summary>
        public const string IntentPushReceived = "@PACKAGE_NAME@.intent.APPBOY_PUSH_RECEIVED";
        public const string IntentPushOpened = "@PACKAGE_NAME@.intent.APPBOY_NOTIFICATION_OPENED";

        public static string GetNotificationIntentClass(Context context)
        {
            // Requires the package to declare a launcher activity, whose class name becomes the
            // notification target.
            return context.PackageManager.GetLaunchIntentForPackage(context.PackageName).Component.ClassName;
        }

        public static string GetIntentPushOpened(Context context)
        {
            // For package a.b the result begins "a.b.intent.".
            return IntentPushOpened.Replace("@PACKAGE_NAME@", context.PackageName);
        }
    }
}
