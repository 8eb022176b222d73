// Stand-in for Com.Facebook.Appevents.AppEventsLogger (Facebook Android SDK): keeps the events logged through it.
using System.Collections.Generic;

namespace Com.Facebook.Appevents
{
    public class AppEventsLogger : Java.Lang.Object
    {
        static readonly List<(string Name, double? ValueToSum, Android.OS.Bundle Parameters)> LoggedEvents = new List<(string, double?, Android.OS.Bundle)>();

        public static IReadOnlyList<(string Name, double? ValueToSum, Android.OS.Bundle Parameters)> Logged
        {
            get { lock (LoggedEvents) return LoggedEvents.ToArray(); }
        }

        public static AppEventsLogger NewLogger(Android.Content.Context context) => new AppEventsLogger();

        public static void ActivateApp(Android.App.Application application) => Log("fb_mobile_activate_app", null, null);

        public void LogEvent(string name) => Log(name, null, null);
        public void LogEvent(string name, Android.OS.Bundle parameters) => Log(name, null, parameters);
        public void LogEvent(string name, double valueToSum) => Log(name, valueToSum, null);
        public void LogEvent(string name, double valueToSum, Android.OS.Bundle parameters) => Log(name, valueToSum, parameters);

        /// <summary>
        /// Events are only added to this static list for the app's life, whereas the SDK queues
        /// them and sends them to Facebook.
        /// </summary>
        static void Log(string name, double? valueToSum, Android.OS.Bundle parameters)
        {
            lock (LoggedEvents) LoggedEvents.Add((name, valueToSum, parameters));
        }
    }
}
