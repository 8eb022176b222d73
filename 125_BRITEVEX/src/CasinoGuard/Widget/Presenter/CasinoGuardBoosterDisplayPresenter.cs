/*
 * Keeps a booster spin counter in the view in step with a challenge model's BoosterSpinCount.
 * Update takes the count from a repository's current model, remembers it, shows the counter when
 * it is positive and writes the number. Later models passed to UpdateRunningModel are compared
 * with the remembered count, so show and hide are called only when the count crosses zero.
 */
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Widget.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;
using BRITEVEX.FeatureInfo.API;

namespace BRITEVEX.CasinoGuard.Widget.Presenter
{
    public class CasinoGuardBoosterDisplayPresenter : PresenterBase<ICasinoGuardBoosterView>
    {
        /// <summary>
        /// Last count written to the view; UpdateProgress compares each new count with it.
        /// </summary>
        private int _currentBoosterSpinCount;

        public CasinoGuardBoosterDisplayPresenter(PresenterParameters parameters) : base(parameters)
        {
        }
        
        public void Update(CasinoGuardChallengeRepository model)
        {
            _currentBoosterSpinCount = model.ChallengeModel.BoosterSpinCount;
            if (_currentBoosterSpinCount > 0)
            {
                View.ShowBoosterSpinCounter();
            }
            View.SetBoosterSpinCount(_currentBoosterSpinCount);
        }

        private void UpdateProgress(CasinoGuardChallengeModel model)
        {
            var newCount = model.BoosterSpinCount;
            // Example: going from 0 to 3 shows the counter, going from 3 to 0 hides it, and going
            // from 3 to 2 only changes the number.
            if (_currentBoosterSpinCount == 0 && newCount > 0)
            {
                View.ShowBoosterSpinCounter();
            }
            else if (_currentBoosterSpinCount > 0 && newCount == 0)
            {
                View.HideBoosterSpinCounter();
            }
            _currentBoosterSpinCount = model.BoosterSpinCount;
            View.SetBoosterSpinCount(_currentBoosterSpinCount);
        }
        
        public void UpdateRunningModel(CasinoGuardChallengeModel runningChallengeModel)
        {
            UpdateProgress(runningChallengeModel);
        }
    }
}
