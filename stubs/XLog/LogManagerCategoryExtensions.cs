// Stand-in for the XLog library's LogManager.GetLogger(tag, category) (XLog): a logger tagged with the tag, for a log
// category given by number (SF.Common.Logging.LogCategory); the category is not used by this library's targets.
namespace XLog
{
    public static class LogManagerCategoryExtensions
    {
        public static Logger GetLogger(this LogManager logManager, string tag, int category) => logManager.GetLogger(tag);
    }
}
