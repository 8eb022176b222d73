/*
 * Shows the chests section of the clan lobby. OnStart awaits creation of the chests view, attaches
 * it under the holder node and builds a presenter for it, then subscribes to the service and
 * presenter and pushes the current chests model with the user's role. When the presenter asks for
 * a fade, the controller raises ShowFadeAll or HideFadeAll and highlights or clears the holder
 * node. Reward-page and info clicks are hooked only for Admin and Mentor roles; both log an
 * analytics event, and a reward click also raises ChangeContent with Chests. OnStop undoes every
 * subscription and disposes the highlighting component.
 */
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Chests.ClanLobby.Presenter;
using BRITEVEX.Clans.Arena.Chests.ClanLobby.View;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Lobby.Service;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Presenters.Presenter;
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Lobby.Controller
{
    public class ChestsClanLobbyController : UIControllerBase
    {
        private readonly IPresenterFactory _presenterFactory;
        private readonly ControlNode _chestsItemHolder;
        private readonly IClanLobbyService _clanLobbyService;
        private readonly IHighlightingNodesComponent _highlightingNodesComponent;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly ClanUserRole _clanUserRole;

        /// <summary>
        /// Null until CreateClanChestsView finishes. It stays null if the controller stops during
        /// creation, which is why Unsubscribe checks it.
        /// </summary>
        private ClanChestsLobbyPresenter _clanChestsPresenter;

        /// <summary>
        /// Read from the service on every access, so each use sees the model from the latest
        /// refresh.
        /// </summary>
        private ViewModel.ClanLobbyModel ClanLobbyModel => _clanLobbyService.ClanLobbyModel;

        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without a null check even
        /// when nobody listens.
        /// </summary>
        public event System.Action ShowFadeAll = () => { };
        public event System.Action HideFadeAll = () => { };
        public event System.Action<ClanNavigationType> ChangeContent = (_) => { };

        public class Parameters
        {
            public readonly ControlNode ChestsItemHolder;
            public readonly IClanLobbyService ClanLobbyService;
            public readonly IHighlightingNodesComponent HighlightingNodesComponent;
            public readonly ClanUserRole ClanUserRole;

            public Parameters(ControlNode chestsItemHolder, IClanLobbyService clanLobbyService
                , IHighlightingNodesComponent highlightingNodesComponent
                , ClanUserRole clanUserRole)
            {
                ChestsItemHolder = chestsItemHolder;
                ClanLobbyService = clanLobbyService;
                HighlightingNodesComponent = highlightingNodesComponent;
                ClanUserRole = clanUserRole;
            }
        };

        public ChestsClanLobbyController(Parameters parameters, IUIFactory uiFactory,
            IOverlayFactory overlayFactory, IPresenterFactory presenterFactory, SlotomaniaAnalytics analytics)
            : base(uiFactory, overlayFactory)
        {
            _presenterFactory = presenterFactory;
            _analytics = analytics;
            _chestsItemHolder = parameters.ChestsItemHolder;
            _clanLobbyService = parameters.ClanLobbyService;
            _highlightingNodesComponent = parameters.HighlightingNodesComponent;
            _clanUserRole = parameters.ClanUserRole;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Because this is async void, the base class regains control before the view exists. The
        /// alive check after the await stops a controller that was stopped meanwhile from
        /// subscribing. It also keeps Subscribe from touching a presenter that CreateClanChestsView
        /// never built.
        /// </summary>
        protected override async void OnStart()
        {
            await CreateClanChestsView();
            if (!IsControllerAlive)
                return;

            Subscribe();
            // The first data push comes after Subscribe, so model changes that arrive after this
            // call also reach the presenter.
            UpdateClanData();
        }

        private async Task CreateClanChestsView()
        {
            // StopToken lets a stop during this await cancel the view creation.
            var clanChestsView = await UIFactory.CreateAndInitializeAsync<ClanChestsLobbyView>(StopToken);
            if (!IsControllerAlive)
                return;

            // The view is attached to the holder before the presenter is built around it, and the
            // presenter gets the same StopToken.
            _chestsItemHolder.AddChild(clanChestsView);
            _clanChestsPresenter = _presenterFactory.CreateWithParam<ClanChestsLobbyPresenter,
                IClanChestsLobbyView,
                ClanChestsLobbyPresenterParameters>(clanChestsView,
                new ClanChestsLobbyPresenterParameters(StopToken));
        }

        private void UpdateClanData()
        {
            // Runs once at start and again on every ClanLobbyModelChanged, each time passing the
            // whole chests model together with the fixed role.
            _clanChestsPresenter.SetData(ClanLobbyModel.ClanChestsModel, _clanUserRole);
        }

        private void ShowFadeAllForChests()
        {
            ShowFadeAll();
            // The holder node is highlighted so the chests stay visible above the fade that
            // listeners show for ShowFadeAll.
            _highlightingNodesComponent.HighlightNodes(_chestsItemHolder);
        }

        private void HideFadeAllForChests()
        {
            HideFadeAll();
            _highlightingNodesComponent.RemoveHighlight();
        }

        private void OpenRewardPage()
        {
            SendAnalytics(MemberClanLobbyUserAction.ChestRewardsClicked);
            ChangeContent(ClanNavigationType.Chests);
        }

        private void Subscribe()
        {
            _clanLobbyService.ClanLobbyModelChanged += UpdateClanData;
            _clanChestsPresenter.ShowFadeAll += ShowFadeAllForChests;
            _clanChestsPresenter.HideFadeAll += HideFadeAllForChests;

            // Only admins and mentors get reward-page navigation and info-click analytics; the
            // fade handlers are wired for every role.
            if (_clanUserRole == ClanUserRole.Admin || _clanUserRole == ClanUserRole.Mentor)
            {
                _clanChestsPresenter.OpenRewardPage += OpenRewardPage;

                _clanChestsPresenter.InfoButtonClicked += OnInfoButtonClicked;
            }
        }

        private void Unsubscribe()
        {
            _clanLobbyService.ClanLobbyModelChanged -= UpdateClanData;

            if (_clanChestsPresenter != null)
            {
                _clanChestsPresenter.ShowFadeAll -= ShowFadeAllForChests;
                _clanChestsPresenter.HideFadeAll -= HideFadeAllForChests;

                // Removed without a role check, because removing a handler that was never added
                // leaves a C# event unchanged.
                _clanChestsPresenter.OpenRewardPage -= OpenRewardPage;

                _clanChestsPresenter.InfoButtonClicked -= OnInfoButtonClicked;
            }
        }

        private void OnInfoButtonClicked()
        {
            SendAnalytics(MemberClanLobbyUserAction.ChestInfoClicked);
        }

        private void SendAnalytics(MemberClanLobbyUserAction action)
        {
            // The clan id and clan type are read from the current lobby model at the moment the
            // event is sent.
            _analytics.LogEvent(ES.MemberClanLobbyUserActionEvent(action.ToString(), ClanLobbyModel.ClanModel.Id, ClanLobbyModel.ClanModel.Type.ToString()));
        }

        protected override void OnStop()
        {
            Unsubscribe();
            // The null-conditional call skips disposal when no highlighting component was passed
            // in.
            _highlightingNodesComponent?.Dispose();
        }

        protected override void OnDispose()
        {
        }
    }
}
