/*
 * Roar stages Static, Started and BreakTiles, with values 0 to 2.
 */
namespace BRITEVEX.SilverLion.Presenter
{
    public enum LionRoarState
    {
        Static,
        Started,
        BreakTiles,
    }
}
