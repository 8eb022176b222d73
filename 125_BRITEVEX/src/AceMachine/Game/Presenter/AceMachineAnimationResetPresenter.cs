/*
 * Clears the machine animations and stops the coin animation on initialization. GamePresenter adds
 * it on close, and the spin presenter adds it before each spin.
 */
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.AceMachine.Game.View;
using BRITEVEX.Viper;

namespace BRITEVEX.AceMachine.Game.Presenter
{
  internal class AceMachineAnimationResetPresenter : PresenterBase
  {
    private readonly IAceMachineAnimationView _view;
    
    public AceMachineAnimationResetPresenter(IAceMachineAnimationView view)
    {
      _view = view;
    }

    protected override Task OnInitialize()
    {
      _view.ResetAnimations();
      _view.StopCoinsAnimation();
      return TaskUtils.CompletedTask;
    }

    protected override void OnDispose()
    {
    }
  }
}
