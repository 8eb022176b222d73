/*
 * Listens on the event bus and launches child controllers. Each BaccaratInit payload starts a
 * BaccaratInfoController. Collected arena bonuses with SkuId 242, and recovery of the
 * BaccaratQueen type, start BaccaratGameController. Recovery runs immediately if the view context
 * can show; otherwise it is deferred to the first ArenaReady event, after which that subscription
 * is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using EventBus;
using EventBus.Serializable;
using Monosyne.Ext;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Baccarat.Contracts;
using BRITEVEX.EventBusExtensions.Dto;
using BRITEVEX.Recovery.Api.EventBusParams;
using static EventBus.Extensions.EventBusServiceExtensions;
using static BRITEVEX.Baccarat.Contracts.EventBusContractsTopics;
using static BRITEVEX.Baccarat.Contracts.EventBusContractsEvents;

namespace BRITEVEX.Baccarat.Controller
{
    public class BaccaratRootController : ControllerBase
    {
        private const string BaccaratFeatureRecoverableType = "BaccaratQueen";

        private readonly IEventBusService _eventBusService;
        private readonly IControllerRunner _controllerRunner;
        private readonly List<IDisposable> _subscriptions;
        private readonly IObservableViewContext _observableViewContext;

        private IDisposable _arenaReadySubscription;

        /// <summary>
        /// Set when recovery arrived before the view could show, and consumed by the first
        /// ArenaReady event.
        /// </summary>
        private bool _shouldBeRecovered;

        public BaccaratRootController(
            IControllerRunner controllerRunner,
            IEventBusService eventBusService,
            IObservableViewContext observableViewContext)
        {
            _controllerRunner = controllerRunner;
            _subscriptions = new List<IDisposable>();
            _eventBusService = eventBusService;
            _observableViewContext = observableViewContext;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(
                _eventBusService.Subscribe<BonusCollectedItemParams[]>(
                    "BRITEVEX.Arena:GiftUserBonuses",
                    "UserBonusCollected",
                    OnUserBonusCollected));
            _subscriptions.Add(
                _eventBusService.SubscribeDeserializableData<BaccaratInitData>(
                    SMBaccaratTopic,
                    BaccaratInitNotification,
                    PrepareBaccaratInfo));
            _subscriptions.Add(
                _eventBusService.Subscribe<RecoverableTypesParams>(
                    "BRITEVEX.Recovery",
                    "PublishRecoverableTypes",
                    OnRecoveryBonus));
            // Kept outside _subscriptions so OnArenaReady can release it alone after the first
            // event.
            _arenaReadySubscription = _eventBusService.SubscribeSimple("BRITEVEX.Arena", "ArenaReady", OnArenaReady);
        }

        protected override void OnStart() { }

        protected override void OnStop() { }

        protected override void OnDispose()
        {
            _arenaReadySubscription.DisposeIfNotNull();
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        private async void OnUserBonusCollected(BonusCollectedItemParams[] userBonusSkuUnits)
        {
            // Matching items run one at a time, since each game controller is awaited before the
            // next starts. The item's SkuId becomes the resource id and its Result the game guid,
            // with an empty model.
            var items = userBonusSkuUnits.Where(sku => sku.SkuId == 242);
            foreach (var item in items)
            {
                var parameter = new BaccaratGameController.Parameters((int) item.SkuId, item.Result, Model.BaccaratGameModel.Empty);
                await _controllerRunner.Run<BaccaratGameController, BaccaratGameController.Parameters, bool>(this, parameter, viewContext: ViewContext);
            }
        }

        /// <summary>
        /// Not awaited by the event bus, so a second payload starts a second info controller while
        /// the first is still running.
        /// </summary>
        private async void PrepareBaccaratInfo(BaccaratInitData data) =>
            await _controllerRunner.Run<BaccaratInfoController, BaccaratInitData, bool>(this, data);

        private async void OnRecoveryBonus(RecoverableTypesParams data)
        {
            if (data.RecoverableTypes.Contains(BaccaratFeatureRecoverableType))
            {
                // Without a view context that can show, the restore is only flagged and waits for
                // ArenaReady.
                if (_observableViewContext.CanViewContextShow)
                {
                    await RestoreBaccaratGame();
                }
                else
                {
                    _shouldBeRecovered = true;
                }
            }
        }

        private async void OnArenaReady()
        {
            if (_shouldBeRecovered)
            {
                _shouldBeRecovered = false;
                await RestoreBaccaratGame();
            }
            // The subscription is dropped after the first ArenaReady, whether or not a restore was
            // pending.
            _arenaReadySubscription.DisposeIfNotNull();
            _arenaReadySubscription = null;
        }

        private Task RestoreBaccaratGame()
        {
            // Recovery passes 242 as the resource id with an empty guid and model; it is the same
            // id the bonus path filters on.
            var parameter = new BaccaratGameController.Parameters(242, string.Empty, Model.BaccaratGameModel.Empty);
            return _controllerRunner.Run<BaccaratGameController, BaccaratGameController.Parameters, bool>(this, parameter, viewContext: _observableViewContext.ViewContext);
        }
    }
}
