/*
 * Base presenter for onboarding steps: it yields a bool result and holds the tutorial handler
 * provider for subclasses. Its OnInitialize finishes at once and OnDispose does nothing, so
 * subclasses override OnInitialize to show their step and call Complete.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Presenter
{
    internal class OnboardingBasePresenter : PresenterBase<bool>
    {
        [NotNull]
        protected IOnboardingTutorialHandlerProvider TutorialHandlerProvider { get; }
        
        public OnboardingBasePresenter([NotNull] IOnboardingTutorialHandlerProvider tutorialHandlerProvider)
            : base()
        {
            TutorialHandlerProvider = tutorialHandlerProvider;
        }      
        
        protected override Task OnInitialize()
        {
            return Task.CompletedTask;
        }

        protected override void OnDispose() {}

    }
}
