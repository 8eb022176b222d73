/*
 * Sends the board-game server calls through a request conveyor and returns the conveyor's task
 * without awaiting it. The constructor builds two communicators once from configuration keys: one
 * for board state, moves and info, and one for token progress. Each method builds an address from
 * the board type's name and a path suffix. It also builds a deferred constructor for the user and
 * session id fields, and it sets retry on or off. The play call passes POST explicitly and
 * disables retry, while the three read calls enable retry.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.Model.Dto;
using BRITEVEX.BoardGame.Utils;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.BoardGame.API
{
	public class BoardGameApi : IBoardGameApi
	{
		private readonly IGameSession _gameSession;
		private readonly IRequestConveyor _requestConveyor;

		private readonly IServerCommunicator _boardGameCommunicator;
		private readonly IServerCommunicator _gameTokensCommunicator;

		public BoardGameApi(IGameSession gameSession,
			IRequestConveyor requestConveyor,
			IServerCommunicatorBuilder builder)
		{
			_gameSession = gameSession;
			_requestConveyor = requestConveyor;
			
			// Only this communicator is given the Stage type; the tokens communicator below uses
			// the builder's default.
			_boardGameCommunicator = builder.Build("stage_data:board_games_service_path", ServerCommunicatorType.Stage);
			_gameTokensCommunicator = builder.Build("stage_data:game_tokens_path");
		}
		
		public Task<BoardPlayResultDto> GetMovesResult(BoardType type, int activeBoard)
		{
			// The active board number goes into the path, so board 3 yields "{board name}/3/play".
			var address = new RpcAddress(_boardGameCommunicator, $"{type.ConvertBoardTypeToName()}/{activeBoard}/play", default(RequestPlacement), HttpMethod.Post);
			// The lambda reads the session's user and session ids only when the conveyor invokes
			// it, not when the address is built.
			var dataConstructor = new System.Func<object>(() => new UniformRequest()
				.WithUserIdUnderscore(_gameSession.UserId)
				.WithSessionIdUnderscore(_gameSession.SessionId)
				.Fields);

			// Unlike the read calls, the conveyor is told not to resend a failed play request.
			var executionParams = new RequestExecutionParams(wrapWithRetry: false);
			return _requestConveyor.MakeRequest<BoardPlayResultDto>(address, dataConstructor, executionParams, contentType: "application/x-www-form-urlencoded");
		}
		
		public Task<BoardChallengeWithStateDto> GetBoardChallenge(BoardType type)
		{
			var address = new RpcAddress(_boardGameCommunicator, $"{type.ConvertBoardTypeToName()}/state", RequestPlacement.Url);
			var dataConstructor = new System.Func<object>(() => new UniformRequest()
				.WithUserIdUnderscore(_gameSession.UserId)
				.WithSessionIdUnderscore(_gameSession.SessionId)
				.Fields);

			var executionParams = new RequestExecutionParams(wrapWithRetry: true);
			return _requestConveyor.MakeRequest<BoardChallengeWithStateDto>(address, dataConstructor, executionParams, contentType: "application/x-www-form-urlencoded");
		}

		public Task<UserProgressDto> GetUserProgress(BoardType type)
		{
			// Progress is the only call routed through the game-tokens communicator rather than
			// the board-games one.
			var address = new RpcAddress(_gameTokensCommunicator, $"{type.ConvertBoardTypeToName()}/progress", RequestPlacement.Url);
			var dataConstructor = new System.Func<object>(() => new UniformRequest()
				.WithUserIdUnderscore(_gameSession.UserId)
				.WithSessionIdUnderscore(_gameSession.SessionId)
				.Fields);
			
			var executionParams = new RequestExecutionParams(wrapWithRetry: true);
			return _requestConveyor.MakeRequest<UserProgressDto>(address, dataConstructor, executionParams, contentType: "application/x-www-form-urlencoded");
		}
		
		public Task<ShortInfoDto> GetShortInfo(BoardType type)
		{
			var address = new RpcAddress(_boardGameCommunicator, $"{type.ConvertBoardTypeToName()}/info", RequestPlacement.Url);
			var dataConstructor = new System.Func<object>(() => new UniformRequest()
				.WithUserIdUnderscore(_gameSession.UserId)
				.WithSessionIdUnderscore(_gameSession.SessionId)
				.Fields);

			var executionParams = new RequestExecutionParams(wrapWithRetry: true);
			return _requestConveyor.MakeRequest<ShortInfoDto>(address, dataConstructor, executionParams, contentType: "application/x-www-form-urlencoded");
		}
	}
}
