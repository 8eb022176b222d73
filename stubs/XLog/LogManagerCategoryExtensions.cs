// Stand-in for the XLog library's LogManager.GetLogger(tag, category) (XLog): a logger tagged with the tag, for a log
// category (SF.Common.Logging.LogCategory); the category is not used by this library's targets.
namespace XLog
{
    public static class LogManagerCategoryExtensions
    {
        public static Logger GetLogger(this LogManager logManager, string tag, SF.Common.Logging.LogCategory category) => logManager.GetLogger(tag);

        /// <summary>A logger tagged with the tag (the manager's own configuration is used).</summary>
        public static Logger GetLogger(this LogManager logManager, string tag, LogConfig config) => logManager.GetLogger(tag);
    }
}
