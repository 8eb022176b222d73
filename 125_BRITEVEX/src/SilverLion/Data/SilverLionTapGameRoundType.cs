/*
 * Round phases, with UNDEFINED at zero, and the final popup variants Normal, MaxCap and MinCap.
 */
namespace BRITEVEX.SilverLion.Data
{
    public enum SilverLionTapGameRoundType
    {
        UNDEFINED,
        PLAY_FREEMIUM,
        TRANSITION,
        PLAY_PREMIUM,
    }

    public enum SilverLionTapGameFinalPopupType
    {
        Normal,
        MaxCap,
        MinCap
    }
}
