/*
 * Reads and sets the player's introduction-seen flag on the bingo server through the request
 * conveyor. Both calls send a uniform request carrying the session's user id and session id. Both
 * parse the reply as a BingoIntroductionStateDto, so the set call also returns the updated flag.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Service
{
    /// <summary>
    /// Whether the player has seen the bingo welcome screen, kept on the bingo server.
    /// </summary>
    public class BingoIntroductionScreenService : IBingoIntroductionScreenService
    {
        /// <summary>
        /// Both addresses put the request in the body, and the read also does so despite using HTTP
        /// GET.
        /// </summary>
        private static readonly RpcAddress GetRpc =
            new RpcAddress(ServerCommunicator.SlotoCardsBingo, "introduction", RequestPlacement.Body, HttpMethod.Get);

        private static readonly RpcAddress SetSeenRpc =
            new RpcAddress(ServerCommunicator.SlotoCardsBingo, "introduction/seen", RequestPlacement.Body, HttpMethod.Post);

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public BingoIntroductionScreenService(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        /// <summary>
        /// The read builds RequestExecutionParams with true and the write with false; the conveyor
        /// decides what that flag changes.
        /// </summary>
        public Task<BingoIntroductionStateDto> IsIntroductionScreenSeen() =>
            _requestConveyor.MakeRequest<BingoIntroductionStateDto>(GetRpc, Session, new RequestExecutionParams(true));

        public Task<BingoIntroductionStateDto> SetIntroductionScreenSeen() =>
            _requestConveyor.MakeRequest<BingoIntroductionStateDto>(SetSeenRpc, Session, new RequestExecutionParams(false));

        /// <summary>
        /// Passed as a method group rather than a value, so the user id and session id are read
        /// from the game session when the conveyor invokes it, not when this service is
        /// constructed.
        /// </summary>
        private object Session() => new UniformRequest()
            .WithUserIdUnderscore(_gameSession.UserId)
            .WithSessionIdUnderscore(_gameSession.SessionId);
    }
}
