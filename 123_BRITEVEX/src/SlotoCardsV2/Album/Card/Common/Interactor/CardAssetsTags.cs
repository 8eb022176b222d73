/*
 * Holds the asset tag constant for card assets.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.Interactor
{
    internal static class CardAssetsTags
    {
        public const string CardTag = "slotocardsv2_card";
    }
}
