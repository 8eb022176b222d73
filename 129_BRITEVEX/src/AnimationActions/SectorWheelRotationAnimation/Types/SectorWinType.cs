/*
 * Names four kinds of prize a wheel sector can carry, jackpot through multiplier.
 */
namespace BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Types
{
    public enum SectorWinType
    {
        Jackpot,
        FreeSpins,
        Coins,
        Multiplier
    }
}
