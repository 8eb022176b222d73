using EventBus.Logs;

namespace EventBus
{
    /// <summary>
    /// The program's bus settings: default logging per topic; handler errors are logged, not rethrown,
    /// and subscriptions left at Dispose are reported without throwing.
    /// </summary>
    public class EventBusConfiguration : IEventBusConfiguration
    {
        public LogsConfiguration LogsConfiguration { get; } = new LogsConfiguration();
        public bool RaiseIfSubscribersOnDispose { get; set; }
        public bool RethrowHandlersExceptions { get; set; }
    }
}
