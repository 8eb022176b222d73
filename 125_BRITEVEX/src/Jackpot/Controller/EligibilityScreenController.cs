/*
 * Picks the eligibility screen for a game's jackpot and passes its result on.
 * EligibilityScreenController completes at once with id -1 and DidntMeetRequirements when the game
 * has no jackpot or its UI is hidden. Otherwise it starts a SuperJackpot or CashLink child
 * controller, copies GameModel and MaxTotalBet into it, and completes or cancels with the child's
 * outcome. EligibilityScreenControllerBase, which those children derive from, resolves the jackpot
 * during initialization, takes a stored restore game for the same machine, and then either
 * completes straight from that game or asks the subclass to show its screen.
 */
using Core;
using EventBus;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Feature;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BRITEVEX.Jackpot.Controller
{

    public class EligibilityScreenController : UIControllerWithResultBase<JackpotStartGameParams>
    {
        /// <summary>
        /// Set by the caller before start; OnStart reads GameModel.GameId right away.
        /// </summary>
        public GameModel GameModel;
        public double MaxTotalBet;

        private readonly JackpotRepository _jackpotRepository;
        private readonly ControllerFactory _controllerContext;

        public EligibilityScreenController(JackpotRepository jackpotRepository,
                                           UIFactory uiFactory, 
                                           IOverlayFactory overlayFactory,
                                           ControllerFactory controllerContext) : base(uiFactory, overlayFactory)
        {
            _jackpotRepository = jackpotRepository;
            _controllerContext = controllerContext;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            var jackpotGame = _jackpotRepository.Jackpots.GetJackpotGameInfo(GameModel.GameId);
            // If either check fails, the flow ends without a child controller.
            if (!jackpotGame.IsGameWithJackpot() || !_jackpotRepository.Feature.ShowUi(jackpotGame.Jackpot.JackpotKind))
            {
                Complete(new JackpotStartGameParams(-1, null, EligibilityStatus.DidntMeetRequirements));
                return;
            }

            OperationResult<JackpotStartGameParams> result;
            // SuperJackpot also needs the eligibility screen flag, while CashLink games get their
            // child controller regardless of that flag.
            if (jackpotGame.Jackpot.JackpotKind == JackpotKind.SuperJackpot  && _jackpotRepository.Feature.ShowEligibilityScreen(JackpotKind.SuperJackpot))
            {
                result = await CreateController<SuperEligibilityScreenController>();
            }
            else if (jackpotGame.Jackpot.JackpotKind == JackpotKind.CashLink)
            {
                result = await CreateController<CashLinkEligibilityScreenController>();
            }
            else
            {
                // Other kinds, and SuperJackpot with its screen turned off, resolve to the same
                // not-eligible result without showing anything.
                result = new OperationResult<JackpotStartGameParams>(new JackpotStartGameParams(-1, null, EligibilityStatus.DidntMeetRequirements));
            }

            // A child that did not complete makes this controller cancel rather than report a
            // result.
            if (result.IsCompleted)
            {
                Complete(result.Result);
            }
            else
            {
                Cancel();
            }
        }

        private Task<OperationResult<JackpotStartGameParams>> CreateController<T>() where T : EligibilityScreenControllerBase
        {
            // The initializer copies GameModel and MaxTotalBet into the child, and the base class
            // reads both in OnInitialize and OnStart.
            return this.CreateAndAddController<T, JackpotStartGameParams>(_controllerContext,
                                                                          overlayFactory: OverlayFactory,
                                                                          controllerInitializer: c =>
                                                                          {
                                                                              c.GameModel = GameModel;
                                                                              c.MaxTotalBet = MaxTotalBet;
                                                                          });
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
         
        }
    }

    public abstract class EligibilityScreenControllerBase : UIControllerWithResultBase<JackpotStartGameParams>
    {
        public GameModel GameModel;
        public double MaxTotalBet;

        protected readonly IUserInfoProvider UserInfoProvider;
        protected readonly SlotomaniaAnalytics Analytics;
        protected readonly IRemoteAssetsHandler RemoteAssetsHandler;
        protected readonly JackpotRepository JackpotRepository;
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Null when the game has no jackpot; OnStart then shows nothing.
        /// </summary>
        protected JackpotGame JackpotGame;
        /// <summary>
        /// Stays null on restore and when the feature hides the eligibility screen; in the second
        /// case ShowEligibilityScreen is still called, so subclasses must handle null.
        /// </summary>
        protected JackpotEligibilityScreenDto EligibilityScreen;

        /// <summary>
        /// True only when a stored restore game exists for this machine and a jackpot game was
        /// found.
        /// </summary>
        bool _isRestore;
        private JackpotGetMinigameResponse _restoredGame;

        /// <summary>
        /// Distinct minimum bet amounts of the jackpot pools, sent together with the bets in
        /// GetAvailableBets.
        /// </summary>
        List<double> _jackpotPoolsRanges;

        private readonly List<System.IDisposable> _eventBusSubscriptions = new List<System.IDisposable>();


        protected EligibilityScreenControllerBase(UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IUserInfoProvider userInfoProvider,
            JackpotRepository jackpotRepository,
            SlotomaniaAnalytics analytics,
            IRemoteAssetsHandler remoteAssetsHandler,
            IEventBusService eventBusService) : base(uiFactory, overlayFactory)
        {
            UserInfoProvider = userInfoProvider;
            JackpotRepository = jackpotRepository;
            Analytics = analytics;
            RemoteAssetsHandler = remoteAssetsHandler;
            _eventBusService = eventBusService;
        }

        public override bool HasFastInitialization => true;

        protected sealed override void OnInitialize()
        {
            // Subscribed first so that a GetEligibilityBets event raised after the
            // GetAvailableBets publish below is received.
            _eventBusSubscriptions.Add(_eventBusService.Subscribe<double[]>("BRITEVEX.Jackpots", "GetEligibilityBets", ApplyEligibilityBets));

            var jackpotGame = JackpotRepository.Jackpots.GetJackpotGameInfo(GameModel.GameId);
            if (jackpotGame is { } game && game.IsGameWithJackpot())
            {
                JackpotGame = game;
            }

            _restoredGame = JackpotRepository.RestoreJackpotGame;
            // A restore game for another machine is left in the repository; one for this machine
            // is taken and cleared so it is used only once.
            _isRestore = _restoredGame != null && _restoredGame.machine_id == GameModel.GameId;
            if (_isRestore)
            {
                JackpotRepository.RestoreJackpotGame = null;
            }
            if (JackpotGame != null && jackpotGame is { } json)
            {
                // For example, pools with minimum bets of 100, 100 and 500 give [100, 500].
                _jackpotPoolsRanges = json.Jackpot.Pools.Select(x => x.MinBetAmount).Distinct().ToList();

                // With the screen enabled and no restore, the screen for the user's level is
                // fetched and its bets are broadcast along with the pool ranges.
                if (JackpotRepository.Feature.ShowEligibilityScreen(JackpotGame.Jackpot.JackpotKind) && !_isRestore)
                {
                    EligibilityScreen = JackpotGame.GetEligibilityScreen(UserInfoProvider.UserLevel);
                    _eventBusService.Publish("BRITEVEX.Jackpots", "GetAvailableBets", new System.Tuple<List<double>, double[]>(_jackpotPoolsRanges, EligibilityScreen.bets));
                    return;
                }
            }
            else
            {
                // Without a jackpot game the restore path is switched off, since OnStart needs
                // JackpotGame.Jackpot.Id to complete from it.
                _isRestore = false;
            }
        }

        private void ApplyEligibilityBets(double[] bets)
        {
            // Replaces the whole bets array of the current screen.
            EligibilityScreen.bets = bets;
        }

        protected override void OnStart()
        {
            if (_isRestore)
            {
                // The restored game's total bet and minigame response are passed on, so the caller
                // gets that game instead of a new screen.
                Complete(new JackpotStartGameParams(JackpotGame.Jackpot.Id, _restoredGame.total_bet, EligibilityStatus.Eligible) { MinigameResponse = _restoredGame });
                return;
            }

            if (JackpotGame != null)
            {
                ShowEligibilityScreen(MaxTotalBet);
            }
        }

        /// <summary>
        /// Implemented by each screen type; called only when a jackpot game exists and no restore
        /// applies.
        /// </summary>
        protected abstract void ShowEligibilityScreen(double maxTotalBet);

        /// <summary>
        /// Requests both bundles without waiting, so subclasses can start loading ahead of the
        /// minigame.
        /// </summary>
        protected void StartMinigameResourcesLoading()
        {
            RemoteAssetsHandler.RequestResources("jackpot_intro");
            RemoteAssetsHandler.RequestResources("jackpot_mini_game");
        }

        protected override void OnStop()
        {
            // Cleared after disposing so the list holds no disposed subscriptions if the
            // controller is initialized again.
            _eventBusSubscriptions.DisposeAll();
            _eventBusSubscriptions.Clear();
        }

        protected override void OnDispose()
        {
        }
    }
}
