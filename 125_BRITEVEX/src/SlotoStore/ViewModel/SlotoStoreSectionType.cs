/*
 * Store sections with implicit values, LiveOffers 0 through Boosters 3.
 */
namespace BRITEVEX.SlotoStore.ViewModel
{
    public enum SlotoStoreSectionType
    {
        LiveOffers,

        Coins,

        Gems,

        Boosters,
    }
}
