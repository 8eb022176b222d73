/*
 * Opens the social lift room from the arena or the machine hall and, when the room's reply allows
 * it, switches to a slot game. OnStart subscribes to the StartSocialLift bus event and opens the
 * room at once for the machine hall destination. Every open is marshaled to the game thread.
 * OpenRoom hides the host UI, sends an OpenRoomWithResult request and awaits the reply. It then
 * publishes a game switch or shows the UI again, and raises ComponentCompleted if the controller
 * is still alive.
 */
using System;
using System.Threading;
using EventBus;
using EventBus.Events.Data;
using EventBus.Serializable;
using Monosyne.Ext;
using Monosyne.Src.Utils;
using Monosyne.Threading;
using SF.Common.View;
using BRITEVEX.Contracts.Arena;
using SF.Common.Controllers.Infra;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Tournamania.API.Contracts;
using BRITEVEX.SocialLift.Model;
using XLog;
using BRITEVEX.Contracts;
using BRITEVEX.Games.API.Model;
using BRITEVEX.SocialLift.Contracts;

namespace BRITEVEX.SocialLift.Launch
{
    public sealed class SocialLiftArenaComponent : UIControllerBase, ISlimArenaComponent
    {
        private static Logger Log = LogManager.Default.GetLogger("SocialLiftArenaComponent");
        /// <summary>
        /// Subscribers receive the token source of each opened room, whose token cancels the
        /// pending OpenRoomWithResult request.
        /// </summary>
        public event Action<CancellationTokenSource> OnClose = a => { };
        public event Action OnShowUi = () => { };
        public event Action OnHideUi = () => { };
        public event Action ComponentCompleted = () => { };

        private readonly IEventBusService _eventBusService;
        private readonly ITournamaniaService _tournamaniaService;
        private readonly IGamesProvider _gamesProvider;
        private readonly IThreadEnvironment _gameThreadEnvironment;
        private CancellationTokenSource _cancellationTokenSource;
        private IDisposable _startSocialLiftSubscription;
        public CancellationToken ArenaStopToken { get; set; }
        public ArenaDestination ArenaDestination { get; set; }
        public ICanvasProvider Provider { get; set; }

        /// <summary>
        /// Exposes this component as its own controller for the arena contract.
        /// </summary>
        public ControllerBase Controller
        {
            get
            {
                return this;
            }
        }

        public SocialLiftArenaComponent
        (
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IThreadEnvironment gameThreadEnvironment,
            IEventBusService eventBusService,
            ITournamaniaService tournamaniaService,
            IGamesProvider gamesProvider
        ) : base((IUIFactory) uiFactory, overlayFactory)
        {
            _eventBusService = eventBusService;
            _tournamaniaService = tournamaniaService;
            _gamesProvider = gamesProvider;
            _gameThreadEnvironment = gameThreadEnvironment;
        }

        protected override void OnInitialize()
        { }

        protected override void OnStop()
        {
            _startSocialLiftSubscription.Dispose();
        }

        protected override void OnDispose()
        {
            _cancellationTokenSource?.Dispose();
        }

        protected override void OnStart()
        {
            _startSocialLiftSubscription = _eventBusService.SubscribeDeserializableData<StartSocialLiftDto>
                (
                     "BRITEVEX.SocialLift",
                     "StartSocialLift",
                     StartHandler
                );

            // Only the machine hall destination opens the room on start; otherwise the component
            // waits for StartSocialLift.
            if (ArenaDestination == ArenaDestination.MachineHall)
            {
                _gameThreadEnvironment.MarshalAsync(() =>
                {
                    OpenRoom(SocialLiftLaunchSource.Machine);
                });
            }
        }

        /// <summary>
        /// Bus callbacks are moved onto the game thread because OpenRoom asserts it runs there.
        /// </summary>
        private void StartHandler(StartSocialLiftDto startSocialLiftDto)
        {
            _gameThreadEnvironment.MarshalAsync(() =>
            {
                OpenRoom(SocialLiftLaunchSource.Arena, startSocialLiftDto);
            });
        }

        private async void OpenRoom(SocialLiftLaunchSource launchSource, StartSocialLiftDto startDto = null)
        {
            Log.Debug($"Open room from source: {launchSource}");
            Guard.EnsureThread(Guard.ThreadType.Game);

            OnHideUi();
            _cancellationTokenSource = new CancellationTokenSource();
            OnClose(_cancellationTokenSource);

            // Without a start event, this defaults to the arena launch source with machine 0 and
            // empty ids. These values feed both the request's MachineId and the launch source
            // built later.
            var startSocialLiftDto = startDto ?? new StartSocialLiftDto()
            {
                launchSource = (int) GameLaunchSource.Arena,
                machineId = 0,
                originId = string.Empty,
                launchSourceAdditionalId = string.Empty
            };

            var dto = new SocialLiftOpenRoomDto
            {
                LaunchSource = launchSource.ToString(),
                MachineId = startSocialLiftDto.machineId
            };

            // Awaits the SocialLiftRoomClosedDto reply; the token handed to OnClose can cancel it.
            var result = await _eventBusService
                .PublishRequest<SocialLiftRoomClosedDto>( "BRITEVEX.SocialLift",
                                                             "OpenRoomWithResult",
                                                             dto,
                                                             _cancellationTokenSource.Token).Task;
            // If the controller stopped or was disposed while waiting, nothing else runs, not even
            // ComponentCompleted.
            if (!IsControllerAlive)
                return;

            // Only a reply whose Result is 1 leads to a game switch; a null reply or any other
            // value restores the hidden UI.
            if (result != null && result.Result == 1)
            {
                var currentContestId = _tournamaniaService.GetContestForGame(result.MachineId);

                var model = _gamesProvider.GamesRepository.GetById(result.MachineId);
                // The new launch source combines the model's existing one with the start event's
                // machine id, source, additional id and origin id.
                model.LaunchSource = ExtensionLaunchGameSource.Create(model.LaunchSource, startSocialLiftDto.machineId, (GameLaunchSource)startSocialLiftDto.launchSource, startSocialLiftDto.launchSourceAdditionalId, startSocialLiftDto.originId);
                _eventBusService.Publish("BRITEVEX.Shared:Games",
                    "SwitchGame",
                    new SwitchGameEvent(model, currentContestId));
                _eventBusService.SerializeAndPublish("BRITEVEX.SocialLift", "SlotGameLaunched", new SlotGameInfoDto {gameId = model.GameId});
            }
            else
            {
                OnShowUi();
            }
            ComponentCompleted();
        }
    }
}
