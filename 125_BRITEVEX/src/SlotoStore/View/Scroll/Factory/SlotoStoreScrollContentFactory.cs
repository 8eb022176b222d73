/*
 * Builds the three tile sizes for the store scroll. Every size goes through the provider's
 * main-view path, so all of them wait on the same asset tag.
 */
using SF.Common.UI;
using BRITEVEX.SlotoStore.View.Provider;
using BRITEVEX.SlotoStore.View.Tiles;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoStore.View.Scroll.Factory
{
    public class SlotoStoreScrollContentFactory : ISlotoStoreScrollContentFactory
    {
        /// <summary>
        /// Assigned as the Id of every tile this factory builds, whatever its size.
        /// </summary>
        public const string TileId = "SlotoStoreTile";

        private readonly ISlotoStoreViewProvider _viewProvider;

        public SlotoStoreScrollContentFactory(ISlotoStoreViewProvider viewProvider)
        {
            _viewProvider = viewProvider;
        }

        public Task<SlotoStoreTile> GetStandardOptionView(CancellationToken cancellationToken)
        {
            return GetOptionView<SlotoStoreTile>(cancellationToken);
        }

        public Task<SlotoStoreLargeTile> GetLargeOptionView(CancellationToken cancellationToken)
        {
            return GetOptionView<SlotoStoreLargeTile>(cancellationToken);
        }

        public Task<SlotoStoreSmallTile> GetSmallOptionView(CancellationToken cancellationToken)
        {
            return GetOptionView<SlotoStoreSmallTile>(cancellationToken);
        }

        /// <summary>
        /// The view may be null when assets are missing or loading was cancelled; it is then
        /// returned without an Id.
        /// </summary>
        private async Task<T> GetOptionView<T>(CancellationToken cancellationToken)
            where T : UIControlV3, IDisposable
        {
            // Null comes back when the assets are unavailable, the load fails, or the token was
            // cancelled by the time the awaits complete.
            T optionView = await _viewProvider.GetMainView<T>(cancellationToken);

            if (optionView != null)
            {
                optionView.Id = TileId;
            }

            return optionView;
        }
    }
}
