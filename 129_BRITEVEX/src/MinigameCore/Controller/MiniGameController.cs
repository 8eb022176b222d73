/*
 * Runs one minigame as a controller that ends with the last click response. OnInitialize fetches
 * the start response, builds a holder node on the canvas, starts the container and signals a
 * completion source. OnStart waits on that source and then runs the game flow once. The flow plays
 * a start or restore animation, then loops: it waits for user input and plays a click animation,
 * and for a Play action it also sends the choice and plays the response animation. Every animation
 * shares a single channel. If DisposeToken is cancelled or the controller is no longer alive, the
 * flow completes with an empty result.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using Nito.AsyncEx;
using SF.Common.Controllers.Infra;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.MinigameCore.Contracts;

namespace BRITEVEX.MinigameCore.Controller {
    public class MiniGameController<TStartResponse, TClickResponse> : ControllerWithResultBase<Core.OperationResult<TClickResponse>> {
        /// <summary>
        /// The one channel shared by every animation of this controller; OnDispose stops it.
        /// </summary>
        private const string ChannelId = "MiniGameController";
        private readonly IMiniGameApi<TStartResponse, TClickResponse> _miniGameApi;
        private readonly IChannelControllable _animationPlayer;
        private readonly SceneFactory _sceneFactory;
        private readonly IMiniGameContainer<TStartResponse, TClickResponse> _container;

        private TStartResponse _startGameResponse;
        private ContainerNode _minigameHolder;
        /// <summary>
        /// Set when the flow begins, so a later OnStart only re-initializes the holder and does not
        /// run the game again.
        /// </summary>
        private bool _isStarted;

        /// <summary>
        /// Connects the async void OnInitialize to OnStart: a null start response is stored here as
        /// an exception, and OnStart turns it into Fail.
        /// </summary>
        private readonly TaskCompletionSource _initializationTaskSource = new TaskCompletionSource();

        public MiniGameController(
            SceneFactory sceneFactory,
            IMiniGameApi<TStartResponse, TClickResponse> miniGameApi,
            IChannelControllable animationPlayer,
            IMiniGameContainer<TStartResponse, TClickResponse> container) {
            _sceneFactory = sceneFactory;
            _miniGameApi = miniGameApi;
            _animationPlayer = animationPlayer;
            _container = container;
        }

        protected override async void OnInitialize() {
            _startGameResponse = await _miniGameApi.StartMiniGameRequest();
            if(_startGameResponse == null) {
                _initializationTaskSource.SetException(
                    new ApiCommunication.Network.NoResponseException(
                        string.Format("Service returned no response for MiniGame (id:{0}) on start", _container.MiniGameId)));
                return;
            }

            if(DisposeToken.IsCancellationRequested) {
                return;
            }

            _minigameHolder = new ContainerNode(Canvas.Game);
            
            Canvas.AddChild(_minigameHolder);
            _container.Start(_minigameHolder, _sceneFactory);
            // Signalled only after the container has started, so OnStart never sees a holder that
            // is not yet built.
            _initializationTaskSource.SetResult();
        }

        protected override async void OnStart() {
            try {
                // Only NoResponseException is caught here; other exceptions from initialization
                // are not handled in this method.
                await _initializationTaskSource.Task;
            } catch (ApiCommunication.Network.NoResponseException exception) {
                Fail(exception);
                return;
            }

            if(DisposeToken.IsCancellationRequested) {
                return;
            }

            // OnStop deinitializes the holder, so a restart has to initialize it again before use.
            if(!_minigameHolder.IsInitialized)
                _minigameHolder.Initialize();

            if (!_isStarted) {
                try {
                    await DoMiniGameFlow();
                } catch (Exception exception) {
                    Fail(exception);
                }
            }
        }

        protected override void OnStop() {
            // The holder is null when initialization returned early, for example on a null
            // response or on disposal.
            if(_minigameHolder != null && _minigameHolder.IsInitialized) {
                _minigameHolder.Deinitialize();
            }
        }

        protected override void OnDispose() {
            _animationPlayer.StopChannel(ChannelId);
            _minigameHolder?.RemoveAllChildren(Monosyne.Components.ComponentRemoveMode.Delete);
            Canvas.RemoveChild(_minigameHolder, Monosyne.Components.ComponentRemoveMode.Delete);
            _minigameHolder?.Dispose();

            _container.Stop();
        }

        private async Task DoMiniGameFlow() {
            _isStarted = true;
            _container.ProcessStartResponse(_startGameResponse);
            
            Monosyne.Actions.Interval.AbstractIntervalAction startAnimation = null;
            // Only the Restore and Start states choose an animation; any other state fails the
            // controller before anything plays.
            if(_container.StartModel.State == Dto.MiniGameStartState.Restore) {
                
                startAnimation = _container.GetRestoreAnimation();

            } else if(_container.StartModel.State == Dto.MiniGameStartState.Start) {

                startAnimation = _container.GetStartAnimation();

            } else {
                Fail(new InvalidOperationException($"Incorrect state '{_container.StartModel.State}' in StartModel " + 
                    $"for MiniGame with id '{_container.MiniGameId}'"));
                return;
            }

            // Cancellation ends this await normally, so the token is checked right after it.
            await _animationPlayer.PlayAndWaitForChannelFinished(ChannelId, startAnimation, DisposeToken);

            if(DisposeToken.IsCancellationRequested) {
                Complete(new Core.OperationResult<TClickResponse>());
                return;
            }

            TClickResponse downstreamActionResult = default(TClickResponse);

            // The value -1/None is only a placeholder; the loop overwrites it before it is read.
            var userAction = new Dto.UserActionResult(-1, Dto.UserActionType.None);
            // The loop repeats after every Interact. After a Play it repeats only while
            // ClickModel.State lacks the Finish flag. For example, a Play whose response state has
            // no Finish flag leads to another wait for input.
            do {
                userAction = await _container.WaitForUserInput(DisposeToken);

                // IsReady is false once the controller is not alive or has no parent.
                if(!IsReady) {
                    Complete(new Core.OperationResult<TClickResponse>());
                    return;
                }

                int userChoice = userAction.UserChoose;

                if(DisposeToken.IsCancellationRequested) {
                    Complete(new Core.OperationResult<TClickResponse>());
                    return;
                }

                // The click animation is queued for both action types; Play then sends the choice,
                // Interact only waits for the animation.
                _animationPlayer.AddInChannel(ChannelId, _container.GetClickAnimation(userAction));
                _animationPlayer.PlayChannel(ChannelId);
                
                if(userAction.UserActionType == Dto.UserActionType.Play) {
                    var requestSuccessfull = await UserPlayingChoose(userChoice);
                    downstreamActionResult = requestSuccessfull.Item2;
                    // A true Item1 means UserPlayingChoose has already called Fail or Complete, so
                    // the flow must stop here without completing a second time.
                    if(!IsControllerAlive || requestSuccessfull.Item1) {
                        return;
                    }
                } else if(userAction.UserActionType == Dto.UserActionType.Interact) {
                    await _animationPlayer.WaitForChannelFinished(ChannelId, DisposeToken);
                } else {
                    throw new InvalidOperationException($"MiniGameController: Incorrect data in {userAction}," + 
                                   " UserActionType parameters must not be None");
                }
            } while ( IsControllerAlive && (userAction.UserActionType == Dto.UserActionType.Interact || 
                    !_container.ClickModel.State.HasFlag(Dto.MiniGameClickState.Finish)) );
            // Completes with the response of the last Play; it stays default if no Play took
            // place.
            Complete(new Core.OperationResult<TClickResponse>(downstreamActionResult));
        }

        public bool IsReady => IsControllerAlive && !IsControllerRemoved;
        /// <summary>
        /// A controller with no parent counts as removed.
        /// </summary>
        public bool IsControllerRemoved => Parent == null;

        /// <summary>
        /// Returns (stop, response). The steps are: send the choice, wait for the queued click
        /// animation to end, process the response, then play and await the response animation. Stop
        /// is true whenever this method has already ended the controller.
        /// </summary>
        private async Task<Tuple<bool, TClickResponse>> UserPlayingChoose(int userChoice) {
            TClickResponse clickResponse;
            clickResponse = await _miniGameApi.MiniGameActionRequest(userChoice);

            // A null response, or a controller that died during the request, fails with
            // NoResponseException.
            if(!IsControllerAlive || clickResponse == null) {
                Fail(new ApiCommunication.Network.NoResponseException(
                        string.Format("Service returned no response MiniGame (id:{0}) on click", 
                            _container.MiniGameId)));
                return new Tuple<bool, TClickResponse>(true, clickResponse);
            }

            if(DisposeToken.IsCancellationRequested) {
                Complete(new Core.OperationResult<TClickResponse>());
                return new Tuple<bool, TClickResponse>(true, clickResponse);
            }

            // The click animation that the caller queued may still be playing; waiting here makes
            // the response animation start after it.
            await _animationPlayer.WaitForChannelFinished(ChannelId, DisposeToken);
            if(!IsControllerAlive || DisposeToken.IsCancellationRequested) {
                Complete(new Core.OperationResult<TClickResponse>());
                return new Tuple<bool, TClickResponse>(true, clickResponse);
            }

            // The response is applied to the container before GetClickResponseAnimation is called,
            // so that animation reflects the new state.
            _container.ProcessClickResponse(clickResponse);               
            await _animationPlayer.PlayAndWaitForChannelFinished(ChannelId, _container.GetClickResponseAnimation(), 
                DisposeToken);
            if(!IsControllerAlive || DisposeToken.IsCancellationRequested) {
                Complete(new Core.OperationResult<TClickResponse>());
                return new Tuple<bool, TClickResponse>(true, clickResponse);
            }

            // False lets the caller check ClickModel.State and decide whether to loop.
            return new Tuple<bool, TClickResponse>(false, clickResponse);
        }
    }
}
