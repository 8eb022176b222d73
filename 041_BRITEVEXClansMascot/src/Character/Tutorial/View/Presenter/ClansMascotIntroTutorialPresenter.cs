/*
 * Runs the intro part of the mascot tutorial and completes with true only when the user clicks
 * through to its last step. OnInitialize skips everything if the interactor reports the intro as
 * passed. Otherwise it locks the mascot view context, loads the tutorial assets through a child
 * presenter under an overlay, then creates the popup and shows it modally at the step the
 * interactor last recorded. Each continue click records a completed step and advances the view
 * with animation; after the IntroThree step the popup is hidden and the presenter completes.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.Tutorial.Interactor;
using BRITEVEX.ClansMascot.Character.Tutorial.Model;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using SF.Common.UI;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Tutorial.View.Presenter
{
    internal class ClansMascotIntroTutorialPresenter : PresenterBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansMascotIntroTutorialPresenter");
        private readonly IClansMascotCharacterContext _mascotContext;
        private readonly IUIFactory _uiFactory;
        private readonly IViewContextProvider _viewContextProvider;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IMascotIntroTutorialInteractor _tutorialInteractor;
        private ClansMascotIntroTutorialView _tutorialView;
        private MascotIntroTutorialStep _currentStep;
        private IViewContext _tutorialViewContext;

        public ClansMascotIntroTutorialPresenter(IClansMascotCharacterContext mascotContext,
            IUIFactory uiFactory, IViewContextProvider viewContextProvider, IOverlayFactory overlayFactory,
            IMascotIntroTutorialInteractor tutorialInteractor)
        {
            _mascotContext = mascotContext;
            _uiFactory = uiFactory;
            _viewContextProvider = viewContextProvider;
            _overlayFactory = overlayFactory;
            _tutorialInteractor = tutorialInteractor;
        }

        protected override async Task OnInitialize()
        {
            if (_tutorialInteractor.IsIntroPartPassed)
            {
                Log.Info("TutorialInteractor.IsIntroPartPassed return true. No need show again. Close the intro tutorial presenter.");
                
                Complete(false);
                return;
            }

            // Completed can already be true here, either because the context lookup failed and
            // returned null or because the presenter finished while the lock was awaited. A
            // context obtained in the second case is disposed at once.
            _tutorialViewContext = await LockOldViewContextAndCreateNew();
            if (Completed)
            {
                _tutorialViewContext?.Dispose();
                return;
            }

            // Read once; from here on the presenter advances _currentStep itself on each continue
            // click.
            _currentStep = _tutorialInteractor.GetCurrentStepPosition();

            using (_overlayFactory.Show(_tutorialViewContext))
            {
                if (!await AddChild<ClansMascotTutorialAssetsLoadingPresenter>().ObserveWithResult())
                {
                    Log.Error("Tutorial resource isn't ready.");
                    
                    Complete(false);
                    return;
                }
            }

            // Rechecked because the presenter may have finished while the assets were loading.
            if(Completed)
                return;

            await CreateAndShowPopup(_tutorialViewContext);
        }

        private async Task<IViewContext> LockOldViewContextAndCreateNew()
        {
            IViewContext viewContext;
            if (!_viewContextProvider.TryGet(_mascotContext.ViewContextId, out viewContext))
            {
                Log.Error($"Can not find View context with id = '{_mascotContext.ViewContextId}'.");
                Complete(false);
                return null;
            }

            return await viewContext.Lock();
        }

        private async Task CreateAndShowPopup(IViewContext viewContext)
        {
            using (_overlayFactory.Show(viewContext))
            {
                _tutorialView = await _uiFactory.CreateAndInitializeAsync<ClansMascotIntroTutorialView>(DisposeToken);
            }

            if (_tutorialView == null || DisposeToken.IsCancellationRequested)
            {
                Complete(false);
                return;
            }

            _tutorialView.ContinueClicked += OnContinueClicked;
            // Resumes at the stored step without replaying its transition, so the step appears
            // immediately.
            _tutorialView.ShowStepWithoutAnimation(CurrentStepIndex());

            var behavior = ShowingBehaviorHelper
                .ConfigureFade(ShowingBehaviors<AbstractNode>.DefaultShowingBehavior(), settings => settings.FadeCoefficient = 0.9f);

            await viewContext.ShowModal(_tutorialView, DisposeToken, behavior);
            // If the modal ends without OnContinueClicked having completed the presenter, the
            // result is false.
            if(Completed)
                return;

            Complete(false);
        }

        private async void OnContinueClicked()
        {
            // The step is recorded as completed before the last-step check, so the final click is
            // recorded too.
            _tutorialInteractor.PostStepCompleted();

            if (IsLastTutorialStep)
            {
                await _tutorialView.HideTutorial();

                Log.Info("Intro tutorial was showed to a user.");
           
                Complete(true); 
                return;
            }

            // Advancing from underlying value 1 to 2 gives index 1, which posts step2 with
            // animation.
            _currentStep++;
            _tutorialView.ShowStep(CurrentStepIndex());
        }

        private int CurrentStepIndex()
        {
            // Maps the enum onto the view's zero-based tables: an underlying value of 1 gives
            // index 0, the intro.
            return (int)_currentStep - 1;
        }

        private bool IsLastTutorialStep
        {
            get {  return _currentStep == MascotIntroTutorialStep.IntroThree; }
        }

        protected override void OnDispose()
        {
            // Releases the locked view context, then unsubscribes from, closes and disposes the
            // view if it was created.
            _tutorialViewContext?.Dispose();

            if (_tutorialView != null)
            {
                _tutorialView.ContinueClicked -= OnContinueClicked;
                _tutorialView.DoClose(Unit.Nothing);
                _tutorialView.Dispose();
            }
        }
    }
}
