/*
 * Read-only bus settings: a logging configuration and two boolean switches.
 */
using EventBus.Logs;

namespace EventBus
{
    public interface IEventBusConfiguration
    {
        LogsConfiguration LogsConfiguration { get; }
        bool RaiseIfSubscribersOnDispose { get; }
        bool RethrowHandlersExceptions { get; }
    }
}
