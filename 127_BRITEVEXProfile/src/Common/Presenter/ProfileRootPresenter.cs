/*
 * Drives profile opening. It shows an overlay while the opening interactor computes a result for
 * the current opening condition. It then either completes at once, or loads profile assets and
 * hands over to a ProfilePresenter child whose result becomes this presenter's result. The result
 * handler and OnDispose share the overlay field, and both release it.
 */
using System;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.Profile.Interactor;
using BRITEVEX.Profile.Profile.Presenter;
using BRITEVEX.Viper;
using Monosyne.Ext;

namespace BRITEVEX.Profile.Common.Presenter
{
    public class ProfileRootPresenter : PresenterBase<ProfileOpeningResult>
    {
        private IOverlayFactory _overlayFactory;
        private IDisposable _overlay;

        private readonly IProfileOpeningCondition _profileOpeningCondition;
        private readonly IProfileOpeningInteractor _profileOpeningInteractor;
        private readonly IViewContext _viewContext;

        public ProfileRootPresenter(
            IProfileOpeningCondition profileOpeningCondition,
            IProfileOpeningInteractor profileOpeningInteractor,
            IOverlayFactory overlayFactory,
            IViewContext viewContext)
        {
            _profileOpeningCondition = profileOpeningCondition;
            _profileOpeningInteractor = profileOpeningInteractor;
            _overlayFactory = overlayFactory;
            _viewContext = viewContext;

        }

        protected override Task OnInitialize()
        {
            _overlay = _overlayFactory.Show(_viewContext.CreateChild(DisposeToken));

            // Initialization returns at once. The result is handled later by a continuation on the
            // presenter's scheduler, tied to DisposeToken.
            _profileOpeningInteractor.GetResult(_profileOpeningCondition.Condition).Then(result => HandleProfileOpeningResult(result), DisposeToken, Scheduler);

            return Task.CompletedTask;
        }

        private void HandleProfileOpeningResult(ProfileOpeningResult result)
        {
            _overlay.DisposeIfNotNull();
            _overlay = null;

            switch (result)
            {
                // These results need no profile screen, so the presenter completes with them
                // unchanged. Any other result goes on to asset loading.
                case ProfileOpeningResult.CreateSuccess:
                case ProfileOpeningResult.UpdateSuccess:
                case ProfileOpeningResult.CreateCancelled:
                {
                    Complete(result);
                    return;
                }
            }

            AddChild<ProfileLoadingPresenter>()
                .ObserveWithResult()
                .Then(loaded => OnAssetsLoaded(loaded), DisposeToken);
        }

        private void OnAssetsLoaded(bool success)
        {
            // A failed asset load is reported as CreateCancelled.
            if (!success)
            {
                Complete(ProfileOpeningResult.CreateCancelled);
                return;
            }

            // The HasChild check stops a second ProfilePresenter from being added when one already
            // exists.
            if (!HasChild<ProfilePresenter>())
            {
                AddChild<ProfilePresenter>()
                    .ObserveWithResult()
                    .Then(res => { Complete(res); }, DisposeToken, Scheduler);
            }
        }

        protected override void OnDispose()
        {
            _overlay.DisposeIfNotNull();
            _overlay = null;
        }
    }
}
