/*
 * Runs the free lotto bonus screen from loading to collecting the reward. OnStart loads the screen
 * resources, the lotto settings and the royal special bonus settings, then wires the screen events
 * and shows the intro. The shuffle button then gets a shuffle result, either from a new spin or
 * rebuilt from a pending user bonus. It animates the winning ball and shows a summary built from
 * the shuffle and settings models. The collect button collects the bonus, animates the coins and
 * completes the controller. Any empty model, dead controller or failed collect ends the flow early
 * with LottoBonusResult.Nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using JetBrains.Annotations;
using SF.Analytics.Api;
using SF.Common.Logging;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.FeaturesTracking;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.LottoBonus;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.GameState;
using BRITEVEX.Contracts.Notifications;
using SF.Common.View.Extensions;
using SF.Common.Utils.Extensions;
using BRITEVEX.LottoBonus.Animation;
using BRITEVEX.LottoBonus.Exception;
using BRITEVEX.LottoBonus.Service;
using BRITEVEX.LottoBonus.Settings;
using BRITEVEX.LottoBonus.View;
using BRITEVEX.LottoBonus.ViewModel;
using BRITEVEX.LottoBonus.ViewModel.WinResultView;
using BRITEVEX.Promotions.Contracts;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Shared.Controllers.Currency;
using BRITEVEX.Shared.Gifts.Animations;
using BRITEVEX.Shared.Gifts.View;
using BRITEVEX.Shared.IAP;
using BRITEVEX.Shared.Profile;
using BRITEVEX.Shared.Profile.Services;
using BRITEVEX.Trs.API.Contracts.Service;
using BRITEVEX.Trs.API.Model;
using BRITEVEX.Trs.API.Settings;
using BRITEVEX.Trs.Exceptions;
using BRITEVEX.Trs.Model;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.Utils.FormatProviders.Contracts;
using BRITEVEX.TimeBonuses.API.Model;
using BRITEVEX.TimeBonuses.API.Model.LottoBonus.Settings;
using BRITEVEX.TimeBonuses.API.Model.LottoBonus.Shuffle;
using BRITEVEX.TimeBonuses.API.Model.SpecialBonus.Settings;
using BRITEVEX.TimeBonuses.API.Service;
using BRITEVEX.TimeBonuses.API.Service.Exceptions;
using BRITEVEX.Tutorial.Model.Stats;
using Monosyne.Scene.V3;
using SF.Common.UI.ViewContext;
using XLog;

namespace BRITEVEX.LottoBonus.Controller
{
    public class LottoBonusFreeController : LottoBonusControllerBase<LottoBonusFreeScreen>
    {
        /// <summary>
        /// When true, Finish keeps the screen from fading out, runs a fade-in animation after the
        /// coins and skips the allow-notifications check.
        /// </summary>
        public bool IsLottoPremiumEnabled;
        /// <summary>
        /// When true, the shuffle rebuilds its result from the pending user bonus instead of
        /// spinning. The summary then shows only base value, total and multiplier.
        /// </summary>
        public bool IsRestoreBonus;

        private static readonly Logger Log = LogManager.Default.GetLogger("LottoBonusFreeController");
        private readonly IBalanceProvider _balanceProvider;
        /// <summary>
        /// Set by OnShuffleButtonClicked; SelectedIndex, GetWinResultData and Finish read it
        /// afterwards, so they must run only after a non-empty shuffle result has been stored.
        /// </summary>
        private LottoBonusShuffleModel _lottoBonusShuffleModel;
        private LottoBonusSettingsModel _lottoBonusSettingsModel;
        /// <summary>
        /// Multipliers of every ball in settings order, used only to pick the largest one for the
        /// intro text.
        /// </summary>
        private List<double> _multipliers;
        private SpecialBonusSettingsModel _specialBonusSettingsModel;

        public LottoBonusFreeController(
            [NotNull] IUIFactory uiFactory,
            [NotNull] IOverlayFactory overlayFactory,
            [NotNull] IExecutionStrategies executionStrategies,
            [NotNull] LottoBonusSettings lottoBonusSettings,
            [NotNull] SlotomaniaAnalytics slotomaniaAnalytics,
            [NotNull] ICommandFactory commandFactory,
            [NotNull] IAllowNotificationsTrigger allowNotificationsTrigger,
            [NotNull] IBalanceUpdater balanceUpdater,
            [NotNull] GameSession gameSession,
            [NotNull] Monosyne.Game game,
            [NotNull] ITrsService trsService,
            [NotNull] ILoyaltyService loyaltyService,
            [NotNull] DynamicConfig.IDynamicConfig dynamicConfig,
            [NotNull] IRemoteAssetsHandler assetsHandler,
            [NotNull] LoyaltySettings loyaltySettings,
            EventBus.IEventBusService eventBusService,
            IApplicationStateHolder applicationStateHolder,
            IFeatureProvider featureProvider,
            IPromotionProvider promotionProvider,
            [NotNull] ITimeBonusesService timeBonusesService,
            [NotNull] IUserBonusService userBonusService,
            [NotNull] IBalanceProvider balanceProvider
        )
            : base(uiFactory, overlayFactory, commandFactory, executionStrategies, gameSession, game,
                slotomaniaAnalytics, balanceUpdater, allowNotificationsTrigger, trsService, loyaltyService, dynamicConfig,
                lottoBonusSettings, assetsHandler, loyaltySettings, eventBusService, applicationStateHolder, featureProvider,
                promotionProvider, timeBonusesService, userBonusService)
        {
            _balanceProvider = balanceProvider;
        }

        protected override BonusTypeId BonusType => BonusTypeId.LottoBonusFree;

        /// <summary>
        /// Ball ids are treated as one-based, so ball id 1 maps to index 0. With no win ids,
        /// FirstOrDefault gives 0 and the index becomes -1.
        /// </summary>
        private int SelectedIndex => _lottoBonusShuffleModel.WinBallIds.FirstOrDefault() - 1;

        /// <summary>
        /// Any failure before the screen is shown completes with Nothing, so no handlers are
        /// attached in that case.
        /// </summary>
        protected override async void OnStart()
        {
            var result = await TryCreateResources("lottobonus_free_facelift");
            if (!result)
            {
                Complete(LottoBonusResult.Nothing);
                return;
            }

            // The overlay stays up only while both settings requests are awaited and is disposed
            // before the checks below.
            using (OverlayFactory.Show(ViewContext))
            {
                _lottoBonusSettingsModel = await GetLottoBonusSettings();
                var modelBase = await TimeBonusesService.GetSettings(BonusTypeId.RoyalSpecialBonus);
                _specialBonusSettingsModel=modelBase as SpecialBonusSettingsModel;
            }

            // The controller may have been stopped during the awaits, so liveness is checked
            // before touching Screen. Either settings model being its Empty instance also aborts
            // the flow.
            if (!IsControllerAlive ||
                _lottoBonusSettingsModel == LottoBonusSettingsModel.Empty ||
                _specialBonusSettingsModel==SpecialBonusSettingsModel.Empty)
            {
                Complete(LottoBonusResult.Nothing);
                return;
            }

            Screen.ShuffleButtonClicked += OnShuffleButtonClicked;
            Screen.WinResultViewCollectButtonClicked += OnWinResultViewCollectButtonClicked;
            // Each balance-indication step subtracts the animated delta from the pending bonus
            // value shown to the balance updater.
            Screen.BalanceIndicationAnimator.RunUpdateBalance += delta =>
                BalanceUpdater.DecreaseDelta(BonusValue, delta);
            _multipliers = new List<double>();
            _lottoBonusSettingsModel.BallModels.Each(x => _multipliers.Add(x.Multiplier));

            // Divides out the club and pras bonuses to get the base special-bonus value. For
            // example, a win value of 300 with club 1 and pras 1 gives 300 / 3 = 100 for the intro
            // text.
            var param = _specialBonusSettingsModel.BonusWinValue / (1 + _specialBonusSettingsModel.ClubMultiplier + _specialBonusSettingsModel.PrasMultiplier);
            Screen.SetIntroText(param, _multipliers.Max());
            Screen.SetInitialValues(
                _specialBonusSettingsModel.BonusWinValue,
                _lottoBonusSettingsModel.BallModels,
                StopToken);

            TrackSimpleEvent("COLLECT_LOTTO_BONUS");
            ViewContext.Show(Screen, StopToken,
                ShowingBehaviorHelper.ConfigureFade(
                    ShowingBehaviors<AbstractNode>.EmptyShowingBehavior(),
                    f => f.InitialFadeCoefficient = 1f));
        }

        /// <summary>
        /// Only the shuffle, close and collect handlers are detached here; the balance-animation
        /// lambda added in OnStart is left attached.
        /// </summary>
        protected override void OnStop()
        {
            if (Screen != null)
            {
                Screen.ShuffleButtonClicked -= OnShuffleButtonClicked;
                Screen.CloseButtonClicked -= OnWinResultViewCloseButtonClicked;
                Screen.WinResultViewCollectButtonClicked -= OnWinResultViewCollectButtonClicked;
            }

            TrackSimpleEvent("LOTTO_BONUS_COMPLETE_SCREEN");
        }

        protected override async Task ShowAlreadyCollectedPopup()
        {
            var popup = await UIFactory.CreateAndInitializeAsync<AlreadyCollectedPopup>(StopToken);
            if (IsControllerAlive && popup != null)
            {
                await this.CreateAndShowPopup(() => popup.AsLottoBonus());
            }
        }

        /// <summary>
        /// Hiding the shuffle button first keeps it from starting a second spin while the request
        /// and animations run.
        /// </summary>
        private async void OnShuffleButtonClicked()
        {
            Screen.BtnShuffle_Hide();
            using (OverlayFactory.Show(ViewContext))
            {
                _lottoBonusShuffleModel = IsRestoreBonus ? await RestoreSpinBonus() : await SpinBonus();
            }

            if (!IsControllerAlive ||
                _lottoBonusShuffleModel == LottoBonusShuffleModel.Empty)
            {
                Complete(LottoBonusResult.Nothing);
                return;
            }

            // Finds the settings ball matching the first winning id, so the multiplier and display
            // come from local settings rather than the shuffle response.
            var winBallModel =
                _lottoBonusSettingsModel.BallModels.FirstOrDefault(x =>
                    x.BallId == _lottoBonusShuffleModel.WinBallIds.FirstOrDefault());

            if (winBallModel == null)
            {
                Log.Error("Win ball is null");
                Complete(LottoBonusResult.Nothing);
                return;
            }

            await Screen.SetSelectedValues(winBallModel, StopToken);
            if (!IsControllerAlive)
            {
                Log.Warn("Error during set selected values");
                Complete(LottoBonusResult.Nothing);
                return;
            }

            // BonusId is taken from the shuffle result here, before the animation.
            BonusId = _lottoBonusShuffleModel.BonusId;

            // The animation receives a single target index, so only the first winning ball is
            // animated even if WinBallIds holds more.
            await Shuffle(
                new LottoFreeAnimatorConfiguration(Screen.SphereR),
                new List<int> { SelectedIndex });


            // The shuffle animation can outlive the controller, so liveness is checked again
            // before showing results.
            if (!IsControllerAlive)
            {
                Log.Warn("Error during shuffle animation");
                Complete(LottoBonusResult.Nothing);
                return;
            }

            await ShowWinResult();
        }

        /// <summary>
        /// Rebuilds a shuffle model from the first pending LottoBonusFree user bonus and the royal
        /// special bonus settings. It returns Empty when the settings, the user bonus or the
        /// matching ball is missing.
        /// </summary>
        private async Task<LottoBonusShuffleModel> RestoreSpinBonus()
        {
            // This is a direct cast, so a non-null settings model of another type throws here
            // instead of yielding Empty.
            var modelBase = (SpecialBonusSettingsModel)await TimeBonusesService.GetSettings(BonusTypeId.RoyalSpecialBonus);

            if (modelBase == SpecialBonusSettingsModel.Empty)
            {
                return LottoBonusShuffleModel.Empty;
            }

            var userBonus = UserBonusService.GetBonusesInfo(BonusTypeId.LottoBonusFree).FirstOrDefault();
            if (userBonus == null)
            {
                return LottoBonusShuffleModel.Empty;
            }

            // Only the first stored win id is used below; an empty winIds list would make First
            // throw.
            var lottoBonusInfo = userBonus.GetBonusInfo<LottoBonusAdditionalInfo>();

            userBonus.TryGetBonusValue(out var value);
            var trsMultiplier = _lottoBonusSettingsModel.TrsMultiplier;

            var ballModel =
                _lottoBonusSettingsModel.BallModels.FirstOrDefault(x =>
                    x.BallId == lottoBonusInfo.winIds.First());

            if (ballModel == null)
            {
                Log.Error("win ball model is null. restoring failed.");
                return LottoBonusShuffleModel.Empty;
            }

            // The trs part is whatever the stored bonus value holds beyond the multiplied special
            // bonus. For example, a value of 1000 with a win value of 300 and a ball multiplier of
            // 3 gives 1000 - 900 = 100.
            var specialBonusBaseValue = modelBase.BonusWinValue * ballModel.Multiplier;
            var trsBonusValue = value - specialBonusBaseValue;

            // The value divided by the ball multiplier is passed as the un-multiplied amount, with
            // the full value, the trs remainder, the trs multiplier and the stored win ids.
            return new LottoBonusShuffleModel(userBonus.BonusId, value / ballModel.Multiplier, value,
                trsBonusValue, trsMultiplier, lottoBonusInfo.winIds);
        }

        /// <summary>
        /// The summary animation variant follows IsRestoreBonus, matching the reduced data
        /// GetWinResultData builds for restored bonuses.
        /// </summary>
        private async Task ShowWinResult()
        {
            TrackImpressionSuccessEvent(GameFeatureDialogTypes.CollectBonus);
            var winResultData = GetWinResultData();

            if (IsRestoreBonus)
            {
                await Screen.ShowSummaryAnimationsWithRestoring(winResultData);
            }
            else
            {
                await Screen.ShowSummaryAnimations(winResultData);
            }
            TrackSimpleEvent("LOTTO_BONUS_WELCOME_SCREEN");
        }

        /// <summary>
        /// First throws if the winning ball is absent, so this relies on OnShuffleButtonClicked
        /// having already found it.
        /// </summary>
        private LottoBonusWinResultData GetWinResultData()
        {
            var multiplier = _lottoBonusSettingsModel.BallModels.First(x =>
                x.BallId == _lottoBonusShuffleModel.WinBallIds.First()).Multiplier;

            // Splits the special bonus value back into its base share and multiplies it for each
            // part. For example, with a value of 300, club 1, pras 1 and ball multiplier 3, the
            // base is 100, and the pras win, club win and multiplied base are each 300.
            var specialBonusBase = _lottoBonusShuffleModel.SpecialBonusValue / (1 + _specialBonusSettingsModel.ClubMultiplier + _specialBonusSettingsModel.PrasMultiplier);
            var prasWinValue = specialBonusBase * _specialBonusSettingsModel.PrasMultiplier * multiplier;
            var trsMultiplier = _lottoBonusSettingsModel.TrsMultiplier;
            var slotoClubMultiplier = _specialBonusSettingsModel.ClubMultiplier;
            var slotoClubWinValue = specialBonusBase * slotoClubMultiplier * multiplier;

            // For a restored bonus only the stored base, total and multiplier are shown; the club,
            // pras and trs breakdown is left at defaults.
            if (IsRestoreBonus)
            {
                return new LottoBonusWinResultData
                {
                    SpecialBonusBaseValue = _lottoBonusShuffleModel.SpecialBonusValue,
                    MultipliedBonusValue = _lottoBonusShuffleModel.TotalBonusWinValue,
                    Multiplier = multiplier
                };
            }

            return new LottoBonusWinResultData
            {
                SpecialBonusBaseValue = specialBonusBase,
                SpecialBonusFullValue = _lottoBonusShuffleModel.SpecialBonusValue,
                Multiplier = multiplier,
                MultipliedBonusValue = specialBonusBase * multiplier,
                TrsBonusValue = _lottoBonusShuffleModel.TrsBonusValue,
                SlotoClubMultiplier = slotoClubMultiplier,
                SlotoClubWinValue = slotoClubWinValue,
                TrsMultiplier = trsMultiplier,
                UserLoyaltyStatus = UserLoyaltyStatus,
                IsStatusBoostActive = IsStatusBoostActive,
                PrasMultiplier = _specialBonusSettingsModel.PrasMultiplier,
                PrasWinValue = prasWinValue,
                IsInnerCircleIndicationActive = LottoBonusSettings.IsInnerCircleIndicationActive
            };
        }

        /// <summary>
        /// Closing also goes through Finish, so the bonus is collected the same way as with the
        /// collect button.
        /// </summary>
        private void OnWinResultViewCloseButtonClicked()
        {
            TrackDialogActionEvent(GameFeatureDialogTypes.CollectBonus, GameFeatureDialogActionTypes.Close);
            Finish();
        }

        private void OnWinResultViewCollectButtonClicked()
        {
            TrackDialogActionEvent(GameFeatureDialogTypes.CollectBonus, GameFeatureDialogActionTypes.Collect);
            Finish();
        }

        /// <summary>
        /// Async void, so exceptions from the collect request or animations are not observed by any
        /// caller.
        /// </summary>
        private async void Finish()
        {
            BRITEVEX.UserBonuses.API.Model.UserBonuses.CollectUserBonusResponse response;
            Log.Info(LogCategory.Feature | LogCategory.Api, "Collect hourly Bonus");
            response = await CollectBonus();
            if (response == null)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Failed to collect Bonus");
                Complete(LottoBonusResult.Nothing);
                return;
            }

            // The collected coin amount from the response replaces the bonus value used for the
            // coin animation and the balance updater.
            BonusValue = response.GetCoinRewardAmount();
            if (IsLottoPremiumEnabled)
            {
                Screen.DisableFadeOut();
            }

            // The target balance is the current real balance plus the collected reward, so the
            // animation ends at the expected post-collect balance.
            await StartCoinsAnimation(BonusValue, _balanceProvider.Balance.RealBalance + response.GetCoinRewardAmount());
            if (!IsLottoPremiumEnabled)
            {
                await AllowNotificationsTrigger.CheckTrigger(this, AllowNotificationsSource.AfterBonus);
            }

            if (IsLottoPremiumEnabled)
            {
                using (var animator =
                    new LottoFadeAnimator(Game, Screen, LottoFadeAnimator.Mode.FadeIn)) 
                    await animator.Animate();
            }

            // The screen is closed before completion, and the result carries the ball models and
            // the special bonus value from the shuffle model.
            Screen.DoClose(Monosyne.Unit.Nothing);
            Complete(new LottoBonusResult(_lottoBonusSettingsModel.BallModels, _lottoBonusShuffleModel.SpecialBonusValue));
        }
    }
}
