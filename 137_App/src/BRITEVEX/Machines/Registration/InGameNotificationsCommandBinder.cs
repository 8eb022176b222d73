using BRITEVEX.EventBusExtensions.Commands;
using EventBus;

namespace BRITEVEX.Machines.Registration
{
    /// <summary>
    /// The machines host's answer to "BRITEVEX.InGameNotifications" (the in-game notifications feature is in no file):
    /// a slot screen's "AddInGameNotifications" on its start.
    /// </summary>
    public class InGameNotificationsCommandBinder : GenericCommandBinder
    {
        public InGameNotificationsCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.InGameNotifications")
        {
            Bind("AddInGameNotifications").To<AddInGameNotificationsCommand>().Build();
        }
    }
}
