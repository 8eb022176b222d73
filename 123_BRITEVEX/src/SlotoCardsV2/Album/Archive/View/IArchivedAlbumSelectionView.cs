/*
 * A cancellable content view for choosing an archived album: it is initialized with albums data
 * and raises a click that carries the chosen album's view data.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.View
{
    public interface IArchivedAlbumSelectionView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        event Action<ArchivedAlbumViewData> AlbumClicked;
        void InitializeView(ArchivedAlbumsData viewData);
    }
}
