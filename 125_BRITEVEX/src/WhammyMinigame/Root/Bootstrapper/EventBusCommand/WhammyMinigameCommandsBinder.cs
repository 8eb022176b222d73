/*
 * Maps the StartWhammyMinigame event on the WhammyMinigame topic to
 * StartWhammyMinigameEventBusCommand, the same topic and event pair ShowGames uses when it calls
 * the command proxy.
 */
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.WhammyMinigame.Api.EventBus;

namespace BRITEVEX.WhammyMinigame.Root.Bootstrapper.EventBusCommand
{
    public class WhammyMinigameCommandsBinder : GenericCommandBinder
    {
        public WhammyMinigameCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, WhammyMinigameEventBusTopics.WhammyMinigame)
        {
            Bind(WhammyMinigameEventBusEvents.StartWhammyMinigame)
                .To<StartWhammyMinigameEventBusCommand>()
                .Build();
        }
    }
}
