/*
 * Mini-game item kinds; Unknown is 0 and so the default.
 */
namespace BRITEVEX.StampCards.Model
{
    public enum StampMiniGameItemType
    {
        Unknown,
        Regular,
        Gold
    }
}
