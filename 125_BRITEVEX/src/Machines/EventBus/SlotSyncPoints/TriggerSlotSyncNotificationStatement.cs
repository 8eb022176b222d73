/*
 * Publishes its argument unchanged as the payload of a fixed topic and notification event, then
 * logs an info line; the constructor checks all three values with CodeContract.NotNull before
 * storing them.
 */
using EventBus;
using BRITEVEX.Machines.Utils;
// using BRITEVEX.Shared.Dev.Infrastructure.CodeContracts; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Shared.Dev.Infrastructure.Common;
using XLog;

namespace BRITEVEX.Machines.EventBus.SlotSyncPoints
{
    public class TriggerSlotSyncNotificationStatement<TArgType> : ISingleArgStatement<TArgType>
    {
        /// <summary>
        /// A static field in a generic class exists once per type argument, while nameof gives the
        /// bare type name, so each of these loggers shares the same name.
        /// </summary>
        private static readonly Logger _log = LogManager.Default.GetLogger(nameof(TriggerSlotSyncNotificationStatement<TArgType>));

        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly string             _topic;
        private readonly string             _notification;

        public TriggerSlotSyncNotificationStatement(IEventBusPublisher eventBusPublisher, string topic, string notification)
        {
            CodeContract.NotNull(eventBusPublisher, nameof(eventBusPublisher));
            CodeContract.NotNull(topic, nameof(topic));
            CodeContract.NotNull(notification, nameof(notification));

            _eventBusPublisher = eventBusPublisher;
            _topic = topic;
            _notification = notification;
        }

        public void Execute(TArgType args)
        {
            _eventBusPublisher.Publish(_topic, _notification, args);

            // Written only after Publish returns, so a throwing publish leaves no log line.
            _log.Info($"Publish Sync notification topic: {_topic}, event: {_notification}");
        }
    }
}
