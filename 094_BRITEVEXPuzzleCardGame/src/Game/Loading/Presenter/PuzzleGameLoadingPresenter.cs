/*
 * Shows the overlay, runs the loading interactor with DisposeToken and completes with the
 * interactor's result. If loading throws, OnException opens the error presenter as a child and
 * completes with false once that child completes, so callers get false both when the load fails
 * and when it throws.
 */
using SF.Common;
using SF.Common.View;
using BRITEVEX.PuzzleCardGame.Game.ErrorHandling.Presenter;
using BRITEVEX.PuzzleCardGame.Game.Loading.Interactor;
using BRITEVEX.Viper;
using Monosyne;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.PuzzleCardGame.Game.Loading.Presenter
{
    class PuzzleGameLoadingPresenter : PresenterBase<bool>
    {
        private readonly IPuzzleGameLoadingInteractor _assetsLoader;
        private readonly IOverlay _overlay;

        public PuzzleGameLoadingPresenter(IPuzzleGameLoadingInteractor assetsLoader, IOverlay overlay)
        {
            _assetsLoader = assetsLoader;
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();

            // Wrapping the task lets an exception from LoadAssets reach OnException through Catch.
            Observable.FromAsync(() => _assetsLoader.LoadAssets(DisposeToken))
                .Then(Complete, DisposeToken)
                .Catch(OnException, Unit.Nothing, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            
        }

        private void OnException(Exception exception)
        {
            AddChild<PuzzleGameErrorPresenter>()
                .Observe()
                .Then(() => Complete(false), DisposeToken);
        }
    }
}
