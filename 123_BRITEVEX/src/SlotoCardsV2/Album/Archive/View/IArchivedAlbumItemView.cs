/*
 * An archived album item that raises a click carrying its view data.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.View
{
    public interface IArchivedAlbumItemView
    {
        event Action<ArchivedAlbumViewData> Clicked;
    }
}
