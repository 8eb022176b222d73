/*
 * Refreshes the bingo state from the server and keeps, in the shared bingo storage, the board
 * running now and what it gained since the previous refresh. The board's cards and info presenters
 * then read that current board through the properties below. UpdateState must run first for these
 * reads to reflect the server, since until then CurrentBoard is whatever the storage already
 * holds.
 */
using System.Linq;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Service;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Service;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Storage;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor
{
    /// <summary>
    /// Loads the player's boards, keeps the running one as the current board with what it completed since it was
    /// last shown (the completion its presenter daubs and rewards), and asks whether the welcome screen was seen.
    /// Also the board's read side for its cards and its info panel.
    /// </summary>
    public class BingoBoardInteractor : IBingoBoardInteractor, IBingoCardsInteractor, IBingoInfoInteractor
    {
        private readonly IBingoService _service;
        private readonly IBingoStateBuilder _stateBuilder;
        private readonly IBingoCompletionCalculator _completionCalculator;
        private readonly IBingoStorageMutator _storage;
        private readonly IBingoIntroductionScreenService _introductionScreenService;
        private readonly IDateTimeService _dateTimeService;

        public BingoBoardInteractor(IBingoService service, IBingoStateBuilder stateBuilder,
            IBingoCompletionCalculator completionCalculator, IBingoStorageMutator storage,
            IBingoIntroductionScreenService introductionScreenService, IDateTimeService dateTimeService)
        {
            _service = service;
            _stateBuilder = stateBuilder;
            _completionCalculator = completionCalculator;
            _storage = storage;
            _introductionScreenService = introductionScreenService;
            _dateTimeService = dateTimeService;
        }

        public IReadOnlyProperty<BingoState> BingoState => _storage.State;

        public BingoBoardState CurrentBoard => _storage.CurrentBoard;

        public async Task<BingoState> UpdateState()
        {
            var state = _stateBuilder.Build(await _service.GetBingoState());
            var utcNow = _dateTimeService.UtcNow();
            // Picks the first board whose window strictly contains now: with StartAt 10:00 and
            // EndAt 12:00, a refresh at exactly 12:00 finds no board, and CurrentBoard becomes
            // null.
            var board = state.Boards.FirstOrDefault(b => b.StartAt < utcNow && b.EndAt > utcNow);
            // The completion is worked out against the previous current board before that board is
            // replaced; setting the board first would compare the new board with itself and report
            // nothing new.
            _storage.SetCurrentBoardCompletion(_completionCalculator.CalculateCompletion(_storage.CurrentBoard, board));
            _storage.SetCurrentBoard(board);
            _storage.SetState(state);
            return state;
        }

        /// <summary>
        /// A missing answer counts as not seen.
        /// </summary>
        public async Task<bool> IsIntroductionScreenSeen() =>
            (await _introductionScreenService.IsIntroductionScreenSeen())?.seen == true;

        public bool IsSpecial(BingoCell cell) =>
            CurrentBoard != null && CurrentBoard.Combinations.Any(c => c.IsSpecial && c.Info.CellIds.Contains(cell.Id));

        /// <summary>
        /// Null when there is no current board or it has no Full combination.
        /// </summary>
        public BingoReward FullReward =>
            CurrentBoard?.Combinations.FirstOrDefault(c => c.Info.Type == CombinationType.Full)?.Reward;

        /// <summary>
        /// Every non-Full combination counts as a line here, Custom shapes included, in the
        /// server's order.
        /// </summary>
        public System.Collections.Generic.IEnumerable<BingoReward> LineRewards =>
            CurrentBoard == null
                ? Enumerable.Empty<BingoReward>()
                : CurrentBoard.Combinations.Where(c => c.Info.Type != CombinationType.Full).Select(c => c.Reward);

        /// <summary>
        /// Measured from the clock at each read, so once EndAt has passed without a refresh the
        /// value is negative.
        /// </summary>
        public System.TimeSpan TimeLeft =>
            CurrentBoard == null ? System.TimeSpan.Zero : CurrentBoard.EndAt - _dateTimeService.UtcNow();

        public Task<Common.Service.Dto.BingoIntroductionStateDto> SetIntroductionScreenSeen() =>
            _introductionScreenService.SetIntroductionScreenSeen();
    }
}
