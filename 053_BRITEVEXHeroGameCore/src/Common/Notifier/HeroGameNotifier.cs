/*
 * Publishes the refreshed hero list on the event bus with the BRITEVEX.HeroGameCore and
 * HeroGamesStateUpdate keys.
 */
using EventBus;
using BRITEVEX.HeroGameCore.Api.Model;

namespace BRITEVEX.HeroGameCore.Common.Notifier
{
    internal class HeroGameNotifier : IHeroGameNotifier
    {
        private readonly IEventBusService _eventBusService;

        public HeroGameNotifier(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }

        public void NotifyHeroGamesStateUpdated(HeroGameInfo[] heroes) {
            // A null list is not published, but an empty array still is.
            if (heroes == null)
            {
                return;
            }

            _eventBusService.Publish("BRITEVEX.HeroGameCore", "HeroGamesStateUpdate", heroes);
        }
    }
}
