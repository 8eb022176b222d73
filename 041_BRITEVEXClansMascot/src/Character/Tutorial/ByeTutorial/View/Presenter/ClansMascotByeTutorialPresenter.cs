/*
 * Shows the goodbye tutorial popup for the mascot when the intro tutorial is at its Bye step; at
 * any other step it completes at once. It starts the tutorial asset load, waits for the holder
 * observer child, then checks the load result. Next it creates the view, adds the mascot character
 * and the suit text to it, and shows it modally on the context's view context. A closed popup logs
 * a button event and posts the step as completed. Each Complete call here passes
 * MascotFlowResult.Completed, so failures are only logged and never reported as an error result.
 */
using System.Threading.Tasks;
using Autofac;
using Core;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.Data;
using BRITEVEX.ClansMascot.Character.Holder;
using BRITEVEX.ClansMascot.Character.Tutorial.Interactor;
using BRITEVEX.ClansMascot.Common.Storage;
using BRITEVEX.ClansMascot.Common.View.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using XLog;
using Monosyne.Scene.V3;

namespace BRITEVEX.ClansMascot.Character.Tutorial.ByeTutorial.View.Presenter
{
    internal class ClansMascotByeTutorialPresenter : PresenterBase<MascotFlowResult>
    {
        private readonly IClansMascotCharacterContext _mascotContext;
        private readonly IUIFactory _uiFactory;
        private readonly IViewContextProvider _viewContextProvider;
        private readonly IMascotIntroTutorialInteractor _tutorialInteractor;
        private readonly IMascotChallengeStorage _challengeStorage;
        private readonly IRenvatraAnalytics _analytics;

        /// <summary>
        /// Created in CreateAndShowPopup and disposed in OnDispose; it stays null if the flow ends
        /// before creation.
        /// </summary>
        private ClansMascotByeTutorialView _tutorialView;


        public ClansMascotByeTutorialPresenter(
            IClansMascotCharacterContext mascotContext,
            IUIFactory uiFactory,
            IViewContextProvider viewContextProvider,
            IMascotIntroTutorialInteractor tutorialInteractor,
            IMascotChallengeStorage challengeStorage,
            IRenvatraAnalytics analytics)
        {
            _mascotContext = mascotContext;
            _uiFactory = uiFactory;
            _viewContextProvider = viewContextProvider;
            _tutorialInteractor = tutorialInteractor;
            _challengeStorage = challengeStorage;
            _analytics = analytics;
        }


        protected override async Task OnInitialize()
        {
            // Only the Bye step leads to the popup; any other step ends this flow with a normal
            // result.
            if (_tutorialInteractor.GetCurrentStepPosition() != Model.MascotIntroTutorialStep.Bye) {
                Complete(MascotFlowResult.Completed);
                return;
            }

            // The loading child is added before the holder observer is awaited, and its result is
            // checked only after that observer finishes.
            var isResourceReadyTask = AddChild<ClansMascotByeTutorialAssetsLoadingPresenter>().ObserveWithResult();

            await AddChild<ClansMascotHolderObserverPresenter>()
                .ObserveWithResult();

            // The presenter can be completed while it waits on the holder observer; in that case
            // nothing further runs.
            if (Completed) {
                return;
            }

            // A failed asset load skips the popup but still reports Completed rather than an
            // error.
            if (await isResourceReadyTask == false) {
                Log.Error("Tutorial resource isn't ready.");
                Complete(MascotFlowResult.Completed);
                return;
            }

            await CreateAndShowPopup();
        }


        private async Task CreateAndShowPopup()
        {
            _tutorialView = await _uiFactory.CreateAndInitializeAsync<ClansMascotByeTutorialView>(DisposeToken);
            if (_tutorialView == null) {
                Log.Error("UiFactory for ClansMascotByeTutorialView return null.");
                Complete(MascotFlowResult.Completed);
                return;
            }

            // View creation is awaited, so the presenter may have completed in the meantime.
            if (Completed) {
                return;
            }

            if (_viewContextProvider.TryGet(_mascotContext.ViewContextId, out var viewContext)) {
                // This branch completes the flow at once without showing the popup.
                if (viewContext == null || !viewContext.IsAlive) {
                    Log.Error("View context is null or not alive.");
                    Complete(MascotFlowResult.Completed);
                    return;
                }

                AddMascotCharacter(_tutorialView.MascotCharacterHolder);
                InitSuitText(_tutorialView);

                _tutorialView.StartShowing();

                // If the presenter completes while the modal is open, no analytics event is logged
                // and no step update is posted.
                var popupResult = await viewContext.ShowModal(_tutorialView, DisposeToken);
                if (Completed) {
                    return;
                }

                HandlePopupResult(popupResult);

                // The step is posted as done for any popup outcome, including a result that is not
                // completed.
                _tutorialInteractor.PostStepCompleted();

                Complete(MascotFlowResult.Completed);
            }
            else {
                Log.Error($"Can not find View context with id = '{_mascotContext.ViewContextId}'.");
                Complete(MascotFlowResult.Completed);
            }
        }


        private void HandlePopupResult(OperationResult<ClansMascotByeTutorialViewResult> popupResult)
        {
            // Only a completed popup is logged: Cancel maps to the stay button event and Leave to
            // the goodbye button event, and any other value logs nothing.
            if (popupResult.IsCompleted) {
                var clSlice = _mascotContext.ClanId;
                var result = popupResult.Result;
                switch (result) {
                    case ClansMascotByeTutorialViewResult.Cancel:
                        _analytics.LogEvent(ES.ClanMascotEvent("ByeByeAnimationStayBtnClicked", clSlice));
                        break;

                    case ClansMascotByeTutorialViewResult.Leave:
                        _analytics.LogEvent(ES.ClanMascotEvent("ByeByeAnimationGoodbyeBtnClicked", clSlice));
                        break;
                }
            }
        }

        private void InitSuitText(ClansMascotByeTutorialView view)
        {
            if (GetIsSuitCompleted()) {
                view.UpdateSuitCompletedText();
            }
            else {
                view.UpdateSuitNotCompletedText();
            }
        }

        private bool GetIsSuitCompleted()
        {
            var mascotChallengeInfo = _challengeStorage.GetMascotChallengeModel(_mascotContext.ClanId);
            // Example: Progress 10 with Goal 10 counts as completed; Progress 9 with Goal 10 does
            // not.
            return mascotChallengeInfo.Progress >= mascotChallengeInfo.Goal;
        }

        /// <summary>
        /// Creates the character presenter for the clan with a null second parameter and waits for
        /// it to initialize. It then attaches the character to the given holder, skipping that step
        /// if this presenter completed while waiting.
        /// </summary>
        private async Task AddMascotCharacter(ContainerNode mascotCharacterHolder)
        {
            var parameters = new ClansMascotCharacterPresenter.Parameters(
                _mascotContext.ClanId,
                null);
            var characterPresenter = AddChild<ClansMascotCharacterPresenter, ClansMascotCharacterPresenter.Parameters>(
                parameters,
                null);
            await characterPresenter.ObserveInitialize();
            if (Completed) {
                return;
            }

            characterPresenter.AddCharacterInHolder(mascotCharacterHolder);
        }

        protected override void OnDispose()
        {
            // Null-conditional because the view exists only once the Bye step has passed the
            // earlier checks and creation succeeded.
            _tutorialView?.Dispose();
        }

        #region Constants

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotByeTutorialPresenter));

        #endregion
    }
}
