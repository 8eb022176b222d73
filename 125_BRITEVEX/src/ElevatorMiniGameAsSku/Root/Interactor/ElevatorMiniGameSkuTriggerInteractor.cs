/*
 * Turns two outside signals into events for GameAsSKU bonuses only. A BonusReady event from the
 * user bonus service raises GameAsSkuBonusReady with the bonus id. A collection response from the
 * event bus is parsed into MiniGamePlayTriggerData and raises GameAsSkuBonusCollected. Dispose
 * undoes both subscriptions.
 */
using System;
using System.Linq;
using EventBus;
using EventBus.Extensions.RemoteApi;
using Messaging.Cmd;
using Newtonsoft.Json;
using BRITEVEX.ElevatorMiniGameAsSku.Root.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Constants;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using XLog;

namespace BRITEVEX.ElevatorMiniGameAsSku.Root.Interactor
{
    public class ElevatorMiniGameSkuTriggerInteractor : IElevatorMiniGameSkuTriggerInteractor, IDisposable
    {
        /// <summary>
        /// Each event starts with an empty handler, so Invoke is never called on a null delegate.
        /// </summary>
        public event Action<string> GameAsSkuBonusReady = bonusId => { };
        public event Action<MiniGamePlayTriggerData> GameAsSkuBonusCollected = triggerData => { };
        private readonly IUserBonusService _userBonusService;
        private readonly IDisposable _eventBusSubscription;

        public ElevatorMiniGameSkuTriggerInteractor(IEventBusSubscriber eventBusSubscriber, IUserBonusService userBonusService)
        {
            _userBonusService = userBonusService;
            _userBonusService.BonusReady += OnBonusReady;
            _eventBusSubscription = eventBusSubscriber.Subscribe<CollectUserBonusResponse>("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollectedWithResult", OnBonusCollected);
        }

        private void OnBonusReady(UserBonus userBonus)
        {
            if (userBonus.BonusType != BonusType.GameAsSKU)
                return;
            
            GameAsSkuBonusReady.Invoke(userBonus.BonusId);
        }
        
        private void OnBonusCollected(CollectUserBonusResponse collectResponse)
        {
            if (collectResponse == null || collectResponse.BonusType != BonusType.GameAsSKU)
                return;

            // First throws if SkuUnitResults is empty; only the first SKU unit is read.
            UserBonusSkuUnitResultModel skuResult = collectResponse.SkuUnitResults.First();
            var gameInfoTemplate = new { gameType = string.Empty };
            // The reward result is turned back into JSON text and read against the template, so
            // only its gameType field is kept: a result of {"gameType":"x"} gives
            // gameInfo.gameType "x".
            var gameInfo = JsonConvert.DeserializeAnonymousType(skuResult.RewardResult.Result.ToString(), gameInfoTemplate);

            // Bonuses collected this way are always tagged with the activation source
            // "InboxCollectBonus".
            GameAsSkuBonusCollected.Invoke(new MiniGamePlayTriggerData(collectResponse.BonusId, skuResult.SkuUnit.skuData.heroId, gameInfo.gameType, "InboxCollectBonus"));
        }

        public void Dispose()
        {
            _userBonusService.BonusReady -= OnBonusReady;
            _eventBusSubscription.Dispose();
        }
    }
}
