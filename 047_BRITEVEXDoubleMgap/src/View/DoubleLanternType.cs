/*
 * Lantern animation kinds, implicitly numbered 0 to 4 in order.
 */
namespace BRITEVEX.DoubleMgap.View
{
    public enum DoubleLanternType
    {
        ThreeJackpots,
        Any3Symbols,
        Any2Symbols,
        Idle,
        Default
    }
}
