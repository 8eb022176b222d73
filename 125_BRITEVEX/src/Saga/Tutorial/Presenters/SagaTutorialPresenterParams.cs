/*
 * Read-only settings for SagaTutorialStepPresenter: the container that receives the tutorial
 * nodes, and how and when touches may remove the tutorial.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Saga.Tutorial.Presenters
{
    public class SagaTutorialPresenterParams
    {
        public readonly ContainerNode TutorialContainer;
        public readonly bool RemoveOnTouch;
        public readonly bool OnlyTargetTouch;
        /// <summary>
        /// A delay that is zero or insignificant attaches the touch handlers at once; otherwise
        /// they wait for a GameTimer.
        /// </summary>
        public readonly float TutorialDelay;

        public SagaTutorialPresenterParams(ContainerNode tutorialContainer, bool removeOnTouch = false, bool onlyTargetTouch = false, float tutorialDelay = 0)
        {
            TutorialContainer = tutorialContainer;
            RemoveOnTouch = removeOnTouch;
            OnlyTargetTouch = onlyTargetTouch;
            TutorialDelay = tutorialDelay;
        }
    }
}
