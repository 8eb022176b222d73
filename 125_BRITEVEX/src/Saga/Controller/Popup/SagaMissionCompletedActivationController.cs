/*
 * Marks tasks of the current saga step as finished when the saga service reports them achieved,
 * and shows the mission-completed popup at the right moments. The task-id-to-status map is built
 * lazily on the first event, from the current island's active model and the step id in user state,
 * and is kept for the controller's lifetime. When the finished count reaches exactly one or
 * reaches the total, the popup is delayed until the machine spin ends and both panel and widget
 * animations finish. The event subscription lives between OnStart and OnStop, and the two sync
 * objects are disposed with the controller.
 */
using Monosyne;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Service;
using BRITEVEX.Saga.Storage;
using BRITEVEX.Saga.Sync;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.Saga.Controller.Popup
{
    public class SagaMissionCompletedActivationController : ControllerBase
    {
        private readonly SagaUserStateStorage _sagaUserStateStorage;
        private readonly SagaMachineSpinSync _machineSpinSync;
        private readonly SagaUpdateAnimationSync _updateAnimationSync;
        private readonly IControllerRunner _controllerRunner;
        private readonly ISagaService _sagaService;
        private readonly ISagaIslandCombinedModelsStorage _sagaIslandCombinedModelsStorage;
        /// <summary>
        /// Null until the first achieved event builds it; statuses start from the step model, so
        /// tasks already finished there count toward the totals below.
        /// </summary>
        private Dictionary<string, SagaIslandMissionTaskStatus> _currentTasksMap;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaMissionCompletedActivationController));

        public SagaMissionCompletedActivationController(SagaUserStateStorage sagaUserStateStorage,
            SagaMachineSpinSync machineSpinSync, ISagaService sagaService, SagaUpdateAnimationSync updateAnimationSync,
            IControllerRunner controllerRunner, ISagaIslandCombinedModelsStorage sagaIslandCombinedModelsStorage)
        {
            _sagaUserStateStorage = sagaUserStateStorage;
            _machineSpinSync = machineSpinSync;
            _sagaService = sagaService;
            _updateAnimationSync = updateAnimationSync;
            _controllerRunner = controllerRunner;
            _sagaIslandCombinedModelsStorage = sagaIslandCombinedModelsStorage;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _sagaService.TaskAchieved += HandleStepAchieved;
        }

        /// <summary>
        /// Example with three tasks all unfinished: the first event gives count 1 and shows the
        /// popup as not-last, the second gives 2 and shows nothing, and the third gives 3 of 3 and
        /// shows it as last. With a single task both conditions hold at once, and the popup is
        /// shown only once.
        /// </summary>
        private async void HandleStepAchieved(SagaTaskAchievedModel achievedTask)
        {
            // If the map cannot be built, the event is dropped and the field stays null, so the
            // next event tries to build it again.
            if (_currentTasksMap == null && !TryCreateTasksMap())
            {
                return;
            }

            string completedTaskId = achievedTask.TaskId;

            // An unknown task id is logged and ignored, so it never changes the finished count.
            if (!_currentTasksMap.ContainsKey(completedTaskId))
            {
                Log.Error("Can't find completed task id in current step");
                return;
            }

            // Marking an already finished task again leaves the count unchanged, but the
            // conditions below are still re-evaluated and can show the popup again.
            _currentTasksMap[completedTaskId] = SagaIslandMissionTaskStatus.Finished;

            if (IsFirstTaskFinished || IsLastTaskFinished)
            {
                await ShowMissionCompletedPopup();
            }
        }

        private bool TryCreateTasksMap()
        {
            SagaIslandModel islandModel = _sagaIslandCombinedModelsStorage.GetCurrentIslandActiveModel().IslandModel;
            // An unmatched step id falls back to Empty so the single check below covers both a
            // missing island and a missing step.
            SagaStepModel stepModel = islandModel.Steps.FirstOrDefault(s => s.StepId == _sagaUserStateStorage.StepId) ??
                                      SagaStepModel.Empty;
            if (islandModel != SagaIslandModel.Empty && stepModel != SagaStepModel.Empty)
            {
                // ToDictionary throws if two task rewards share a task id.
                _currentTasksMap = stepModel.StepData.TaskRewards.ToDictionary(t => t.TaskId, t => t.Status);
                return true;
            }

            Log.Error("Couldn't get active step model");
            return false;
        }

        private Task ShowMissionCompletedPopup()
        {
            // Each stage starts only after the previous one completes, and the later stages are
            // passed StopToken.
            return Observable.FromAsync(WaitSpinEnded)
                .Then(WaitAllAnimationFinished, StopToken)
                .Then(RunMissionCompleteController, StopToken);
        }

        private Task<Unit> WaitSpinEnded()
        {
            return _machineSpinSync.WaitSpinEnded();
        }

        private Task WaitAllAnimationFinished(Unit unit)
        {
            // Both animation waits run concurrently, and the stage ends when the slower one
            // finishes.
            return Task.WhenAll(_updateAnimationSync.WaitPanelAnimationFinished(),
                _updateAnimationSync.WaitWidgetAnimationFinished());
        }

        private Task<SagaPopupResult> RunMissionCompleteController()
        {
            // IsLastTaskFinished is read here, after the spin and animation waits, so tasks
            // achieved during those waits are already reflected in the value passed.
            return _controllerRunner.Run<SagaMissionCompletedController, SagaMissionCompletedControllerParameters,
                SagaPopupResult>(this, new SagaMissionCompletedControllerParameters(IsLastTaskFinished), null,
                null, ViewContext, StopToken);
        }

        protected override void OnStop()
        {
            // Detaches the handler attached in OnStart.
            _sagaService.TaskAchieved -= HandleStepAchieved;
        }

        protected override void OnDispose()
        {
            _machineSpinSync.Dispose();
            _updateAnimationSync.Dispose();
        }

        private bool IsFirstTaskFinished =>
            _currentTasksMap.Count(t => t.Value == SagaIslandMissionTaskStatus.Finished) == 1;

        private bool IsLastTaskFinished =>
            _currentTasksMap.Count(t => t.Value == SagaIslandMissionTaskStatus.Finished) == _currentTasksMap.Count;
    }
}
