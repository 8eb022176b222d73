/*
 * Waits for the mini-game's resources behind an overlay and completes with true once they are
 * ready. If the wait fails, an error presenter is added as a child, and this presenter completes
 * with false once that error presenter finishes. OnInitialize only starts the chain and returns at
 * once, so completion always arrives later through Complete.
 */
using System;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.ElevatorMiniGame.Game.Loading.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace BRITEVEX.ElevatorMiniGame.Game.Loading.Presenter
{
    internal class ElevatorMiniGameFinalizeLoadingPresenter
        : PresenterBase<bool>
    {
        [NotNull]
        private readonly IOverlay _overlay;
        [NotNull]
        private readonly IElevatorMiniGameLoadingInteractor _interactor;

        public ElevatorMiniGameFinalizeLoadingPresenter(
            [NotNull] IOverlay overlay,
            [NotNull] IElevatorMiniGameLoadingInteractor interactor
            )
        {
            _overlay = overlay;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(Loading)
                .Then(() =>
                {
                    Complete(true);
                }
                , DisposeToken)
                .Catch(ShowError, Unit.Nothing, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// The overlay is shown before the wait starts. The finally block hides it only while the
        /// presenter has not completed, which covers both a finished and a failed wait, because
        /// Complete is only called afterwards in the chain.
        /// </summary>
        private async Task<Unit> Loading()
        {
            _overlay.ShowOverlay();
            try
            {
                await _interactor.WaitForAllResources(DisposeToken);
            }
            finally
            {
                if (!Completed)
                {
                    _overlay.HideOverlay();
                }
            }

            return Unit.Nothing;
        }

        private void ShowError(Exception exception)
        {
            AddChild<ErrorPresenter, Exception>(exception)
                .Observe()
                .Then(() =>
                {
                    Complete(false);
                }, DisposeToken);
        }
    }
}
