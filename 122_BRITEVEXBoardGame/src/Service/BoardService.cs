/*
 * Abstract base for one board type's service. Each fetch calls IBoardGameApi for this BoardType
 * through an Exec block wrapped in ReturnOnRecoverableException, then hands the DTO to the
 * matching model builder. GetInfo and GetBoardShortInfoModel also refresh ExpirationTime from a
 * non-empty result. IsBoardEnabled compares that time with the UTC clock, so it stays false until
 * one of those two calls succeeds. Subclasses supply MaxWedgeId.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.BoardGame.API;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.Model.Builder;
using XLog;

namespace BRITEVEX.BoardGame.Service
{
	public abstract class BoardService : IBoardService
	{
		private readonly IBoardGameApi _boardGameApi;
		private readonly IExecutionStrategies _executionStrategies;
		private readonly BoardMovesModelBuilder _movesModelBuilder;
		private readonly BoardFullInfoModelBuilder _boardFullInfoModelBuilder;
		private readonly BoardUserProgressModelBuilder _userProgressBuilder;
		private readonly BoardShortInfoModelBuilder _infoModelBuilder;

		protected BoardService(
			IBoardGameApi boardGameApi, 
			IExecutionStrategies executionStrategies,
			BoardMovesModelBuilder movesModelBuilder, 
			BoardFullInfoModelBuilder boardFullInfoModelBuilder, 
			BoardUserProgressModelBuilder userProgressBuilder,
			BoardShortInfoModelBuilder infoModelBuilder, 
			BoardType boardType	
		)
		{
			_boardGameApi = boardGameApi;
			_executionStrategies = executionStrategies;
			_movesModelBuilder = movesModelBuilder;
			_boardFullInfoModelBuilder = boardFullInfoModelBuilder;
			_userProgressBuilder = userProgressBuilder;
			_infoModelBuilder = infoModelBuilder;
			BoardType = boardType;
		}

		/// <summary>
		/// Evaluated on every read: an expiry five minutes ahead reads true now and false five
		/// minutes later.
		/// </summary>
		public bool IsBoardEnabled => ExpirationTime > DateTime.UtcNow;
		public DateTime ExpirationTime { get; private set; }
		public BoardType BoardType { get; private set; }

        public virtual async Task<BoardGameFullInfoModel> GetInfo()
		{
			// Because of ConfigureAwait(false), the code after the await, including the
			// ExpirationTime write, may run off the calling context.
			var dto = await Exec.AsyncBlock(() => _boardGameApi.GetBoardChallenge(BoardType))
				.With(func => _executionStrategies.ReturnOnRecoverableException(func))
				.Build().ConfigureAwait(false);

			var result = _boardFullInfoModelBuilder.Build(dto);

			// An Empty result keeps the previous expiry, so a failed fetch does not disable a
			// board that was already enabled.
			if (result != BoardGameFullInfoModel.Empty)
			{
				ExpirationTime = result.Storage.ExpiredDateTimeUtc;
			}

			return result;
		}

        public async Task<BoardMovesModel> GetBoardMovesModel(int activeBoard)
        {
	        var responseDto = await Exec.AsyncBlock(() => _boardGameApi.GetMovesResult(BoardType, activeBoard))
		        .With(func => _executionStrategies.ReturnOnRecoverableException(func))
		        .Build().ConfigureAwait(false);
	        
	        // Passes the subclass's MaxWedgeId to the moves builder together with the response.
	        return _movesModelBuilder.BuildMovesModel(responseDto, MaxWedgeId);
        }

		/// <summary>
		/// Read on every GetBoardMovesModel call rather than cached.
		/// </summary>
		protected abstract int MaxWedgeId { get; }

		public virtual async Task<BoardUserStateModel> GetBoardUserState()
		{
			var userProgressDto = await Exec.AsyncBlock(() => _boardGameApi.GetUserProgress(BoardType))
				.With(func => _executionStrategies.ReturnOnRecoverableException(func))
				.Build().ConfigureAwait(false);

			return _userProgressBuilder.BuildUserProgressModel(userProgressDto);
		}

        public virtual async Task<BoardShortInfoModel> GetBoardShortInfoModel()
		{
			var shortInfoDto = await Exec.AsyncBlock(() => _boardGameApi.GetShortInfo(BoardType))
				.With(func => _executionStrategies.ReturnOnRecoverableException(func))
				.Build().ConfigureAwait(false);

			var result = _infoModelBuilder.BuildInfoModel(shortInfoDto);

			if (result != BoardShortInfoModel.Empty)
			{
				// Short info writes the same ExpirationTime as GetInfo, so whichever call finishes
				// last decides the value.
				ExpirationTime = result.ExpiredDateTimeUtc;
			}

			return result;
		}
	}
}
