/*
 * Splits read and write access to stored album data: IAlbumsStorage exposes collection info, known
 * albums, the current album and per-album state, config, reward, external reward and info, while
 * IAlbumsStorageMutable adds setters. State is the only entry keyed by album id and iteration
 * together; the rest are keyed by album id alone.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using AlbumConfig = BRITEVEX.SlotoCardsV2.Common.Model.Config.AlbumConfig;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Storage
{
    public interface IAlbumsStorage
    {
        ICollectionInfo CollectionInfo { get; }
        IReadOnlyCollection<AlbumInfo> KnownAlbums { get; }
        AlbumInfo CurrentAlbum { get; }

        AlbumState GetAlbumState(int albumId, int iteration);
        AlbumConfig GetAlbumConfig(int albumId);
        AlbumReward GetAlbumReward(int albumId);
        AlbumExternalReward GetAlbumExternalReward(int albumId);
        
        AlbumInfo GetAlbumInfo(int albumId);
    }

    public interface IAlbumsStorageMutable : IAlbumsStorage
    {
        void SetCurrentAlbum(AlbumInfo albumInfo);
        /// <summary>
        /// Writers pass a List while KnownAlbums is exposed as IReadOnlyCollection, so readers get
        /// no mutation methods through the interface.
        /// </summary>
        void SetKnownAlbums(List<AlbumInfo> albums);
        /// <summary>
        /// Only the state setter takes an allowMerge flag, and it defaults to false.
        /// </summary>
        void SetAlbumState(int albumId, int iteration, AlbumState state, bool allowMerge = false);
        void SetAlbumConfig(int albumId, AlbumConfig config);
        void SetAlbumReward(int albumId, AlbumReward reward);
        void SetAlbumExternalReward(int albumId, AlbumExternalReward reward);
        void SetCollectionInfo(ICollectionInfo collectionInfo);
    }
}
