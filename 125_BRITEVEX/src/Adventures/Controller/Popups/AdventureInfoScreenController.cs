/*
 * Shows the adventure info screen popup whenever an AdventureInfoScreenModel arrives on the
 * ShowAdventureInfoScreen event. Starting the controller begins the tutorial asset download and
 * subscribes to the event. The first event waits for that download, creates the popup once and
 * reuses it for later events. Each event sets the power-up duration and shows the popup in the
 * model's view context. Disposal ends the subscription and the popup.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.Adventures.API.Model;
using BRITEVEX.Adventures.View.Popups;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Adventures.Controller.Popups
{
    public class AdventureInfoScreenController : UIControllerWithResultBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AdventureInfoScreenController));

        private readonly IEventBusService _eventBusSubscriber;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private IDisposable _subscription;

        private AdventureInfoScreen _popup;
        private Task<bool> _tutorialResourceDownloading;

        public AdventureInfoScreenController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IEventBusService eventBusSubscriber,
            IRemoteAssetsHandler assetsHandler)
            : base(uiFactory, overlayFactory)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _assetsHandler = assetsHandler;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // The download starts once, before subscribing, so every event awaits the same task; a
            // failed download makes each event log an error and return without a popup.
            _tutorialResourceDownloading = _assetsHandler.RequestAndWait("adventures_tutorial", StopToken);
            
            _subscription = _eventBusSubscriber.Subscribe<AdventureInfoScreenModel>(
                "BRITEVEX.Adventures",
                "ShowAdventureInfoScreen", OnShowAdventureInfoScreen);
        }

        private async void OnShowAdventureInfoScreen(AdventureInfoScreenModel model)
        {
            if (_popup == null)
            {   
                if (!await _tutorialResourceDownloading)
                {
                    Log.Error("Failed to download resources associated with tag 'adventures_tutorial'.");
                    return;
                }
                
                var popup = await UIFactory.CreateAndInitializeAsync<AdventureInfoScreen>(StopToken);
                // Checked again after the await: two events can both pass the first null check,
                // and the one that finishes later disposes its own popup so only one instance is
                // kept.
                if (_popup == null)
                    _popup = popup;
                else
                    popup.Dispose();
            }

            // Every event reuses the same popup and sets the latest duration before showing it.
            _popup.SetPowerUpDurationSec(model.PowerUpDurationSec);
            await model.ViewContext.Show(_popup, StopToken);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscription?.Dispose();
            _popup?.Dispose();
        }
    }
}
