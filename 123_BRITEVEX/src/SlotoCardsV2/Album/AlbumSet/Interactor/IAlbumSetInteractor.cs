/*
 * Lists the album's sets and lets callers change the current set. ICurrentSetProvider gives the
 * read-only view of the current set to code that must not change it.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor
{
    public interface IAlbumSetInteractor: ICurrentSetProvider
    {
        IEnumerable<SetState> Sets { get; }
        void SetCurrentSet(SetState state);
    }

    public interface ICurrentSetProvider
    {
        SetState CurrentSet { get; }
    }
}
