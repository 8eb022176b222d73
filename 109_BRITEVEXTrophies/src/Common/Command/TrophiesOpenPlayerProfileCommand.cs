/*
 * Handles the button that leads from trophies to the medals page of the player profile. It records
 * an analytics event, then publishes an OpenPlayerProfile event carrying the caller's view
 * context.
 */
using EventBus;
using SF.Common.UI;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.Trophies.Common.Service;

namespace BRITEVEX.Trophies.Common.Command
{
    public class TrophiesOpenPlayerProfileCommand : ITrophiesOpenPlayerProfileCommand
    {
        private readonly ITrophiesAnalytics _trophiesAnalytics;
        private readonly IEventBusService _eventBusService;
        
        public TrophiesOpenPlayerProfileCommand(ITrophiesAnalytics trophiesAnalytics, IEventBusService eventBusService)
        {
            _trophiesAnalytics = trophiesAnalytics;
            _eventBusService = eventBusService;
        }

        public void Execute(IViewContext viewContext)
        {
            // Analytics is sent before publishing, so the click is recorded even if publishing
            // throws.
            _trophiesAnalytics.SendTrophiesMedalsToProfileButtonClicked();
            
            var context = new PlayerProfileContext
            {
                PageType = PlayerProfilePageType.TrophiesMedals,
                ViewContext = viewContext
            };
            
            _eventBusService.Publish("BRITEVEX.PlayerProfile", "OpenPlayerProfile", context);
        }
    }
}
