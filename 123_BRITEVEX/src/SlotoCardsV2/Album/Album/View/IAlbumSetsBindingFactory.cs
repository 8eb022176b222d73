/*
 * Builds a data-view binding for album set items with a cache count, and with optional callbacks
 * when an item view is created or is being destroyed.
 */
using System;
using Monosyne;
using Monosyne.MVC;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public interface IAlbumSetsBindingFactory
    {
        DataViewBinding CreateBinding(Monosyne.Game game, int cacheCount, Action<AlbumSetItemContainerView> onItemViewCreated = null, Action<AlbumSetItemContainerView> onItemViewDestroying = null);
    }
}
