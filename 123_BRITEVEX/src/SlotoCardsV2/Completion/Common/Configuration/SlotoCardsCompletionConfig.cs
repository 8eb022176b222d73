/*
 * Reads the completion bonus settings from the dynamic config once, at construction: the minimum
 * album id that supports completion bonuses, and the album ids listed under
 * albums_with_completion_via_goods.
 */
using DynamicConfig;

namespace BRITEVEX.SlotoCardsV2.Completion.Common.Configuration
{
    internal class SlotoCardsCompletionConfig : ISlotoCardsCompletionConfig
    {
        #region Implementation of ISlotoCardsCompletionConfig

        public SlotoCardsCompletionConfig(IDynamicConfig dynamicConfig)
        {
            // A missing key yields -1, which the verification treats as the mechanic being turned
            // off for every album.
            _minimumSupportedAlbumWithCompletionBonus = dynamicConfig.TryGet<int>("collectibles:minimum_supported_album_with_completion_bonus") ?? -1;

            AlbumsWithCompletionViaGoods = dynamicConfig.GetArrayOf<int>("collectibles:albums_with_completion_via_goods");
        }

        private readonly int _minimumSupportedAlbumWithCompletionBonus;
        public int MinimumSupportedAlbumWithCompletionBonus => _minimumSupportedAlbumWithCompletionBonus;

        public int[] AlbumsWithCompletionViaGoods { get; }

        #endregion
    }
}
