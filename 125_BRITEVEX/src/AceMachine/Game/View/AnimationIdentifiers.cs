/*
 * Defines two enums, one for machine animations and one for coin animations, each with None first,
 * so their default values mean no animation.
 */
namespace BRITEVEX.AceMachine.Game.View
{
    public enum AceMachineAnimation
    {
        None,
        Idle,
        Spin,
        SmallWin,
        MediumWin,
        BigWin,
        HugeWin
    }

    public enum CoinsAnimation
    {
        None,
        SmallSingle,
        Small,
        Big,
        Huge
    }
}
