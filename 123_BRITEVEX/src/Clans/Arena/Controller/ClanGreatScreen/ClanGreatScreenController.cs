/*
 * Shows a popup after a clan is created: it loads the popup's remote assets, creates the popup,
 * logs a creation-success analytics event, fetches the clan's logo, then shows the popup with
 * ModerateName and the medium logo URL. ClanModel must be set before start, and liveness checks
 * after the awaits keep a stopped controller from going on.
 */
using System.Threading.Tasks;
using Core;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.ClanCreating.View;
using BRITEVEX.Clans.Arena.Interfaces.Service;
using Monosyne.Ext; // DisposeIfNotNull (named SM.Event.VO here; no file holds that namespace)
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;
using LogManager = XLog.LogManager;
using Logger = XLog.Logger;

namespace BRITEVEX.Clans.Arena.Controller.ClanGreatScreen
{
    public class ClanGreatScreenController : UIControllerWithResultBase
    {
        /// <summary>
        /// Set by the creator before start; OnStart reads its AvatarId and ModerateName, so a null
        /// model throws there.
        /// </summary>
        public ClanEditableModel ClanModel;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanGreatScreenController));

        private readonly IRemoteAssetsHandler _assetsHandler;
        
        private ClanCreatingGreatPopup _creatingGreatPopup;

        private readonly SlotomaniaAnalytics _analytics;

        private readonly IClanLogoService _clanLogoService;

        public ClanGreatScreenController(UIFactory uiFactory, IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler, SlotomaniaAnalytics analytics,
            IClanLogoService clanLogoService) : base(uiFactory, overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _analytics = analytics;
            _clanLogoService = clanLogoService;
        }

        protected override void OnInitialize()
        {}
        
        protected override async void OnStart()
        {
            _creatingGreatPopup = await GetCreatingGreatPopup();
            // A null popup means the assets failed to load or the controller stopped while
            // loading; either way it finishes without showing.
            if (_creatingGreatPopup == null || !IsControllerAlive)
            {
                Complete(Unit.Nothing);
                return;
            }

            _analytics.LogEvent(_analytics.CreateEventBuilder(global::BRITEVEX.Analytics.EventStreaming.Events.ES.Event("CLAN_CREATE_SUCCESS")).Build());

            // The logo is looked up by the model's avatar id; its MediumLogoUrl is what the popup
            // shows.
            ClanLogo clanLogo = await _clanLogoService.GetLogoModel(ClanModel.AvatarId);
            
            if (!IsControllerAlive)
            {
                return;
            }

            await ViewContext.Show(_creatingGreatPopup.WithData(ClanModel.ModerateName, clanLogo.MediumLogoUrl), StopToken);
            Complete(Unit.Nothing);
        }

        /// <summary>
        /// Requests the popup's remote assets and waits; on failure it logs an error, completes the
        /// controller and returns null, and it also returns null if the controller stopped
        /// meanwhile, so the caller treats null as stop.
        /// </summary>
        private async Task<ClanCreatingGreatPopup> GetCreatingGreatPopup()
        {
            bool isPopupAssetLoaded = await _assetsHandler.RequestAndWait("clan_creating_great_popup",
                    StopToken, ViewContext, OverlayFactory);

            if (!isPopupAssetLoaded)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Clans creating great popup assets weren't loaded");
                Complete(Unit.Nothing);
                return null;
            }
            
            return IsControllerAlive ? 
                UIFactory.CreateAndInitialize<ClanCreatingGreatPopup>() : null;
        }

        protected override void OnStop()
        {
            // The popup is still null if the controller stopped before it was created, hence the
            // null-tolerant dispose.
            _creatingGreatPopup.DisposeIfNotNull();
        }

        protected override void OnDispose()
        {}
    }
}
