/*
 * Controller that drives recovery. When the interactor raises RecoveryTriggered it runs
 * CheckForGames, and when GameTriggered follows it shows the queued games in the observed view
 * context. Handlers are attached on initialize and removed on dispose.
 */
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.View.Communication;
using BRITEVEX.WhammyMinigame.Monitoring.Recovery.Interactor;
using Monosyne;

namespace BRITEVEX.WhammyMinigame.Monitoring.Recovery.Presenter
{
    public class WhammyMinigameRecoveryController : ControllerBase
    {
        private readonly IWhammyMinigameRecoveryInteractor _interactor;
        private readonly IObservableViewContext _observableViewContext;

        public WhammyMinigameRecoveryController(
            IWhammyMinigameRecoveryInteractor interactor,
            IObservableViewContext observableViewContext
        )
        {
            _interactor = interactor;
            _observableViewContext = observableViewContext;
        }

        protected override void OnInitialize()
        {
            _interactor.RecoveryTriggered += OnRecoveryTriggered;
            _interactor.GameTriggered += OnGameTriggered;
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        private void OnRecoveryTriggered()
        {
            // Errors from CheckForGames go to an empty handler with Unit.Nothing as the fallback,
            // so a failed check ends quietly. DisposeToken ties the work to the controller's
            // lifetime.
            Observable.FromAsync(_interactor.CheckForGames)
                .Catch(_ => { }, Unit.Nothing, DisposeToken);
        }
        
        private async void OnGameTriggered()
        {
            // If the view context cannot show, nothing happens and the ids stay in storage.
            if (_observableViewContext.CanViewContextShow)
            {
                // StopToken ends the loop after the current game once the controller stops.
                await _interactor.ShowGames(_observableViewContext.ViewContext, StopToken);
            }
        }

        protected override void OnDispose()
        {
            _interactor.RecoveryTriggered -= OnRecoveryTriggered;
            _interactor.GameTriggered -= OnGameTriggered;
        }
    }
}
