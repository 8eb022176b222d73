/*
 * Shows an overlay while the interactor loads the game state, refreshes the assets cache, starts
 * dynamic asset loading and loads the intro, then completes with true. Invalid game info completes
 * with false at once. A failure anywhere in the chain opens an error presenter as a child and
 * completes with false once that child finishes. Initialization returns immediately while loading
 * continues in the background.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.ElevatorMiniGame.Common.Model;
using BRITEVEX.ElevatorMiniGame.Game.Loading.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.ElevatorMiniGame.Game.Loading.Presenter
{
    internal class ElevatorMiniGameLoadingPresenter : PresenterBase<bool>
    {
        private readonly ElevatorMiniGameInfo _gameInfo;
        private readonly IOverlay _overlay;
        private readonly IElevatorMiniGameLoadingInteractor _interactor;

        public ElevatorMiniGameLoadingPresenter(
            ElevatorMiniGameInfo gameInfo,
            IOverlay overlay,
            IElevatorMiniGameLoadingInteractor interactor)
        {
            _gameInfo = gameInfo;
            _overlay = overlay;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            if (!_interactor.ValidateGameInfo(_gameInfo))
            {
                Complete(false);
                return Task.FromResult(Unit.Nothing);
            }

            // The load is not awaited, so OnInitialize returns before loading finishes; the
            // success and error handlers both receive DisposeToken.
            Observable.FromAsync(() => Loading(_gameInfo))
                      .Then(() => Complete(true), DisposeToken)
                      .Catch(ShowError, Unit.Nothing, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private async Task<Unit> Loading(ElevatorMiniGameInfo gameInfo)
        {
            _overlay.ShowOverlay();
            try
            {
                // Steps run in order, each receiving DisposeToken, with the game state first
                // because later steps read the info and state it stores.
                await _interactor.LoadGameState(gameInfo, DisposeToken)
                                 .Then(_interactor.UpdateAssetsCache, DisposeToken)
                                 .Then(() =>
                                       {
                                           _interactor.StartLoadDynamicAssets();
                                       }, DisposeToken)
                                 .Then(_interactor.LoadIntro, DisposeToken);
            }
            finally
            {
                // Runs on success or failure, hiding the overlay unless the presenter has already
                // completed.
                if (!Completed)
                {
                    _overlay.HideOverlay();
                }
            }

            return Unit.Nothing;
        }

        private void ShowError(Exception exception)
        {
            // The presenter completes with false only after the child error presenter's
            // observation completes.
            AddChild<ErrorPresenter, Exception>(exception)
                .Observe()
                .Then(() => Complete(false), DisposeToken);
        }
    }
}
