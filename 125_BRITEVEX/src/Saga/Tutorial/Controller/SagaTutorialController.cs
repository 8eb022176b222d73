/*
 * Shows the tutorial steps of one type one at a time, in priority order. The constructor keeps the
 * matching steps and sorts them. OnStart asks the tutorial service which step ids are available,
 * then walks the list by index. It skips steps that are unavailable or refuse CanBeShown, and
 * waits for a shown step's presenter to close before moving on. Each shown step is submitted as
 * proceeded, and on success its id is dropped from the available list. OnStop detaches from the
 * current presenter and clears both tutorial containers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using XLog;
using BRITEVEX.Saga.Contracts;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Tutorial.Model;
using BRITEVEX.Saga.Tutorial.Presenters;
using BRITEVEX.Saga.Tutorial.Step;

namespace BRITEVEX.Saga.Tutorial.Controller
{
    public class SagaTutorialController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaTutorialController));

        private readonly ISagaTutorialContainer _tutorialContainer;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly SagaTutorialModel _tutorialModel;
        private readonly List<ISagaTutorialStep> _stepsToShow;

        private SagaTutorialStepPresenterBase _currentStepPresenter;
        /// <summary>
        /// Starts at -1 so the first TryShowNextStep moves to index 0.
        /// </summary>
        private int _currentStepIndex = -1;
        private string[] _availableSteps;

        public SagaTutorialController(
            IEnumerable<ISagaTutorialStep> steps,
            SagaTutorialControllerParams tutorialParams,
            IEventBusPublisher eventBusPublisher
        )
        {
            _eventBusPublisher = eventBusPublisher;
            _tutorialContainer = tutorialParams.TutorialContainer;
            _tutorialModel = tutorialParams.SagaTutorialModel;
            // Sorting uses each id's position in StepsPriority. Ids missing from it get -1 and
            // come first. With priority ["a","b"] and steps c, b, a, the order becomes c, a, b.
            _stepsToShow = steps.Where(s => s.Type == tutorialParams.SagaTutorialType).OrderBy(s => Array.IndexOf(tutorialParams.StepsPriority, s.StepId)).ToList();
        }

        protected override void OnInitialize() { }

        protected override async void OnStart()
        {
            // A null response is treated as no available steps, so nothing is shown.
            var stepsToShow = (await GetAvailableTutorialSteps())?.Steps ?? new string[0];
            Log.Info("List of available tutorials: " + string.Join(",", stepsToShow), null);
            // The controller may have stopped while the request was pending, so liveness is
            // checked again before any step is shown.
            if (IsControllerAlive && _stepsToShow.Count > 0 && stepsToShow.Length > 0)
            {
                _availableSteps = stepsToShow;
                TryShowNextStep();
            }
        }

        private Task<TutorialAvailabilityList> GetAvailableTutorialSteps()
        {
            var payload = new TutorialAvailabilityList 
            { 
                Steps = _stepsToShow.Select(s => s.StepId).ToArray() 
            };
            
            return _eventBusPublisher.PublishRequestSafe<TutorialAvailabilityList>(
                "BRITEVEX.Tutorial", 
                "CheckAvailability",
                payload,
                StopToken
            );
        }

        private void TryShowNextStep()
        {
            // Detaching first means a previous presenter closing again cannot advance the index a
            // second time.
            UnsubscribeFromClose();

            _currentStepIndex++;

            // Past the end nothing more happens, and the controller just stays idle.
            if (_currentStepIndex >= _stepsToShow.Count)
                return;

            var currentStep = _stepsToShow[_currentStepIndex];
            // CanBeShown gets the current available list, which shrinks as earlier steps are
            // submitted successfully. A skipped step recurses straight to the next index, so the
            // recursion is at most as deep as the step count.
            if (_availableSteps.Contains(currentStep.StepId) && currentStep.CanBeShown(_tutorialModel, _availableSteps))
                ShowStep(currentStep);
            else
                TryShowNextStep();
        }

        private async void ShowStep(ISagaTutorialStep currentStep)
        {
            // The step's Show is awaited, so the controller may be stopped by the time it returns.
            // Nothing is subscribed in that case.
            _currentStepPresenter = await currentStep.Show(_tutorialContainer, _tutorialModel, StopToken);
            if (!IsControllerAlive)
                return;

            // A step that fails to produce a presenter is logged and skipped, and the walk
            // continues with the next index.
            if (_currentStepPresenter == null)
            {
                Log.Error("Failed to show tutorial step "+ currentStep.StepId + " skipping");
                TryShowNextStep();
                return;
            }

            Log.Info("Show " + currentStep.StepId + " tutorial");

            // The close handler is attached before the Proceed request is awaited, so closing the
            // step advances the walk even while the request is still pending.
            _currentStepPresenter.Closed += TryShowNextStep;
            var submitStepRes = await SubmitStep(currentStep.StepId);
            if (IsControllerAlive && submitStepRes != null && submitStepRes.IsSuccessful)
            {
                Log.Info("Tutorial step " + currentStep.StepId + " successfully shown");
                // Only a successful submit removes the id. On failure it stays in the list, but
                // the index has already moved past it.
                _availableSteps = _availableSteps.Where(s => s != currentStep.StepId).ToArray();
            }
        }

        private Task<ProceedStepResult> SubmitStep(string stepId)
        {
            var data = new ProceedStep
            {
                Id = stepId
            };

            return _eventBusPublisher.PublishRequestSafe<ProceedStepResult>(
                "BRITEVEX.Tutorial",
                "Proceed", 
                data,
                StopToken
            );
        }

        private void UnsubscribeFromClose()
        {
            if (_currentStepPresenter != null)
                _currentStepPresenter.Closed -= TryShowNextStep;
        }

        protected override void OnStop()
        {
            UnsubscribeFromClose();
            // Removes every child of both the map and UI tutorial containers, including any step
            // view still shown.
            _tutorialContainer.ScrollingMapTutorialContainer.RemoveAllChildren();
            _tutorialContainer.UITutorialContainer.RemoveAllChildren();
        }

        protected override void OnDispose() { }
    }

    /// <summary>
    /// Holds the containers, model, tutorial type and priority order that the constructor uses to
    /// filter and sort steps.
    /// </summary>
    public class SagaTutorialControllerParams : AutofacExtensions.Factories.IControllerParameters<SagaTutorialController>
    {
        public readonly ISagaTutorialContainer TutorialContainer;
        public readonly SagaTutorialModel SagaTutorialModel;
        public readonly SagaTutorialType SagaTutorialType;
        public readonly string[] StepsPriority;

        public SagaTutorialControllerParams(
            ISagaTutorialContainer tutorialContainer,
            SagaTutorialModel sagaTutorialModel,
            SagaTutorialType sagaTutorialType,
            string[] stepsPriority            
        )
        {
            TutorialContainer = tutorialContainer;
            SagaTutorialModel = sagaTutorialModel;
            SagaTutorialType = sagaTutorialType;
            StepsPriority = stepsPriority;
        }
    }
}
