/*
 * Shows the overlay, runs the tutorial step setup under the presenter's dispose token and
 * completes with the bool that setup returns, which the root presenter reads as the loading
 * result; OnDispose releases nothing.
 */
using SF.Common;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Loading.Interactor;
using BRITEVEX.Viper;
using System.Threading.Tasks;
using Autofac;
using Monosyne.Scene.V3.Advanced;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Loading.Presenter
{
    class OnboardingLoadingPresenter : PresenterBase<bool>
    {
        private readonly IOnboardingLoadingInteractor _interactor;
        private readonly IOverlay _overlay;

        public OnboardingLoadingPresenter(IOverlay overlay, IOnboardingLoadingInteractor interactor) 
        {
            _overlay = overlay;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();
            return Observable.FromAsync(()=>_interactor.SetupSteps(DisposeToken)).Then(Complete, DisposeToken);
        }

        protected override void OnDispose()
        {
        }
    }
}
