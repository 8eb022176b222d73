/*
 * Fetches the ids of the player's past albums from the collectibles server as an ArchiveDto, with
 * one request per call. The same GetArchive method serves both the archive service interface and
 * the legacy album's archive API.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsV2.Album.Archive.Service;
using BRITEVEX.SlotoCardsV2.Album.Archive.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Interactor
{
    /// <summary>
    /// The player's albums archive from the collectibles server ("archive"), asked with the session's user and session ids;
    /// the legacy album asks the same call as its IArchiveApi.
    /// </summary>
    public class ArchiveService : IArchiveService, BRITEVEX.SlotoCards.API.IArchiveApi
    {
        /// <summary>
        /// One shared address for every call: the collectibles communicator's "archive" endpoint,
        /// requested with HTTP GET.
        /// </summary>
        private static readonly RpcAddress GetArchiveRpc = new RpcAddress(
            ServerCommunicator.Collectibles,
            "archive",
            RequestPlacement.Path,
            HttpMethod.Get);

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public ArchiveService(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public Task<ArchiveDto> GetArchive()
        {
            // The fields are built inside a delegate, so the session's user id and session id are
            // read when the conveyor invokes it, not when GetArchive is called.
            Func<object> fieldGetter = () =>
                new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId)
                    .Fields;

            return _requestConveyor.MakeRequest<ArchiveDto>(GetArchiveRpc, fieldGetter);
        }
    }
}
