/*
 * Tile kinds from Unknown 0 to StoreBonus 6; the default is Unknown.
 */
namespace BRITEVEX.SlotoStore.ViewModel.Tiles
{
    public enum SlotoStoreTileType
    {
        Unknown,

        InApp,

        Offer,

        CoinsPP,

        GemsPP,

        Booster,

        StoreBonus,
    }
}
