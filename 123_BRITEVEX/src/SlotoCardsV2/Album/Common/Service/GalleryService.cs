/*
 * Fetches the album collection from the collectibles server's collection endpoint and hands the
 * payload to IAlbumCollectionBuilder. Each call builds a field delegate carrying the user and
 * session ids, sends a GET through the request conveyor and returns the built AlbumCollection.
 * GalleryServiceDecorator takes this path when the storage service feature is off.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Builders;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service
{
    public class GalleryService : IGalleryService
    {
        /// <summary>
        /// Static, so a single address object is created once and shared by every instance.
        /// </summary>
        private static readonly RpcAddress GetAlbumCollectiblesRpc = new RpcAddress(
            ServerCommunicator.Collectibles,
            "collection",
            RequestPlacement.Path,
            HttpMethod.Get);

        private readonly IGameSession _gameSession;

        private readonly IRequestConveyor _requestConveyor;

        private readonly IAlbumCollectionBuilder _builder;

        public GalleryService(
            IGameSession gameSession,
            IRequestConveyor requestConveyor,
            IAlbumCollectionBuilder builder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _builder = builder;
        }

        public async Task<AlbumCollection> GetAlbumCollection()
        {
            // The delegate reads user and session ids only when invoked, so it reflects the
            // session at request time.
            Func<object> fieldGetter = () =>
                new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId)
                    .Fields;

            var collectionDto = await _requestConveyor.MakeRequest<AlbumCollectionDto>(
                GetAlbumCollectiblesRpc,
                fieldGetter);

            // Whatever the conveyor returns goes straight to the builder.
            var collection = _builder.Build(collectionDto);

            return collection;
        }
    }
}
