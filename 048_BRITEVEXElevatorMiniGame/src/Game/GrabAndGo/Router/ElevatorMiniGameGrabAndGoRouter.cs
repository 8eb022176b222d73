/*
 * Runs the grab-and-go sequence as a parent presenter: if the interactor reports hold-on as
 * available, the hold-on screen is shown first, and only an Exit result from it moves on to the
 * shows-over screen. The final child result becomes this router's own completion value.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.GrabAndGo.Router
{
    using System.Threading.Tasks;
    using Interactor;
    using BRITEVEX.ElevatorMiniGame.Game.Common.Model;
    using BRITEVEX.ElevatorMiniGame.Game.GrabAndGo.View;
    using BRITEVEX.ElevatorMiniGame.Game.HoldOnScreen.Presenter;
    using BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.Presenter;

    using Monosyne;
    using Monosyne.Components.Initialazation;
    using SF.Common;
    using BRITEVEX.Viper;

    internal class ElevatorMiniGameGrabAndGoRouter : PresenterBase<ElevatorMiniGameActionResult>
    {
        private readonly IElevatorMiniGameGrabAndGoInteractor _interactor;

        public ElevatorMiniGameGrabAndGoRouter(IElevatorMiniGameGrabAndGoInteractor interactor)
        {
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // Any exception from the flow is swallowed and replaced by Nothing, and whatever
            // result arrives is passed to Complete; OnInitialize returns right away while the flow
            // runs on.
            GrabAndGoFlow().Observe().Catch(ex => { }, ElevatorMiniGameActionResult.Nothing, DisposeToken).Then(Complete, DisposeToken);
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private async Task<ElevatorMiniGameActionResult> GrabAndGoFlow()
        {
            if (_interactor.IsHoldOnAvailable())
            {
                var resultHoldOn = await AddChild<ElevatorMiniGameHoldOnScreenPresenter>().ObserveWithResult();
                // If this router was already completed while the child was open, Nothing is
                // returned so a late result does not overwrite it.
                if (Completed)
                {
                    return ElevatorMiniGameActionResult.Nothing;
                }

                // Only Exit continues: KeepPlaying, or Nothing after an error popup, is returned
                // at once and the shows-over screen is skipped.
                if (resultHoldOn != ElevatorMiniGameActionResult.Exit)
                {
                    return resultHoldOn;
                }
            }

            var resultGrabAndGo = await AddChild<ElevatorMiniGameShowsOverScreenPresenter>().ObserveWithResult();
            if (Completed)
            {
                return ElevatorMiniGameActionResult.Nothing;
            }

            return resultGrabAndGo;
        }
    }
}
