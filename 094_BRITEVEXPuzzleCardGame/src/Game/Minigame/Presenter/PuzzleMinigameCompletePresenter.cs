/*
 * Collects the finished minigame's result through the interactor while an overlay is shown, then
 * completes the presenter. If Collect throws, the overlay is hidden and an error presenter is
 * opened as a child. Once that presenter finishes, the flow continues with false as the result.
 */
using System;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Exceptions;
using SF.Common.View;
using BRITEVEX.PuzzleCardGame.Game.ErrorHandling.Presenter;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Presenter
{
    public class PuzzleMinigameCompletePresenter: PresenterBase
    {
        private readonly IPuzzleMinigameCompleteInteractor _interactor;
        private readonly IOverlay _overlay;

        public PuzzleMinigameCompletePresenter(
            IPuzzleMinigameCompleteInteractor interactor,
            IOverlay overlay)
        {
            _interactor = interactor;
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();
            return Observable.FromAsync(() => _interactor.Collect())
                .Catch(OnException, DisposeToken)
                .Then(Complete, DisposeToken);            
        }

        protected override void OnDispose()
        {
        }

        private Task<bool> OnException(Exception e)
        {
            // Hidden before the error presenter is added; the Select below then turns that
            // presenter's completion into false, which Then passes on to Complete.
            _overlay.HideOverlay();
            return AddChild<PuzzleGameErrorPresenter>()
                .Observe()
                .Select(() => false, DisposeToken);
        }
    }
}
