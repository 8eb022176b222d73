/*
 * Read-only completion settings: one int threshold and one int array, both tied to albums.
 */
namespace BRITEVEX.SlotoCardsV2.Completion.Common.Configuration
{
    internal interface ISlotoCardsCompletionConfig
    {
        int MinimumSupportedAlbumWithCompletionBonus { get; }
        int[] AlbumsWithCompletionViaGoods { get; }
    }
}
