/*
 * Watches for failed challenges and shows the failure flow each time one is reported.
 * Initialization subscribes to the interactor's ChallengeFailed event and starts monitoring, and a
 * monitoring exception completes this presenter. Each failure first waits for a
 * MachineActivityListenerPresenter child to finish. It then opens a failure child, unless this
 * presenter completed in the meantime.
 */
using System;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.LevelRushRally.ChallengeFailed.Interactor;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Viper.Extensions.MachineActivityListener.Presenter;

namespace BRITEVEX.LevelRushRally.ChallengeFailed.Presenter
{
    public class LevelRushRallyChallengeFailedMonitorPresenter : PresenterBase
    {
        private readonly ILevelRushRallyChallengeFailedMonitorInteractor _interactor;
        private PresenterBase _failedPresenter;

        public LevelRushRallyChallengeFailedMonitorPresenter(
            ILevelRushRallyChallengeFailedMonitorInteractor interactor)
        {
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            _interactor.ChallengeFailed += OnChallengeFailed;
            Observable.FromAsync(_interactor.StartMonitoring)
                      .Catch(_ => Complete(),false,DisposeToken);
            
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _interactor.ChallengeFailed -= OnChallengeFailed;
        }

        private async void OnChallengeFailed(LevelRushRallyChallengeState s)
        {
            // A new failure first closes any failure presenter still open from the previous one.
            _failedPresenter?.Dispose();
            
            await AddChild<MachineActivityListenerPresenter>().Observe();
            if (Completed)
                return;
            
            _failedPresenter = AddChild<LevelRushRallyChallengeFailedPresenter>();
            await _failedPresenter.Observe();
            
            // Cleared only after the child finishes, so the next failure has nothing left to
            // dispose.
            _failedPresenter = null;
        }
    }
}
