/*
 * Runs the mega bonus wheel screen from loading through payout, and on into an optional paid
 * golden spin. OnStart loads the wheel settings. It gets them from the time bonuses service or,
 * when that feature flag is off, from the legacy bonus API. InitializeSpin then wires the screen's
 * events and plays the multiplier stages that lift wedge values from their base to their final
 * amounts. A spin click fetches the result and ProcessSpinResponse stops the wheel on it; a
 * collect click pays out and then runs BuyGoldenSpinFlow, which hosts a BuyGoldenSpinController
 * and, on a successful purchase, turns the same screen into the golden wheel. BonusType,
 * _settingsModel, _spinModel and _goldenValuesUpdateState are shared across these steps, and
 * nearly every await is followed by an IsControllerAlive check because the controller can be
 * stopped while it waits.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using Autofac;
using Core;
using Core.Utils;
using EventBus;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using Monosyne.Audio;
using Monosyne.Components;
using Monosyne.Components.Base;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Graphics.Primitives;
using Monosyne.Ext.UnityProxies;
using Monosyne.Scene.V3;
using Monosyne.Tools;
using PaymentPageTemplate.API;
using SF.Common.Controllers.Infra;
using SF.Common.Controllers.MVVM;
using SF.Common.Logging;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.UI.Events;
using SF.Common.UI.Events.Components;
using SF.Common.UI.PopupStateEvents;
using SF.Common.UI.Presentation.Containers;
using SF.Common.UI.ReactiveExtensions;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using SF.Common.View.FullScreen;
using SF.Common.View.FullScreen.Events;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Trs.API.Contracts.Service;
using BRITEVEX.Trs.API.Model.Loyalty;
using BRITEVEX.Trs.API.Settings;
using Sm.UISounds.Behaviours.Common;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.Bonuses.API.Contracts;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.MegaBonus;
using BRITEVEX.CoinsFlyAnimation.Api;
using BRITEVEX.CoinsFlyAnimation.Api.CommandProxies;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Analytics;
using SM.BonusShared.Enums;
using BRITEVEX.Collections.Rewards.Api.Model;
using BRITEVEX.Collections.Rewards.API.Model.Jackpot;
using BRITEVEX.Collections.Rewards.Communication.Attributes;
using BRITEVEX.Collections.Rewards.Communication.Model;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Currency;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.Contracts.Views;
using SM.Currency.API.Settings;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.MegaBonus.Controller.Answer;
using BRITEVEX.MegaBonus.Model;
using BRITEVEX.MegaBonus.Model.Sharing;
using BRITEVEX.MegaBonus.Protocol.DrarevelModel;
using BRITEVEX.MegaBonus.View;
using SM.MultiplierBonus;
using BRITEVEX.Payments.API.Contracts.Benefits;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Promotions;
using BRITEVEX.Promotions.Model;
using BRITEVEX.RegistrationReminders.API.Command.Params;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Segmentation;
using SM.Service.Currency;
using BRITEVEX.Sharing.API;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.GameSharing.API.Model;
using BRITEVEX.Machines.Contracts.Operations;
using BRITEVEX.MegaBonus.Api.Model;
using BRITEVEX.Shared.Analytics.Events;
using BRITEVEX.Shared.Animations;
using BRITEVEX.Shared.Casino.Common.Jackpot;
using BRITEVEX.Shared.Common.Extensions;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Shared.Common.Services;
using BRITEVEX.Shared.Common.Services.Logout;
using BRITEVEX.Shared.Common.Unity.Scripts.UI;
using BRITEVEX.Shared.Common.Unity.Scripts.UI.Components.Extensions;
using BRITEVEX.Shared.Gifts.View;
using BRITEVEX.Shared.Payments.CrossPurchase;
using BRITEVEX.Shared.Payments.Popup;
using BRITEVEX.Shared.MegaBonus;
using BRITEVEX.Shared.SlotoClub.Model;
using BRITEVEX.Shared.Common.Events.CommandProxies;
using BRITEVEX.Shared.Beta.Events;
using BRITEVEX.Shared.Payments.Events;
using BRITEVEX.Shared.Balance.Events;
using BRITEVEX.Shared.Feature.Data;
using BRITEVEX.Shared.Feature.Data.Interface;
using BRITEVEX.Shared.FeatureSettings.Achievements;
using BRITEVEX.Shared.FeatureSettings.AdventuresJackpot;
using BRITEVEX.Shared.FeatureSettings.Calendar;
using BRITEVEX.Shared.FeatureSettings.ContributiveBonus;
using BRITEVEX.Shared.FeatureSettings.ElevatorMinigame;
using BRITEVEX.Shared.FeatureSettings.EliteClub;
using BRITEVEX.Shared.FeatureSettings.Guilds;
using BRITEVEX.Shared.FeatureSettings.JackpotBonuses;
using BRITEVEX.Shared.FeatureSettings.InApp;
using BRITEVEX.Shared.FeatureSettings.FlyingChip;
using BRITEVEX.Shared.FeatureSettings.Missions;
using BRITEVEX.Shared.FeatureSettings.PachinkoMiniGame;
using BRITEVEX.Shared.FeatureSettings.Promo;
using BRITEVEX.Shared.FeatureSettings.TimeResource;
using BRITEVEX.Shared.FeatureSettings.Upgradability;
using BRITEVEX.Shared.FeatureSettings.VipClub;
using BRITEVEX.Shared.Payments.Controller;
using BRITEVEX.Shared.Payments.CrossPurchase.Events;
using BRITEVEX.Shared.Payments.EventStamps;
using BRITEVEX.Shared.Payments.SmsMessage;
using BRITEVEX.Shared.PetBook.API;
using BRITEVEX.Shared.Preload.LoginToMainScene;
using BRITEVEX.Shared.Preview.Popup;
using BRITEVEX.Shared.Preview.StaticSessionData;
using BRITEVEX.Shared.Registration.EventTypes;
using BRITEVEX.Shared.RegistrationReminders;
using BRITEVEX.Shared.Stash.Popup.Animation;
using BRITEVEX.Shared.Stash.ProfessionsData;
using BRITEVEX.Shared.SlotoClub;
using BRITEVEX.Shared.Social;
using BRITEVEX.Shared.Social.Facebook;
using BRITEVEX.Shared.StatusBar;
using BRITEVEX.Shared.Config.Statuses;
using BRITEVEX.Shared.Unity.Scripts.UI.CoinFly;
using BRITEVEX.Shared.Unity.Scripts.UI.Coins;
using BRITEVEX.Shared.VipClub;
using BRITEVEX.Shared.VipClub.Model;
using BRITEVEX.StaticAssetsLoadingSettings;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TimeBonuses.API;
using BRITEVEX.TimeBonuses.API.Model;
using BRITEVEX.TimeBonuses.API.Model.MegaBonus.Settings;
using BRITEVEX.TimeBonuses.API.Model.MegaBonus.Spin;
using BRITEVEX.TimeBonuses.API.Service;
using BRITEVEX.TimeMachine.API;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Events;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using SocialNetwork.Permissions;
using Transitions;
using VersionComparison;
using XLog;
#endregion Using Directives

namespace BRITEVEX.MegaBonus.Controller
{
    /// <summary>
    /// Implementation of MegaBonus controller
    /// </summary>
    public partial class MegaBonusController : UIControllerWithResultBase, ICommandFactoryAware
    {
        #region Private Fields

        /// <summary>
        /// Starts with an empty delegate so it can be raised without a null check.
        /// BuyGoldenSpinFlow adds the child purchase controller's handler for the duration of the
        /// purchase, and OnSpinClicked raises it instead of spinning while _isBuyingGoldenSpin is
        /// true.
        /// </summary>
        private event Action<TransactionSourceType> BuyGoldenSpinClick = delegate { };
        /// <summary>
        /// Raised by OnCancelGoldenSpinClicked only while _canCancel is true, carrying the freshly
        /// set up options; BuyGoldenSpinFlow routes it to the child purchase controller's Cancel.
        /// </summary>
        private event Action<Shared.MegaBonus.MegaBonusOptions> CancelGoldenSpinClick = delegate { };

        /// <summary>
        /// Milliseconds; passed as AutoCloseTimeInMilliseconds to the in-app messages shown before
        /// the golden spin offer.
        /// </summary>
        private const int AutoCloseTime = 20000;
        /// <summary>
        /// Asset id used together with BannerAssetName by PrepareGoldenSpinFlow to fetch the golden
        /// spin banner media.
        /// </summary>
        private const string MegaBonusAssetId = "10";
        private const string BannerAssetName = "messageUrl";
        /// <summary>
        /// Name of a text asset under _settings.MainAssetId whose content is the URL of the golden
        /// spin background image.
        /// </summary>
        private const string GoldenBgAssetName = "GoldenBonusBg";
        /// <summary>
        /// Milliseconds of pause used between multiplier stages, after the wheel stops, and before
        /// the collect button in final-value mode.
        /// </summary>
        private const int MultiplierAnimationDelay = 1000;

        private readonly IMegaBonusApi _api;
        private readonly GameSession _gameSession;
        private readonly IBalanceProvider _balanceProvider;
        private readonly ILoyaltyService _loyaltyService;
        private readonly LoyaltySettings _loyaltySettings;
        private readonly IDynamicAssetsService _assetsService;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IFeatureProvider _featureProvider;
        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;
        private readonly ISharingAvailabilityProvider _sharingAvailabilityProvider;
        private readonly ISocialNetworkProfileProvider _socialNetworkProfileProvider;
        private readonly PromotionsUpdateService _promotionsUpdateService;
        private readonly IControllerFactory _controllerFactory;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IPermissionsManager _permissionsManager;
        private readonly MegaBonusSettings _settings;
        private readonly RenvatraAnalytics _analytics;
        private readonly IBoostersService _boostersService;
        private readonly IEventBusService _eventBusService;
        private readonly Shared.MegaBonus.MegaBonusOptions _megaBonusOptions;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly BlackOverlayFactory _blackOverlayFactory;
        private readonly IGamerSettings _gamerSettings;
        private readonly ITimeBonusesService _timeBonusesService;
        private readonly IUserBonusService _userBonusService;
        private readonly IDelayWrapper _delayWrapper;
        private readonly ICurrencyFormatter _currencyFormatter;

        /// <summary>
        /// Null until OnStart has loaded the asset bundle and created the screen; OnStop checks for
        /// null because the controller can stop before that point.
        /// </summary>
        private MegaBonusScreen _screen;
        /// <summary>
        /// Golden wheel values before the per-stage multipliers are applied. They are the raw
        /// amounts, or the amounts with booster and Pras divided out when final values are shown.
        /// The Booster and InnerCircle stages of OnGoldenValuesUpdating scale from these.
        /// </summary>
        private List<double> _goldenBaseValues = new List<double>();
        /// <summary>
        /// True from the moment the purchase offer is shown until DoGoldenSpin; while set, the spin
        /// button forwards to the purchase instead of spinning.
        /// </summary>
        private bool _isBuyingGoldenSpin;
        private FbDialogTypes _esFbMegaBonusReminder;
        private FbDialogTypes _esFbMegaBonus;
        /// <summary>
        /// Allows the cancel button to raise CancelGoldenSpinClick; true only between
        /// SetBuyGoldenSpinState and DoGoldenSpin.
        /// </summary>
        private bool _canCancel;
        /// <summary>
        /// Event bus subscription made in OnInitialize and released in OnDispose.
        /// </summary>
        private IDisposable _subscription;

        /// <summary>
        /// Which multiplier stage is animating; each Show*MultiplierAnimation method sets it for
        /// the length of its animation and resets it to None, and OnGoldenValuesUpdating reads it
        /// to decide what to add.
        /// </summary>
        private GoldenSpinValuesUpdateState _goldenValuesUpdateState;
        /// <summary>
        /// Running fractions added by OnGoldenValuesUpdating, both reset to zero at the start of
        /// each final-value golden flow. Trs and Friends share the first one and scale raw wedge
        /// amounts; Booster and InnerCircle share the second and scale _goldenBaseValues.
        /// </summary>
        private float _goldenValuesModifier;
        private float _goldenBaseValuesModifier;
        /// <summary>
        /// Current wheel configuration; PrepareGoldenSpinFlow replaces it with the golden settings,
        /// so after a purchase every wedge lookup reads golden data.
        /// </summary>
        private MegaBonusSettingsModel _settingsModel;
        /// <summary>
        /// Result of the latest spin, consumed by ProcessSpinResponse, the result panel and
        /// OnCollectClicked for its bonus id.
        /// </summary>
        private MegaBonusSpinModel _spinModel;
        /// <summary>
        /// Set only in OnStart when restoring a mega bonus; ProcessRestoreBonus rebuilds the spin
        /// result from these instead of asking the server.
        /// </summary>
        private MegaBonusAdditionalInfo _megaBonusAdditionalInfo;
        private UserBonus _userBonus;

        #endregion Private Fields

        #region Public Properties

        public override bool HasFastInitialization => true;

        /// <summary>
        /// AutofacExtensions.Factory.ICommandFactory instance
        /// </summary>
        public ICommandFactory CommandFactory { get; }

        #endregion Public Properties

        #region Internal Properties
        /// <summary>
        /// Evaluated on each access, so the feature flag is re-read every time; it selects the time
        /// bonuses and user bonus services over the legacy _api calls in loading, spinning,
        /// collecting and golden preparation.
        /// </summary>
        private bool UseTimeBonusesService => _featureProvider.IsFeatureIdEnabled(GameFeatureString.TimeBonusesApiMigration);
        #endregion Internal Properties

        #region Public Fields

        /// <summary>
        /// Type of bonus to spin and receive
        /// </summary>
        public BonusTypeId BonusType;
        /// <summary>
        /// Set by the caller. Together with BonusType megaBonus it makes OnStart load the stored
        /// bonus and makes the first spin replay it through ProcessRestoreBonus. OnSpinClicked
        /// clears it after that one use.
        /// </summary>
        public bool IsRestoreBonus;
        public bool IsRestore;

        #endregion Public Fields

        #region Constructor

        /// <summary> ctor </summary>
        public MegaBonusController(IUIFactory uiFactory, IOverlayFactory overlayFactory, IMegaBonusApi api, GameSession gameSession,
            IBalanceProvider balanceProvider, ILoyaltyService loyaltyService, PromotionsUpdateService promotionsUpdateService,
            IControllerFactory controllerFactory, IExecutionStrategies executionStrategies, IPermissionsManager permissionsManager, MegaBonusSettings settings,
            RenvatraAnalytics analytics, ICommandFactory commandFactory, IBoostersService boostersService, IEventBusService eventBusService,
            IRemoteAssetsHandler assetsHandler, BlackOverlayFactory blackOverlayFactory, LoyaltySettings loyaltySettings, IDynamicAssetsService assetsService,
            GenericCommandProxy commandProxy, IFeatureProvider featureProvider, 
            IInnerCircleAvailableSettings innerCircleAvailableSettings, ISharingAvailabilityProvider sharingAvailabilityProvider, 
            IGamerSettings gamerSettings, ISocialNetworkProfileProvider socialNetworkProfileProvider,
            ITimeBonusesService timeBonusesService, IUserBonusService userBonusService,
            IDelayWrapper delayWrapper, ICurrencyFormatter currencyFormatter) : base(uiFactory, overlayFactory)
        {
            _api = api;
            _gameSession = gameSession;
            _balanceProvider = balanceProvider;
            _loyaltyService = loyaltyService;
            _loyaltySettings = loyaltySettings;
            _assetsService = assetsService;
            _commandProxy = commandProxy;
            _featureProvider = featureProvider;
            _innerCircleAvailableSettings = innerCircleAvailableSettings;
            _sharingAvailabilityProvider = sharingAvailabilityProvider;
            _socialNetworkProfileProvider = socialNetworkProfileProvider;
            _timeBonusesService = timeBonusesService;
            _userBonusService = userBonusService;
            _promotionsUpdateService = promotionsUpdateService;
            _controllerFactory = controllerFactory;
            _executionStrategies = executionStrategies;
            _permissionsManager = permissionsManager;
            _settings = settings;
            _analytics = analytics;
            CommandFactory = commandFactory;
            _boostersService = boostersService;
            _eventBusService = eventBusService;
            _blackOverlayFactory = blackOverlayFactory;
            _gamerSettings = gamerSettings;
            // Created here rather than injected; the same instance is given to the screen and to
            // the cancel event, and its flags steer most of the branches below.
            _megaBonusOptions = new Shared.MegaBonus.MegaBonusOptions();
            _assetsHandler = assetsHandler;
            _delayWrapper = delayWrapper;
            _currencyFormatter = currencyFormatter;
        }

        #endregion Constructor

        #region BaseController override

        /// <summary>
        /// The two dialog types label the analytics events of the friends permission popups; the
        /// subscription stops background sounds while a reward popup is open and restarts them when
        /// it closes.
        /// </summary>
        protected override void OnInitialize()
        {
            _esFbMegaBonusReminder = FbDialogTypes.FbDialogTypeMegabonusReminder;
            _esFbMegaBonus = FbDialogTypes.FbDialogTypeMegabonus;
            _subscription = _eventBusService.Subscribe<bool>("BRITEVEX.SecondCurrency", "RewardPopupStateChanged", OnRewardPopupStateChanged);
        }

        protected override async void OnStart()
        {
            // A restore needs the stored bonus's additional info so the wheel settings and spin
            // result can match the win already granted; with no stored mega bonus both fields stay
            // null and the normal path is used.
            if (IsRestoreBonus && BonusType == BonusTypeId.megaBonus)
            {
                _userBonus = _userBonusService.GetBonusesInfo(BonusTypeId.megaBonus).FirstOrDefault();
                _megaBonusAdditionalInfo = _userBonus?.GetBonusInfo<MegaBonusAdditionalInfo>();
            }
            Log.Info(LogCategory.Feature | LogCategory.Init | LogCategory.Api, $"Get Megabonus with type {BonusType}");

            await _promotionsUpdateService.UpdatePromotions(true);

            if (!IsControllerAlive)
            {
                Complete(Unit.Nothing);
                return;
            }

            // The "mega_bonus" asset bundle must be loaded before the screen can be created;
            // failure or a stop while waiting is logged to analytics and ends the controller with
            // no result.
            if (!await _assetsHandler.RequestAndWait("mega_bonus", StopToken, ViewContext, OverlayFactory) || !IsControllerAlive)
            {
                _analytics.LogEvent(DailyBonusEvents.MegaBonusErrorEvent(BonusType, "Failed to create MegaBonus screen"));
                Complete(Unit.Nothing);
                return;
            }
            // The share checkbox starts from the player's saved checkbox setting.
            _screen = UIFactory.CreateAndInitialize<MegaBonusScreen>().WithShareValueHolder(_gamerSettings.ShareCheckboxStateChecked);

            // Three sources: a restored mega bonus with additional info asks the service for that
            // bonus's configurationId so the wedges match the stored win; otherwise the service is
            // asked by bonus type; with the flag off the legacy response is converted. The as
            // casts give null for any other settings type, which the next check rejects.
            _settingsModel = UseTimeBonusesService
                ? _megaBonusAdditionalInfo != null && BonusType == BonusTypeId.megaBonus && IsRestoreBonus
                    ? await _timeBonusesService.GetSettings(BonusType, _megaBonusAdditionalInfo.configurationId)
                        as MegaBonusSettingsModel
                    : await _timeBonusesService.GetSettings(BonusType) as MegaBonusSettingsModel
                : await BuildSettingsModelFromLegacyResponse();

            if (!IsControllerAlive || _settingsModel == null || _settingsModel == MegaBonusSettingsModel.Empty)
            {
                Log.Error("mega bonus settings data is not valid");
                Complete(Unit.Nothing);
                return;
            }

            // InitializeSpin and LoadDynamicBackground run on without being awaited, so the screen
            // is shown at once while the multiplier stages and background download continue.
            InitializeSpin();
            LoadDynamicBackground();
            ViewContext.Show(_screen, StopToken);
        }

        /// <summary>
        /// Converts the legacy GetMegaBonus response into a settings model. On a null response or a
        /// stopped controller it completes the controller itself and returns Empty, so callers only
        /// need to test for Empty. The Pras ratio is the configured percent over 100, e.g. 25
        /// becomes 0.25.
        /// </summary>
        private async Task<MegaBonusSettingsModel> BuildSettingsModelFromLegacyResponse()
        {
            var response = await InitializeBonus(BonusType);
            if (response == null || !IsControllerAlive)
            {
                Log.Error("bad mega bonus response");
                Complete(Unit.Nothing);
                return MegaBonusSettingsModel.Empty;
            }

            var wedges = FillMegaBonusWedgesFromResponse(response);

            var prasRatio = _settings.PrasBenefitPercent / 100.0;
            return new MegaBonusSettingsModel(wedges, response.bonusMultiplier, response.totalMaxMegaBonusValue, prasRatio);
        }

        /// <summary>
        /// Builds one wedge per segment by looking up the segment whose key is the index as text
        /// ("0", "1", …), so the keys must be exactly 0 to Count-1 or First throws. Each wedge's
        /// Trs amount is trsModifier/100 of its amount, e.g. 1000 with trsModifier 20 gives 200;
        /// the id is the key parsed back, which equals the index.
        /// </summary>
        private static MegaBonusWedge[] FillMegaBonusWedgesFromResponse(MegaBonusValuesResponse response)
        {
            MegaBonusWedge[] wedges = new MegaBonusWedge[response.segments.Count];
          
            for (int i = 0; i < wedges.Length; i++)
            {
                var amount = response.segments.First(x => x.Key == i.ToString()).Value;
                wedges[i] = new MegaBonusWedge(int.Parse(response.segments.First(x => x.Key == i.ToString()).Key), 0, amount, response.trsModifier/100.0*amount, response.trsModifier, response.friendsModifier);
            }

            return wedges;
        }

        /// <summary>
        /// Fetches the golden background URL through the asset cache; a stopped controller or an
        /// empty value leaves the screen's default background in place.
        /// </summary>
        private async void LoadDynamicBackground()
        {
            var goldenBonusBgUrl = await _assetsService.GetTextAssetWithCache(_settings.MainAssetId, GoldenBgAssetName, StopToken);
            if (!IsControllerAlive)
            {
                return;
            }
            if (string.IsNullOrEmpty(goldenBonusBgUrl))
            {
                Log.Error($"Can not load background for Golden Spin. {nameof(goldenBonusBgUrl)} IsNullOrEmpty");
                return;
            }
            _screen.SetGoldenBonusBgUrl(goldenBonusBgUrl);
        }

        private void OnRewardPopupStateChanged(bool isOpened)
        {
            if (isOpened)
            {
                _screen.StopBackgroundSounds();
                return;
            }
            _screen.StartBackgroundSounds();
        }

        /// <summary>
        /// Pushes bonus type and options to the screen, then builds the golden or regular wheel.
        /// The golden setup is not awaited, so the handlers below are attached right away. Spin is
        /// attached here except in golden final-value mode, where InitializeFinalValueInGoldenFlow
        /// attaches it after its animations so the wheel cannot be spun mid-stage.
        /// </summary>
        private async void InitializeSpin()
        {
            _screen.ViewBonusType = BonusType;
            Log.Info(LogCategory.Feature | LogCategory.Init, "Initialize UI");

            SetupBonusOptions();

            _screen.SetupInitialData(_megaBonusOptions);
            _canCancel = false;
            if (BonusType == BonusTypeId.goldenBonus)
            {
                InitializeGoldenSpin();
            }
            else
            {
                await InitializeRegularSpin();
                if (!IsControllerAlive)
                {
                    return;
                }
            }

            if (!IsGoldenAndFinalValuesEnabled)
            {
                _screen.Spin += OnSpinClicked;
            }

            _screen.Collect += OnCollectClicked;
            _screen.CancelGoldenSpin += OnCancelGoldenSpinClicked;
            _screen.GiveFriendsPermissionClick += ScreenOnGiveFriendsPermissionClick;
        }

        #endregion BaseController override

        #region InitializeSpin

        /// <summary>
        /// Turns the ratio back into a whole percent by truncation, e.g. a ratio of 0.255 gives 25.
        /// </summary>
        private int GetPrasBenefitPercent()
        {
            return (int)(_settingsModel.PrasBonusRatio * 100);
        }

        /// <summary>
        /// Starts the wheel at the base values (amounts with booster and Pras divided out) with the
        /// central button disabled. It then replays each enabled stage, raising currentValues,
        /// animating the stage and pausing, and finally enables the button. While it runs, each
        /// UpdatingGoldenValues event from the screen redraws the wheel from currentValues.
        /// </summary>
        private async Task<Unit> InitializeRegularSpin()
        {
            _screen.ShowElements();
            _screen.SetCentralButtonActive(false);

            var cachedValues = _settingsModel.Wedges
                .Select(x => x.Amount)
                .ToArray();

            var baseValues = CalculateSpinBaseValues(cachedValues);
            var currentValues = baseValues.ToArray();
            Action setCurrentValues = () => _screen.Wheel.SetValues(currentValues);

            setCurrentValues();
            _screen.UpdatingGoldenValues += setCurrentValues;

            await _delayWrapper.Delay(MultiplierAnimationDelay);
            if (!IsControllerAlive)
            {
                return Unit.Nothing;
            }

            if (_megaBonusOptions.IsBonanzaActive)
            {
                // The booster is expressed as a percent of the base values: (BoosterMultiplier -
                // 1) × 100. With a booster of 2 this is 100 percent, so a base of 500 becomes
                // 1000.
                ApplyMultiplier(currentValues, baseValues, (_megaBonusOptions.BoosterMultiplier - 1) * 100);
                await ShowMegaBonanzaMultiplierAnimation(_megaBonusOptions.BoosterMultiplier);
                if (!IsControllerAlive)
                {
                    return Unit.Nothing;
                }
                await _delayWrapper.Delay(MultiplierAnimationDelay);
                if (!IsControllerAlive)
                {
                    return Unit.Nothing;
                }
            }
            
            var prasBenefitPercent = GetPrasBenefitPercent();
            // Passing currentValues as its own base multiplies it by 1 + percent/100, undoing the
            // Pras division in CalculateSpinBaseValues: amount 2400 with booster 2 and Pras 20
            // starts at 1000, the booster stage makes 2000, and this stage makes 2400.
            if (_megaBonusOptions.IsPrasBenefitUiEnabled && prasBenefitPercent > 0)
            {
                ApplyMultiplier(currentValues, currentValues, prasBenefitPercent);
                await ShowInnerCircleMultiplierAnimation(prasBenefitPercent);
                if (!IsControllerAlive)
                {
                    return Unit.Nothing;
                }
                await _delayWrapper.Delay(MultiplierAnimationDelay);
                if (!IsControllerAlive)
                {
                    return Unit.Nothing;
                }
            }

            // Trs and friends percents are read from the first wedge and applied to all of them;
            // both snapshots are taken before the Trs stage, so friends is a percent of the same
            // pre-Trs values and does not compound: 1000 with Trs 20 and friends 10 ends at 1300,
            // not 1320.
            var trsModifier = _settingsModel.Wedges.First().TrsMultiplier;
            var prevWedgeValues = currentValues.ToArray();
            var baseFriendsValues = currentValues.ToArray();
            if (trsModifier > 0)
            {
                ApplyMultiplier(currentValues, prevWedgeValues, trsModifier);
                // The cast truncates a fractional percent for the animation label only; the wheel
                // values above use the full value.
                await ShowTrsMultiplierAnimation((int)trsModifier);
                if (!IsControllerAlive)
                {
                    return Unit.Nothing;
                }
                await _delayWrapper.Delay(MultiplierAnimationDelay);
                if (!IsControllerAlive)
                {
                    return Unit.Nothing;
                }
            }

            var friendsBonusModifier = _settingsModel.Wedges.First().FriendsBonusMultiplier;
            if (friendsBonusModifier > 0)
            {
                ApplyMultiplier(currentValues, baseFriendsValues, friendsBonusModifier);
                await ShowFriendsMultiplierAnimation((int)friendsBonusModifier);
                if (!IsControllerAlive)
                {
                    return Unit.Nothing;
                }
                await _delayWrapper.Delay(MultiplierAnimationDelay);
                if (!IsControllerAlive)
                {
                    return Unit.Nothing;
                }
            }

            // final wedge result animation
            _screen.UpdatingGoldenValues -= setCurrentValues;
            // Sets the final values once more after detaching the redraw handler, so the wheel
            // ends on them whether or not the screen raised the event during the stages.
            _screen.Wheel.SetValues(currentValues);

            _screen.WheelBtn_ArrowAppearance();

            _screen.SetCentralButtonActive(true);
            return Unit.Nothing;
        }

        /// <summary>
        /// The multiplier is a percent: each value gains baseValues[i] × multiplier/100. Passing
        /// the same array for both compounds on the current value, while a separate snapshot adds a
        /// fixed share of it. baseValues must be at least as long as currentValues.
        /// </summary>
        private void ApplyMultiplier(double[] currentValues, double[] baseValues, double multiplier)
        {
            for (int i = 0; i < currentValues.Length; i++)
            {
                currentValues[i] += baseValues[i] * (multiplier / 100);
            }
        }

        #endregion InitializeSpin

        #region InitializeGoldenSpin

        /// <summary>
        /// Without final-value mode the golden wheel simply shows raw amounts. With it, the wheel
        /// starts at the base values kept in _goldenBaseValues, and after the screen's highlight
        /// round InitializeFinalValueInGoldenFlow animates them up. The multiplier label shows
        /// BaseBonusMultiplier truncated to an integer.
        /// </summary>
        private async Task InitializeGoldenSpin()
        {
            var baseValues = _settingsModel.Wedges.Select(x => x.Amount).ToArray();
            if (!_megaBonusOptions.IsFinalValueInGoldenSpinEnabled)
            {
                _screen.Wheel.SetValues(baseValues);
            }
            else
            {
                _goldenBaseValues = CalculateSpinBaseValues(baseValues).ToList();
                _screen.Wheel.SetValues(_goldenBaseValues.ToArray());
            }

            _screen.ShowElements();
            _screen.SetGoldenSpinMultiplier((int)_settingsModel.BaseBonusMultiplier);

            _screen.ToGoldenView();
            UpdateBlackWedges();

            if (_megaBonusOptions.IsFinalValueInGoldenSpinEnabled)
            {
                await _screen.WaitWheelHighlightRoundInit();
                if (!IsControllerAlive)
                {
                    return;
                }
                InitializeFinalValueInGoldenFlow();
            }
        }

        /// <summary>
        /// Inverse of the booster and Pras stages: divides by BoosterMultiplier when the bonanza is
        /// active and by 1 + Pras/100 when the Pras UI is enabled, e.g. 2400 with booster 2 and
        /// Pras 20 gives 2400/2 = 1200, then 1200/1.2 = 1000. A Pras of 0 divides by 1;
        /// BoosterMultiplier must be nonzero while the bonanza is active.
        /// </summary>
        private double[] CalculateSpinBaseValues(double[] values)
        {
            var valuesList = values.ToList();

            if (_megaBonusOptions.IsBonanzaActive)
            {
                for (int i = 0; i < valuesList.Count; i++)
                {
                    valuesList[i] /= _megaBonusOptions.BoosterMultiplier;
                }
            }

            if (_megaBonusOptions.IsPrasBenefitUiEnabled)
            {
                var prasBenefitPercent = GetPrasBenefitPercent();
                for (int i = 0; i < valuesList.Count; i++)
                {
                    var prasMultiplier = (prasBenefitPercent + 100) / 100.0;
                    valuesList[i] /= prasMultiplier;
                }
            }

            return valuesList.ToArray();
        }

        #endregion InitializeGoldenSpin

        #region Events Handlers

        /// <summary>
        /// A completed permission popup logs analytics and runs the social network command. Only if
        /// that reports success is the permission re-checked and the result panel redrawn, with the
        /// friends multiplier indicator when its promotion is on. A cancelled popup only logs, and
        /// any other outcome does nothing.
        /// </summary>
        private async void ScreenOnGiveFriendsPermissionClick()
        {
            var acceptRequestResult = await this.CreateAndShowPopup(() => UIFactory.CreateAndInitialize<MegaBonusFriendsPermissionsPopup>()
                .With(_analytics));

            if (acceptRequestResult.IsCompleted)
            {
                _analytics.LogEvent(PreloginFbDialogsEvents.PreLoginFbDialogActionCompleted(_esFbMegaBonus));
                if (await UpdateFriendsInfo())
                {
                    var hasFriendsPermission = await _permissionsManager.HasPermissionAsync(Permission.FriendsId);
                    _screen.SetResultPanelData(_spinModel, hasFriendsPermission);
                    
                    if (_gameSession.Promotions.IsEnabled(GamePromotion.MegaBonusFriendsMultiplier))
                        ShowMegaBonusFriendsMultiplierPromotionIndicator();
                }
            }
            else if (acceptRequestResult.IsCancelled)
            {
                _analytics.LogEvent(PreloginFbDialogsEvents.PreLoginFbDialogActionCancel(_esFbMegaBonus));
            }
        }

        /// <summary>
        /// Detaches every screen handler before closing and disposing the screen so no late event
        /// reaches a stopped controller. PaymentPopupClosed is published on every stop, pairing
        /// with the PaymentPopupOpened sent when the purchase offer is shown.
        /// </summary>
        protected override void OnStop()
        {
            if (_screen != null)
            {
                _screen.Spin -= OnSpinClicked;
                _screen.Collect -= OnCollectClicked;
                _screen.CancelGoldenSpin -= OnCancelGoldenSpinClicked;
                _screen.GiveFriendsPermissionClick -= ScreenOnGiveFriendsPermissionClick;
                _screen.UpdatingGoldenValues -= OnGoldenValuesUpdating;

                _screen.DoClose(Unit.Nothing);
                _screen.Dispose();
            }

            _eventBusService.Publish("Payments.Popup", "PaymentPopupClosed", PaymentPageType.MegaGoldenSpin);
        }

        protected override void OnDispose()
        {
            _subscription.DisposeIfNotNull();
        }

        /// <summary>
        /// Handler for the child purchase controller's PaymentPagesReceived. It first shows the
        /// in-app messages for the mega bonus trigger, then sets up the extra benefits box and
        /// switches to golden mode, marking the offer as being bought and cancellable. In
        /// final-value mode Spin is detached until InitializeFinalValueInGoldenFlow re-attaches it
        /// after the animations.
        /// </summary>
        private async void SetBuyGoldenSpinState(IExtraBenefitsFlow extraBenefitsFlow, IViewContext context)
        {
            _eventBusService.Publish("Payments.Popup", "PaymentPopupOpened", PaymentPageType.MegaGoldenSpin);
            await RequestBeforeGoldenSpinInApps(context);
            if (!IsControllerAlive)
            {
                return;
            }

            extraBenefitsFlow.SetupExtraBenefitsBox(_screen.ExtraBenefitsContainer, PaymentPageType.MegaGoldenSpin);
            _isBuyingGoldenSpin = true;
            _canCancel = true;
            // BonusType becomes golden before any purchase completes, which lets
            // OnGoldenValuesUpdating (it ignores other types) respond to the coming animations.
            _screen.ViewBonusType = BonusType = BonusTypeId.goldenBonus;
            if (_megaBonusOptions.IsFinalValueInGoldenSpinEnabled)
            {
                _screen.Spin -= OnSpinClicked;
            }

            SetupBonusOptions();

            await _screen.SetBuyGoldenSpinState(extraBenefitsFlow.FormattedCostWithCurrencySign, TrsService.Enabled);

            if (!IsControllerAlive)
            {
                return;
            }
            
            var baseValues = _settingsModel.Wedges.Select(x => x.Amount).ToArray();
            // _settingsModel already holds the golden settings from PrepareGoldenSpinFlow, so
            // these are golden amounts, reduced to base values only in final-value mode.
            var modifiedValues = _megaBonusOptions.IsFinalValueInGoldenSpinEnabled ? CalculateSpinBaseValues(baseValues) : baseValues;
            _goldenBaseValues = modifiedValues.ToList();
            await _screen.SetGoldenSpinData(modifiedValues, _megaBonusOptions.MaximumWinValue);

            if (!IsControllerAlive)
            {
                return;
            }

            UpdateBlackWedges();

            if (_megaBonusOptions.IsFinalValueInGoldenSpinEnabled)
            {
                InitializeFinalValueInGoldenFlow(extraBenefitsFlow.CanBePurchaseWithSlotoBucks);
            }
        }

        /// <summary>
        /// Removing before adding keeps exactly one OnGoldenValuesUpdating handler, since this flow
        /// runs once on golden setup and again when the purchase offer appears. Both modifiers
        /// restart at zero so each run accumulates afresh. The stages run in the same order as the
        /// regular spin, but here the wheel values change only through OnGoldenValuesUpdating while
        /// a stage's state is set.
        /// </summary>
        private async void InitializeFinalValueInGoldenFlow(bool canBePurchaseWithSlotoBucks = false)
        {
            _screen.UpdatingGoldenValues -= OnGoldenValuesUpdating;
            _screen.UpdatingGoldenValues += OnGoldenValuesUpdating;
            _goldenValuesModifier = 0;
            _goldenBaseValuesModifier = 0;

            if (_megaBonusOptions.IsBonanzaActive)
            {
                await ShowMegaBonanzaMultiplierAnimation(_megaBonusOptions.BoosterMultiplier);
                if (!IsControllerAlive)
                {
                    return;
                }
            }

            var prasBenefitPercent = GetPrasBenefitPercent();
            if (_megaBonusOptions.IsPrasBenefitUiEnabled && prasBenefitPercent > 0)
            {
                await ShowInnerCircleMultiplierAnimation(prasBenefitPercent);
                if (!IsControllerAlive)
                {
                    return;
                }
            }

            if (_settingsModel.Wedges.First().TrsMultiplier > 0)
            {
                await ShowTrsMultiplierAnimation((int)_settingsModel.Wedges.First().TrsMultiplier);
                if (!IsControllerAlive)
                {
                    return;
                }
            }

            if (_settingsModel.Wedges.First().FriendsBonusMultiplier > 0)
            {
                await ShowFriendsMultiplierAnimation((int)_settingsModel.Wedges.First().FriendsBonusMultiplier);
                if (!IsControllerAlive)
                {
                    return;
                }
            }

            // The spin button appears only after all stages; the remove-then-add keeps a single
            // Spin handler however many times this flow runs.
            _screen.ShowGoldenBonusSpinButton(_isBuyingGoldenSpin, canBePurchaseWithSlotoBucks);
            _screen.Spin -= OnSpinClicked;
            _screen.Spin += OnSpinClicked;
        }

        /// <summary>
        /// Sets the stage state for exactly the length of the screen's animation, so
        /// OnGoldenValuesUpdating acts on Trs only while it plays; the label uses the player's
        /// current loyalty status and its tier name.
        /// </summary>
        private async Task ShowTrsMultiplierAnimation(int trsModifier)
        {
            _goldenValuesUpdateState = GoldenSpinValuesUpdateState.Trs;

            var loyaltyStatus = _loyaltyService.SocialStatus;
            var statusName = _loyaltyService.GetTierName((int)loyaltyStatus);

            await _screen.ShowTrsMultiplyingAnim(loyaltyStatus, statusName, trsModifier);
            _goldenValuesUpdateState = GoldenSpinValuesUpdateState.None;
        }

        /// <summary>
        /// Same pattern as the Trs stage, marking the Friends stage while its animation plays.
        /// </summary>
        private async Task ShowFriendsMultiplierAnimation(int friendsModifier)
        {
            _goldenValuesUpdateState = GoldenSpinValuesUpdateState.Friends;
            await _screen.ShowFriendsMultiplyingAnim(friendsModifier);
            _goldenValuesUpdateState = GoldenSpinValuesUpdateState.None;
        }

        /// <summary>
        /// Same pattern, marking the InnerCircle stage, which adds the Pras percent.
        /// </summary>
        private async Task ShowInnerCircleMultiplierAnimation(int prasModifier)
        {
            _goldenValuesUpdateState = GoldenSpinValuesUpdateState.InnerCircle;
            await _screen.ShowInnerCircleMultiplyingAnim(prasModifier);
            _goldenValuesUpdateState = GoldenSpinValuesUpdateState.None;
        }

        /// <summary>
        /// Same pattern, marking the Booster stage, which adds the bonanza booster.
        /// </summary>
        private async Task ShowMegaBonanzaMultiplierAnimation(double boosterModifier)
        {
            _goldenValuesUpdateState = GoldenSpinValuesUpdateState.Booster;
            await _screen.ShowMegaBonanzaMultiplyingAnim(boosterModifier);
            _goldenValuesUpdateState = GoldenSpinValuesUpdateState.None;
        }

        /// <summary>
        /// Ignored unless the bonus is golden. Each call adds the current stage's fraction to its
        /// running modifier and redraws the wheel as values × (1 + modifier). The addition repeats
        /// on every event the screen raises during a stage, so each event counts the fraction once
        /// more.
        /// </summary>
        private void OnGoldenValuesUpdating()
        {
            if (BonusType != BonusTypeId.goldenBonus)
            {
                return;
            }

            var values = new double[]{};
            var multiplier = 0f;

            switch (_goldenValuesUpdateState)
            {
                case GoldenSpinValuesUpdateState.Trs:
                    // Trs and Friends stack on the raw amounts: Trs 20 on 1000 gives modifier 0.2
                    // and shows 1200, then Friends 10 brings it to 0.3 and 1300.
                    values = _settingsModel.Wedges
                        .Select(x => (double) x.Amount)
                        .ToArray();

                    _goldenValuesModifier += 
                        (float)_settingsModel.Wedges.First().TrsMultiplier / 100;
                    multiplier = _goldenValuesModifier;
                    break;
                case GoldenSpinValuesUpdateState.Friends:
                    values = _settingsModel.Wedges
                        .Select(x => (double) x.Amount)
                        .ToArray();

                    _goldenValuesModifier +=
                        (float)_settingsModel.Wedges.First().FriendsBonusMultiplier / 100;
                    multiplier = _goldenValuesModifier;
                    break;
                case GoldenSpinValuesUpdateState.Booster:
                    // Booster adds BoosterMultiplier - 1: with booster 2 the modifier becomes 1,
                    // so a base of 500 shows 1000.
                    values = _goldenBaseValues.ToArray();

                    _goldenBaseValuesModifier += (float)_megaBonusOptions.BoosterMultiplier - 1;
                    multiplier = _goldenBaseValuesModifier;
                    break;
                case GoldenSpinValuesUpdateState.InnerCircle:
                    values = _goldenBaseValues.ToArray();

                    var prasBenefitPercent = GetPrasBenefitPercent();

                    // With the bonanza active the Pras fraction is scaled by the booster so the
                    // result equals base × booster × (1 + Pras): base 500, booster 2, Pras 20
                    // gives 1 + 0.4 = 1.4 and shows 500 × 2.4 = 1200. Without it, Pras 20 just
                    // adds 0.2.
                    if (_megaBonusOptions.IsBonanzaActive)
                    {
                        var prasMultiplier = prasBenefitPercent / 100.0;
                        _goldenBaseValuesModifier += (float)(prasMultiplier * _megaBonusOptions.BoosterMultiplier);
                    }
                    else 
                    {
                        _goldenBaseValuesModifier += prasBenefitPercent / 100.0f;
                    }
                    
                    multiplier = _goldenBaseValuesModifier;
                    break;
            }

            // Covers the None state, which leaves values empty and the multiplier at zero, and any
            // modifier too small to show.
            if (multiplier < 0.01f || values.Length <= 0)
            {
                return;
            }

            var valuesWithMultiplier = new double[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                valuesWithMultiplier[i] = values[i] + multiplier * values[i];
            }

            _screen.Wheel.SetValues(valuesWithMultiplier);
        }
        
        /// <summary>
        /// Shows in-app messages for the mega bonus trigger before the golden spin offer, in the
        /// given view context. They use a black overlay and a fade over a snapshot of the screen
        /// behind, and they close on their own after AutoCloseTime.
        /// </summary>
        private async Task RequestBeforeGoldenSpinInApps(IViewContext context)
        {
            var customBehavior = ShowingBehaviorHelper.ConfigureFade(ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(),
                f => { f.FadeCoefficient = 1f; });

            await CommandFactory.Get<IPullUserMessagesForSpecifiedTriggerCommand>().Execute(InAppEventType.MegaBonus,
                settings: new InAppModelSettings
                {
                    AutoCloseTimeInMilliseconds = AutoCloseTime,
                    CustomViewContext = context,
                    CustomShowingBehavior = customBehavior,
                    CustomOverlayFactory = _blackOverlayFactory
                });
        }

        #endregion Events Handlers

        #region Networking

        /// <summary>
        /// Each request wrapper logs an analytics event with the raw response before unwrapping its
        /// data, so the event is recorded whatever the unwrapping does.
        /// </summary>
        private async Task<MegaBonusValuesResponse> GetMegaBonusRequest(BonusTypeId bonusType)
        {
            var response = await _api.GetMegaBonus(bonusType);
            _analytics.LogEvent(DailyBonusEvents.GetMegaBonusEvent(bonusType, response));
            return response.GetResult().Data;
        }

        private async Task<SpinMegaBonusResponse> SpinMegaBonusRequest(BonusTypeId bonusType)
        {
            var response = await _api.SpinMegaBonus(bonusType);
            _analytics.LogEvent(DailyBonusEvents.SpinMegaBonusEvent(bonusType, response));
            return response.GetResult().Data;
        }

        private async Task<CollectMegaBonusResponse> CollectMegaBonusRequest(bool isPageLiked, long bonusId, BonusTypeId bonusType)
        {
            var response = await _api.CollectMegaBonus(isPageLiked, bonusId, bonusType);
            _analytics.LogEvent(DailyBonusEvents.CollectMegaBonusEvent(bonusType, bonusId, response));
            return response.GetResult().Data;
        }

        /// <summary>
        /// Wraps a request in three strategies: retry with a popup when there is no internet, the
        /// already-collected popup for API errors with the bonus-already-collected code, and the
        /// error popup for other recoverable exceptions. The handled cases yield
        /// default(TResponse), so callers read null as failure.
        /// </summary>
        private Task<TResponse> ExecuteWithStrategy<TResponse>(Func<Task<TResponse>> action)
        {
            return Exec.AsyncBlock(action)
                .With(func => _executionStrategies.RetryIfNoInternetWithPopup(func, ViewContext, default(TResponse), StopToken))
                .With(func =>
                    _executionStrategies.ExecuteOnException<ApiResponseException, TResponse>(func, ShowAlreadyCollectedPopup,
                        e => ServerErrorRegistry.IsBonusAlreadyCollectedError(e.ErrorCode), default(TResponse)))
                .With(func =>  _executionStrategies.ExecuteOnRecoverableException(func, ShowErrorPopup, default(TResponse)))
                .Build();
        }

        /// <summary>
        /// The overlay stays up only while the request is in flight, and the using block removes it
        /// even if the request throws. A null response is logged without a popup here. A response
        /// with null segments is turned into null, logged, and followed by the contact support
        /// popup.
        /// </summary>
        private async Task<MegaBonusValuesResponse> InitializeBonus(BonusTypeId bonusType)
        {
            MegaBonusValuesResponse response;
            using (OverlayFactory.Show(ViewContext))
            {
                response =
                    await ExecuteWithStrategy(() => GetMegaBonusRequest(bonusType));
            }
            if (response == null)
            {
                Log.Warn(LogCategory.Feature | LogCategory.Init, $"Failed to get MegaBonus with type {bonusType}");
                _analytics.LogEvent(DailyBonusEvents.MegaBonusErrorEvent(bonusType, 
                    "Response from GetMegaBonus api is (null) or broken"));
            }
            else if (response.segments == null)
            {
                response = null;
                Log.Error(LogCategory.Feature | LogCategory.Init, $"Broken MegaBonus response for type {bonusType}, segments is (null)");
                _analytics.LogEvent(DailyBonusEvents.MegaBonusErrorEvent(bonusType, "Broken response from GetMegaBonus api, segments is (null)"));
                await ShowErrorPopup();
            }
            return response;
        }

        #endregion Networking

        #region Spin Process

        /// <summary>
        /// UI event handler to spin|buy spin
        /// </summary>
        private async void OnSpinClicked()
        {
            // While the golden spin offer is shown the click only forwards to the purchase.
            // Otherwise the wheel starts at once, and the 5000 ms timer is awaited before stopping
            // it.
            Log.Info(LogCategory.Feature | LogCategory.Event, "Spin clicked");
            if (_isBuyingGoldenSpin)
            {
                BuyGoldenSpinClick(TransactionSourceType.CrossSellGoldenBonus);
                return;
            }

            _screen.StartSpin();
            //this is done to prevent the situation when extrememly fast response from server misguides the player by the speed
            var timeoutTask = GameTimer.Wait(5000, _screen.FramePulse);

            // Three sources of the result: a restored mega bonus is replayed from stored data once
            // and the flag is cleared, the service processes a new bonus, or the legacy spin
            // request is made, whose null result ends the controller.
            if (UseTimeBonusesService)
            {
                if (IsRestoreBonus && BonusType == BonusTypeId.megaBonus)
                {
                    _spinModel = ProcessRestoreBonus();
                    IsRestoreBonus = false;
                }
                else
                {
                    var model = await _timeBonusesService.ProcessBonus(BonusType);
                    _spinModel = model as MegaBonusSpinModel;
                }
            }
            else
            {
                var spinResponse = await ExecuteWithStrategy(() => SpinMegaBonusRequest(BonusType));
                if (spinResponse == null)
                {
                    Log.Warn(LogCategory.Feature | LogCategory.Api, $"Failed to Spin MegaBonus of type {BonusType}");
                    _analytics.LogEvent(DailyBonusEvents.MegaBonusErrorEvent(BonusType,
                        "Response from SpinMegaBonus api is (null) or broken"));
                    Complete(Unit.Nothing);
                    return;
                }

                // The legacy bonus id is kept as text; OnCollectClicked parses it back to a long
                // on the legacy path.
                _spinModel = new MegaBonusSpinModel(spinResponse.bonusId.ToString(), spinResponse.winId, spinResponse.megaBonusAmount, spinResponse.likeBonusAmount,
                    spinResponse.likePercent, spinResponse.friendsBonusAmount, spinResponse.friendsPercent, spinResponse.totalAmount);
            }

            // The service path reports failure as Empty; a null from the cast is a failure too.
            if (!IsControllerAlive || _spinModel == null || _spinModel == MegaBonusSpinModel.Empty)
            {
                Log.Warn(LogCategory.Feature | LogCategory.Api, $"Failed to Spin MegaBonus of type {BonusType}");
                _analytics.LogEvent(DailyBonusEvents.MegaBonusErrorEvent(BonusType,
                    "Response from SpinMegaBonus api is (null) or broken"));
                Complete(Unit.Nothing);
                return;
            }

            Log.Info(LogCategory.Feature | LogCategory.Api, $"Spin MegaBonus of type {BonusType} executed successfully");
            // The timer is awaited only after the result is validated, so a failure ends the
            // controller without the minimum spin time.
            await timeoutTask;
            ProcessSpinResponse();
        }

        /// <summary>
        /// Rebuilds a spin result from the stored bonus. The wedge amount comes from the first sku
        /// unit, and the Trs and friends parts come from the additional wins typed "TRS_BONUS" and
        /// "FRIENDS_BONUS", each zero when absent. The total is the stored bonus value.
        /// </summary>
        private MegaBonusSpinModel ProcessRestoreBonus()
        {
            var bonusId = _userBonus.BonusId;

            var winId = _megaBonusAdditionalInfo.winId;
            var wedgeWinAmount = _megaBonusAdditionalInfo.win_wedge.skuUnits[0].skuData.amount;

            var trsWin = _megaBonusAdditionalInfo.win_wedge.additionalWins.FirstOrDefault(c => c.type == "TRS_BONUS");
            var trsAmount = 0.0;
            var trsMultiplier = 0.0;
            if (trsWin != null)
            {
                trsAmount = trsWin.skuUnit.skuData.amount;
                trsMultiplier = trsWin.multiplier;
            }

            var friendsWin = _megaBonusAdditionalInfo.win_wedge.additionalWins.FirstOrDefault(c => c.type == "FRIENDS_BONUS");
            var friendsAmount = 0.0;
            var friendsMultiplier = 0.0;
            if (friendsWin != null)
            {
                friendsAmount = friendsWin.skuUnit.skuData.amount;
                friendsMultiplier = friendsWin.multiplier;
            }

            // Difference below double.Epsilon means the amounts are equal; when several wedges
            // share that amount the first one's id is used, and with no match the stored winId is
            // kept.
            var winWedge = _settingsModel.Wedges.FirstOrDefault(c => Math.Abs(c.Amount - wedgeWinAmount) < double.Epsilon);
            if (winWedge != null)
            {
                winId = winWedge.Id;
            }

            var totalAmount = _userBonus.GetBonusValue();

            // The model receives winId - 1, so a matched wedge id 4 becomes 3; the legacy path
            // passes the server's winId unchanged.
            return new MegaBonusSpinModel(bonusId, winId - 1,
                wedgeWinAmount, trsAmount, trsMultiplier,
                friendsAmount, friendsMultiplier, totalAmount);
        }

        /// <summary> UI event handler to collect spin result </summary>
        private async void OnCollectClicked(bool share)
        {
            // Buttons are disabled at once so a second click cannot collect again, and the 5350 ms
            // timer sets the least time before the golden spin offer follows. Either collect path
            // ends the controller through LogCollectResponseError on a null response.
            Log.Info(LogCategory.Feature | LogCategory.Event, "Collect MegaBonus clicked");
            _screen.DisableButtons();
            _screen.CentralBtn_SpinEmpty();
            var timeoutTask = GameTimer.Wait(5350, _screen.FramePulse);

            double bonusValue;
            double balance;
            string evidenceToken;

            if (UseTimeBonusesService)
            {
                var collectResponse = await _userBonusService.Collect(_spinModel.BonusId, BonusType, true);
                if (collectResponse == null)
                {
                    LogCollectResponseError();
                    return;
                }

                // On the service path the new balance is the result of the first sku unit, so the
                // response must carry at least one.
                bonusValue = collectResponse.GetCoinRewardAmount();
                var bonusInfo = collectResponse.GetBonusInfo<MegaBonusCollectInfo>();
                evidenceToken = bonusInfo.EvidenceToken;
                balance = (double)collectResponse.SkuUnitResults.First().RewardResult.Result;
            }
            else
            {
                var collectResponse = await ExecuteWithStrategy(() => CollectMegaBonusRequest(false,
                    long.Parse(_spinModel.BonusId), BonusType));
                if (collectResponse == null)
                {
                    LogCollectResponseError();
                    return;
                }

                bonusValue = collectResponse.bonusValue;
                evidenceToken = collectResponse.evidenceToken;
                balance = collectResponse.balance;
            }

            // The coin fly animation is published on the event bus with both the won amount and
            // the balance to land on.
            StartGemsCoinsAnimation(balance, bonusValue);

            if (BonusType == BonusTypeId.goldenBonus)
            {
                // Once golden is collected, BuyGoldenSpinFlow skips the purchase and goes straight
                // to the cancel handling, which ends the controller.
                _megaBonusOptions.IsGoldenSpinCollected = true;
            }

            // With the star wheel sector segment on, a collected golden spin fetches the next
            // golden settings and, if a new black wedge appears there, shows it after 2 s and then
            // holds 5 s.
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.StarsWheelSector) && BonusType == BonusTypeId.goldenBonus)
            {
                var index = await GetNextBlackWedgeId();
                if (index >= 0)
                {
                    await GameTimer.Wait(2000, _screen.FramePulse);
                    var value = GetBlackWedgeValue();
                    await _screen.AddNewBlackWedge(index, value);
                    await GameTimer.Wait(5000, _screen.FramePulse);
                }
            }

            Log.Info(LogCategory.Feature | LogCategory.Api, $"MegaBonus collected successfully with balance {_balanceProvider.Balance.RealBalance}");

            // Each follow-up step runs only while the controller is alive: refresh the user
            // bonuses, share if asked, wait out the timer, then offer the golden spin.
            if (IsControllerAlive)
            {
                await _userBonusService.Refresh();
            }

            if (share && IsControllerAlive)
            {
                await ShareBonus(GetSharing(evidenceToken, bonusValue));
            }

            if (IsControllerAlive)
            {
                await timeoutTask;
            }

            if (IsControllerAlive)
            {
                await BuyGoldenSpinFlow();
            }
        }

        /// <summary>
        /// Ends the controller without a result after logging, so the golden spin offer is never
        /// reached.
        /// </summary>
        private void LogCollectResponseError()
        {
            _analytics.LogEvent(DailyBonusEvents.MegaBonusErrorEvent(BonusType, "Response from CollectMegaBonus api is (null) or broken"));
            Log.Warn(LogCategory.Feature | LogCategory.Api, "Unable to collect MegaBonus");
            Complete(Unit.Nothing);
        }

        /// <summary>
        /// Options are set up again before raising so the purchase controller receives current
        /// values.
        /// </summary>
        private void OnCancelGoldenSpinClicked()
        {
            if (_canCancel)
            {
                SetupBonusOptions();
                CancelGoldenSpinClick(_megaBonusOptions);
            }
        }

        private void StartGemsCoinsAnimation(double balance, double bonusValue)
        {
            _eventBusService.Publish("BRITEVEX.Arena:Coins", "StartCoinsAnimation",
                new CoinsFlyFixedAnimationParameters(_screen.CoinsAnimationContainer, bonusValue, balance));
        }

        /// <summary>
        /// The maximum win is TotalMaxMegaBonusValue when the golden spin ready notification
        /// segment is on, otherwise the largest wedge amount. In golden final-value mode it also
        /// gains the Trs and friends percents, e.g. 1000 with 20 and 10 gives 1300, and it is
        /// truncated to a long.
        /// </summary>
        private void SetMaxWinToBonusOptions()
        {
            var balanceAdd = _featureProvider.IsSegmentIdEnabled(GameFeature.NotificationGoldenSpinReady)
                ? _settingsModel.TotalMaxMegaBonusValue
                : _settingsModel.Wedges.Max(x => x.Amount);

            if (IsGoldenAndFinalValuesEnabled)
            {
                balanceAdd = MultiplyByTrsAndFriends(balanceAdd);
            }
            _megaBonusOptions.MaximumWinValue = (long)balanceAdd;
        }

        #endregion Spin Process

        #region Buy Golden Spin

        /// <summary>
        /// The result defaults to Cancel, which is also the result when golden is already collected
        /// or the child operation does not complete. Otherwise the golden settings are prepared and
        /// the child purchase controller is hosted until it returns.
        /// </summary>
        private async Task BuyGoldenSpinFlow()
        {
            Log.Info(LogCategory.Feature | LogCategory.Payments, "Start to buy GoldenSpin");
            var buyResult = new BuyResult {Type = BuyGoldenSpinType.Cancel};
            if (!_megaBonusOptions.IsGoldenSpinCollected)
            {
                await PrepareGoldenSpinFlow();

                BuyGoldenSpinController buyGoldenSpinController = null;
                var buyResultOperation = await this.CreateAndAddController<BuyGoldenSpinController, BuyResult>(_controllerFactory, OverlayFactory,
                        c =>
                        {
                            buyGoldenSpinController = c;
                            // Attached in the creation callback, before the child runs, so the
                            // screen's spin and cancel clicks reach it from the start;
                            // PaymentPagesReceived lets it switch this screen into the purchase
                            // state.
                            BuyGoldenSpinClick += buyGoldenSpinController.BuyGoldenSpin;
                            CancelGoldenSpinClick += buyGoldenSpinController.Cancel;
                            buyGoldenSpinController.PaymentPagesReceived += SetBuyGoldenSpinState;
                        });

                BuyResult purchaseResult;
                if (buyResultOperation.IsCompleted)
                {
                    purchaseResult = buyResultOperation.Result;
                }
                else
                {
                    purchaseResult = new BuyResult { Type = BuyGoldenSpinType.Cancel };
                }

                // The spin and cancel forwards are removed once the child has finished, so later
                // clicks no longer reach it.
                buyGoldenSpinController.Do(c =>
                {
                    BuyGoldenSpinClick -= buyGoldenSpinController.BuyGoldenSpin;
                    CancelGoldenSpinClick -= buyGoldenSpinController.Cancel;
                });

                buyResult = purchaseResult;
            }

            if (IsControllerAlive)
            {
                await ProcessBuy(buyResult);
            }
        }

        /// <summary>
        /// Cancel shows the follow-up popups and ends the controller; Success starts the golden
        /// spin without awaiting it; any other result type throws NotSupportedException.
        /// </summary>
        private async Task ProcessBuy(BuyResult buyResult)
        {
            Log.Info(LogCategory.Feature | LogCategory.Payments, $"Make purchase of MegaBonus type {buyResult.Type}");
            switch (buyResult.Type)
            {
                case BuyGoldenSpinType.Cancel:
                    await ShowPopupDependsOnLoginType();
                    Complete(Unit.Nothing);
                    break;
                case BuyGoldenSpinType.Success:
                    DoGoldenSpin();
                    break;
                default:
                    throw new NotSupportedException(buyResult.ToString());
            }
        }

        /// <summary>
        /// The registration reminder is always offered first. The friends permission reminder
        /// follows only for login modes that need permissions and only when friends permission is
        /// missing.
        /// </summary>
        private async Task ShowPopupDependsOnLoginType()
        {
            await ShowRegistrationInfoPopup();

            if (!IsControllerAlive)
            {
                return;
            }

            if (_gameSession.LoginMode.RequiresPermissions)
            {
                if (!(await _permissionsManager.HasPermissionAsync(Permission.FriendsId)) && IsControllerAlive)
                {
                    await ShowPermissionsReminderPopup();
                }
            }
        }

        private async Task ShowPermissionsReminderPopup()
        {
            var acceptRequestResult = await this.CreateAndShowPopup(() => UIFactory.CreateAndInitialize<MegaBonusFriendsPermissionsReminderPopup>()
                .With(_analytics));

            // The outcome is handled only if the controller is still alive; a completed reminder
            // requests the friends permission, a cancelled one only logs.
            if (IsControllerAlive)
            {
                if (acceptRequestResult.IsCompleted)
                {
                    Log.Info(LogCategory.Feature | LogCategory.Payments, $"MegaBonus successfully bought");
                    _analytics.LogEvent(PreloginFbDialogsEvents.PreLoginFbDialogActionCompleted(_esFbMegaBonusReminder));
                    await UpdateFriendsInfo();

                }
                else if (acceptRequestResult.IsCancelled)
                {
                    Log.Info(LogCategory.Feature | LogCategory.Payments, $"Payment is cancelled");
                    _analytics.LogEvent(PreloginFbDialogsEvents.PreLoginFbDialogActionCancel(_esFbMegaBonusReminder));
                }
            }
        }

        /// <summary>
        /// Runs the social network bus command that asks for friends permission and updates friends
        /// data; its bool result tells whether that succeeded.
        /// </summary>
        private Task<bool> UpdateFriendsInfo()
        {
            var @params = new AcquireFriendsPermissionAndUpdateParams
            {
                Source = "mega bonus", StopToken = StopToken, ViewContext = ViewContext
            };

            return _commandProxy.Execute<bool, AcquireFriendsPermissionAndUpdateParams>("SocialNetwork",
                "AcquireAndUpdateFriendsPermission", @params);
        }

        /// <summary>
        /// Runs the registration reminder bus command with the mega bonus win trigger.
        /// </summary>
        private Task ShowRegistrationInfoPopup()
        {
            return _commandProxy.Execute("BRITEVEX.RegistrationReminders",
                "ShowRegistrationReminder",
                new ShowRegistrationReminderParams(RegistrationReminderTriggers.WinMegabonus, ViewContext, StopToken));
        }

        /// <summary>
        /// Runs the sharing bus command for a gift coupon; the reward share trigger is passed along
        /// for the registration reminder.
        /// </summary>
        private Task ShareBonus(ISharingWithGiftCoupon sharing)
        {
            return _commandProxy.Execute("BRITEVEX.Sharing",
                "ShareGiftCoupon",
                new ShareGiftCouponParams(sharing, ViewContext, StopToken, RegistrationReminderTriggers.RewardShare));
        }

        /// <summary>
        /// The two sharing types take their arguments in different orders (value, token, name
        /// versus value, name, token); any bonus type other than these two throws
        /// NotSupportedException.
        /// </summary>
        private ISharingWithGiftCoupon GetSharing(string sharingToken, double bonusValue)
        {
            switch (BonusType)
            {
                case BonusTypeId.megaBonus:
                    return new MegaBonusSharing(bonusValue, sharingToken, _socialNetworkProfileProvider.FirstName);
                case BonusTypeId.goldenBonus:
                    return new GoldenSpinSharing(bonusValue, _socialNetworkProfileProvider.FirstName, sharingToken);
                default:
                    throw new NotSupportedException(BonusType.ToString());
            }
        }

        /// <summary>
        /// Replaces the settings with the golden ones before the purchase offer. The legacy path
        /// takes the Pras ratio from the options rather than from _settings, and a null response or
        /// stop there ends the controller before the banner is fetched. Invalid service settings
        /// reach the else branch below and also end it.
        /// </summary>
        private async Task PrepareGoldenSpinFlow()
        {
            _screen.HideCollectButton();

            if (UseTimeBonusesService)
            {
                _settingsModel = await _timeBonusesService.GetSettings(BonusTypeId.goldenBonus) as MegaBonusSettingsModel;
            }
            else
            {
                var response = await InitializeBonus(BonusTypeId.goldenBonus);
                if (response == null || !IsControllerAlive)
                {
                    Log.Error("PrepareGoldenSpinFlow failed");
                    Complete(Unit.Nothing);
                    return;
                }

                var wedges = FillMegaBonusWedgesFromResponse(response);
                var prasRatio = _megaBonusOptions.PrasBenefitPercent / 100.0;
                _settingsModel = new MegaBonusSettingsModel(wedges, response.bonusMultiplier, response.totalMaxMegaBonusValue, prasRatio);
            }

            var banner = await _assetsService.GetMediaAsset(MegaBonusAssetId, BannerAssetName, StopToken);

            if (IsControllerAlive && _settingsModel != null && _settingsModel != MegaBonusSettingsModel.Empty)
            {
                _screen.SetGoldenSpinMultiplier((int)_settingsModel.BaseBonusMultiplier);
                _screen.SetBannerContent(banner);
            }
            else
            {
                Log.Error("mega bonus settings data is not valid");
                Complete(Unit.Nothing);
            }
        }
        
        /// <summary>
        /// Clearing _isBuyingGoldenSpin makes the next spin click a real golden spin. Empty
        /// settings show the contact support popup and end the controller; otherwise cancelling is
        /// disabled and the central button is set to its spin state.
        /// </summary>
        private async void DoGoldenSpin()
        {
            _isBuyingGoldenSpin = false;
            BonusType = _screen.ViewBonusType = BonusTypeId.goldenBonus;
            _screen.ExtraBenefitsBoxContainer_HideExtraBenefitsBox();
            _screen.MegaBonus_HideRightBW();

            if (_settingsModel == MegaBonusSettingsModel.Empty)
            {
                await ShowErrorPopup();
                Complete(Unit.Nothing);
                return;
            }

            _canCancel = false;
            _screen.CentralBtn_SpinNowStatic();
            _screen.SetGoldenSpinState(false);
        }

        #endregion Buy Golden Spin

        #region Process Response

        /// <summary>
        /// Stops the wheel on the won sector and pauses. Golden spins in final-value mode go
        /// straight to the collect button. A regular spin with final-value mode on waits one more
        /// delay first. Every other case shows the result panels.
        /// </summary>
        private async void ProcessSpinResponse()
        {
            await _screen.StopAtSector(_spinModel.WinIndex);
            await GameTimer.Wait(MultiplierAnimationDelay, _screen.FramePulse);
            if (!IsControllerAlive)
            {
                return;
            }
            _screen.MegaBonus_SoundBgOut();
            
            if (IsGoldenAndFinalValuesEnabled)
            {
                await _screen.ShowCollectButton();
            }
            else if (_megaBonusOptions.IsFinalValueInGoldenSpinEnabled)
            {
                await _delayWrapper.Delay(MultiplierAnimationDelay);
                if (!IsControllerAlive)
                {
                    return;
                }
                await _screen.ShowCollectButton();
            }
            else
            {
                await HandleResultPanels();
            }
        }

        /// <summary>
        /// The plain result panel is shown only when the total rewards panel could not be prepared.
        /// Friends permission comes from the social profile, or is queried when the login mode
        /// requires permissions, and then the result data, promotion indicator, share checkbox and
        /// boost indication are set.
        /// </summary>
        private async Task HandleResultPanels()
        {
            if (!PrepareResultPanelWithTotalRewardsValues())
            {
                _screen.Panel_ResultPanel();
                
                _screen.MegaBonus_PanelShow();
                _screen.ConfigureLucyBonus();
            }

            var hasFriendsPermission = _gameSession.LoginMode.HasSocialProfile;

            if (_gameSession.LoginMode.RequiresPermissions)
            {
                hasFriendsPermission = await _permissionsManager.HasPermissionAsync(Permission.FriendsId);
            }

            if (!IsControllerAlive)
            {
                return;
            }

            _screen.SetResultPanelData(_spinModel, hasFriendsPermission);
            _screen.UpdateButtonsState();

            if (hasFriendsPermission && _gameSession.Promotions.IsEnabled(GamePromotion.MegaBonusFriendsMultiplier))
            {
                ShowMegaBonusFriendsMultiplierPromotionIndicator();
            }
            
            if (!_sharingAvailabilityProvider.IsSharingAvailable)
            {
                _screen.HideShareCheckbox();
            }

            ShowBonusBoostedIndication();
        }

        private void ShowBonusBoostedIndication()
        {
            if (IsBonusBoostedBySlotoClub())
            {
                _screen.ShowBonusBoostedIndication();
            }
            else
            {
                _screen.HideBonusBoostedIndication();
            }
        }

        /// <summary>
        /// Each bonus type has its own boost flag in the club repository; other types are never
        /// shown as boosted.
        /// </summary>
        private bool IsBonusBoostedBySlotoClub()
        {
            switch (BonusType)
            {
                case BonusTypeId.megaBonus:
                    return _gameSession.SlotoClubModelRepository.IsMegaBonusBoostActive;
                case BonusTypeId.goldenBonus:
                    return _gameSession.SlotoClubModelRepository.IsGoldenSpinBoostActive;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Runs the contact support popup bus command, used for broken responses and recoverable
        /// request errors.
        /// </summary>
        private Task ShowErrorPopup()
        {
            return _commandProxy.Execute("ServicePopups", "ContactSupport", 
                new ContactSupportBusCommandParams(ViewContext));
        }

        /// <summary>
        /// Shown by ExecuteWithStrategy when the server says the bonus was already collected.
        /// </summary>
        private Task ShowAlreadyCollectedPopup()
        {
            return this.CreateAndShowPopup(() => UIFactory.CreateAndInitialize<AlreadyCollectedPopup>().AsMegaBonus());
        }

        /// <summary>
        /// Shows the friends multiplier from the promotion's data on the result panel.
        /// </summary>
        private void ShowMegaBonusFriendsMultiplierPromotionIndicator()
        {
            var data = _gameSession.Promotions.Get(GamePromotion.MegaBonusFriendsMultiplier)
                .GetData<MegaBonusFriendsPromotionData>();
            _screen.SetFriendsBonusMultiplier(data.multiplier);
        }

        /// <summary>
        /// Fetches the next golden settings and returns the first black wedge index found there but
        /// not on the current wheel, e.g. current {3, 7} and next {3, 5, 7} gives 5. It returns -1
        /// when nothing is new. It also returns -1 after ending the controller when the settings
        /// are invalid.
        /// </summary>
        private async Task<int> GetNextBlackWedgeId()
        {
            var preMegaBonusSettingsModel = UseTimeBonusesService
                ? await _timeBonusesService.GetSettings(BonusTypeId.goldenBonus) as MegaBonusSettingsModel
                : await BuildSettingsModelFromLegacyResponse();
            
            if (!IsControllerAlive || preMegaBonusSettingsModel == null || preMegaBonusSettingsModel == MegaBonusSettingsModel.Empty)
            {
                Log.Error("GetNextBlackWedgeId mega bonus settings data is not valid");
                Complete(Unit.Nothing);
                return -1;
            }

            var blackWedges = GetBlackWedges(_settingsModel.Wedges);

            var blackWedgesPre = GetBlackWedges(preMegaBonusSettingsModel.Wedges);

            foreach (var blackWedgePre in blackWedgesPre)
            {
                if (!blackWedges.Contains(blackWedgePre))
                {
                    return blackWedgePre;
                }
            }
            return -1;
        }

        /// <summary>
        /// With the star wheel sector segment on, every wedge whose amount equals the wedge at
        /// index 3 is drawn with the black wedge style.
        /// </summary>
        private void UpdateBlackWedges()
        {
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.StarsWheelSector))
            {
                var blackWedges = GetBlackWedges(_settingsModel.Wedges);
                foreach (var blackWedge in blackWedges)
                {
                    _screen.Wheel.Wedges[blackWedge].SetCurrentState(new WedgeConfig("wedge_black", "wedge_black"));
                }
            }
        }

        /// <summary>
        /// The new black wedge shows the amount of the wedge at index 3, raised by the Trs and
        /// friends percents in final-value mode.
        /// </summary>
        private double GetBlackWedgeValue()
        {
            var blackWedgeValue = _settingsModel.Wedges.Select(x => x.Amount).ToArray()[3];

            if (_megaBonusOptions.IsFinalValueInGoldenSpinEnabled)
            {
                blackWedgeValue = MultiplyByTrsAndFriends(blackWedgeValue);
            }
            return blackWedgeValue;
        }

        /// <summary>
        /// Collects the index of every wedge whose amount exactly equals the one at index 3, so the
        /// list always holds 3 itself. It needs at least four wedges.
        /// </summary>
        private static List<int> GetBlackWedges(MegaBonusWedge[] source)
        {
            var blackWinValue = source.Select(x => x.Amount).ToArray()[3];
            var blackWedges = new List<int>();
            for (int i = 0; i < source.Length; i++)
            {
                if (source[i].Amount.Equals(blackWinValue))
                {
                    blackWedges.Add(i);
                }
            }

            return blackWedges;
        }

        /// <summary>
        /// Counts the same wedges as GetBlackWedges but passes 0.01 to IsInsignificant instead of
        /// comparing exactly.
        /// </summary>
        private int GetBlackWedgeCount()
        {
            var wedgeAmounts = _settingsModel.Wedges.Select(x => x.Amount).ToArray();

            var blackWinValue = wedgeAmounts[3];
            var count = 0;
            foreach (var item in wedgeAmounts)
            {
                var sub = item - blackWinValue;
                if (sub.IsInsignificant(0.01))
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Both percents come from the first wedge and are applied to the original value, not
        /// compounded, and the sum is truncated: 1000 with Trs 20 and friends 10 gives 1000 + 200 +
        /// 100 = 1300.
        /// </summary>
        private long MultiplyByTrsAndFriends(double wedgeValue)
        {
            var trsMult = _settingsModel.Wedges.First().TrsMultiplier / 100;
            var friendsMult = _settingsModel.Wedges.First().FriendsBonusMultiplier / 100;

            return (long)(wedgeValue 
                          + (wedgeValue * trsMult
                          + wedgeValue * friendsMult));
        }

        /// <summary>
        /// True only for a golden spin with final values shown; it decides where Spin is attached,
        /// whether the maximum win includes Trs and friends, and whether a stopped wheel goes
        /// straight to the collect button.
        /// </summary>
        private bool IsGoldenAndFinalValuesEnabled => BonusType == BonusTypeId.goldenBonus && _megaBonusOptions.IsFinalValueInGoldenSpinEnabled;

        /// <summary>
        /// A place where social status tier will be chosen
        /// </summary>
        public ITrsService TrsService { get; set; }

        /// <summary>
        /// Prepare EA panel with total rewards data for display
        /// </summary>
        /// <returns>True if service in running mode and EA prepared, false if maintenance mode</returns>
        private bool PrepareResultPanelWithTotalRewardsValues()
        {
            if (TrsService != null && TrsService.Enabled)
            {
                // A missing loyalty service, or either service in maintenance, switches to
                // maintenance figures.
                var isMaintenanceMode = _loyaltyService == null
                                        || _loyaltyService.IsMaintenance
                                        || TrsService.IsMaintenance;
                LoyaltyStatus ourTier;
                Dictionary<LoyaltyStatus, double> prc;

                if (isMaintenanceMode)
                {
                    ourTier = _loyaltySettings.OldSocialStatus.Value;
                    prc = new Dictionary<LoyaltyStatus, double>();
                    // In maintenance each tier from Star to Diamond gets its configured fallback
                    // percent, read at entry i - 1 for tier value i. The player's stored old tier
                    // is then overridden with the spin's Trs percent over 100, or 1 when there is
                    // no spin result.
                    for (var i = (int)LoyaltyStatus.Star; i <= (int)LoyaltyStatus.Diamond; i++)
                    {
                        prc[(LoyaltyStatus)i] = _settings.FakeStatusPercents[i-1] / 100.0;
                    }

                    if (_spinModel == MegaBonusSpinModel.Empty || _spinModel == null) {
                        Log.Warn("Mega Bonus spin model is null or empty. Default(1) tier multiplier will be used");
                        prc[ourTier] = 1;
                    }
                    else {
                        prc[ourTier] = _spinModel.TrsMultiplier / 100;
                    }
                }
                else
                {
                    // Outside maintenance the live tier and the service's percents are used, with
                    // None added at 1 when the service has no entry for it.
                    ourTier = _loyaltyService.SocialStatus;
                    prc = TrsService.MegaBonusTrsPercents;

                    // for trial version MegaBonus data is not present
                    if (!prc.ContainsKey(LoyaltyStatus.None))
                    {
                        prc.Add(LoyaltyStatus.None, 1);
                    }
                }

                Log.Info(LogCategory.Feature | LogCategory.Social, $"Total rewards values are calculated: " +
                         $"status - {ourTier}, percents - {prc.Values}, isMaintenance mode - {isMaintenanceMode}");
                // Returning true tells HandleResultPanels the total rewards panel replaces the
                // plain result panel.
                _screen.ApplyTotalRewardsSocialView(ourTier,
                    prc, isMaintenanceMode, 
                    _gameSession, _featureProvider);
                return true;
            }

            return false;
        }
        #endregion Process Response
    }
}
