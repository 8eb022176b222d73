/*
 * Produces the card ids that the completion calculator returns for the current board. It fetches
 * the bingo state from the service, builds the state model and picks the board that is active at
 * the current UTC time. It then passes the stored current board and that active board to the
 * calculator. The result is copied to a list before it is returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Service;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Service.Dto;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Storage;

namespace BRITEVEX.SlotoCardsBingo.Monitor
{
    public class BingoCardsProvider : IBingoCardsProvider
    {
        private readonly IBingoStorage _storage;
        private readonly IBingoService _service;
        private readonly IBingoStateBuilder _stateBuilder;
        private readonly IDateTimeService _dateTimeService;
        private readonly IBingoCompletionCalculator _completionCalculator;

        public BingoCardsProvider(IBingoStorage storage, IBingoService service, IBingoStateBuilder stateBuilder,
            IDateTimeService dateTimeService, IBingoCompletionCalculator completionCalculator)
        {
            _storage = storage;       
            _service = service;       
            _stateBuilder = stateBuilder;       
            _dateTimeService = dateTimeService;       
            _completionCalculator = completionCalculator;       
        }

        public Task<IEnumerable<int>> GetUnmanagedBingoCards()
        {
            return _service.GetBingoState()
                .Then(OnBingoStateUpdated);
        }

        private IEnumerable<int> OnBingoStateUpdated(BingoStateDto stateDto)
        {
            BingoState bingoState = _stateBuilder.Build(stateDto);
            var utcNow = _dateTimeService.UtcNow();
            // The first board whose StartAt is strictly before now and whose EndAt is strictly
            // after now is chosen; a board starting exactly now does not match, and with no match
            // null is passed on.
            BingoBoardState activeBoard =
                bingoState.Boards.FirstOrDefault(b => b.StartAt < utcNow && b.EndAt > utcNow);
            return _completionCalculator.CalculateCompletion(_storage.CurrentBoard, activeBoard).Cards.Select(c => c.CardId).ToList();
        }
    }
}
