/*
 * Resets the trophy machine animation view and stops its coin animation, then completes at once.
 * Nothing is awaited, so the presenter finishes during initialization itself.
 */
using System.Threading.Tasks;
using BRITEVEX.TrophyMachine.Game.View;
using BRITEVEX.Viper;

namespace BRITEVEX.TrophyMachine.Game.Presenter
{
    internal class TrophyMachineAnimationSpinPresenter : PresenterBase
    {
        readonly ITrophyMachineAnimationView _view;

        public TrophyMachineAnimationSpinPresenter(ITrophyMachineAnimationView view)
        {
            _view = view;
        }

        protected override Task OnInitialize()
        {
            _view.ResetAnimations();            
            _view.StopCoinsAnimation();
            
            Complete();
            
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }
    }
}
