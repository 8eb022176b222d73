/*
 * Unknown is 0, so an unset or default wedge type reads as Unknown.
 */
namespace BRITEVEX.SlotoCards.Crafting.Model
{
    public enum WedgesTypeEnum
    {
        Unknown,
        Coins,
        CoinsAndCard,
        CoinsAndGoldenCard,
        CoinsAndWildCard,
        CoinsAndChoosePackage
    }
}
