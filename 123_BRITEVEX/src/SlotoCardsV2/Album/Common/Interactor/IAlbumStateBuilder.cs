/*
 * Combines an AlbumStateDto with an already built AlbumConfig and an iteration number into the
 * AlbumState model, synchronously.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public interface IAlbumStateBuilder
    {
        AlbumState Build(AlbumStateDto albumStateDto, AlbumConfig albumConfig, int iteration);
    }
}
