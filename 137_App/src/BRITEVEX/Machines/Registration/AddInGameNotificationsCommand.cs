using System.Threading.Tasks;
using BRITEVEX.Contracts.Property;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Machines.Registration
{
    /// <summary>
    /// Answers "BRITEVEX.InGameNotifications"/"AddInGameNotifications" (064's slot screen, on its start): the notes stay in
    /// the session's in-game notifications queue, as the notifications' view that would show them over the screen is in
    /// no file; the slot screen's start goes on.
    /// </summary>
    public class AddInGameNotificationsCommand : EventBusCommand<CreateInGameNotificationsCommandParams>
    {
        public AddInGameNotificationsCommand(ResponseWithTopic responseWithTopic, IEventBusService busService)
            : base(responseWithTopic, busService)
        {
            RaiseEventOnComplete = true;
        }

        protected override Task ProcessCommand(CreateInGameNotificationsCommandParams param) => Task.CompletedTask;
    }
}
