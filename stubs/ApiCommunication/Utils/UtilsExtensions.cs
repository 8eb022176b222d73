// Stand-in written from the program's callers: ApiCommunication.Utils.UtilsExtensions is used here but not held by this program.

namespace ApiCommunication.Utils
{
    public static partial class UtilsExtensions
    {
        public static bool IsEnabled(this global::XLog.Logger self, global::XLog.LogLevel trace) => default;
    }
}
