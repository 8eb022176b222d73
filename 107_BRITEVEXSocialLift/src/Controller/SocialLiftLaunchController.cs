/*
 * Drives one social room session from matching to the player's final choice. InitRoom checks the
 * launch source, then PrepareAndStartRoom matches the player for Arena launches, starts the
 * connection, notifier and emoji child controllers, and waits up to 5000 ms for both the join
 * acceptance and the player's own profile. For other launch sources the room must already be
 * matched. It then shows the room and inactive-state controllers and loops through
 * HandleUserChoice and RestartRoom until a choice ends the flow. That choice is delivered through
 * a TaskCompletionSource read by GetUserChoice, which kick-outs, connection closing and failed
 * matching can also complete.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Src.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SocialLift.Api.Models.Join;
using BRITEVEX.SocialLift.Command;
using BRITEVEX.SocialLift.Connection.Controller;
using BRITEVEX.SocialLift.Contracts;
using BRITEVEX.SocialLift.ExternalNotifier.Controller;
using BRITEVEX.SocialLift.Emoji.Controller;
using BRITEVEX.SocialLift.InactiveState.Controller;
using BRITEVEX.SocialLift.Loading;
using BRITEVEX.SocialLift.Model;
using BRITEVEX.SocialLift.Room.Controller;
using BRITEVEX.SocialLift.Service;

namespace BRITEVEX.SocialLift.Controller
{
    public class SocialLiftLaunchController : UIControllerWithResultBase
    {
        /// <summary>
        /// Both waits share this one limit, which is measured by GameTimer on the game's frame
        /// pulse, not on wall-clock time.
        /// </summary>
        private const int JoinAcceptedAndProfileMs = 5000;
        /// <summary>
        /// BackToLobby events with this destination are ignored, and any other destination raises
        /// ClosingInitialized.
        /// </summary>
        private const int LobbyDestination = 9;
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger($"{nameof(SocialLiftLaunchController)}");

        private readonly IOverlayFactory _overlayFactory;
        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusService _eventBusService;
        private readonly IObservableViewContext _observableViewContext;
        private readonly OpenOopsPopupCommand _openOopsPopupCommand;
        private readonly IGameSession _gameSession;
        private readonly Game _game;
        private readonly ISocialLiftService _socialLiftService;

        /// <summary>
        /// Starting from a no-op handler lets the event be raised without a null check.
        /// </summary>
        public event Action ClosingInitialized = () => { };

        private SocialLiftRoomController _roomController;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// Created only on the Arena path of PrepareAndStartRoom, so it stays null when a room is
        /// entered from another launch source.
        /// </summary>
        private SocialLiftConnectionController connectionController;

        private SocialLiftInactiveStateController _inactiveStateController;

        private SocialLiftLaunchSource _launchSource;

        /// <summary>
        /// A new source is made on each InitRoom. The first TrySetResult decides the result and
        /// later calls are ignored, so StartMatch or CloseRoomAndExitMachine can settle it before
        /// the room flow returns.
        /// </summary>
        private TaskCompletionSource<SocialLiftRoomUserChoice> _userChoiceSource;

        /// <summary>
        /// Lock on the shared view context taken before the room controller is shown, and released
        /// when that controller is closed or on dispose.
        /// </summary>
        private IViewContext lockedViewContext;
        
        /// <summary>
        /// Set by the root controller right after construction, and used for the first match and
        /// every rematch on restart.
        /// </summary>
        public int MachineId { get; set; }

        public SocialLiftLaunchController(
            SocialLiftLaunchControllerParameters parameters,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IControllerFactory controllerFactory,
            IEventBusService eventBusService,
            IObservableViewContext observableViewContext,
            ISocialLiftService socialLiftService,
            OpenOopsPopupCommand openOopsPopupCommand,
            IGameSession gameSession,
            Game game) : base(uiFactory, overlayFactory)
        {
            _launchSource = parameters.LaunchSource;
            _overlayFactory = overlayFactory;
            _controllerFactory = controllerFactory;
            _eventBusService = eventBusService;
            _observableViewContext = observableViewContext;
            _socialLiftService = socialLiftService;
            // The service is initialized once per launch controller and disposed in OnDispose.
            _socialLiftService.Init();
            _openOopsPopupCommand = openOopsPopupCommand;
            _gameSession = gameSession;
            _game = game;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.Subscribe<int>("General", "BackToLobby", OnBackToLobby));
        }

        private void OnBackToLobby(int destination)
        {
            if (destination != LobbyDestination) ClosingInitialized();
        }

        /// <summary>
        /// Precondition: InitRoom must already have run, because it creates the source this task
        /// comes from. The root calls InitRoom without awaiting, and the source is assigned before
        /// the first await.
        /// </summary>
        public Task<SocialLiftRoomUserChoice> GetUserChoice()
        {
            return _userChoiceSource.Task;
        }

        public async Task InitRoom(SocialLiftOpenRoomDto openRoomDto, CancellationTokenSource token)
        {
            _userChoiceSource = new TaskCompletionSource<SocialLiftRoomUserChoice>();

            Log.Info(LogCategory.Feature, $"Open a social room machine: {MachineId}, source: {openRoomDto.LaunchSource}.");
            Guard.EnsureThread(Guard.ThreadType.Game);
            var parsedLaunchSource = SocialLiftLaunchSourceConverter.ConvertToEnum(openRoomDto.LaunchSource);
            if (parsedLaunchSource == SocialLiftLaunchSource.None)
            {
                Log.Error(LogCategory.Feature, "Launch source is incorrect!");
                // The choice task is completed with Unknown and the room flow does not run.
                _userChoiceSource.TrySetResult(SocialLiftRoomUserChoice.Unknown);
                return;
            }

            // The parsed source replaces the one given at construction, so a reused controller
            // follows each new request's source.
            _launchSource = parsedLaunchSource;

            var userChoice = await PrepareAndStartRoom(token);
            Log.Info(LogCategory.Feature, $"Close a social room with result:{userChoice.Result}");
            _userChoiceSource.TrySetResult(userChoice);
        }

        private async Task<SocialLiftRoomUserChoice> PrepareAndStartRoom(CancellationTokenSource token)
        {
            if (_launchSource == SocialLiftLaunchSource.Arena)
            {
                // Whether matching succeeded is not checked here: StartMatch settles the choice
                // task itself when it fails.
                await StartMatch(MachineId);

                if (!IsControllerAlive)
                    return SocialLiftRoomUserChoice.CloseSocialLift;

                CreateConnectionController();

                CreateNotifierController();

                CreateEmojiController();

                try
                {
                    // Both waits start at once and are raced together against the timer. If the
                    // timer wins, the waits are left running, and their overlays go away only when
                    // those tasks finish.
                    var userJoinAcceptedTask = WaitUserJoinAccepted();
                    var userProfileTask = WaitOwnUserProfile();
                    var waitOwnUserRoomJoinedTask = Task.WhenAll(userJoinAcceptedTask, userProfileTask);
                    var timerTask = GameTimer.Wait(JoinAcceptedAndProfileMs, _game.FramePulse,
                                                   DisposeToken);
                    // Task.WhenAny returns the first task to finish. A match on timerTask means
                    // the join acceptance and the profile did not both arrive within 5000 ms.
                    if (await Task.WhenAny(waitOwnUserRoomJoinedTask, timerTask) == timerTask)
                    {
                        Log.Error($"Open room canceled by timeout of user join and user profile. Oops popup will be shown.");
                        if (IsControllerAlive)
                            await _openOopsPopupCommand.Execute(this);
                        return SocialLiftRoomUserChoice.CloseSocialLift;
                    }
                }
                catch (TaskCanceledException)
                {
                    return SocialLiftRoomUserChoice.CloseSocialLift;
                }
            }
            else if (!_socialLiftService.Matched)
            {
                Log.Error($"After return from machine, server connection has been broken. Oops popup will be shown.");
                await _openOopsPopupCommand.Execute(this);
                return SocialLiftRoomUserChoice.CloseSocialLift;
            }

            if (!IsControllerAlive)
                return SocialLiftRoomUserChoice.CloseSocialLift;

            // The room controller is shown before the inactive-state controller is made, because
            // the latter reads RoomModel for its interval.
            await CreateRoomController(_launchSource);
            CreateInactiveStateController();
            return await HandleUserChoice();
        }

        private async Task WaitUserJoinAccepted()
        {
            // An overlay is shown while waiting for the first UserJoinAccepted event.
            // TaskUtils.FromEvent attaches and detaches the handler, and DisposeToken can end the
            // wait.
            using (_overlayFactory.Show(_observableViewContext.ViewContext))
            {
                await TaskUtils.FromEvent<SocialLiftUserJoinModel>(
                    (a) => _socialLiftService.Room.UserJoinAccepted += a,
                    (a) => _socialLiftService.Room.UserJoinAccepted -= a, DisposeToken);
            }
        }

        private async Task WaitOwnUserProfile()
        {
            using (_overlayFactory.Show(_observableViewContext.ViewContext))
            {
                // The no-op starting value keeps the relay below from being null when it is
                // invoked before FromEvent attaches its handler.
                Action ownUserProfileUpdated = () => { };
                // Profile updates for other users are dropped, and only the current session's user
                // id goes on to the local delegate that FromEvent awaits.
                Action<string> userProfileUpdated = userId =>
                                                    {
                                                        if (userId == _gameSession.UserId)
                                                            ownUserProfileUpdated();
                                                    };
                _socialLiftService.Room.UserProfileUpdated += userProfileUpdated;
                await TaskUtils.FromEvent(
                    (a) => ownUserProfileUpdated += a,
                    (a) => ownUserProfileUpdated -= a, DisposeToken);
                _socialLiftService.Room.UserProfileUpdated -= userProfileUpdated;
            }
        }

        /// <summary>
        /// Waits for the room controller's choice and acts on it. For example, RestartRoom comes
        /// back here by recursion, so each restart adds one level of awaiting until a close or play
        /// choice ends the chain.
        /// </summary>
        private async Task<SocialLiftRoomUserChoice> HandleUserChoice()
        {
            var roomUserChoice = await _roomController.GetUserChoice();
            Log.Info(LogCategory.Feature, $"Choice from roomController:{roomUserChoice.Result}");
            if (!IsControllerAlive)
                return SocialLiftRoomUserChoice.CloseSocialLift;

            switch (roomUserChoice.Result)
            {
                case SocialLiftCharacterResult.CloseSocialLift:
                    // Closing leaves the room and disconnects before the choice is returned, so
                    // the root can then remove this controller.
                    await Leave(StopToken, SocialLiftLeaveReasons.Leave);
                    if (!IsControllerAlive)
                        return SocialLiftRoomUserChoice.Unknown;
                    break;
                case SocialLiftCharacterResult.RestartRoom:
                    roomUserChoice = await RestartRoom();
                    break;
                case SocialLiftCharacterResult.PlayMachineGame:
                    // Playing a machine game removes only the room view. The match and connection
                    // stay up, and the later non-Arena launch relies on them through Matched.
                    CloseRoomController();
                    break;
            }

            return roomUserChoice;
        }

        private async Task<SocialLiftRoomUserChoice> RestartRoom()
        {
            Log.Info(LogCategory.Feature, "RestartRoom");
            // Listeners are told before the connection controller is reset and the current room is
            // left with the ChangeFloor reason.
            _eventBusService.PublishSimple("BRITEVEX.SocialLift", "SocialRoomRestarting");
            connectionController.Reset();
            await Leave(StopToken, SocialLiftLeaveReasons.ChangeFloor);
            if (!IsControllerAlive)
                return SocialLiftRoomUserChoice.Unknown;

            // Rematching uses the same MachineId, and a failed match ends the flow with
            // CloseSocialLift.
            await StartMatch(MachineId);
            if (!_socialLiftService.Matched)
            {
                return SocialLiftRoomUserChoice.CloseSocialLift;
            }

            if (!IsControllerAlive)
                return SocialLiftRoomUserChoice.Unknown;


            try
            {
                var userJoinAcceptedTask = WaitUserJoinAccepted();
                var userProfileTask = WaitOwnUserProfile();
                var waitOwnUserRoomJoinedTask = Task.WhenAll(userJoinAcceptedTask, userProfileTask);
                var timerTask = GameTimer.Wait(JoinAcceptedAndProfileMs, _game.FramePulse,
                                               DisposeToken);
                if (await Task.WhenAny(waitOwnUserRoomJoinedTask, timerTask) == timerTask)
                {
                    Log.Error($"Change room canceled by timeout of user join and user profile. Oops popup will be shown.");
                    if (IsControllerAlive)
                        await _openOopsPopupCommand.Execute(this);
                    // A timeout here returns CloseSocialLift, so the root closes the launch
                    // controller.
                    return SocialLiftRoomUserChoice.CloseSocialLift;
                }
            }
            catch (TaskCanceledException)
            {
                return SocialLiftRoomUserChoice.CloseSocialLift;
            }

            if (!IsControllerAlive)
                return SocialLiftRoomUserChoice.Unknown;

            // The existing room controller is refilled with the new room model instead of being
            // rebuilt, and its view lock is still held.
            _roomController.ReInitRoomPopup(_socialLiftService.Room.RoomModel, SocialLiftStartLoadingEnum.WithClosingAnimation);
            return await HandleUserChoice();
        }

        private void CloseRoomController()
        {
            if (_roomController != null)
            {
                // The room controller's view lock is released whether or not a room controller
                // existed.
                RemoveController(_roomController);
                _roomController = null;
            }

            lockedViewContext.DisposeIfNotNull();
        }

        private async Task Leave(CancellationToken cancellationToken,
                                 SocialLiftLeaveReasons leaveReason)
        {
            // An overlay covers both steps. Disconnect is skipped when the controller died while
            // leaving the room.
            using (_overlayFactory.Show(_observableViewContext.ViewContext))
            {
                await _socialLiftService.LeaveRoom(cancellationToken, leaveReason);
                if (!IsControllerAlive)
                    return;

                await _socialLiftService.Disconnect();
            }
        }

        private async Task StartMatch(int machineId)
        {
            Log.Info(LogCategory.Feature, "Start match the user.");
            using (_overlayFactory.Show(_observableViewContext.ViewContext))
            {
                // StopToken cancels matching when this controller stops.
                await _socialLiftService.StartMatching(machineId, StopToken);
            }

            if (!IsControllerAlive)
                return;

            // On a failed match, the oops popup is shown only when no room model arrived. In both
            // cases the pending choice is completed with CloseSocialLift, so the root's await
            // resumes.
            if (!_socialLiftService.Matched)
            {
                if (_socialLiftService.Room.RoomModel == null)
                {
                    Log.Error(LogCategory.Feature, "RoomModel is null.");
                    await _openOopsPopupCommand.Execute(this);
                }
                else
                {
                    Log.Error(LogCategory.Feature, "User has not matched.");
                }

                if (IsControllerAlive)
                    _userChoiceSource.TrySetResult(new SocialLiftRoomUserChoice(SocialLiftCharacterResult.CloseSocialLift));
            }
            else
            {
                Log.Info(LogCategory.Feature, "User has matched.");
            }
        }

        private async Task CreateRoomController(SocialLiftLaunchSource launchSource)
        {
            // The view context is locked before the duplicate check, so the lock is taken even
            // when creation is refused.
            lockedViewContext = await _observableViewContext.ViewContext.Lock();
            if (!IsControllerAlive)
                return;

            if (_roomController != null)
            {
                Log.Error(LogCategory.Feature, "Room controller might be only one.");
                return;
            }

            var socialLiftRoomControllerParameter = new SocialLiftRoomControllerParameter(
                _socialLiftService.Room, launchSource, _socialLiftService.InactiveState,
                _socialLiftService.BigMegaWinService,
                _socialLiftService.EmojiService,
                _socialLiftService.OnFireService);

            _roomController = _controllerFactory
                              .CreateEx<SocialLiftRoomController>(socialLiftRoomControllerParameter)
                              .Build();
            // The room view's child context ends with StopToken, unlike the notifier and emoji
            // children, which use CancellationToken.None.
            _roomController.SetViewContext(_observableViewContext.ViewContext.CreateChild(StopToken));
            AddController(_roomController);
            _roomController.Run();
            Log.Info(LogCategory.Feature, "Room controller created");
        }

        private void CreateInactiveStateController()
        {
            // Created at most once per launch controller, so restarts keep the first inactivity
            // interval.
            if (_inactiveStateController == null)
            {
                var inactiveStateControllerParameter = new InactiveStateControllerParameter(
                    _socialLiftService.Room.RoomModel.UserInactiveIntervalMs,
                    _socialLiftService.InactiveState
                );
                _inactiveStateController = _controllerFactory
                                           .CreateEx<SocialLiftInactiveStateController>(
                                               inactiveStateControllerParameter).WithContext(ViewContext)
                                           .Build();
                AddController(_inactiveStateController);
                // An inactivity kick-out goes through the same close path as the connection
                // controller's ClosingInitialized.
                _inactiveStateController.CloseRoomKickOut += CloseRoomAndExitMachine;
                _inactiveStateController.DisconnectInitialized += OnDisconnectInitialized;
            }
        }

        private void OnDisconnectInitialized()
        {
            // The Disconnect task is not awaited, so its completion and any failure are not
            // observed here.
            _socialLiftService.Disconnect();
        }

        /// <summary>
        /// Being async void, callers cannot await this method. After leaving the room it picks a
        /// close route. If the room flow already returned a choice, for example PlayMachineGame,
        /// ClosingInitialized makes the root close this controller. Otherwise the pending choice
        /// becomes CloseSocialLift. The machine is told to close in both cases.
        /// </summary>
        private async void CloseRoomAndExitMachine()
        {
            await Leave(StopToken, SocialLiftLeaveReasons.Leave);
            if (_userChoiceSource.Task.IsCompleted)
            {
                ClosingInitialized();
            }
            else
            {
                _userChoiceSource.TrySetResult(SocialLiftRoomUserChoice.CloseSocialLift);
            }
            _eventBusService.PublishSimple("BRITEVEX.Machines", "CloseMachine");
        }

        private void CreateNotifierController()
        {
            var parameters = new SocialLiftExternalNotifierControllerParameter(
                _socialLiftService.OnFireService,
                _socialLiftService.EmojiService,
                _socialLiftService.Room,
                _socialLiftService.SocialBonus,
                _socialLiftService.BigMegaWinService,
                _socialLiftService.BoardService);

            var controller = _controllerFactory
                             .CreateEx<SocialLiftExternalNotifierController>(parameters)
                             .WithContext(ViewContext.CreateChild(CancellationToken.None))
                             .Build();
            AddController(controller);
        }

        private void CreateEmojiController()
        {
            // The emoji controller is added only when the emoji service reports that it is
            // available.
            if (_socialLiftService.EmojiService.IsAvailable)
            {
                var parameters = new SocialLiftEmojiControllerParameter(_socialLiftService.EmojiService);

                var controller = _controllerFactory
                                 .CreateEx<SocialLiftEmojiController>(parameters)
                                 .WithContext(ViewContext.CreateChild(CancellationToken.None))
                                 .Build();
                AddController(controller);
            }
        }

        private void CreateConnectionController()
        {
            connectionController = _controllerFactory.CreateEx<SocialLiftConnectionController>()
                                                     .WithContext(ViewContext.CreateChild(CancellationToken.None)).Build();
            // The service is attached after Build, and the close handler is hooked before the
            // controller is added.
            connectionController.WithService(_socialLiftService);
            connectionController.ClosingInitialized += CloseRoomAndExitMachine;
            AddController(connectionController);
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Handlers are detached before the references are dropped, so the child controllers no
            // longer call back into this controller.
            if (_inactiveStateController != null)
            {
                _inactiveStateController.CloseRoomKickOut -= CloseRoomAndExitMachine;
                _inactiveStateController.DisconnectInitialized -= OnDisconnectInitialized;
            }

            _inactiveStateController = null;
            if (connectionController != null)
            {
                connectionController.ClosingInitialized -= CloseRoomAndExitMachine;
            }

            connectionController = null;
            _roomController = null;
            // Releases any view lock still held, because the room controller may never have been
            // closed through CloseRoomController.
            lockedViewContext.DisposeIfNotNull();
            _subscriptions.DisposeAll();
            _socialLiftService.Dispose();
        }
    }
}
