/*
 * Unknown is 0, the default when no owner is set.
 */
namespace BRITEVEX.SlotoCards.Ribbons
{
    public enum RibbonOwner
    {
        Unknown,
        Gallery,
        Album
    }
}
