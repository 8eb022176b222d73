// Stand-in for the framework's Android debug helpers (Core.Utils): an intent as one line for the log.
using System.Linq;
using Android.Content;

namespace Core.Utils
{
    public static class IntentExtensions
    {
        public static string ToDebugString(this Intent intent)
        {
            if (intent == null)
                return "(null)";
            var extras = intent.Extras == null ? "" : string.Join(", ", intent.Extras.KeySet().Select(k => $"{k}={intent.Extras.Get(k)}"));
            return $"Intent[Action={intent.Action}, Data={intent.DataString}, Extras={{{extras}}}]";
        }
    }
}
