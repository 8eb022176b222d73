/*
 * Adds caching on top of the shared board service for the snakes-and-ladders board type. Short
 * board info is kept until ResetShortInfoModel clears it, and one pending request is shared by
 * callers that arrive while it runs. GetInfo stores the latest board storage for
 * GetBoardCachedMapModel. Every user state fetch raises SnakeUserStateUpdated before returning.
 */
using SF.Common.Semaphore;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.Model.Builder;
using BRITEVEX.BoardGame.Service;
using BRITEVEX.BoardGame.API.Enum;
using Nito.AsyncEx;
using System;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.BoardGame.API;
using BRITEVEX.Snakes.API;

namespace BRITEVEX.Snakes.Services
{
    public class SnakesService : BoardService, ISnakesService
    {
        #region Constants

        private const int MaxWedgeIdentifier = 6;

        #endregion

        #region Fields

        private Task<BoardShortInfoModel> _boardShortInfoTask;
        /// <summary>
        /// Created with one slot in the constructor; GetBoardShortInfoModel runs the cache lookup
        /// through it.
        /// </summary>
        private readonly AsyncSemaphore _semaphore;
        /// <summary>
        /// Empty is a sentinel checked by reference: while the field holds it, the next lookup
        /// fetches.
        /// </summary>
        private BoardShortInfoModel _boardShortInfoModel = BoardShortInfoModel.Empty;
        private BoardStorage _cachedStorage = BoardStorage.Empty;

        #endregion

        #region Events

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event Action<BoardUserStateModel> SnakeUserStateUpdated = c => { };

        #endregion

        #region Constructor

        public SnakesService(IBoardGameApi boardGameApi, IExecutionStrategies executionStrategies, BoardMovesModelBuilder movesModelBuilder,
            BoardFullInfoModelBuilder boardFullInfoModelBuilder, BoardUserProgressModelBuilder userProgressBuilder,
            BoardShortInfoModelBuilder infoModelBuilder
            )
            : base(boardGameApi, executionStrategies, movesModelBuilder, boardFullInfoModelBuilder, userProgressBuilder, infoModelBuilder, BoardType.SnakeAndLadders)
        {
            _semaphore = new AsyncSemaphore(1);
        }

        #endregion

        #region Overrides

        protected override int MaxWedgeId => MaxWedgeIdentifier;

        public override Task<BoardShortInfoModel> GetBoardShortInfoModel()
        {
            return _semaphore.ExecuteConcurrently(GetBoardShortInfoModelInternal);
        }

        private async Task<BoardShortInfoModel> GetBoardShortInfoModelInternal()
        {
            // If the fetch throws, the field stays Empty and the next call tries again. A fetch
            // that returns Empty itself is also fetched again next time.
            if (ReferenceEquals(_boardShortInfoModel, BoardShortInfoModel.Empty))
            {
                _boardShortInfoModel = await GetBoardShortInfoTask();
            }

            return _boardShortInfoModel;
        }

        private Task<BoardShortInfoModel> GetBoardShortInfoTask()
        {
            if (_boardShortInfoTask == null)
            {
                Task<BoardShortInfoModel> task = base.GetBoardShortInfoModel();
                _boardShortInfoTask = task;
                // Clears the shared task once it ends, whether it succeeded or failed, so the next
                // fetch starts a new request; a fetch that ends at once still hands its task back.
                task.Then(() => _boardShortInfoTask = null);
                return task;
            }

            return _boardShortInfoTask;
        }

        public void ResetShortInfoModel()
        {
            // Setting the field back to the sentinel makes the next GetBoardShortInfoModel fetch
            // anew.
            _boardShortInfoModel = BoardShortInfoModel.Empty;
        }

        public override async Task<BoardGameFullInfoModel> GetInfo()
        {
            var res = await base.GetInfo();
            // Overwritten on each successful call; if the base throws, the earlier storage stays.
            _cachedStorage = res.Storage;
            return res;
        }

        public BoardStorage GetBoardCachedMapModel()
        {
            // Returns BoardStorage.Empty until GetInfo has succeeded once.
            return _cachedStorage;
        }

        public override async Task<BoardUserStateModel> GetBoardUserState()
        {
            var boardUserState = await base.GetBoardUserState();
            // Handlers run before the caller gets the state, so a throwing handler keeps the state
            // from being returned.
            SnakeUserStateUpdated(boardUserState);
            return boardUserState;
        }

        #endregion
    }
}
