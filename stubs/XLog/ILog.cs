// Stand-in for the logging library's log contract (XLog.ILog): a file names it (as an alias) without calling it.
namespace XLog
{
    public interface ILog
    {
    }
}
