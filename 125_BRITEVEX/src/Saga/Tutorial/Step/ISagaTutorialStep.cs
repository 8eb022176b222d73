/*
 * Contract for one tutorial step, identified by StepId and tagged with a tutorial type. CanBeShown
 * decides from the tutorial model and the ids of the available steps. Show displays the step
 * inside a container.
 */
using BRITEVEX.Saga.Tutorial.Model;
using BRITEVEX.Saga.Tutorial.Presenters;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Saga.Tutorial.Step
{
    public interface ISagaTutorialStep
    {
        string StepId { get; }

        SagaTutorialType Type { get; }

        bool CanBeShown(
            SagaTutorialModel model,
            string[] availableSteps);

        /// <summary>
        /// Show is asynchronous and takes a cancellation token, and its task yields the presenter
        /// for the step.
        /// </summary>
        Task<SagaTutorialStepPresenterBase> Show(
            ISagaTutorialContainer tutorialContainer,
            SagaTutorialModel model,
            CancellationToken token
        );
    }
}
