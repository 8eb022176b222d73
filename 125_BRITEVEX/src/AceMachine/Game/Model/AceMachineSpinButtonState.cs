/*
 * Lists the three spin button states that the game view's SetSpinButtonState accepts.
 */
namespace BRITEVEX.AceMachine.Game.Model
{
    public enum AceMachineSpinButtonState
    {
        ReadyForSpin,
        Stop,
        Disable
    }
}
