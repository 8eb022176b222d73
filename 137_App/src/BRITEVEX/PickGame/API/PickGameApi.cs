/*
 * Wraps the pick game service's three calls. The constructor builds one stage communicator and an
 * RPC address for each call. Each public method hands the request conveyor a delegate that builds
 * the request: Request supplies the user, session and game type fields, then the method adds the
 * game id and, for a pick, the item position. All three requests are sent form-encoded.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.Model.Dto;

namespace BRITEVEX.PickGame.API
{
    /// <summary>
    /// The pick game service's calls (its path is stage_data:pick_game_service_path): "progress" gives the player's
    /// progresses towards the games of a type, "board" a game's board and "pick" picks an item of it; each is sent
    /// form-encoded with the player's user and session ids and the game type's name.
    /// </summary>
    public class PickGameApi : IPickGameApi, IPickGameProgressApi
    {
        /// <summary>
        /// The game id goes under this key for every game type, doors games included.
        /// </summary>
        private const string GameTypeKey = "gameType";
        private const string GameIdKey = "blastGameId";
        private const string PositionKey = "position";
        private const string ContentType = "application/x-www-form-urlencoded";

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly RpcAddress _progressRpcAddress;
        private readonly RpcAddress _boardRpcAddress;
        private readonly RpcAddress _pickRpcAddress;

        public PickGameApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder,
            IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            var serverCommunicator = communicatorBuilder.Build("stage_data:pick_game_service_path", ServerCommunicatorType.Stage);
            _progressRpcAddress = new RpcAddress(serverCommunicator, "progress");
            _boardRpcAddress = new RpcAddress(serverCommunicator, "board");
            _pickRpcAddress = new RpcAddress(serverCommunicator, "pick");
        }

        public Task<PickGameAllProgressesInfoDto> GetPickGameProgressesInfo(PickGameType type)
        {
            return _requestConveyor.MakeRequest<PickGameAllProgressesInfoDto>(_progressRpcAddress,
                () => Request(type), new RequestExecutionParams(true), null, ContentType);
        }

        public Task<PickGameBoardInfoDto> GetPickGameInfo(long pickGameId, PickGameType type)
        {
            // The game id is sent as a long, though the board model keeps it as an int.
            return _requestConveyor.MakeRequest<PickGameBoardInfoDto>(_boardRpcAddress,
                () => Request(type).WithField(GameIdKey, pickGameId), new RequestExecutionParams(true), null, ContentType);
        }

        public Task<PickGamePickItemDto> PickItem(long pickGameId, int itemPosition, PickGameType type)
        {
            return _requestConveyor.MakeRequest<PickGamePickItemDto>(_pickRpcAddress,
                () => Request(type).WithField(GameIdKey, pickGameId).WithField(PositionKey, itemPosition),
                new RequestExecutionParams(true), null, ContentType);
        }

        /// <summary>
        /// The aliases share their values with NORMAL and MILESTONES, and ToString on a value with
        /// several names may give any of them. So those two values are sent by their canonical
        /// names: PickGameType.Doors, which equals MILESTONES, goes out as "MILESTONES". Any other
        /// value, such as Unknown, is sent by its ToString name.
        /// </summary>
        private UniformRequest Request(PickGameType type)
        {
            return new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithField(GameTypeKey, type == PickGameType.MILESTONES ? nameof(PickGameType.MILESTONES)
                    : type == PickGameType.NORMAL ? nameof(PickGameType.NORMAL) : type.ToString());
        }
    }
}
