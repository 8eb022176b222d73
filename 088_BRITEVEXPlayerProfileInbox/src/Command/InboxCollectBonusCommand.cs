/*
 * Collects a single inbox bonus and reports whether it succeeded, along with a close request for
 * some SKUs. Slot machine collection bonuses must first be approved by a request to the MfeSlot
 * topic. The collect call runs through an execution strategy that turns recoverable exceptions
 * into a null response, which is reported as not collected. After a successful collect, it
 * refreshes active boosters for lobby SKUs and publishes two events: a summary and the full
 * response.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Contracts.Session;
using Core.Utils;
using EventBus;
using EventBus.Request.Publish;
using BRITEVEX.EventBusExtensions.Dto;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.PlayerProfile.Inbox.Command.Interface;
using BRITEVEX.PlayerProfile.Inbox.Contracts;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.UiCommon.Navigation.CloseRequests;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using XLog;

namespace BRITEVEX.PlayerProfile.Inbox.Command
{
    public class InboxCollectBonusCommand : IInboxCollectBonusCommand
    {
        readonly IUserBonusService _bonusService;
        readonly IExecutionStrategies _executionStrategies;
        readonly IEventBusPublisher _eventBusPublisher;
        readonly IBoostersService _boostersService;
        readonly IGameSession _gameSession;

        static readonly Logger Log = LogManager.Default.GetLogger(nameof(InboxCollectBonusCommand));

        public InboxCollectBonusCommand(IUserBonusService bonusService,
            IExecutionStrategies executionStrategies,
            IEventBusPublisher eventBusPublisher,
            IBoostersService boostersService,
            IGameSession gameSession)
        {
            _bonusService = bonusService;
            _executionStrategies = executionStrategies;
            _eventBusPublisher = eventBusPublisher;
            _boostersService = boostersService;
            _gameSession = gameSession;
        }

        public async Task<InboxGiftCollectionResult> Execute(
            InboxBonusInnerModel model,
            IViewContext viewContext,
            CancellationToken stopToken)
        {
            // A refused or failed check returns the Empty result without calling the bonus
            // service.
            if (model.MainSku == SkuId.SlotMachineCollection)
            {
                if (! await CheckMfeCollectionIsAllowed(model))
                {
                    return InboxGiftCollectionResult.Empty;
                }
            }
            
            // On a recoverable exception, ReturnOnRecoverableException substitutes null for the
            // response, so IsCollected below becomes false instead of the exception reaching the
            // caller.
            var response = await Exec.AsyncBlock(() => _bonusService.Collect(model.BonusId, Bonuses.API.Models.BonusTypeId.Other, true))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null as CollectUserBonusResponse)).Build();
            var result = new InboxGiftCollectionResult { IsCollected = response != null };

            if (response != null)
            {
                // Active boosters are requested only when some reward has one of the three lobby
                // SKUs, and that call is awaited before the events are published.
                if (response.SkuUnitResults.Any(sku => sku.SkuUnit.skuId == SkuId.LobbyTicket
                                     || sku.SkuUnit.skuId == SkuId.LobbyBonus
                                     || sku.SkuUnit.skuId == SkuId.LobbyLuck))
                {
                    await _boostersService.GetActiveBoosters(stopToken);
                }

                // The summary event carries only the bonus SKU and the first SKU unit's reward
                // result; the second event on the same topic carries the whole response.
                _eventBusPublisher.Publish(
                    "BRITEVEX.Arena:GiftUserBonuses",
                    "UserBonusCollected",
                    new BonusCollectedItemParams[]
                    {
                        new BonusCollectedItemParams
                        {
                            SkuId = response.BonusSkuId,
                            Result = response.SkuUnitResults.FirstOrDefault()?.RewardResult?.Result.ToString()
                        }
                    });
                
                _eventBusPublisher.Publish(
                    "BRITEVEX.Arena:GiftUserBonuses",
                    "UserBonusCollectedWithResult",
                    response
                );

                // Only these five main SKUs ask for the player profile to close; other collected
                // bonuses leave CloseRequest unset.
                if (model.MainSku == SkuId.WelcomeReward
                    || model.MainSku == SkuId.SlotMachineCollection
                    || model.MainSku == SkuId.BumperCarComposition
                    || model.MainSku == SkuId.Concentration
                    || model.MainSku == SkuId.KoSKatanaSkin)
                {
                    result.CloseRequest = new PlayerProfileSimpleCloseRequest();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the machineId in the bonus's slot machine SKU data parses as an
        /// int and the MfeSlot handler answers canCollect. A missing or unparsable id returns false
        /// without sending any request, and a null answer counts as canCollect false. An
        /// InvalidOperationException from the request is logged and also returns false.
        /// </summary>
        private async Task<bool> CheckMfeCollectionIsAllowed(InboxBonusInnerModel model)
        {
            try
            {
                if (int.TryParse(model.GetSkuData(SkuId.SlotMachineCollection)?.machineId, out var mfeId))
                {
                    var res = await _eventBusPublisher.PublishRequest<UserBonusMfeSlotSkuStartCollecting>(
                            "BRITEVEX.MfeSlot", "UserBonusMfeSlotSkuStartCollecting", 
                            new MfeMachineSkuData { machineId = mfeId }).Task ?? 
                        new UserBonusMfeSlotSkuStartCollecting{ canCollect = false };
                    
                    Log.Info($"Validation result for MFE with id {mfeId} for user {_gameSession.UserId} is {res.canCollect}");
                    return res.canCollect;
                }
                return false;
            }
            catch (InvalidOperationException e)
            {
                Log.Error($"{e.GetType()} was thrown for publish request Topic: BRITEVEX.MfeSlot, Event: UserBonusMfeSlotSkuStartCollecting with message {e.Message}");
                return false;
            }
        }
    }
}
