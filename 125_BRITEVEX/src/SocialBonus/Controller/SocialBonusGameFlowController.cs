/*
 * Drives one social bonus mini game through its mini game container, playing every animation on
 * one channel. OnStartAsync registers with the navigation stack, keeps the screen on, starts the
 * mini game on the canvas, plays the start or restore animation and then waits for a first click.
 * Later server steps come in through ProcessPlayAction, which applies the step, plays the response
 * animation and waits for the next click unless the game is over or the user exits. Game over, an
 * exit click or the exit click state completes the controller, and exceptions fail it. OnStop
 * undoes the screen and navigation setup, stops the channel and disposes the canvas children.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Actions.Interval;
using SF.Common.Controllers.Infra;
using SF.Common.Navigation;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.SocialBonus.Contracts;
using XLog;
using BRITEVEX.MinigameCore.Dto;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.GameState;
using SF.Common.View.Communication;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.Contracts.Session;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SocialBonus.Common;
using BRITEVEX.SocialBonus.Registration;
using BRITEVEX.SocialBonus.View;
using DynamicConfig;

namespace BRITEVEX.SocialBonus.Controller
{
    public class SocialBonusGameFlowController : ControllerWithAsyncStartBase, ICancellable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SocialBonusGameFlowController));
        /// <summary>
        /// Every animation here plays on this single channel, and OnStop stops it by the same id.
        /// </summary>
        private const string AnimationChannelId = "SocialBonusGameAnimation";

        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Read from the configuration in the constructor, so Configuration has to be set on the
        /// start params before this controller is built.
        /// </summary>
        private readonly IMiniGameContainer<ISocialBonusData, ISocialBonusData> _socialBonusMiniGameContainer;
        private readonly SceneFactory _sceneFactory;
        private readonly IControllerFactory _controllerFactory;
        private readonly Game _game;
        private readonly INavigationStack _navigationStack;
        private readonly FlowControllerStartParams _startParams;
        private readonly IBonusGameAnimationPlayerFactory _animationPlayerFactory;

        /// <summary>
        /// Created in OnInitialize and used from start onward.
        /// </summary>
        private IChannelControllable _animationPlayer;

        /// <summary>
        /// Set only after the mini game has started on the canvas and cleared in OnStop;
        /// FlowLifecycleController forwards step events only while it is true.
        /// </summary>
        public bool Started { get; private set; }

        public SocialBonusGameFlowController(IEventBusService eventBusService,
            SceneFactory sceneFactory,
            IControllerFactory controllerFactory,
            Game game,
            INavigationStack navigationStack,
            FlowControllerStartParams startParams,
            IBonusGameAnimationPlayerFactory animationPlayerFactory)
        {
            _eventBusService = eventBusService;
            _sceneFactory = sceneFactory;
            _controllerFactory = controllerFactory;
            _game = game;
            _navigationStack = navigationStack;
            _startParams = startParams;
            _animationPlayerFactory = animationPlayerFactory;
            _socialBonusMiniGameContainer = _startParams.Configuration.GetSocialBonusMiniGameContainer();
            Started = false;
        }

        protected override void OnInitialize()
        {
            _animationPlayer = _animationPlayerFactory.Create();
        }
        
        protected override async Task OnStartAsync()
        {
            try
            {
                // OnStop unregisters this controller again.
                _navigationStack.Register(this);
                _game.Platform.GameView.KeepScreenOn = true;
                Log.Debug("OnStart FlowController");

                _socialBonusMiniGameContainer.Start(Canvas, _sceneFactory);
                // Set after the container start, so step events arriving earlier only update
                // StepData and are not played.
                Started = true;
                await ProcessStartAction();
                // The first click is awaited only if the controller survived the start animation
                // and the step is not already game over; otherwise it completes.
                if (IsControllerAlive && !_startParams.StepData.GameOver)
                {
                    var res = await ProcessClickAction();
                    // A non-exit click leaves the controller running, waiting for the next step
                    // event through ProcessPlayAction.
                    if (res.UserActionType == UserActionType.Exit)
                    {
                        Complete(Unit.Nothing);
                        return;
                    }
                }
                else
                {
                    Complete(Unit.Nothing);
                }
            }
            catch (Exception e)
            {
                Log.Error("Error during start social bonus!", e);
                Fail(e);
                // After failing, breaks into an attached debugger on a later continuation.
                if (Debugger.IsAttached)
                {
                    await Task.Yield();
                    Debugger.Break();
                }
            }
        }
        
        /// <summary>
        /// Trace: a step arrives, the container applies it and its response animation plays. If the
        /// controller stopped, the click state is Exit, or GameOver is set, the controller
        /// completes; otherwise it waits for a click. An exit click completes it, and any other
        /// click leaves it waiting for the next step.
        /// </summary>
        public async Task ProcessPlayAction(ISocialBonusData socialBonusDto)
        {
            Log.Debug("SocialBonusNextStep event");
            Log.Debug($"Current channel state {_animationPlayer.GetChannelState(AnimationChannelId).Status}");

            try
            {
                // The container takes in the step before its response animation is requested.
                _socialBonusMiniGameContainer.ProcessClickResponse(socialBonusDto);
                await _animationPlayer.PlayAndWaitForChannelFinished(AnimationChannelId, 
                    _socialBonusMiniGameContainer.GetClickResponseAnimation(), StopToken);
                
                // Liveness is checked because the controller may have been stopped while the
                // animation played.
                if (!IsControllerAlive || _socialBonusMiniGameContainer.ClickModel.State == MiniGameClickState.Exit || socialBonusDto.StepData.GameOver)
                {
                    Complete(Unit.Nothing);
                    return;
                }
                var res = await ProcessClickAction();
                if (res.UserActionType == UserActionType.Exit)
                {
                    Complete(Unit.Nothing);
                }
            }
            catch (Exception e)
            {
                Log.Error("Error during playing social bonus!", e);
                Fail(e);
                if (Debugger.IsAttached)
                {
                    await Task.Yield();
                    Debugger.Break();
                }
            }
        }

        /// <summary>
        /// Returns the animation task for the caller to await. An unknown start state publishes
        /// SocialBonusStartFailed, and the zero-length empty action still plays, so start continues
        /// to the click wait.
        /// </summary>
        private Task ProcessStartAction()
        {
            Log.Debug($"Start gameplay FlowController");
            // Zero-duration fallback, kept when the state is neither StartPlaying nor
            // RestorePlaying.
            AbstractIntervalAction animationAction = new EmptyIntervalAction(0);

            _socialBonusMiniGameContainer.ProcessStartResponse(_startParams);
            switch (_socialBonusMiniGameContainer.StartModel.State)
            {
                case MiniGameStartState.StartPlaying:
                    animationAction = _socialBonusMiniGameContainer.GetStartAnimation();
                    break;
                case MiniGameStartState.RestorePlaying:
                    animationAction = _socialBonusMiniGameContainer.GetRestoreAnimation();
                    break;
                default:
                    Log.Error("Unknown mini game start state");
                    _eventBusService.PublishSimple("BRITEVEX.SocialBonus", $"SocialBonusStartFailed");
                    break;
            }

            // The root controller sets PlayingUsers to null for social room starts, so the user
            // panel can appear only for slot starts, and only when the configuration enables it.
            if (_startParams.PlayingUsers != null && _startParams.Configuration.ShowUserPanel)
            {
                var bonusPanelController = _controllerFactory.CreateEx<SocialBonusGamePanelController>()
                    .Set(c =>
                    {
                        c.Users = _startParams.PlayingUsers;
                    })
                    .WithContext(ViewContext)
                    .Build();

                AddController(bonusPanelController);
            }

            return _animationPlayer.PlayAndWaitForChannelFinished(AnimationChannelId, animationAction, StopToken);
        }

        /// <summary>
        /// Waits for user input, plays the click animation chosen for that input, and returns the
        /// input so callers can test for Exit.
        /// </summary>
        private async Task<UserActionResult> ProcessClickAction()
        {
            var userResult = await _socialBonusMiniGameContainer.WaitForUserInput(StopToken);
            await _animationPlayer.PlayAndWaitForChannelFinished(AnimationChannelId, _socialBonusMiniGameContainer.GetClickAnimation(userResult), StopToken);
            return userResult;
        }

        /// <summary>
        /// Reverses the setup from OnStartAsync; disposing the canvas children frees the mini game
        /// nodes, and Complete releases anything awaiting Result.
        /// </summary>
        protected override void OnStop()
        {
            _game.Platform.GameView.KeepScreenOn = false;
            _animationPlayer.StopChannel(AnimationChannelId);
            Canvas.RemoveAllChildren(ComponentRemoveMode.Dispose);

            _navigationStack.Unregister(this);
            Started = false;
            Complete(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        public void Cancel()
        {
        }
    }
}
