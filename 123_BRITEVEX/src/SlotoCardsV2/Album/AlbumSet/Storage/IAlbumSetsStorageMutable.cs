/*
 * Write side of set storage: it replaces the current set state.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Storage
{
    public interface IAlbumSetsStorageMutable : IAlbumSetsStorage
    {
        void SetSetState(SetState state);
    }
}
