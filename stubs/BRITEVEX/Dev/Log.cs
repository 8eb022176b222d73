// Stand-in for the framework's developer log (BRITEVEX.Dev.Log): developer messages, written to the app's log.
namespace BRITEVEX.Dev
{
    public static class Log
    {
        private static readonly XLog.Logger Logger = XLog.LogManager.Default.GetLogger("Dev");

        public static void Warning(string message) => Logger.Warn(message);

        public static void Debug(string message) => Logger.Debug(message);

        public static void Info(string message) => Logger.Info(message);
    }
}
