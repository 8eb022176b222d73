/*
 * Mini-game kinds; Unknown is 0, Regular 1, Restoring 2, Preview 3.
 */
namespace BRITEVEX.StampCards.Model
{
    public enum StampMiniGameType
    {
        Unknown,
        Regular,
        Restoring,
        Preview
    }
}
