/*
 * Carries the auto-spin flag to the animation presenter as it is added.
 */
namespace BRITEVEX.AceMachine.Game.Presenter
{
  internal class AceMachineAnimationPresenterParams
  {
    public AceMachineAnimationPresenterParams(bool autoSpin)
    {
      AutoSpin = autoSpin;
    }

    public bool AutoSpin { get; }
  }
}
