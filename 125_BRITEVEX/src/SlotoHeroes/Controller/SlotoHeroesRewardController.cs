/*
 * Answers "ApplySlotoHeroesReward" requests on the event bus. It refreshes the user bonus service,
 * finds the SlotoHeroes bonus whose completedCollectionSetName equals the request's RewardKey,
 * collects it and removes it from local storage. It then picks a follow-up action from the bonus
 * SKUs: SKU 200007 publishes an MfeSlotTryStart request, while SKU 200032 arms a flag. When the
 * flag is armed, the next "SilverLionTapGameClosed" event publishes one PetBook restore message
 * and clears the flag. Every request is answered with UnitSerializable.Nothing, whatever the
 * outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Request.Publish;
using EventBus.Request.Subscribe;
using EventBus.Serializable;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.SlotoHeroes.Contracts;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using XLog;

namespace BRITEVEX.SlotoHeroes.Controller
{
    public class SlotoHeroesRewardController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SlotoHeroesRewardController");

        private readonly IUserBonusService _userBonusService;
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Filled in OnInitialize and disposed in OnDispose; it holds both bus subscriptions of
        /// this controller.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// ApplyRewardActions sets this flag and OnExternalRewardCompleted consumes it, so several
        /// SilverLion rewards collected before one close event still produce a single restore
        /// publish.
        /// </summary>
        private bool ShouldRestoreAfterRewardCompletion;

        public SlotoHeroesRewardController(IEventBusService eventBusService, IUserBonusService userBonusService)
        {
            _eventBusService = eventBusService;
            _userBonusService = userBonusService;
        }

        protected override void OnInitialize()
        {
            // The handler works as a request-reply, and the reply carries no data, so callers
            // learn nothing about success or failure from it.
            _subscriptions.Add(_eventBusService.SubscribeRequest<SlotoHeroesRewardDto, EventBus.Events.Data.UnitSerializable>(
                "BRITEVEX.SlotoHeroes",
                "ApplySlotoHeroesReward",
                OnApplyRewardNotification));

            // The payload is discarded; only the arrival of the close event matters.
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<EventBus.Events.Data.UnitSerializable>("BRITEVEX.SilverLion", "SilverLionTapGameClosed", _ => OnExternalRewardCompleted()));
        }

        private async Task<EventBus.Events.Data.UnitSerializable> OnApplyRewardNotification(SlotoHeroesRewardDto dto,
            CancellationTokenSource token)
        {
            Log.Info(LogCategory.Feature, "Get and collect userBonus");
            UserBonus bonusInfo = await GetBonusInfo(dto.RewardKey);
            // Empty comes back both when no key matched and when the controller died during
            // Refresh, so both cases log this error.
            if (bonusInfo == UserBonus.Empty)
            {
                Log.Error(LogCategory.Feature, "There is no UserBonus with rewardKey " + dto.RewardKey + " data");
                return EventBus.Events.Data.UnitSerializable.Nothing;
            }

            // Collect is awaited before the reward actions run; the actions are skipped if the
            // controller died during collect or the response was null.
            if (!await CollectUserBonus(bonusInfo))
            {
                return EventBus.Events.Data.UnitSerializable.Nothing;
            }
            ApplyRewardActions(bonusInfo);
            return EventBus.Events.Data.UnitSerializable.Nothing;
        }

        private void ApplyRewardActions(UserBonus bonusInfo)
        {
            // The checks are exclusive. A bonus holding both SKUs only starts the MfeSlot and does
            // not arm the restore flag.
            if (IsMFeSlotReward(bonusInfo))
            {
                // The request is fired without awaiting or reading its result. The machine and
                // launch values are fixed literals.
                _eventBusService.PublishRequest<EventBus.Events.Data.UnitSerializable>(
                    "BRITEVEX.MfeSlot",
                    "MfeSlotTryStart",
                    new MfeSlotTryStart
                    {
                        machineId = 13522,
                        launchSource = 26,
                        launchSourceAdditionalId = string.Empty
                    });
            }
            else if (IsSilverLionReward(bonusInfo))
            {
                ShouldRestoreAfterRewardCompletion = true;
            }
        }

        private void OnExternalRewardCompleted()
        {
            // Close events that arrive while no SilverLion reward is pending are ignored.
            if (ShouldRestoreAfterRewardCompletion)
            {
                _eventBusService.Publish("BRITEVEX.PetBook", "BRITEVEX.PetBookRestorePageCompleteBonus", string.Empty);
                ShouldRestoreAfterRewardCompletion = false;
            }
        }

        private async Task<UserBonus> GetBonusInfo(string rewardKey)
        {
            // Refresh is awaited so that GetBonusesInfo reads current data. The liveness check
            // follows because the controller may be disposed while awaiting.
            await _userBonusService.Refresh();
            if (!IsControllerAlive)
            {
                return UserBonus.Empty;
            }

            IEnumerable<UserBonus> userBonuses = _userBonusService.GetBonusesInfo(BRITEVEX.Bonuses.API.Models.BonusTypeId.SlotoHeroes);
            // The first matching bonus wins. If two bonuses share the same key, only the earlier
            // one in the enumeration is collected.
            foreach (UserBonus userBonus in userBonuses)
            {
                var currentBonusRewardKey = userBonus.GetBonusInfo<BRITEVEX.Bonuses.API.Models.SlotoHeroes.SlotoHeroesBonusInfo>().completedCollectionSetName;
                if (currentBonusRewardKey == rewardKey)
                {
                    return userBonus;
                }
            }

            return UserBonus.Empty;
        }
        
        private async Task<bool> CollectUserBonus(UserBonus bonusInfo)
        {
            var response = await _userBonusService.Collect(bonusInfo.BonusId, bonusInfo.BonusType, true);
            // When the controller died during Collect, this returns false even if the server call
            // succeeded, and RemoveBonus is skipped.
            if (!IsControllerAlive)
            {
                return false;
            }

            // A null response counts as a failed collect. The bonus then stays in local storage
            // and no reward actions run.
            if (response != null)
            {
                Log.Info(LogCategory.Feature, "SlotoHeroes Bonus collected. Removing from storage.");
                _userBonusService.RemoveBonus(response.BonusType, response.BonusId);
            }

            return response != null;
        }

        private static bool IsMFeSlotReward(UserBonus bonusInfo)
        {
            // Any returns false on an empty SkuUnits, so a bonus without SKUs triggers neither
            // action.
            return bonusInfo.SkuUnits.Any(sku => (long)sku.skuId == 200007);
        }

        private static bool IsSilverLionReward(UserBonus bonusInfo)
        {
            return bonusInfo.SkuUnits.Any(sku => (long)sku.skuId == 200032);
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Clearing after disposal keeps a repeated OnDispose from disposing the same
            // subscriptions twice.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }
    }
}
