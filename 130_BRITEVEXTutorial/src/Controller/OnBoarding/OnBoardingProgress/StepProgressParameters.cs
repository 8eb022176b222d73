/*
 * Read-only bundle handed to each step progress controller: the step being run, the view context
 * to draw in, and the parent's progress and reward-coins views. The step controllers use these
 * views, but the parent adds and removes them.
 */
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.View.OnBoarding;

namespace BRITEVEX.Tutorial.Controller.OnBoarding.OnBoardingProgress
{
    public class StepProgressParameters
    {
        public readonly TutorialStepModel Step;
        public readonly IViewContext ViewContext;
        public readonly OnBoardingProgressTutorialView TutorialView;
        public readonly OnBoardingProgressCoinsView TutorialRewardCoinsView;

        public StepProgressParameters(TutorialStepModel step, IViewContext viewContext, 
            OnBoardingProgressTutorialView tutorialView, OnBoardingProgressCoinsView tutorialRewardCoinsView)
        {
            Step = step;
            ViewContext = viewContext;
            TutorialView = tutorialView;
            TutorialRewardCoinsView = tutorialRewardCoinsView;
        }
    }
}
