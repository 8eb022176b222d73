/*
 * Displays a coins multiplier on the machine after the session's user changes on-fire level, and
 * only when the SocialLiftOnFire feature is enabled. Initialization loads the
 * "social_lift_i_am_on_fire" assets, attaches the view under the holder_coinsMultiplier node of
 * the root scene, and subscribes to level changes and to the BigMegaWinPopupShown event. A level
 * change for this user fetches the multiplier and level from the chips service and arms a one-shot
 * display that the next mega win popup consumes. Level zero resets the view at once. While
 * started, free spins reset the view when they begin and set its static state when they end.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ContentSystem;
using ContentSystem.Pack.Formats;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Core;
using SF.Common.FeatureView;
using SF.Common.IapClasses.Network;
using SF.Common.IapClasses.Network.Responses;
using SF.Common.Logging;
using SF.Common.NTP;
using SF.Common.Singleton;
using SF.Common.UI;
using SF.Common.Util;
using SF.Common.View;
using SF.FeatureBehavior;
using SF.NewApi;
using SF.Network;
using SF.Segmentation;
using SM.Autofac.Containers.Slot;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
// using BRITEVEX.EventBus.Networking; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Controllers.Common;
using BRITEVEX.Controllers.Common.PrizeDropV2.Collectors;
using BRITEVEX.Controllers.Common.PrizeDropV2.Inboxes;
using BRITEVEX.Controllers.Common.SlotDataLoadControllerX;
using BRITEVEX.Controllers.MachineView;
using SM.Device;
using SM.Features.Common;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Managers.AdventureJackpot.Machine;
using BRITEVEX.Machines.Managers.Contract.Machine;
using BRITEVEX.Machines.Managers.Contract.Machine.CrystalProp;
using BRITEVEX.Machines.Managers.Contract.Machine.Rules;
using BRITEVEX.Machines.Managers.Contract.Machine.Spin;
using BRITEVEX.Machines.Managers.Contract.Registry;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.PopupActionsV3;
using BRITEVEX.Machines.Services;
using BRITEVEX.Machines.Slots.Common.Bonus;
using BRITEVEX.Machines.Slots.Components.ManualExit.ExitAssistant;
using BRITEVEX.Machines.Slots.Components.PrizeDropMachine;
using BRITEVEX.Machines.Slots.Scoring;
using BRITEVEX.Machines.Slots.SideBetV2.Common;
using BRITEVEX.Machines.Slots.SideBonus.ScorePopup.Common;
using BRITEVEX.Machines.Slots.SideBonusV2.Scorecard.Main;
using BRITEVEX.Machines.SlotStates.Base;
using BRITEVEX.Machines.Util;
using BRITEVEX.PlayerProfile.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using SM.Slots.Graphics.Graph.Sound;
using SM.Slots.Graphics.Graph.Sound.Controller;
// using SM.SocialNetwork; (a namespace the program does not hold; nothing of it is used here)
using SM.VirtualGoods.API;
using SM.VirtualGoods.API.Model;
using SM.VirtualGoods.API.Service;
using XLog;
using Core;
using BRITEVEX.Controllers.MachineView.SpinV2.Strategy;
using SF.Slots.Components.FreeSpin.Notification;
using BRITEVEX.Controllers.SpinStrategy;
using BRITEVEX.Machines.Slots.SideBetV2.ControllerWrapper;
using BRITEVEX.Controllers.MachineView.Win;
using BRITEVEX.Controllers.MachineView.RollUpHandler;
using BRITEVEX.Machines.Managers.SmsBonus.Machine;
using BRITEVEX.Controllers.MachineView.SingleWheelBonus;
using BRITEVEX.Controllers.MachineView.MegaWinV2;
using BRITEVEX.Controllers.MachineView.MegaWinV2.Pager;
using BRITEVEX.Controllers.MachineView.MegaWinV2.Multiplier;
using BRITEVEX.Controllers.MachineView.RollupV2;
using BRITEVEX.Controllers.MachineView.FreeSpinV2;
using BRITEVEX.Machines.Personalization.SFPlayFields;
using BRITEVEX.Controllers.MachineView.Spin;
using SM.Instrumentator.Sequence.Sample;
using BRITEVEX.Machines.Slots.AutoSpinV2.Event;
using Monosyne.Scene.Common;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.OnFire.Multiplier
{
    public class SocialLiftOnFireMultipliersComponent : SlotComponentBase
    {
        /// <summary>
        /// This is the node in the machine's root scene that receives the view; if it is missing,
        /// the feature is switched off for this instance.
        /// </summary>
        private const string HolderId = "holder_coinsMultiplier";
        private const string CoinsMultiplierId = "coins_multiplier";

        /// <summary>
        /// Each prefix is joined with GameId to form one of the two chips keys read in
        /// GetMultipliers.
        /// </summary>
        private const string CoinsMultiplierIdPattern = "coinsMultiplier_";
        private const string LevelOnFireIdPattern = "levelOnFire_";
        /// <summary>
        /// Level 2 selects the small multiplier states and any higher level the big ones; level 1
        /// posts neither.
        /// </summary>
        private const int ThresholdLevel = 2;

        private XLog.Logger Log => XLog.LogManager.Default.GetLogger("SocialLiftOnFireMultipliersComponent");

        private readonly IEventBusService _eventBusService;
        private readonly IUIFactory _uiFactory;
        private readonly IGameSession _gameSession;
        private readonly IChipsService _chipsService;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IFeatureProvider _featureProvider;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private SocialLiftOnFireMultipliersView _mainView;
        /// <summary>
        /// _multiplier and _level are set together by GetMultipliers and read by the display
        /// methods; they keep their last values when a fetch fails.
        /// </summary>
        private int _multiplier;
        private int _level;
        /// <summary>
        /// The flag is armed by a successful fetch and cleared by the next mega win popup event, so
        /// each level change shows the multiplier at most once.
        /// </summary>
        private bool showMultipliersReady = false;
        private bool isAvailable = false;
        private bool freeSpinsHooked = false;

        public SocialLiftOnFireMultipliersComponent(IEventBusService eventBusService, IUIFactory uiFactory, IGameSession gameSession,
            IChipsService chipsService, IRemoteAssetsHandler assetsHandler, IFeatureProvider featureProvider)
        {
            _eventBusService = eventBusService;
            _uiFactory = uiFactory;
            _gameSession = gameSession;
            _chipsService = chipsService;
            _assetsHandler = assetsHandler;
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// Because the method is async void, its caller resumes at the first await. OnStart can
        /// therefore run before _mainView is set or the subscriptions exist, and the null checks in
        /// the handlers cover that window.
        /// </summary>
        protected override async void OnInitialize()
        {
            base.OnInitialize();
            // When the flag is off, nothing is loaded or subscribed and OnStart hooks nothing.
            isAvailable = _featureProvider.IsFeatureIdEnabled(GameFeatureString.SocialLiftOnFire);
            if (isAvailable == false)
            {
                return;
            }
            _mainView = await InitialiseOnFireCoinsMultipliers();
            if (_mainView == null)
            {
                // Clearing the flag keeps OnStart from hooking free-spin events for a
                // view that does not exist.
                isAvailable = false;
                return;
            }
            // Subscriptions are made only after the view exists, so level events raised during
            // loading are not received.
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<OnFireLevelChangedDto>(
                "BRITEVEX.SocialLift", 
                "OnFireLevelChanged", 
                OnFireLevelChanged));
            // The mega win popup is the point at which an armed multiplier is displayed.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines", "BigMegaWinPopupShown", OnShowMegaWinPopup));
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (isAvailable)
            {
                // The handlers are attached only while started and detached in OnStop when they
                // were attached here. That keeps += and -= balanced even if isAvailable changes
                // between the two calls.
                GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
                GameEnvironment.SlotState.StopGeneralFreeSpins += OnStopFreeSpins;
                freeSpinsHooked = true;
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            if (freeSpinsHooked)
            {
                GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
                GameEnvironment.SlotState.StopGeneralFreeSpins -= OnStopFreeSpins;
                freeSpinsHooked = false;
            }
        }

        /// <summary>
        /// When free spins end, the view goes to the static state for the stored level; a level
        /// below 2 leaves it unchanged.
        /// </summary>
        private void OnStopFreeSpins(SpinResponseEx spinResponseEx)
        {
            SetCoinsMultipliers();
        }

        /// <summary>
        /// The multiplier returns to its default state when free spins begin.
        /// </summary>
        private void OnStartFreeSpins(SpinResponseEx spinResponseEx)
        {
            if (_mainView == null)
            {
                return;
            }
            _mainView.Multiplier_Default();
        }

        private void OnShowMegaWinPopup()
        {
            // The flag is cleared after showing, so further mega wins do not replay the display
            // until another level change arms it.
            if (showMultipliersReady == true)
            {
                ShowCoinsMultipliers();
                showMultipliersReady = false;
            }
        }

        /// <summary>
        /// Fetches two raw values for this machine; with GameId 42 the keys are
        /// "coinsMultiplier_42" and "levelOnFire_42". Both keys must be present. Otherwise the
        /// model is logged, false is returned and the previous values stay.
        /// </summary>
        private async Task<bool> GetMultipliers()
        {
            var multipliersId = CoinsMultiplierIdPattern + GameId;
            var levelOnFireIdId = LevelOnFireIdPattern + GameId;
            var chipsModel = await _chipsService.GetRawDataByNativeName(new[] { multipliersId, levelOnFireIdId }, GameId);
            // A null model, null Data or either key missing all fall through to the error path.
            if (chipsModel != null &&
                chipsModel.Data != null &&
                chipsModel.Data.ContainsKey(multipliersId) &&
                chipsModel.Data.ContainsKey(levelOnFireIdId))
            {
                _multiplier = (int) chipsModel.Data[multipliersId];
                _level = (int) chipsModel.Data[levelOnFireIdId];
                return true;
            }

            Log.Error(LogCategory.Api | LogCategory.Feature, $"Social lift onfire chipsModel is incorrect:{chipsModel}");
            return false;
        }

        private async Task<SocialLiftOnFireMultipliersView> InitialiseOnFireCoinsMultipliers()
        {
            // The load is tied to DisposeToken, and a false result leaves the component without a
            // view.
            var loadedAssest = await _assetsHandler.RequestAndWait("social_lift_i_am_on_fire", DisposeToken);
            if (!loadedAssest)
            {
                Log.Error(LogCategory.Api | LogCategory.Feature,
                    $"Social lift slot I on Fire asset wasn't loaded");
                return null;
            }
            // The holder is looked up only after the assets load; if the machine's scene has no
            // such node, no view is created.
            var onFireMultipliersHolder = GameEnvironment.RootScene.FindById<ControlNode>(HolderId);
            if (onFireMultipliersHolder == null)
            {
                Log.Error(LogCategory.Api | LogCategory.Feature,
                    $"There are no holder for onFire multipliers");
                return null;
            }
            var ui = await _uiFactory.CreateAndInitializeAsync<SocialLiftOnFireMultipliersView>(DisposeToken);
            if (ui == null)
            {
                Log.Error(LogCategory.Api | LogCategory.Feature,
                    $"View of onFire multipliers was not created");
                return null;
            }
            // Adding the view as a child places it in the machine's scene; later code reaches it
            // through _mainView, not through the holder.
            onFireMultipliersHolder.AddChild(ui);
            return ui;
        }

        /// <summary>
        /// Because the handler is async void, two quick events can run overlapping fetches, and
        /// whichever finishes last sets _multiplier and _level.
        /// </summary>
        private async void OnFireLevelChanged(OnFireLevelChangedDto fireLevelChangedDto)
        {
            if (fireLevelChangedDto.UserId == _gameSession.UserId)
            {
                // Only a successful fetch arms the display; a failed one leaves
                // showMultipliersReady as it was.
                if (await GetMultipliers())
                {
                    showMultipliersReady = true;
                    DroppingMultiplier();    
                }
            }
        }

        /// <summary>
        /// Level 0 resets the view at once; any other level changes nothing here and waits for the
        /// next mega win popup.
        /// </summary>
        private void DroppingMultiplier()
        {
            if (_mainView == null)
            {
                return;
            }
            if (_level == 0)
            {
                _mainView.Multiplier_Default();
            }
        }

        /// <summary>
        /// For example, level 5 when free spins end posts static_big, and level 2 posts
        /// static_small.
        /// </summary>
        private void SetCoinsMultipliers()
        {
            if (_mainView == null)
            {
                return;
            }
            if (_level == ThresholdLevel)
            {
                _mainView.Multiplier_StaticSmall();
            }
            else if (_level > ThresholdLevel)
            {
                _mainView.Multiplier_StaticBig();
            }
        }

        /// <summary>
        /// For example, multiplier 3 at level 2 writes "X3" and posts show_small. At level 1 the
        /// text still changes, but no show state is posted.
        /// </summary>
        private void ShowCoinsMultipliers()
        {
            if (_mainView == null)
            {
                return;
            }
            // The text node is looked up by id on each call rather than through the view's field.
            _mainView.FindById<BitmapTextNode>(CoinsMultiplierId).TextLineRenderer.Text = "X" + _multiplier.ToString();
            if (_level == ThresholdLevel)
            {
                _mainView.Multiplier_ShowSmall();
            }
            else if (_level > ThresholdLevel)
            {
                _mainView.Multiplier_ShowBig();
            }
        }

        /// <summary>
        /// Only the event bus subscriptions end here; the free-spin handlers are removed in OnStop.
        /// </summary>
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }
    }
}
