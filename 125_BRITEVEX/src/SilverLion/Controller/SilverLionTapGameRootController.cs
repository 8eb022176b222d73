/*
 * Root controller of the tap game. While it is started, it listens to the trigger service's
 * triggered, collected and restored events, and runs one game flow per event. A flow locks the
 * observable view context, shows an overlay, optionally runs the offer popup controller, then runs
 * the game flow controller. Handlers are attached in OnStart and detached in OnStop.
 */
#region using directives

using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UnityServices.Utils;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.SilverLion.Data;
using BRITEVEX.SilverLion.Service;
using XLog;
using IEventBusService = EventBus.IEventBusService;
using UnitSerializable = EventBus.Events.Data.UnitSerializable;
using Unit = Monosyne.Unit;

#endregion

namespace BRITEVEX.SilverLion.Controller
{
    public class SilverLionTapGameRootController : UIControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SilverLionTapGameRootController));

        private readonly IOverlayFactory _overlayFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IControllerRunner _controllerRunner;
        private readonly SilverLionTriggerGameService _gameTriggerService;
        private readonly IEventBusService _eventBusService;

        public SilverLionTapGameRootController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IObservableViewContext observableViewContext,
            SilverLionTriggerGameService gameTriggerService,
            IControllerRunner controllerRunner,
            IEventBusService eventBusService) : base(uiFactory, overlayFactory)
        {
            _overlayFactory = overlayFactory;
            _observableViewContext = observableViewContext;
            _gameTriggerService = gameTriggerService;
            _controllerRunner = controllerRunner;
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _gameTriggerService.OnGameTriggered    += OnGameTriggered;
            _gameTriggerService.OnGameCollected    += OnGameCollectedFromGiftSection;
            _gameTriggerService.OnGameRestored += OnGameRestored;
        }

        /// <summary>
        /// A restored game shows the offer popup only for the PLAY_FREEMIUM round type. It passes
        /// isRestoring, which the popup controller uses to skip collecting the bonus and to reject
        /// the play offer when the player declines.
        /// </summary>
        private async void OnGameRestored(SilverLionTapGameStartFlowData data)
        {
            Log.Log(LogLevel.Info, $"SilverLion game restored with {data.Guid} guid");

            await StartGameFlow(data, data.RoundType==SilverLionTapGameRoundType.PLAY_FREEMIUM, true);
        }
        
        /// <summary>
        /// A game collected from the gift section skips the offer popup and goes straight to the
        /// game flow.
        /// </summary>
        private async void OnGameCollectedFromGiftSection(SilverLionTapGameStartFlowData data)
        {
            Log.Log(LogLevel.Info, $"SilverLion game triggered with {data.Guid} guid");

            await StartGameFlow(data, false,false);
        }

        /// <summary>
        /// A freshly triggered game always asks the player through the offer popup first.
        /// </summary>
        private async void OnGameTriggered(SilverLionTapGameStartFlowData data)
        {
            Log.Log(LogLevel.Info, $"SilverLion game triggered with {data.Guid} guid");

            await StartGameFlow(data, true,false);
        }

        /// <summary>
        /// The early return for a missing or dead context happens before the lock is taken, so no
        /// closed event is published in that case.
        /// </summary>
        private async Task StartGameFlow(SilverLionTapGameStartFlowData startFlowData, bool withOfferPopup, bool isRestoring)
        {
            var templateViewContext = _observableViewContext?.ViewContext;

            if (templateViewContext == null || !templateViewContext.IsAlive)
            {
                Log.Error($"ViewContext is null or dead!");
                return;
            }

            // The lock is held across both the popup and the game flow, and the overlay is
            // disposed before the lock is released.
            using (var lockedContext = await templateViewContext.Lock())
            {
                // IsControllerAlive is checked after each await, because the controller may have
                // been stopped in the meantime; a dead controller returns without publishing the
                // closed event.
                if (!IsControllerAlive)
                    return;

                using (_overlayFactory.Show(lockedContext))
                {
                    // Defaults to true so that flows without the offer popup go straight to the
                    // game.
                    var tokenNeedToPlay = true;
                    if (withOfferPopup)
                    {
                        tokenNeedToPlay = await _controllerRunner.Run<SilverLionTriggerGamePopupController,
                            SilverLionTriggerPopupData, bool>(
                            this,
                            new SilverLionTriggerPopupData(startFlowData.BonusId, startFlowData.Guid, isRestoring),
                            lockedContext: lockedContext);
                    }

                    if (!IsControllerAlive)
                        return;

                    // A declined offer still publishes the closed event, even though no game was
                    // played.
                    if (!tokenNeedToPlay)
                    {
                        NotifySilverLionTapGameEnded();
                        return;
                    }

                    await _controllerRunner.Run<SilverLionTapGameFlowController, SilverLionTapGameStartFlowData, Unit>(
                        this,
                        startFlowData,
                        lockedContext: lockedContext);

                    if (!IsControllerAlive)
                        return;
                }
            }

            // Published only after the overlay and the lock have been released.
            NotifySilverLionTapGameEnded();
        }

        private void NotifySilverLionTapGameEnded()
        {
            // The event carries no payload, only its source and event names.
            _eventBusService.SerializeAndPublish("BRITEVEX.SilverLion","SilverLionTapGameClosed",UnitSerializable.Nothing);
        }

        protected override void OnStop()
        {
            // Detaches the same three handlers that OnStart attached, so a stopped controller
            // starts no further flows.
            _gameTriggerService.OnGameTriggered    -= OnGameTriggered;
            _gameTriggerService.OnGameCollected    -= OnGameCollectedFromGiftSection;
            _gameTriggerService.OnGameRestored -= OnGameRestored;
        }

        protected override void OnDispose()
        {
        }
    }
}
