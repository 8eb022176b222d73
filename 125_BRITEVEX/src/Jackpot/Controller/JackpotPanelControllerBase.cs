/*
 * Base types for jackpot top-panel controllers that load a panel from remote assets, show it on
 * the canvas and keep it in step with bus events. The non-generic class holds fields the creator
 * sets before start (GameId, ResourceTag, Params, InfoScene) and the visibility event. The generic
 * class waits for the assets in OnStart, then builds the panel of type T, wires panel and bus
 * events and, when the repository has a jackpot for GameId, adds it to the canvas with ticker,
 * feature-disabled and bet subscriptions. Subclasses supply AssetsTags, UpdatePanelState and
 * PanelOnShowInfo, and receive bet changes through UpdatePanelState. OnStop detaches the panel and
 * drops per-run subscriptions, while OnDispose releases the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Logging;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using SF.Common.Controllers.Infra;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Jackpot.Analytics;
using BRITEVEX.Jackpot.API;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Feature;
using BRITEVEX.Jackpot.UI;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using EventBus;
using Core.Utils;
using BRITEVEX.Shared.Machines.Dto;
using XLog;
using Monosyne.Components;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Contracts.Eligibility;
using EventBus.Extensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Analytics;

namespace BRITEVEX.Jackpot.Controller
{
    public class JackpotPanelControllerBase : UIControllerBase
    {
        /// <summary>
        /// Starts with an empty handler, so OnPanelVisibilityChanged can raise it without a null
        /// check.
        /// </summary>
        public event Action<bool> PanelVisibilityChanged = _ => { };
        internal HoldAction SceneHolder;
        public TouchHook MachineTouchHook;
        public ContainerNode InfoScene;

        /// <summary>
        /// GameId, ResourceTag and Params must be set before start: OnStart uses ResourceTag, and
        /// repository lookups and jackpot id checks use GameId and Params.JackpotId.
        /// </summary>
        public int GameId;
        public string ResourceTag;
        public JackpotStartGameParams Params;

        public JackpotPanelControllerBase(UIFactory uiFactory, IOverlayFactory overlayFactory) : base(uiFactory,
            overlayFactory)
        {
        }

        protected void OnPanelVisibilityChanged(bool isVIsible)
        {
            PanelVisibilityChanged(isVIsible);
        }


        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }


    public abstract class JackpotPanelControllerBase<T> : JackpotPanelControllerBase where T : JackpotPanel
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("JackpotPanelControllerBase");

        protected readonly IUserInfoProvider UserInfoProvider;

        protected readonly IRemoteAssetsHandler RemoteAssetsHandler;

        private readonly IRemoteAssetsTagHandler _remoteAssetsTagHandler;
        private readonly ViewContext.Factory _viewContextFactory;
        protected readonly SlotomaniaAnalytics Analytics;
        private readonly JackpotRepository _jackpotRepository;
        protected readonly ICommandFactory CommandFactory;
        private readonly IEventBusService _eventBus;

        private JackpotPanel _panel;
        /// <summary>
        /// Starts at 0, the value BetManagerOnTotalBetChanged compares each incoming bet against.
        /// </summary>
        private double _lastTotalBet;

        private bool _isVisible;
        private bool _betChanged;
        /// <summary>
        /// Holds whether the panel should come back when the bottom panel reappears, and is kept
        /// current by OnShowPanel and OnHidingPanel while the bottom panel is hidden.
        /// </summary>
        private bool _isVisibleBeforeFreespins;

        protected ViewContext InfoViewContext;
        private JackpotEligibilityScreenDto _eligibilityScreen;
        private IDisposable _jackpotTickerUpdatedSubscription;
        private IDisposable _betChangedToken;
        private IDisposable _enteringIdleToken;
        protected double MinTotalBet;
        protected double TotalBet;
        /// <summary>
        /// Made in the constructor, so total bet updates reach SetTotalBet even before start, and
        /// disposed only in OnDispose.
        /// </summary>
        private IDisposable _subsriber;

        /// <summary>
        /// The panel is created as soon as the first of these tags finishes waiting, as
        /// WaitResources shows.
        /// </summary>
        protected abstract string[] AssetsTags { get; }

        protected abstract void UpdatePanelState();
        protected abstract void PanelOnShowInfo();

        /// <summary>
        /// Holds the per-panel bus subscriptions made in CreateAndAddPanel, disposed on both stop
        /// and dispose.
        /// </summary>
        private readonly List<IDisposable> _busTokens = new List<IDisposable>();

        protected JackpotPanelControllerBase(SlotomaniaAnalytics analytics, ViewContext.Factory viewContextFactory,
            JackpotRepository jackpotRepository, UIFactory uiFactory, IOverlayFactory overlayFactory,
            IUserInfoProvider userInfoProvider, IRemoteAssetsHandler remoteAssetsHandler,
            IRemoteAssetsTagHandler remoteAssetsTagHandler, ICommandFactory commandFactory, IEventBusService eventBus)
            : base(uiFactory, overlayFactory)
        {
            Analytics = analytics;
            _viewContextFactory = viewContextFactory;
            _jackpotRepository = jackpotRepository;
            UserInfoProvider = userInfoProvider;
            RemoteAssetsHandler = remoteAssetsHandler;
            _remoteAssetsTagHandler = remoteAssetsTagHandler;
            CommandFactory = commandFactory;
            _eventBus = eventBus;
            // Starting as true makes the first visibility events report a visible panel.
            _isVisible = true;
            _subsriber = _eventBus.Subscribe<SlotSpinDto>("TotalBet", "GetTotalBet", SetTotalBet);
        }

        protected sealed override void OnInitialize()
        {
        }

        protected sealed override void OnStart()
        {
            if (RemoteAssetsHandler.IsAssetsAvailable(ResourceTag))
            {
                CreateAndAddPanel();
                return;
            }

            _remoteAssetsTagHandler.WithTag(ResourceTag)
                .SubscribeWithCancellation(CreateAndAddPanel, StopToken);
            RemoteAssetsHandler.RequestResources(ResourceTag);
        }

        /// <summary>
        /// Unsubscribes itself first so one notification creates at most one panel. It continues
        /// only when the wait returned true and IsControllerAlive holds, and disposes any earlier
        /// panel before building a new one. The ShowPanel handler marks the panel visible and hides
        /// its tooltip, and HidingPanel marks it hidden.
        /// </summary>
        private async void CreateAndAddPanel()
        {
            Log.Info(LogCategory.Feature, "Creating jackpot top panel " + typeof(T).Name);

            _remoteAssetsTagHandler.WithTag(ResourceTag).Unsubscribe(CreateAndAddPanel);

            if (await WaitResources().ConfigureAwait(false) && IsControllerAlive)
            {
                _panel.DisposeIfNotNull();
                _panel = (JackpotPanel) UIFactory.CreateAndInitialize<T>();
                _panel.ShowInfoClick += PanelOnShowInfo;
                _panel.ShowPanel += () =>
                {
                    IsVisible = true;
                    _panel.HideTooltip();
                };
                _panel.HidingPanel += () => IsVisible = false;

                _busTokens.Add(_eventBus.Subscribe<int>("BRITEVEX.Machines:LevelUp",
                    "LevelUpFinished", OnLevelUp));
                _busTokens.Add(_eventBus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity",
                    "SpinStarted", OnSpin));
                _busTokens.Add(
                    _eventBus.Subscribe<bool>("BRITEVEX.Machines:MachinesActivity",
                        "BottomPanelVisibilityChanged", OnBottomPanelVisibilityChanged));

                _busTokens.Add(
                    _eventBus.Subscribe<SpinResponseResultData>("BRITEVEX.Machines:MachinesActivity",
                        "StartSlotResponseReceived", HandleStartSlotResponseData));

                // Each creation replaces the info view context with a new one built on InfoScene.
                InfoViewContext.DisposeIfNotNull();
                InfoViewContext = _viewContextFactory(InfoScene, "JackpotInfo");

                Analytics.LogEvent(Analytics.CreateEventBuilder(JackpotEvents.JackpotPanelShowEvent())
                    .ApplyFunnel("jackpot")
                    .Build());

                // When the repository has no jackpot for GameId, the panel is built and the bus
                // events above are subscribed, but it is never added to the canvas and never
                // receives ticker updates.
                if (JackpotGame != null && JackpotGame.Jackpot != null)
                {
                    OnPanelVisibilityChanged(IsVisible);

                    Canvas.AddChild(_panel);

                    _panel.UpdatePools(JackpotGame.Jackpot.Pools, true, null);
                    _panel.HideTooltip();

                    _jackpotTickerUpdatedSubscription =
                        _eventBus.Subscribe<JackpotCollection>("BRITEVEX.Jackpots",
                            "JackpotTickerUpdated",
                            JackpotTickerUpdaterOnTickerUpdated);
                    _jackpotRepository.Feature.Disabled += FeatureOnDisabled;
                    // The SetJackpotTotalBet event triggers ChangeBet, which disposes this token
                    // on its first run.
                    _enteringIdleToken = _eventBus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity",
                        "SetJackpotTotalBet",
                        ChangeBet);


                    OnPanelVisibilityChanged(IsVisible);
                    UpdateEligibilityStatus();
                    // PreparePanel is the subclass hook, awaited last after eligibility has been
                    // applied.
                    await PreparePanel();
                }
            }
        }

        /// <summary>
        /// Task.WhenAny yields the first wait task to finish, and the second await takes that
        /// task's bool, so the result is true when the first tag to finish reported true, whatever
        /// the other tags later return.
        /// </summary>
        private async Task<bool> WaitResources()
        {
            return await await Task.WhenAny(AssetsTags.Select(tag => RemoteAssetsHandler.Wait(tag)));
        }

        /// <summary>
        /// Free spin results hide the tooltip, and other results leave it as it is.
        /// </summary>
        private void HandleStartSlotResponseData(SpinResponseResultData data)
        {
            if (data.IsFreeSpin)
                _panel.HideTooltip();
        }

        private void OnJackpotCheatClick()
        {
            _eventBus.PublishSimple("BRITEVEX.Jackpots", "JackpotPanelCheatClicked");
        }

        private void OnBottomPanelVisibilityChanged(bool isVisible)
        {
            if (isVisible)
                OnShowBottomPanel();
            else
                OnHideBottomPanel();
        }

        /// <summary>
        /// The panel is detached before the subscriptions go, and the bet and total bet
        /// subscriptions survive a stop until OnDispose. The idle token is nulled so a later stop
        /// finds nothing left to dispose.
        /// </summary>
        protected sealed override void OnStop()
        {
            EndJackpot();
            _busTokens.DisposeAll();
            DisposeSubscription(_jackpotTickerUpdatedSubscription);
            _jackpotRepository.Feature.Disabled -= FeatureOnDisabled;
            _remoteAssetsTagHandler.WithTag(ResourceTag).Unsubscribe(CreateAndAddPanel);

            _enteringIdleToken.DisposeIfNotNull();
            _enteringIdleToken = null;
        }

        protected override void OnDispose()
        {
            _busTokens.DisposeAll();
            _betChangedToken.DisposeIfNotNull();
            _panel?.Dispose();
            _subsriber.DisposeIfNotNull();
            InfoViewContext.DisposeIfNotNull();
        }

        protected virtual Task PreparePanel()
        {
            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Pools are updated only when this game's jackpot still has the id in Params. When the
        /// game or jackpot is missing, the id differs, or the game no longer counts as a jackpot
        /// game, the panel closes with EndJackpot hooked to HidePanel so it leaves the canvas. It
        /// uses Close when every pool is NotAvailable and CloseFast otherwise. For example, a
        /// collection carrying a new jackpot id for this game gives CloseFast.
        /// </summary>
        private void JackpotTickerUpdaterOnTickerUpdated(JackpotCollection jackpotCollection)
        {
            JackpotGame jackpotGame = jackpotCollection.GetJackpotGameInfo(GameId);
            if (jackpotGame != null && jackpotGame.Jackpot != null && jackpotGame.Jackpot.Id == Params.JackpotId)
                _panel.UpdatePools(jackpotGame.Jackpot.Pools, false, jackpotGame.Jackpot.Timestamp);

            if (jackpotGame == null ||
                jackpotGame.Jackpot == null ||
                jackpotGame.Jackpot.Id != Params.JackpotId ||
                !jackpotGame.IsGameWithJackpot())
            {
                _panel.HidePanel += EndJackpot;
                if (jackpotGame != null && jackpotGame.Jackpot != null)
                {
                    if (jackpotGame.Jackpot.Pools.All(p => p.Status == JackpotPoolStatus.NotAvailable))
                    {
                        _panel.Close();
                        return;
                    }
                }

                _panel.CloseFast();
            }
        }

        /// <summary>
        /// Only an actual change of value raises the visibility event and logs the analytics event,
        /// so repeated ShowPanel events with the same value are silent.
        /// </summary>
        private bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    OnPanelVisibilityChanged(value);

                    Analytics.LogEvent(Analytics
                        .CreateEventBuilder(JackpotEvents.JackpotTopPanelChangeVisibilityEvent(value))
                        .ApplyFunnel("jackpot")
                        .Build());
                }
            }
        }

        private void OnLevelUp(int level)
        {
            UpdateEligibilityStatus();
        }

        /// <summary>
        /// Skips all work when the jackpot is not enabled for this game. MinTotalBet is set to the
        /// smallest pool MinBetAmount only when an eligibility screen exists for the user's level,
        /// and keeps its previous value otherwise. With pool minimums 1, 5 and 10, MinTotalBet
        /// becomes 1.
        /// </summary>
        private void UpdateEligibilityStatus()
        {
            if (!IsJackpotEnabled)
                return;

            _eligibilityScreen = JackpotGame.GetEligibilityScreen(UserInfoProvider.UserLevel);

            if (_eligibilityScreen != null)
            {
                MinTotalBet = JackpotGame.Jackpot.Pools.Min(p => p.MinBetAmount);
            }

            UpdatePanelState();
        }

        /// <summary>
        /// Runs at most once per controller, since _betChanged is never reset. With a TotalBet in
        /// Params, an Eligible status publishes a change with HigherOrEqual true, and CanBeEligible
        /// publishes one with HigherOrEqual and DecreaseLine false. Any other status, or no
        /// TotalBet, publishes nothing. It then follows TotalBetChanged and applies the current
        /// TotalBet once right away.
        /// </summary>
        private void ChangeBet()
        {
            if (_betChanged)
                return;

            _betChanged = true;
            _enteringIdleToken.DisposeIfNotNull();
            _enteringIdleToken = null;

            ChangeTotalBetParams changeTotalBetParams = new ChangeTotalBetParams();
            if (Params.TotalBet.HasValue)
            {
                TotalBet = Params.TotalBet.Value;
                changeTotalBetParams.Bet = Params.TotalBet.Value;

                if (Params.Status == EligibilityStatus.Eligible)
                {
                    changeTotalBetParams.HigherOrEqual = true;
                    _eventBus.Publish("TotalBet", "ChangeBet",
                        new SlotSpinDto() {JackpotParam = changeTotalBetParams});
                }
                else if (Params.Status == EligibilityStatus.CanBeEligible)
                {
                    changeTotalBetParams.HigherOrEqual = false;
                    changeTotalBetParams.DecreaseLine = false;
                    _eventBus.Publish("TotalBet", "ChangeBet",
                        new SlotSpinDto() {JackpotParam = changeTotalBetParams});
                }
            }

            _betChangedToken =
                _eventBus.Subscribe<double>("BRITEVEX.Machines:MachinesActivity",
                    "TotalBetChanged", BetManagerOnTotalBetChanged);
            BetManagerOnTotalBetChanged(TotalBet);
        }

        /// <summary>
        /// Receives the bet from the TotalBet/GetTotalBet event and lets the subclass redraw.
        /// </summary>
        protected virtual void SetTotalBet(SlotSpinDto dto)
        {
            TotalBet = dto.TotalBet;
            UpdatePanelState();
        }

        /// <summary>
        /// Redraws when the bet differs from the last seen value by more than 0.00001 or is zero.
        /// For example, last 2.5 and new 2.5 is skipped, while a zero bet always redraws, even when
        /// the last value was also 0.
        /// </summary>
        private void BetManagerOnTotalBetChanged(double totalBet)
        {
            if (Math.Abs(_lastTotalBet - totalBet) > 0.00001f || Math.Abs(totalBet) < 0.00001f)
            {
                _lastTotalBet = totalBet;
                UpdatePanelState();
            }
        }

        /// <summary>
        /// Looked up from the repository's current collection on every access, so it can be null
        /// when the game has no entry.
        /// </summary>
        protected JackpotGame JackpotGame => _jackpotRepository.Jackpots.GetJackpotGameInfo(GameId);

        /// <summary>
        /// Requires the game to have a jackpot, that jackpot's id to equal Params.JackpotId, and
        /// the feature to allow it for this game.
        /// </summary>
        private bool IsJackpotEnabled =>
            JackpotGame.IsGameWithJackpot() &&
            JackpotGame.Jackpot.Id == Params.JackpotId &&
            JackpotGame.IsJackpotEnabledForGame(_jackpotRepository.Feature);

        /// <summary>
        /// Stops ticker updates before closing, so no update reaches a panel that is closing.
        /// </summary>
        private void FeatureOnDisabled()
        {
            DisposeSubscription(_jackpotTickerUpdatedSubscription);
            DisablePanel();
        }

        /// <summary>
        /// Stops tracking the user's show and hide actions and reshows the panel only if it was
        /// last meant to be visible.
        /// </summary>
        private void OnShowBottomPanel()
        {
            _panel.HidingPanel -= OnHidingPanel;
            _panel.ShowPanel -= OnShowPanel;
            if (_isVisibleBeforeFreespins)
            {
                _panel.Show();
            }
        }

        /// <summary>
        /// Records the current visibility and hides the panel. Its show and hide events are then
        /// tracked so the value restored later reflects any change made while the bottom panel is
        /// hidden.
        /// </summary>
        private void OnHideBottomPanel()
        {
            _isVisibleBeforeFreespins = IsVisible;
            if (IsVisible)
            {
                _panel.Hide();
            }

            _panel.HidingPanel += OnHidingPanel;
            _panel.ShowPanel += OnShowPanel;
        }

        private void OnShowPanel()
        {
            _isVisibleBeforeFreespins = true;
        }

        private void OnHidingPanel()
        {
            _isVisibleBeforeFreespins = false;
        }

        /// <summary>
        /// EndJackpot is hooked to HidePanel, so the panel leaves the canvas once the fast close
        /// finishes.
        /// </summary>
        private void DisablePanel()
        {
            _panel.HidePanel += EndJackpot;
            _panel.CloseFast();
        }

        /// <summary>
        /// Unhooks itself and removes the panel in Detach mode, while disposing the panel object is
        /// left to OnDispose.
        /// </summary>
        private void EndJackpot()
        {
            if (_panel != null)
            {
                _panel.HidePanel -= EndJackpot;
                Canvas.RemoveChild(_panel, ComponentRemoveMode.Detach);
            }
        }

        private void OnSpin()
        {
            _panel.HideTooltip();
        }

        private static void DisposeSubscription(IDisposable subscription)
        {
            subscription.DisposeIfNotNull();
        }

        /// <summary>
        /// Casts the stored panel to the subclass's panel type, and returns null until the panel
        /// has been created.
        /// </summary>
        protected T Panel
        {
            get { return (T) _panel; }
        }

        protected AbstractNode PanelWrapped
        {
            get { return _panel; }
        }
    }
}
