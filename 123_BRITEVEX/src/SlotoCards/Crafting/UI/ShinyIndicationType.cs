/*
 * None is 0, the default, ahead of Regular and Gold.
 */
namespace BRITEVEX.SlotoCards.Crafting.UI
{
    public enum ShinyIndicationType
    {
        None,
        Regular,
        Gold
    }
}
