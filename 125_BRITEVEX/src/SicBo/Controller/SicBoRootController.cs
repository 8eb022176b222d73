/*
 * Listens on the event bus for Sic Bo triggers and runs each as a child SicBoController made
 * through the controller factory, awaiting its result. Gifted rounds from collected user bonuses
 * open by guid one after another. Recovery, once the recovery feature list names SicBo, opens
 * pending bonuses for the default game and then for the missions game, but only while the view
 * context is not in background and can show. Opening by guid signals the caller's completion
 * source afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using Linq.Extras;
using BRITEVEX.EventBusExtensions.Dto;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Recovery.Api.EventBusParams;
using BRITEVEX.SicBo.EventBusDto;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.SicBo.Controller
{
    public class SicBoRootController : ControllerBase
    {
        /// <summary>
        /// Every opened bonus uses this resource id, so every round loads the scene for id 437.
        /// </summary>
        private const int _defaultResourceId = 437;
        private const string _defaultGameId = "gcp";
        private const string _missionsGameId = "missions-service";

        private const string FeatureName = "SicBo";

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SicBoRootController");

        protected readonly List<IDisposable> Subscriptions = new List<IDisposable>();
        
        private readonly IControllerFactory _controllerFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IOverlayFactory _overlayFactory;
        /// <summary>
        /// Set when recovery reports SicBo and cleared once TryRecoverySicBoBonus starts a
        /// recovery, so a pending recovery waits for a suitable view context.
        /// </summary>
        private bool _hasSicBoBonus;

        public SicBoRootController(
            IControllerFactory controllerFactory,
            IEventBusSubscriber eventBusSubscriber,
            IObservableViewContext observableViewContext, 
            IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _eventBusSubscriber = eventBusSubscriber;
            _observableViewContext = observableViewContext;
            _overlayFactory = overlayFactory;
        }

        protected override void OnInitialize()
        {
            Subscriptions.Add(_eventBusSubscriber.Subscribe<BonusCollectedItemParams[]>("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollected", OnSicBoOpenSkuBonus));
            Subscriptions.Add(_eventBusSubscriber.Subscribe<RecoverableTypesParams>("BRITEVEX.Recovery", "PublishRecoverableTypes", OnRecoverySicBoBonus));
            Subscriptions.Add(_eventBusSubscriber.Subscribe<OpenSicBoParams>("BRITEVEX.SicBoBonus", "OpenSicBoByGuid", OnSicBoOpenByGuid));
        }

        protected void OnRecoverySicBoBonus(RecoverableTypesParams data)
        {
            // A SicBo entry marks recovery pending and tries it now; if the view context is not
            // ready, ViewContextChanged retries later.
            if (data.RecoverableTypes.IndexOf(FeatureName) != -1)
            {
                _hasSicBoBonus = true;
                TryRecoverySicBoBonus();
            }
        }

        /// <summary>
        /// The missions game is tried only after the default game's controller finishes, and only
        /// while this controller lives.
        /// </summary>
        protected async Task RecoverySicBoBonus()
        {
            await PlaySicBoBonus(cf => cf.OnSicBoOpenBonus(SicBoGameParams.Create(_defaultGameId, _defaultResourceId)));

            if (!IsControllerAlive)
                return;

            await PlaySicBoBonus(cf => cf.OnSicBoOpenBonus(SicBoGameParams.Create(_missionsGameId, _defaultResourceId)));
        }

        protected async void OnSicBoOpenSkuBonus(BonusCollectedItemParams[] userBonusSkuUnits)
        {
            await SicBoOpenSkuBonus(userBonusSkuUnits);
        }
        /// <summary>
        /// The finally block releases the completion source whether the round succeeds or throws.
        /// </summary>
        protected async void OnSicBoOpenByGuid(OpenSicBoParams openSicBoParams)
        {
            try
            {
                await PlaySicBoBonus(cf => cf.OnSicBoOpenBonusByGuid(new InitBonusGameDto(SicBoGameParams.Create(openSicBoParams.GameOwner, _defaultResourceId), openSicBoParams.GameGuid)));
            }
            finally
            {
                openSicBoParams.CompletionSource.SetResult();
            }
        }

        private async Task SicBoOpenSkuBonus(BonusCollectedItemParams[] userBonusSkuUnits)
        {
            // Only collected items whose SkuId casts to SkuId.SicBo are played; each one's Result
            // is passed as the round guid.
            var skus = userBonusSkuUnits.Where(sku => (SkuId)sku.SkuId == SkuId.SicBo);
            foreach (var sicBo in skus)
            {
                // After the controller dies the loop keeps going but skips every remaining round.
                if (!IsControllerAlive)
                    continue;

                // A failed round is logged and the remaining rounds are still played.
                try
                {
                    await PlaySicBoBonus(cf => cf.OnSicBoOpenBonusByGuid(new InitBonusGameDto(SicBoGameParams.Create(_defaultGameId, _defaultResourceId), sicBo.Result)));
                }
                catch (Exception e)
                {
                    Log.Error("SicBo. Gifted round failed: " + e);
                }
            }
        }
        /// <summary>
        /// Creates and adds a child SicBoController in the shared view context and applies the
        /// action to it; callers await the returned task to run rounds in sequence.
        /// </summary>
        private Task PlaySicBoBonus(Action<SicBoController> action)
        {
            return this.CreateAndAddController<SicBoController, bool>(_controllerFactory, _overlayFactory, action, null, _observableViewContext.ViewContext);
        }

        protected override void OnStart()
        {
            // Recovery is retried on each view context change; OnStop removes this handler.
            _observableViewContext.ViewContextChanged += TryRecoverySicBoBonus;
        }

        private void TryRecoverySicBoBonus()
        {
            // The flag is cleared right after the recovery starts, so one report starts at most
            // one recovery; the started task is not awaited.
            if (_observableViewContext.ViewContextApplicationState != ApplicationState.Background && _observableViewContext.CanViewContextShow && _hasSicBoBonus)
            {
                RecoverySicBoBonus();
                _hasSicBoBonus = false;
            }
        }

        protected override void OnStop()
        {
            _observableViewContext.ViewContextChanged -= TryRecoverySicBoBonus;
        }

        protected override void OnDispose()
        {
            Subscriptions.DisposeAll();
            Subscriptions.Clear();
        }
    }
}
