/*
 * String constant naming the black diamond tile subtype.
 */
namespace BRITEVEX.StampCards.Model
{
    public static class StampMiniGameItemSubType
    {
        public const string BlackDiamondTile = "BlackDiamondTile";
    }
}
