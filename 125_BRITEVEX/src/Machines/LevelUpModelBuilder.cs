/*
 * Collects the values shown on a level-up popup and works out how that popup is decorated by
 * promotions. UpdateLevelUpInfo starts four lookups at once: mega-bonus settings, special-bonus
 * settings, reward points and the maximum bet. It waits for all of them, then writes the results
 * into the given LevelUpPopupInfo. The maximum bet comes from a bus round trip: GetMaxBet
 * subscribes to AvailableMaxTotalBetChanged, publishes ReloadBetsRequest and waits for the first
 * reply. GetPromotionData separately decides a level's golden flag, label and multiplier from the
 * enabled DoubleBoom and LevelBlast promotions and an active LevelBoom booster.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Boosters.API;
using BRITEVEX.Boosters.API.Model;
using BRITEVEX.Boosters.API.Model.Boosters;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.LevelUp.API.Model;
using BRITEVEX.MegaBonus.Api.Model;
using BRITEVEX.MegaBonus.Api.Service;
using BRITEVEX.Promotions.Contracts;
using BRITEVEX.Promotions.Model;
using DynamicConfig;
using BRITEVEX.Machines.Models;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.TotalRewardsSocial.Communicator;
using BRITEVEX.Shared.UserBonuses;
using BRITEVEX.Shared.UserBonuses.SpecialBonus;
using BRITEVEX.Shared.UserBonuses.SpecialBonus.Model;
using BRITEVEX.TextResources;
using BRITEVEX.Trs.API.Contracts.Service;
using XLog;
using SF.Common.Utils;

namespace BRITEVEX.Machines
{
    public class LevelUpModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(LevelUpModelBuilder).Name);

        private readonly IEventBusService _eventBusService;
        private readonly IBoostersService _boostersService;
        private readonly IDynamicConfig _dynamicConfig;
        private readonly ITrsService _trsService;
        private readonly IMegaBonusService _megaBonusService;
        private readonly ISpecialBonusService _specialBonusService;
        private readonly IFeatureProvider _featureProvider;
        private readonly IPromotionProvider _promotionProvider;
        private readonly IOneReward _oneReward;

        public LevelUpModelBuilder(IEventBusService eventBusService,
            IBoostersService boostersService,
            IDynamicConfig dynamicConfig,
            ITrsService trsService,
            IMegaBonusService megaBonusService,
            ISpecialBonusService specialBonusService,
            IFeatureProvider featureProvider,
            IPromotionProvider promotionProvider,
            IOneReward oneReward)
        {
            _eventBusService = eventBusService;
            _boostersService = boostersService;
            _dynamicConfig = dynamicConfig;
            _trsService = trsService;
            _megaBonusService = megaBonusService;
            _specialBonusService = specialBonusService;
            _featureProvider = featureProvider;
            _promotionProvider = promotionProvider;
            _oneReward = oneReward;

        }

        /// <summary>
        /// All four tasks run concurrently, and if any of them faults, WhenAll rethrows and
        /// levelUpInfo is left untouched. Cancellation makes GetMaxBet finish with 0, but the check
        /// after WhenAll then returns without writing anything, so a cancelled call never stores
        /// that 0.
        /// </summary>
        public async Task UpdateLevelUpInfo(LevelUpPopupInfo levelUpInfo, CancellationToken token)
        {
            Task<MegaBonusSettingsModel> megaBonusSettingsTask = _megaBonusService.GetMegaBonusSettings();
            Task<SpecialBonusSettingsModel> specialBonusSettingsTask = _specialBonusService.GetSettings();
            Task<double> trsPointsTask = GetTrsPoints();
            Task<double> maxBetTask = GetMaxBet(token);

            await Task.WhenAll(megaBonusSettingsTask, trsPointsTask, specialBonusSettingsTask, maxBetTask);

            if (token.IsCancellationRequested)
            {
                return;
            }

            Log.Info($"MaxMegaBonusValue = {megaBonusSettingsTask.Result.MaxMegaBonusValue}");
            Log.Info($"SpecialBonusValue = {specialBonusSettingsTask.Result.SpecialBonusValue}");
            Log.Info($"MaxBet = {maxBetTask.Result}");

            levelUpInfo.MaxMegaBonus = megaBonusSettingsTask.Result.MaxMegaBonusValue;
            levelUpInfo.SpecialBonus = specialBonusSettingsTask.Result.SpecialBonusValue;
            levelUpInfo.TrsPoints = trsPointsTask.Result;
            levelUpInfo.IsNotificationMode = _featureProvider.IsSegmentIdEnabled(GameFeature.OneRewardDisabled);
            // A max bet that IsInsignificant reports as negligible, such as a reply of 0, keeps
            // the value already in levelUpInfo instead of overwriting it.
            levelUpInfo.MaxBet = maxBetTask.Result.IsInsignificant() ? levelUpInfo.MaxBet : maxBetTask.Result;
        }

        /// <summary>
        /// Returns 0 without any request when the rewards service is disabled. Otherwise it reads
        /// LevelUpStatusPoints only after RetrieveOneRewardData has completed.
        /// </summary>
        private async Task<double> GetTrsPoints()
        {
            if (_trsService.Enabled == false)
            {
                return 0;
            }

            await _trsService.RetrieveOneRewardData();

            return _oneReward.LevelUpStatusPoints;
        }

        /// <summary>
        /// The checks run in a fixed order and each match overwrites the label, so LevelBlast beats
        /// DoubleBoom and an active LevelBoom booster beats both; IsGolden is only ever set to
        /// true. Example: with DoubleBoom on even levels and LevelBlast for level 15, level 24 is
        /// golden with the DoubleBoom label. Level 25 gets the LevelBlast label, since 25 % 10
        /// equals 15 % 10 and 25 is odd.
        /// </summary>
        public LevelUpPromotionData GetPromotionData(int level)
        {
            var levelUpPromotionData = new LevelUpPromotionData();

            // The golden checks pass the level-up shield indicator to IsEnabled, whereas
            // GetPromotionsMultiplier calls IsEnabled without one. Which promotions colour the
            // shield and which add to the multiplier are therefore decided by separate checks.
            if (_promotionProvider.Promotions.IsEnabled(GamePromotion.DoubleBoom, AppCustomizations.Promotions.PopUp.LevelUpShield.Indicator))
            {
                var settings = _promotionProvider.Promotions.Get(GamePromotion.DoubleBoom).GetData<DoubleBoomData>();
                if ((level % 2) == (settings.isEven ? 0 : 1))
                {
                    levelUpPromotionData.IsGolden = true;
                    levelUpPromotionData.Label = settings.label;
                }
            }

            if (_promotionProvider.Promotions.IsEnabled(GamePromotion.LevelBlast, AppCustomizations.Promotions.PopUp.LevelUpShield.Indicator))
            {
                var settings = _promotionProvider.Promotions.Get(GamePromotion.LevelBlast).GetData<LevelBlastData>();
                if ((level % 10) == (settings.level % 10))
                {
                    levelUpPromotionData.IsGolden = true;
                    levelUpPromotionData.Label = settings.label;
                }
            }

            if (_boostersService.IsLevelBoomActive)
            {
                var levelBoomBooster = _boostersService.Boosters.Get<LevelBoomBooster>();
                levelUpPromotionData.IsGolden = true;
                levelUpPromotionData.Label = AppResources.Booster_LevelBoomFullName;
                // Example: with LastDigit 4, level 24 takes Multiplier and level 25 takes
                // SecondMultiplier. Without an active booster, Multiplier keeps whatever a new
                // LevelUpPromotionData holds before the promotions are added.
                levelUpPromotionData.Multiplier = (level % 10 == levelBoomBooster.LastDigit) ?
                    levelBoomBooster.Multiplier : levelBoomBooster.SecondMultiplier;
            }

            // Added rather than assigned, so the booster and promotion multipliers stack.
            levelUpPromotionData.Multiplier += GetPromotionsMultiplier(level);

            return levelUpPromotionData;
        }

        /// <summary>
        /// Sums the multipliers of every enabled promotion whose level rule matches, and returns 0
        /// when none does. Example: DoubleBoom with multiplier 2 on even levels plus LevelBlast
        /// with multiplier 3 for level 30 gives 5 at level 40 and 2 at level 42.
        /// </summary>
        private double GetPromotionsMultiplier(int currentLevel)
        {
            double result = 0;

            if (_promotionProvider.Promotions.IsEnabled(GamePromotion.DoubleBoom))
            {
                var settings = _promotionProvider.Promotions.Get(GamePromotion.DoubleBoom).GetData<DoubleBoomData>();
                if ((currentLevel % 2) == (settings.isEven ? 0 : 1))
                {
                    result += settings.multiplier;
                }
            }

            if (_promotionProvider.Promotions.IsEnabled(GamePromotion.LevelBlast))
            {
                var settings = _promotionProvider.Promotions.Get(GamePromotion.LevelBlast).GetData<LevelBlastData>();
                if ((currentLevel % 10) == (settings.level % 10))
                {
                    result += settings.multiplier;
                }
            }

            return result;
        }

        private async Task<double> GetMaxBet(CancellationToken token)
        {
            var getMaxBetTcs = new TaskCompletionSource<double>();

            // The subscription is made before the request below is published, so a reply sent
            // during the publish is not missed. TrySetResult keeps only the first value if several
            // replies arrive.
            IDisposable subscription = _eventBusService.Subscribe("BRITEVEX.Machines:MachinesActivity", "AvailableMaxTotalBetChanged",
                (double bet) => { getMaxBetTcs.TrySetResult(bet); }, null);

            // Cancellation completes the wait with 0, which the caller discards after its own
            // cancellation check. The returned task completes only through a reply or a
            // cancellation.
            token.Register(() =>
            {
                getMaxBetTcs.TrySetResult(0);
            });

            // The using block disposes the bus subscription once the await finishes, however it
            // completed.
            using (subscription)
            {
                _eventBusService.PublishSimple("BRITEVEX.Machines:ResponseTracker", "ReloadBetsRequest");
                return await getMaxBetTcs.Task;
            }
        }
    }
}
