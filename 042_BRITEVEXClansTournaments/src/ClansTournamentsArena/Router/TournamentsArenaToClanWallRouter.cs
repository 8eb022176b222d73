/*
 * Sends a payload-free OpenClanWall event on the "BRITEVEX.Clans" channel and completes
 * immediately, so the awaiting root presenter continues as soon as the event is published.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Viper;
using SF.Common.UI;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Router
{
    public class TournamentsArenaToClanWallRouter : PresenterBase
    {
        private readonly IEventBusService _eventBus;

        public TournamentsArenaToClanWallRouter(IEventBusService eventBus)
        {
            _eventBus = eventBus;
        }

        protected override Task OnInitialize()
        {
            _eventBus.PublishSimple("BRITEVEX.Clans", "OpenClanWall");
            Complete();
            
            return Task.CompletedTask;
        }

        /// <summary>
        /// The router holds no subscriptions, so there is nothing to release.
        /// </summary>
        protected override void OnDispose()
        {
            
        }
    }
}
