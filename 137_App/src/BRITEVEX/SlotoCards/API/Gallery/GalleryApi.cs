/*
 * Fetches the player's album collection from the collectibles server. One static GET address for
 * the "collection" endpoint and a getter that builds the request fields from the session are
 * handed to the request conveyor, which returns the typed result.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCards.API.Gallery
{
    /// <summary>
    /// Asks the collectibles server's "collection" endpoint with the session's user and session ids, as SlotoCardsV2's
    /// gallery service does.
    /// </summary>
    public class GalleryApi : IGalleryApi
    {
        private static readonly RpcAddress GetAlbumCollectionRpc = new RpcAddress(
            ServerCommunicator.Collectibles,
            "collection",
            RequestPlacement.Path,
            HttpMethod.Get);

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public GalleryApi(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public Task<AlbumCollectionDto> GetAlbumCollection()
        {
            // A getter rather than ready fields: the user and session ids are read from the
            // session only when it is invoked, so each invocation sees their values at that
            // moment.
            Func<object> fieldGetter = () =>
                new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId)
                    .Fields;

            // The conveyor's task is returned as is; nothing here awaits it or handles its
            // failure.
            return _requestConveyor.MakeRequest<AlbumCollectionDto>(GetAlbumCollectionRpc, fieldGetter);
        }
    }
}
