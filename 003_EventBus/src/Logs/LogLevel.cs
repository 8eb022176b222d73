/*
 * Log verbosity levels, ordered from Silent at 0 up to Trace at 5.
 */
namespace EventBus.Logs
{
    public enum LogLevel
    {
        Silent = 0,
        Error = 1,
        Warn = 2,
        Info = 3,
        Debug = 4,
        Trace = 5
    }
}
