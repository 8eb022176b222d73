/*
 * Asks the clans side to show a clan preview by publishing a serialized ShowClanPreview request on
 * the "BRITEVEX.Clans" channel. The request carries the clicked clan id and the current view
 * context id. The router then completes at once, so whoever observes it resumes without waiting
 * for the preview.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using BRITEVEX.ClansTournaments.Contracts;
using BRITEVEX.Viper;
using SF.Common.UI;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Router
{
    public class TournamentsArenaToClanPreviewRouter : PresenterBase
    {
        private readonly IEventBusService _eventBus;
        private readonly IViewContext _viewContext;
        private readonly string _clanId;

        public TournamentsArenaToClanPreviewRouter(IEventBusService eventBus,
            IViewContext viewContext,
            string clanId)
        {
            _eventBus = eventBus;
            _viewContext = viewContext;
            _clanId = clanId;
        }

        protected override Task OnInitialize()
        {
#pragma warning disable CS0618
            _eventBus.SerializeAndPublish("BRITEVEX.Clans", 
                "ShowClanPreview", 
                new ShowClanPreviewDto()
                {
                    ClanId = _clanId,
                    ViewContextId = _viewContext.Id,
                });
#pragma warning restore CS0618
            // Completion is synchronous; nothing here waits for a reply from the clans side.
            Complete();
            
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            
        }
    }
}
