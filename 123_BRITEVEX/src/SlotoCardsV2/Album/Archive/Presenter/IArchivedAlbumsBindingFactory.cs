/*
 * Builds a data-view binding for archived album items, with optional callbacks when an item view
 * is created or is being destroyed.
 */
using System;
using Monosyne.MVC;
using BRITEVEX.SlotoCardsV2.Album.Archive.View;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Presenter
{
    public interface IArchivedAlbumsBindingFactory
    {
        DataViewBinding CreateBinding(
            Action<IArchivedAlbumItemView> onItemViewCreated = default,
            Action<IArchivedAlbumItemView> onItemViewDestroying = default);
    }
}
