/*
 * Runs the snakes board alongside a slot. On start it creates the board, dice and timer child
 * controllers, and it creates a reward controller on each slot entry. Dice results start the play
 * flow either at once as idle activity or, while a spin runs, when the board-flow event arrives.
 * The flow holds the shared view-context lock, animates dice and pawn, shows rewards and swaps in
 * any board received meanwhile.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using XLog;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Serializable;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SlotSnakes.Board.Controller;
using BRITEVEX.SlotSnakes.Board.Models.Pawn;
using BRITEVEX.SlotSnakes.Contracts;
using BRITEVEX.SlotSnakes.Dice.Controller;
using BRITEVEX.SlotSnakes.DiceTimer.Controller;
using BRITEVEX.SlotSnakes.Rewards.Controller;
using BRITEVEX.SlotSnakes.View;

namespace BRITEVEX.SlotSnakes.Controllers
{
    /// <summary>
    /// Главный контроллер Snakes 'n Ladders.
    /// Создает View интегрируемая в основную игру.
    /// </summary>
    public class SlotSnakeMainController : UIControllerWithResultBase<Unit>
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(SlotSnakeMainController));

        [NotNull, ItemNotNull] private readonly List<IDisposable> _busTokens = new List<IDisposable>();

        [NotNull] private readonly IEventBusService _eventBusService;
        [NotNull] private readonly ControllerFactory _controllerFactory;

        [NotNull] private readonly IObservableViewContext _observableViewContext;
        /// <summary>
        /// One instance is passed to both the board and dice controllers. PlayFlow sets it active
        /// before animating.
        /// </summary>
        [NotNull] private readonly SlotSnakeTickableObject _snakeTickableObject;

        /// <summary>
        /// Shared by reference with the board controller. ViewInitialise sets InSlot to true,
        /// RemoveBoardView sets it to false, and DicesUpdated ignores dice while it is false.
        /// </summary>
        [NotNull] private readonly SlotSnakeUserPlacing _userPlacing;

        [CanBeNull] private SlotSnakeBoardController _slotSnakeBoardController;
        [CanBeNull] private SlotSnakeDicesController _slotSnakeDicesController;
        [CanBeNull] private SlotSnakeTimerController _slotSnakeTimerController;

        [CanBeNull] private SlotSnakeRewardController _slotSnakeRewardController;

        /// <summary>
        /// Set by SpinStarted and cleared by BoardFlowActivitiesStarted. While it is true,
        /// DicesUpdated only stores the dice and leaves the flow to the board-flow event.
        /// </summary>
        private bool _isSpinNow;
        /// <summary>
        /// Milliseconds (30 s) allowed between entering PlayFlow and getting the view-context lock.
        /// At or past this limit the animations are skipped, and ForceFlowUpdate sets the state
        /// directly.
        /// </summary>
        private const int TimeoutForForceUpdate = 30000;

        [CanBeNull] private SlotSnakeBoardData _currentBoardData;
        /// <summary>
        /// Holds a board received by BoardStateUpdated that is not yet applied. It replaces
        /// _currentBoardData at the end of PlayFlow or, when the view is gone, in RemoveBoardView.
        /// </summary>
        [CanBeNull] private SlotSnakeBoardData _newBoardData;

        public SlotSnakeMainController(
            [NotNull] Game game,
            [NotNull] IUIFactory uiFactory,
            [NotNull] IOverlayFactory overlayFactory,
            [NotNull] IEventBusService eventBusService,
            [NotNull] ControllerFactory controllerFactory,
            [NotNull] IObservableViewContext observableViewContext,
            [NotNull] SlotSnakeMainControllerParameters parameters
        ) : base(uiFactory, overlayFactory)
        {
            _eventBusService = eventBusService;
            _controllerFactory = controllerFactory;
            // OnStart reads freeSpinsStarted from this value, so the parameters must carry board
            // data.
            _currentBoardData = parameters.SlotSnakeBoardData;
            _observableViewContext = observableViewContext;
            _snakeTickableObject = new SlotSnakeTickableObject(game);
            _userPlacing = new SlotSnakeUserPlacing();
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // Subscriptions come first. The board, dice and timer controllers are created at the
            // end of this method; the reward controller is created only on SlotReady.
            _busTokens.Add(_eventBusService.SubscribeDeserializableData<SlotSnakeBoardData>("BRITEVEX.SlotSnakes", "SlotSnakeBoardStateUpdated", BoardStateUpdated));
            _busTokens.Add(_eventBusService.Subscribe<int>("BRITEVEX.Machines:SlotActivities", "SlotReady", ViewInitialise));
            _busTokens.Add(_eventBusService.Subscribe<int>("StartStopSlot", "SlotRootControllerStopped", RemoveBoardView));
            _busTokens.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted", OnSpinStarted));
            _busTokens.Add(_eventBusService.Subscribe<bool>("BRITEVEX.SlotSnakes", "BoardFlowActivitiesStarted", OnBoardFlowActivitiesStarted));

            _busTokens.Add(_eventBusService.SubscribeDeserializableData<SlotSnakeDicesData>("BRITEVEX.SlotSnakes", "SlotSnakeDicesUpdated", DicesUpdated));
            _busTokens.Add(_eventBusService.SubscribeDeserializableData<SlotSnakeDicesTimeData>("BRITEVEX.SlotSnakes", "SlotSnakeDicesTimeUpdated", DicesTimeUpdated));
            _busTokens.Add(_eventBusService.SubscribeDeserializableData<SlotSnakeFreeSpinStartedData>("BRITEVEX.SlotSnakes", "SlotSnakeFreeSpinStarted", FreeSpinStarted));

            CreateBoardController(_currentBoardData);
            CreateDicesTimerController();
            CreateTimerController(_currentBoardData.freeSpinsStarted);
        }

        private void FreeSpinStarted(SlotSnakeFreeSpinStartedData data)
        {
            _slotSnakeTimerController.SetIsFreespinStarted(data.isFreeSpinsStarted);
            _slotSnakeBoardController.SetIsFreespinStarted(data.isFreeSpinsStarted);
        }

        /// <summary>
        /// Only stores the board. A later update that arrives before the board is applied replaces
        /// an earlier one.
        /// </summary>
        private void BoardStateUpdated(SlotSnakeBoardData data)
        {
            _newBoardData = data;
        }

        private void DicesTimeUpdated(SlotSnakeDicesTimeData data)
        {
            _slotSnakeTimerController.DicesTimeUpdated(data);
        }

        /// <summary>
        /// Ignored outside the slot. The dice controller keeps the result. With no spin running,
        /// the flow runs now between the idle start and finish events; otherwise it waits for
        /// BoardFlowActivitiesStarted.
        /// </summary>
        private async void DicesUpdated(SlotSnakeDicesData data)
        {
            if (!_userPlacing.InSlot)
            {
                return;
            }

            _slotSnakeDicesController.DicesUpdated(data);
            // Timer view updates stay off until PlayFlow reaches its end or ForceFlowUpdate runs.
            _slotSnakeTimerController.UpdateTimeOnView = false;

            if (!_isSpinNow)
            {
                _eventBusService.Publish("BRITEVEX.SlotSnakes", "BoardIdleActivitiesStarted", true);
                await PlayFlow();
                _eventBusService.Publish("BRITEVEX.SlotSnakes", "BoardIdleActivitiesFinished", true);
            }
        }

        /// <summary>
        /// Clears the spin flag before the flow so that PlayFlow's spin checks pass. The finished
        /// event is published even when PlayFlow returns early.
        /// </summary>
        private async void OnBoardFlowActivitiesStarted(bool _)
        {
            _isSpinNow = false;
            await PlayFlow();

            _eventBusService.Publish("BRITEVEX.SlotSnakes", "BoardFlowActivitiesFinished", true);
        }

        /// <summary>
        /// Plays one dice turn under the view-context lock: dice animation, pawn run, question-mark
        /// reset and reward, then a pending board swap. IsControllerAlive is checked after each
        /// await, because disposal can happen meanwhile and nulls the child controllers.
        /// </summary>
        private async Task PlayFlow()
        {
            // Nothing runs without ready dice and all three views shown. This check happens before
            // waiting on the lock.
            if (!_slotSnakeDicesController.DicesReady || !_slotSnakeBoardController.Shown || !_slotSnakeTimerController.Shown || !_slotSnakeDicesController.Shown)
            {
                return;
            }

            // Taken before the lock, so the timeout below measures only the wait for it. For
            // example, getting the lock 31 000 ms later gives 31 000 ≥ 30 000, which forces the
            // update.
            var startAnimationTimestamp = DateTime.UtcNow.ToUnixTimeTotalMilliseconds();

            // The lock serialises the two PlayFlow callers with each other and with any other user
            // of the shared view context.
            using (var context = await _observableViewContext.ViewContext.Lock())
            {
                if (!IsControllerAlive)
                {
                    return;
                }

                _snakeTickableObject.Active = true; //Start view correct functioning

                _slotSnakeTimerController.SetTimerToZero();

                if (DateTime.UtcNow.ToUnixTimeTotalMilliseconds() - startAnimationTimestamp >= TimeoutForForceUpdate)
                {
                    ForceFlowUpdate();
                    return;
                }

                // Checked again after the wait, because a spin may have started or the dice
                // stopped being ready while this flow waited.
                if (_isSpinNow || !_slotSnakeDicesController.DicesReady)
                {
                    return;
                }

                _slotSnakeDicesController.ShadowShow();

                await _slotSnakeDicesController.PlayDicesAnimation();

                if (!IsControllerAlive)
                {
                    return;
                }

                if (_slotSnakeBoardController != null && _slotSnakeBoardController.Shown)
                {
                    var postRunModel = await _slotSnakeBoardController.RunPawn();
                    if (!IsControllerAlive)
                    {
                        return;
                    }

                    // An Empty result raises nothing. Otherwise SlotSnakeConnectorWasUsed is
                    // published only if the run used a connector.
                    if (postRunModel != SlotSnakesPostPawnRanModel.Empty
                        && postRunModel.ConnectorWasUsed)
                    {
                        _eventBusService.PublishSimple("BRITEVEX.SlotSnakes", "SlotSnakeConnectorWasUsed");
                    }

                    await _slotSnakeBoardController.ResetQuestionMarkLevel();
                }

                if (!IsControllerAlive)
                {
                    return;
                }

                // The reward controller is null outside the slot. A true result from the
                // question-mark reward view publishes the collected event.
                if (_slotSnakeRewardController != null && await _slotSnakeRewardController.ShowQMarkRewardView(context))
                {
                    _eventBusService.PublishSimple("BRITEVEX.SlotSnakes", "SlotSnakeQMarkRewardCollected");
                }

                if (!IsControllerAlive)
                {
                    return;
                }

                // A board arrived during play. The finish reward is shown before the view switches
                // to the new board, and the board becomes current only after that switch.
                if (_newBoardData != null)
                {
                    if (_slotSnakeRewardController != null)
                    {
                        await _slotSnakeRewardController.ShowFinishBoardReward(context);
                    }

                    if (!IsControllerAlive)
                    {
                        return;
                    }

                    await _slotSnakeBoardController.UpdateViewByNewBoard(_newBoardData);
                    if (!IsControllerAlive)
                    {
                        return;
                    }

                    _currentBoardData = _newBoardData;
                    _newBoardData = null;

                    _eventBusService.PublishSimple("BRITEVEX.SlotSnakes", "SlotSnakeBoardFinished");
                }
             
                // Reached only when the flow completes. Early returns leave the shadow and the
                // timer flag as they were.
                _slotSnakeDicesController.ShadowHide();
                _slotSnakeTimerController.UpdateTimeOnView = true;
            }
        }

        private void OnSpinStarted()
        {
            _isSpinNow = true;
            _slotSnakeBoardController.SpinStarted();
        }

        /// <summary>
        /// Handles leaving the slot. InSlot goes false so later dice are ignored, and the views and
        /// reward controller are removed. A pending board updates only the model, since no view
        /// remains. The int argument is not used.
        /// </summary>
        private void RemoveBoardView(int i)
        {
            _userPlacing.InSlot = false;
            _slotSnakeTimerController.RemoveTimer();
            _slotSnakeBoardController.RemoveBoardView();
            _slotSnakeDicesController.SlotExiting();
            RemoveRewardController();

            if (_newBoardData != null)
            {
                _slotSnakeBoardController.UpdateBoardModelByNewBoard(_newBoardData);
                _currentBoardData = _newBoardData;
                _newBoardData = null;
            }
        }

        /// <summary>
        /// Handles slot readiness. InSlot goes true and a fresh reward controller is created before
        /// the dice, timer and board views are set up. machineId is not used.
        /// </summary>
        private void ViewInitialise(int machineId)
        {
            _userPlacing.InSlot = true;

            CreateRewardController();
            _slotSnakeDicesController.InitDicesView();
            _slotSnakeTimerController.TimerVisualInit();
            _slotSnakeBoardController.ShowBoardView();
        }

        /// <summary>
        /// The board gets the initial data plus the shared tickable object and placing flag, and is
        /// built on this controller's ViewContext.
        /// </summary>
        private void CreateBoardController(SlotSnakeBoardData data)
        {
            var parameters = new SlotSnakeBoardControllerParameters
            {
                SlotSnakeBoardData = data,
                SnakeTickableObject = _snakeTickableObject,
                UserPlacing = _userPlacing
            };

            _slotSnakeBoardController = _controllerFactory.CreateEx<SlotSnakeBoardController>(parameters)
                .WithContext(ViewContext)
                .Build();

            AddController(_slotSnakeBoardController);
        }

        private void CreateRewardController()
        {
            _slotSnakeRewardController = _controllerFactory.CreateEx<SlotSnakeRewardController>()
                .WithContext(ViewContext)
                .Build();

            AddController(_slotSnakeRewardController);
        }

        private void CreateDicesTimerController()
        {
            var parameters = new SlotSnakeDicesControllerParameters
            {
                SnakeTickableObject = _snakeTickableObject
            };

            _slotSnakeDicesController = _controllerFactory.CreateEx<SlotSnakeDicesController>(parameters)
                .WithContext(ViewContext)
                .Build();

            AddController(_slotSnakeDicesController);
        }

        private void CreateTimerController(bool freeSpinsStarted)
        {
            _slotSnakeTimerController = _controllerFactory.CreateEx<SlotSnakeTimerController>()
                .WithContext(ViewContext)
                .Build();

            AddController(_slotSnakeTimerController);

            // The timer starts with the initial board's free-spin state. FreeSpinStarted updates
            // it later.
            _slotSnakeTimerController.SetIsFreespinStarted(freeSpinsStarted);
        }

        protected override void OnStop()
        {
        }

        private void RemoveRewardController()
        {
            if (_slotSnakeRewardController != null)
            {
                RemoveController(_slotSnakeRewardController);
                _slotSnakeRewardController = null;
            }
        }

        /// <summary>
        /// Removes the children in reverse order of creation and nulls each field, so later null
        /// checks see them as gone.
        /// </summary>
        private void RemoveControllers()
        {
            RemoveRewardController();

            if (_slotSnakeTimerController != null)
            {
                RemoveController(_slotSnakeTimerController);
                _slotSnakeTimerController = null;
            }

            if (_slotSnakeDicesController != null)
            {
                RemoveController(_slotSnakeDicesController);
                _slotSnakeDicesController = null;
            }

            if (_slotSnakeBoardController != null)
            {
                RemoveController(_slotSnakeBoardController);
                _slotSnakeBoardController = null;
            }
        }

        /// <summary>
        /// Used when the lock wait hit the timeout. Pending dice data is dropped and the pawn is
        /// placed at once. SlotSnakeConnectorWasUsed is published when SetPawnPositionImmediately
        /// returns true, as in the animated path.
        /// </summary>
        private void ForceFlowUpdate()
        {
            if (_slotSnakeDicesController != null)
            {
                _slotSnakeDicesController.RemoveDiceData();
            }

            if (_slotSnakeBoardController != null && _slotSnakeBoardController.SetPawnPositionImmediately())
            {
                _eventBusService.PublishSimple("BRITEVEX.SlotSnakes", "SlotSnakeConnectorWasUsed");
            }

            // Turns the timer updates that DicesUpdated switched off back on, since the rest of
            // PlayFlow is skipped.
            _slotSnakeTimerController.UpdateTimeOnView = true;
        }

        /// <summary>
        /// Tokens are disposed first, so no bus handler runs against the child controllers being
        /// removed.
        /// </summary>
        protected override void OnDispose()
        {
            _busTokens.DisposeAll();
            RemoveControllers();
        }
    }
}
