/*
 * Drives the CashLink jackpot UI of one slot game: a selection button and a text panel placed into
 * the holders given in Parameters, plus an eligibility popup opened from the button. Starting
 * first loads the cashlink_selection assets and builds the button and panel. The subscriptions for
 * stage data, bet changes and the user's max bet open at once, while the free-spin, click and
 * ticker handlers are attached only after that initialization succeeds. Handlers check
 * IsControllerAlive after their awaits, and stopping disposes the subscriptions by name so a later
 * start can add them again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.ContributiveBonus.Api;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Jackpot.Analytics;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Feature;
using BRITEVEX.Jackpot.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Jackpot.Controller
{
    public class CashLinkJackpotController : UIControllerBase
    {
        private readonly SlotomaniaAnalytics _analytics;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly Parameters _parameters;
        private readonly GameModel _gameModel;
        private readonly JackpotGame _jackpotGameInfo;
        /// <summary>
        /// Indexed by the state index from CashLinkBetChanged or from a popup result; only indexes
        /// 0 to 2 map to a name, and ChangeJackpotState never looks up index 3.
        /// </summary>
        private readonly string[] _states = { "mega", "super", "nolink" };
        /// <summary>
        /// Keyed by event name so OnStop can dispose each one through Unsubscribe; Dictionary.Add
        /// throws on a repeated key, so each name may be added only once between stops.
        /// </summary>
        private readonly Dictionary<string, IDisposable> _subscriptions = new Dictionary<string, IDisposable>();
        private readonly IEventBusService _eventBusService;
        private readonly IUserInfoProvider _userInfoProvider;
        private readonly IUIFactory _uiFactory;
        private CashLinkJackpotButton _selectionDialogButton;
        private CashLinkJackpotPopup _selectionPopup;
        private CashLinkJackpotPanel _textPanel;
        /// <summary>
        /// Text state handed to the panel on every pool update; reset to nolink when initialization
        /// succeeds.
        /// </summary>
        private string _currentState = "nolink";
        /// <summary>
        /// Held outside _subscriptions because it is created only in SubscribeHandlers, after
        /// successful initialization.
        /// </summary>
        private IDisposable _jackpotTickerUpdatedSubscription;
        /// <summary>
        /// Last stage data from the ContributiveBonus bus, kept so that a popup created later can
        /// show the current level.
        /// </summary>
        private JackpotStageDataModel _jackpotStageData;
        /// <summary>
        /// Shared by DoStart and ChangeJackpotState; awaiting it lets bet-change events that arrive
        /// early wait until the button and panel exist.
        /// </summary>
        private Task<bool> _initTask;

        /// <summary>
        /// Set by GetMaxTotalBet events and passed to each new popup; stays 0 until the first such
        /// event.
        /// </summary>
        private double _userMaxBet;

        public CashLinkJackpotController(Parameters parameters, IUIFactory uiFactory, IOverlayFactory overlayFactory, JackpotRepository jackpotRepository, IUserInfoProvider userInfoProvider, IGamesProvider gamesProvider, IEventBusService eventBusService, IRemoteAssetsHandler assetsHandler, SlotomaniaAnalytics analytics) : base(uiFactory, overlayFactory)
        {
            _uiFactory = uiFactory;
            _assetsHandler = assetsHandler;
            _userInfoProvider = userInfoProvider;
            _eventBusService = eventBusService;

            var gamesRepository = gamesProvider.GamesRepository;
            // Both lookups use parameters.GameId once, at construction, so the game model and
            // jackpot info stay fixed for this controller's lifetime.
            _gameModel = gamesRepository.GetById(parameters.GameId);

            _jackpotGameInfo = jackpotRepository.Jackpots.GetJackpotGameInfo(parameters.GameId);
            _parameters = parameters;
            _analytics = analytics;
        }

        public override bool HasFastInitialization => true;

        protected override void OnDispose()
        {
            _selectionPopup.DisposeIfNotNull();
        }

        protected override void OnInitialize()
        {

        }

        /// <summary>
        /// Because this is async void, exceptions from DoStart are not returned to the caller, and
        /// start returns before initialization finishes.
        /// </summary>
        protected override async void OnStart()
        {
            await DoStart();
        }

        protected override void OnStop()
        {
            // Unsubscribe ignores names that were never added, which covers the free-spin handlers
            // when initialization failed or had not finished.
            Unsubscribe("UpdateJackpotStagesUI");
            Unsubscribe("GetMaxTotalBet");
            Unsubscribe("CashLinkBetChanged");
            Unsubscribe("CashLinkFreeSpinsEnded");
            Unsubscribe("CashLinkFreeSpinsStarted");

            // Null when the button was not created.
            if (_selectionDialogButton != null)
            {
                _selectionDialogButton.OnButtonClicked -= ShowSelectionPopup;
            }

            // Dispose tolerates null, since the ticker subscription exists only after
            // SubscribeHandlers ran.
            _jackpotTickerUpdatedSubscription.DisposeIfNotNull();
        }

        private async Task DoStart()
        {
            // Started before the subscriptions so that handlers firing during asset loading can
            // await the same task.
            _initTask = InitializeAction();
            _subscriptions.Add("UpdateJackpotStagesUI",
                _eventBusService.Subscribe<JackpotStageDataModel>("BRITEVEX.ContributiveBonus", "UpdateJackpotStagesUI", UpdateJackpotStage));

            _subscriptions.Add("CashLinkBetChanged",
                _eventBusService.Subscribe<int>("BRITEVEX.Jackpots", "CashLinkBetChanged", ChangeJackpotState));

            // Published after the UpdateJackpotStagesUI subscription so the handler is already
            // registered when stage data comes back.
            _eventBusService.PublishSimple("BRITEVEX.ContributiveBonus", "RequestJackpotStages");

            _subscriptions.Add("GetMaxTotalBet", _eventBusService.Subscribe<double>("BRITEVEX.Machines:MachinesActivity", "GetMaxTotalBet", SetUserMaxBet));

            var success = await _initTask;
            // Handlers that touch the button are attached only when both the button and the panel
            // were created.
            if (IsControllerAlive & success)
            {
                SubscribeHandlers();
            }
        }

        /// <summary>
        /// Handles CashLinkBetChanged and popup results, and returns silently when initialization
        /// failed or the controller stopped. Index 3 still updates the button and panel but leaves
        /// _currentState unchanged, so later ticker updates keep the previous text state; for
        /// example, index 1 sets super, and a following index 3 keeps super for the panel's pool
        /// text.
        /// </summary>
        private async void ChangeJackpotState(int stateIndex)
        {
            if (!await _initTask || !IsControllerAlive)
            {
                return;
            }
            if (stateIndex != 3)
            {
                _currentState = _states[stateIndex];
            }
            _selectionDialogButton?.ChangeButtonState(stateIndex);
            // Any winner shown on the panel is hidden before the panel switches state.
            _textPanel?.HideWinner();
            _textPanel?.ChangeState(stateIndex);
        }

        private async Task CreatePopup()
        {
            // Eligibility data depends on the current user level, which is read each time the
            // popup is built.
            var result = _jackpotGameInfo.GetEligibilityScreen(_userInfoProvider.UserLevel);

            // Sorts the bets array in place into ascending order, so {5, 1, 3} becomes {1, 3, 5}
            // before the popup receives it.
            Array.Sort(result.bets);

            // The previous popup is disposed before a new one is requested, so at most one popup
            // instance is held.
            _selectionPopup.DisposeIfNotNull();
            _selectionPopup = null;
            _selectionPopup = await UIFactory.CreateAndInitializeAsync<CashLinkJackpotPopup>(StopToken);

            // Creation can be cut short through StopToken or yield null; the field may then stay
            // null, which ShowPopupScreen checks.
            if (!IsControllerAlive || _selectionPopup == null)
            {
                return;
            }

            _selectionPopup.WithData(result.bets, _jackpotGameInfo.Jackpot.Pools, _userMaxBet, _gameModel.IsEvteriaClub);

                // Stage data that arrived before the popup existed is applied here with false,
                // whereas live updates in UpdateJackpotStage pass true.
                if (_jackpotStageData is { } data)
                {
                    _selectionPopup.SetJackpotStage(data.CurrentData?.Level, false);
                }
        }

        private async Task CreateVisualParts()
        {
            // The panel is created only after the button and only while the controller is alive;
            // if it stops in between, _textPanel stays null and InitializeAction reports failure.
            _selectionDialogButton = await CreateVisualPart<CashLinkJackpotButton>(_parameters.ButtonHolder);
            if (IsControllerAlive)
            {
                _textPanel = await CreateVisualPart<CashLinkJackpotPanel>(_parameters.PanelHolder);
            }
        }

        /// <summary>
        /// Returns the created part even when it was not attached, so callers check
        /// IsControllerAlive themselves.
        /// </summary>
        private async Task<T> CreateVisualPart<T>(ContainerNode parent) where T : AbstractNode, IDisposableOwner
        {
            var part = await _uiFactory.CreateAndInitializeAsync<T>(StopToken);
            if (IsControllerAlive && part != null)
            {
                parent.AddChild(part);
            }

            return part;
        }

        private void DisableInfoButton()
        {
            _selectionDialogButton?.DisableInfoButton();
        }

        private void EnableInfoButton()
        {
            _selectionDialogButton?.EnableInfoButton();
        }

        private async Task<bool> InitializeAction()
        {

            // Waits until the cashlink_selection assets are available; a false result ends
            // initialization before any view is built.
            var success = await _assetsHandler.RequestAndWait("cashlink_selection", StopToken, ViewContext, OverlayFactory);
            if (!IsControllerAlive || !success)
            {
                return false;
            }

            await CreateVisualParts();
            // Initialization counts as successful only when both parts exist; a button without a
            // panel yields false, and no click or ticker handlers get attached.
            if (IsControllerAlive && _selectionDialogButton != null && _textPanel != null)
            {
                _selectionDialogButton.UpdatePools(_jackpotGameInfo.Jackpot.Pools);

                // Default state
                _currentState = "nolink";
                _textPanel.UpdatePools(_jackpotGameInfo.Jackpot.Pools, _currentState);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ticker events carry a collection looked up by game id; only this controller's game entry
        /// is used, and a null collection or a missing entry is ignored.
        /// </summary>
        private void OnTickerUpdated(JackpotCollection jackpotCollection)
        {
            if (!(jackpotCollection is { } collection))
            {
                return;
            }

            var gameJackpotInfo = collection.GetJackpotGameInfo(_gameModel.GameId);
            if (gameJackpotInfo == null)
            {
                return;
            }

            _selectionPopup?.UpdatePools(gameJackpotInfo.Jackpot.Pools);
            _selectionDialogButton?.UpdatePools(gameJackpotInfo.Jackpot.Pools);
            // The panel also receives _currentState so its text follows the last chosen jackpot.
            _textPanel?.UpdatePools(gameJackpotInfo.Jackpot.Pools, _currentState);
        }

        private async Task<EligibilityResult> ShowPopupScreen()
        {
            await CreatePopup();

            if (!IsControllerAlive || _selectionPopup == null)
            {
                // Failure and cancellation both map to index 0, bet 0 and DidntMeetRequirements,
                // which ShowSelectionPopup treats as no state change.
                return new EligibilityResult(0, 0d, EligibilityStatus.DidntMeetRequirements);
            }

            // Awaits until the popup closes; the result carries the chosen index and status.
            var result = await ViewContext.Show<EligibilityResult, AbstractNode>(_selectionPopup, StopToken);
           
            if (!IsControllerAlive || result.IsCancelled)
            {
                return new EligibilityResult(0, 0d, EligibilityStatus.DidntMeetRequirements);
            }
            return result.Result;
        }

        /// <summary>
        /// Click handler. JackpotSelected is published for every outcome, including cancellation,
        /// but the UI state changes only for a result that met the requirements.
        /// </summary>
        private async void ShowSelectionPopup()
        {
            _analytics.LogEvent(_analytics.CreateEventBuilder(JackpotEvents.EligibilityShowSuccessEvent()).ApplyFunnel("jackpot").Build());
            var result = await ShowPopupScreen();
            if (IsControllerAlive)
            {
                _eventBusService.Publish("BRITEVEX.Jackpots", "JackpotSelected", result);
                if (result.Status != EligibilityStatus.DidntMeetRequirements)
                {
                    ChangeJackpotState(result.Index);
                }
            }
        }

        private void SubscribeHandlers()
        {
            // Added only after successful initialization; OnStop removes them by name.
            _subscriptions.Add("CashLinkFreeSpinsEnded", _eventBusService.SubscribeSimple("BRITEVEX.Jackpots", "CashLinkFreeSpinsEnded", EnableInfoButton));
            _subscriptions.Add("CashLinkFreeSpinsStarted", _eventBusService.SubscribeSimple("BRITEVEX.Jackpots", "CashLinkFreeSpinsStarted", DisableInfoButton));
            if (_selectionDialogButton != null)
            {
                _selectionDialogButton.OnButtonClicked += ShowSelectionPopup;
            }
            _jackpotTickerUpdatedSubscription =
                    _eventBusService.Subscribe<JackpotCollection>("BRITEVEX.Jackpots", "JackpotTickerUpdated", OnTickerUpdated);
        }

        private void SetUserMaxBet(double maxBet)
        {
            _userMaxBet = maxBet;
        }

        /// <summary>
        /// Disposes and removes the subscription for a name; a missing name does nothing, so
        /// stopping twice, or before DoStart finished, does not throw.
        /// </summary>
        private void Unsubscribe(string eventName)
        {
            if (_subscriptions.ContainsKey(eventName))
            {
                _subscriptions[eventName].DisposeIfNotNull();
                _subscriptions.Remove(eventName);
            }
        }

        private void UpdateJackpotStage(JackpotStageDataModel jackpotStageData)
        {
            _jackpotStageData = jackpotStageData;

            // The level is read with null propagation, so stage data without CurrentData passes a
            // null level.
            _selectionPopup?.SetJackpotStage(_jackpotStageData.CurrentData?.Level, true);
        }

        /// <summary>
        /// ButtonHolder and PanelHolder receive the button and the panel as children; GameId
        /// selects both the game model and the jackpot info.
        /// </summary>
        public class Parameters
        {
            public readonly ContainerNode ButtonHolder;
            public readonly int GameId;
            public readonly ContainerNode PanelHolder;

            public Parameters(int gameId, ContainerNode buttonHolder, ContainerNode panelHolder)
            {
                GameId = gameId;
                ButtonHolder = buttonHolder;
                PanelHolder = panelHolder;
            }
        }
    }
}
