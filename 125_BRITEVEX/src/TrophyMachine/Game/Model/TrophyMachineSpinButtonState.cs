/*
 * Spin button states: ready, stop or disabled.
 */
namespace BRITEVEX.TrophyMachine.Game.Model
{
    public enum TrophyMachineSpinButtonState
    {
        ReadyForSpin,
        Stop,
        Disable
    }
}
