/*
 * Builds the clan lobby screen for the Spaceship mascot state. It attaches the main view to the
 * holder, resets the view to its default state, adds the timer child and, only when the state is
 * Spaceship, the spaceship child. Initialization is synchronous and finishes at once: the children
 * are created but not awaited.
 */
using System.Threading.Tasks;
using XLog;
using Autofac;
using Monosyne.Scene.V3;
using BRITEVEX.ClansMascot.Character.State.Model;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansMascot.Character.View.Presenter.ClanLobbyFlow
{
    internal class ClansMascotMainShipMyClanLobbyPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger <ClansMascotMainShipMyClanLobbyPresenter>();

        internal class Parameters
        {
            public ContainerNode MainHolder { get; }

            /// <summary>
            /// State chosen by the caller. Only its State value is read here, to decide whether the
            /// spaceship child is added.
            /// </summary>
            public MascotStateModel StateModel { get; }

            public Parameters(ContainerNode mainHolder, MascotStateModel stateModel)
            {
                MainHolder = mainHolder;
                StateModel = stateModel;
            }
        }

        
        private readonly IClansMascotMainView _mainView;
        private readonly ContainerNode _mainHolder;
        private readonly MascotStateModel _stateModel;


        public ClansMascotMainShipMyClanLobbyPresenter(
            Parameters parameters,
            IClansMascotMainView mainView)
        {
            _mainView = mainView;
            _mainHolder = parameters.MainHolder;
            _stateModel = parameters.StateModel;
        }

        protected override Task OnInitialize()
        {
            _mainHolder.Hidden = false;
            _mainHolder.AddChild(_mainView.MainScene);
            // The view is placed and reset before the children are created, because each child
            // receives one of this view's sub-holders.
            _mainView.SetDefaultViewState();

            ShowMascotTimer();
            ShowMascotSpaceship();

            return Task.CompletedTask;
        }

        private void ShowMascotSpaceship()
        {
            // For any state other than Spaceship only the timer is shown.
            // ClansMascotStartLobbyPresenter creates this presenter only for the Spaceship state,
            // so the check normally passes.
            if (_stateModel.State != MascotState.Spaceship)
            {
                return;
            }

            var spaceshipParameters = new ClansMascotSpaceshipPresenter.Parameters(_mainView.MascotIntroHolder);
            AddChild<ClansMascotSpaceshipPresenter, ClansMascotSpaceshipPresenter.Parameters>(spaceshipParameters);
        }

        private void ShowMascotTimer()
        {
            var timerParameters = new ClansMascotTimerPresenter.Parameters(_mainView.MascotTimerHolder);
            AddChild<ClansMascotTimerPresenter, ClansMascotTimerPresenter.Parameters>(timerParameters);
        }

        protected override void OnDispose()
        {
        }
    }
}
