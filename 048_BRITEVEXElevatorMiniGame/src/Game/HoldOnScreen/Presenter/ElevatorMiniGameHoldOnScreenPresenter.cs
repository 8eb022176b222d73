/*
 * Presents the hold-on popup and turns the player's choice into a result. It subscribes to the
 * popup's two buttons, fills the popup from the interactor, then shows it through the view
 * context. Keep playing completes with KeepPlaying and done completes with Exit. A failure while
 * showing opens an error presenter in a child view context and completes with Nothing once that
 * closes.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.HoldOnScreen.Presenter
{
    using System;
    using System.Threading.Tasks;
    using BRITEVEX.ElevatorMiniGame.Game.Analytics;
    using BRITEVEX.ElevatorMiniGame.Game.Common.Model;
    using BRITEVEX.ElevatorMiniGame.Game.HoldOnScreen.Interactor;
    using BRITEVEX.ElevatorMiniGame.Game.HoldOnScreen.View;

    using Monosyne;
    using Monosyne.Components.Initialazation;
    using SF.Common;
    using SF.Common.UI;
    using BRITEVEX.Viper;
    using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

    internal class ElevatorMiniGameHoldOnScreenPresenter : PresenterBase<ElevatorMiniGameActionResult>
    {
        private readonly IElevatorMiniGameHoldOnPopup _popup;
        private readonly IElevatorMiniGameHoldOnScreenInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly IElevatorMiniGameAnalytics _analytics;

        public ElevatorMiniGameHoldOnScreenPresenter(
            IElevatorMiniGameHoldOnPopup popup,
            IElevatorMiniGameHoldOnScreenInteractor interactor,
            IViewContext viewContext, 
            IElevatorMiniGameAnalytics analytics
            )
        {
            _popup = popup;
            _interactor = interactor;
            _viewContext = viewContext;
            _analytics = analytics;
        }

        protected override Task OnInitialize()
        {
            Subscribe();
            // ShowPopup runs without being awaited and its exceptions go to ShowError, so this
            // presenter completes only through a button handler or the error path.
            Observable.FromAsync<Unit>(ShowPopup).Catch(ShowError, Unit.Nothing, DisposeToken);
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        /// <summary>
        /// The don't-quit text and the description are fetched for every type, although the
        /// until-shiny layout uses only the description; a type outside this switch leaves the act
        /// layout and texts unset.
        /// </summary>
        private void InitializeView()
        {
            var dontExitText = _interactor.GetDontQuitText();
            var type = _interactor.GetHoldOnType();
            var description = _interactor.GetDescription( type );
            switch (type)
            {
                case ElevatorMiniGameConfirmationType.UntilShinyAct:
                    _popup.ShowUntilShinyAct();
                    // The until-shiny layout has a single text node, so the don't-quit line is not
                    // passed.
                    _popup.SetUntilShinyDescription(description);
                    break;
                case ElevatorMiniGameConfirmationType.ShinyAct:
                    _popup.ShowShinyAct();
                    _popup.SetShinyActDescription(description, dontExitText);
                    break;
                case ElevatorMiniGameConfirmationType.ShinyLastAct:
                case ElevatorMiniGameConfirmationType.LastActs:
                    _popup.ShowLastActs();
                    _popup.SetLastActsDescription(description, dontExitText);
                    break;
            }
        }

        private async Task<Unit> ShowPopup()
        {
            // The view is filled before Show, so the popup appears with its act layout and texts
            // already set.
            InitializeView();
            await _viewContext.Show(_popup, DisposeToken);
            return Unit.Nothing;
        }

        private void Subscribe()
        {
            _popup.DoneClicked += OnDoneClicked;
            _popup.KeepPlayingClicked += OnKeepPlayingClicked;
        }

        private void Unsubscribe()
        {
            _popup.DoneClicked -= OnDoneClicked;
            _popup.KeepPlayingClicked -= OnKeepPlayingClicked;
        }

        private void OnKeepPlayingClicked()
        {
            // Only the keep-playing choice is logged, tagged with "GrabAndGoHoldOn" as its source.
            _analytics.LogGrabAndGoKeepPlaying("GrabAndGoHoldOn");
            Complete(ElevatorMiniGameActionResult.KeepPlaying);
        }

        private void OnDoneClicked()
        {
            // Exit is the one result for which the grab-and-go router goes on to the shows-over
            // screen.
            Complete(ElevatorMiniGameActionResult.Exit);
        }

        private void ShowError(Exception exception)
        {
            // The error popup gets its own child context, which is disposed when the error
            // presenter finishes, before this presenter completes with Nothing; the router returns
            // that result and skips the shows-over screen.
            var errorPresenterContext = _viewContext.CreateChild();
            var errorPresenter = AddChild<ErrorPresenter, IViewContext, Exception>(errorPresenterContext, exception).Observe();
            errorPresenter.Then(() => { errorPresenterContext.Dispose(); Complete(ElevatorMiniGameActionResult.Nothing); }, DisposeToken);
        }
    }
}
