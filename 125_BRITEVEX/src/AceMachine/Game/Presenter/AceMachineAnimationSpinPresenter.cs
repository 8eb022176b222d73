/*
 * Starts a spin's machine animation. It first adds the reset presenter so earlier animations and
 * coins are cleared, then plays the Spin animation and completes at once without waiting for it.
 */
using BRITEVEX.AceMachine.Game.View;
using BRITEVEX.Viper;
using System.Threading.Tasks;
using Core.Utils;

namespace BRITEVEX.AceMachine.Game.Presenter
{
  internal class AceMachineAnimationSpinPresenter : PresenterBase
  {
    private readonly IAceMachineAnimationView _view;
    
    public AceMachineAnimationSpinPresenter(IAceMachineAnimationView view)
    {
      _view = view;
    }
    
    protected override Task OnInitialize()
    {
      AddChild<AceMachineAnimationResetPresenter>();
      _view.StartMachineAnimation(AceMachineAnimation.Spin);
      Complete();
      return TaskUtils.CompletedTask;
    }
    
    protected override void OnDispose()
    {
    }
  }
}
