/*
 * Makes sure a hero's static game assets are loaded before the recovery flow goes on, showing an
 * overlay only while a real load runs. OnInitialize starts Load as an observable, routes any
 * exception into an empty handler, and passes the outcome on to Complete. Load returns true at
 * once when the assets are already present.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.ElevatorMiniGame.Common.Model;
using BRITEVEX.ElevatorMiniGame.Game.Recovery.Interactor;
using SF.Common.View;
using BRITEVEX.Viper;

namespace BRITEVEX.ElevatorMiniGame.Game.Recovery.Presenter
{
    internal class ElevatorMiniGameRecoveryPopupLoadingPresenter : PresenterBase<bool>
    {
        private readonly ElevatorMiniGameInfo _gameInfo;
        private readonly IElevatorMiniGameRecoveryPopupLoadingInteractor _interactor;
        private readonly IOverlay _overlay;

        public ElevatorMiniGameRecoveryPopupLoadingPresenter(ElevatorMiniGameInfo gameInfo,
            IElevatorMiniGameRecoveryPopupLoadingInteractor interactor, IOverlay overlay)
        {
            _gameInfo = gameInfo;
            _interactor = interactor;
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            // Initialization does not wait for the load; the presenter completes later through
            // Then, bound to DisposeToken.
            Observable.FromAsync(Load)
                .Catch(ex => { }, false, DisposeToken)
                .Then(Complete, DisposeToken);

            return Task.CompletedTask;
        }

        //intentionally left empty
        protected override void OnDispose()
        {
        }

        private async Task<bool> Load()
        {
            if (_interactor.IsGameStaticAssetsLoaded(_gameInfo.HeroId))
                return true;

            // The overlay is shown only on the path that actually loads.
            _overlay.ShowOverlay();
            var loaded = false;
            try
            {
                loaded = await _interactor.LoadGameStaticAssets(_gameInfo.HeroId);
            }
            finally
            {
                // Runs on success and on failure because it sits in finally, but hides the overlay
                // only while the presenter has not yet completed.
                if (!Completed)
                    _overlay.HideOverlay();
            }

            return loaded;
        }
    }
}
