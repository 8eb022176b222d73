/*
 * Answers the bus with card id and status pairs for the current board. When the feature's segment
 * is off, an empty list comes back and no server call is made. Otherwise the board interactor
 * refreshes the state first, then the board storage's current board is read and flattened into the
 * list. The list is wrapped in a private read-only provider.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsBingo.API;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Storage;

namespace BRITEVEX.SlotoCardsBingo.Bootstrap.Command
{
    /// <summary>
    /// "BRITEVEX.SlotoCardsBingo"/"GetBingoCards": the cards of the running board, loaded afresh (none when the
    /// feature is off or no board runs).
    /// </summary>
    public class GetBingoCardsEventBusCommand : EventBusCommand<object>
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IBingoBoardInteractor _boardInteractor;
        private readonly IBingoStorage _storage;

        public GetBingoCardsEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IFeatureProvider featureProvider, IBingoBoardInteractor boardInteractor, IBingoStorage storage)
            : base(responseWithTopic, busService)
        {
            _featureProvider = featureProvider;
            _boardInteractor = boardInteractor;
            _storage = storage;
        }

        protected override async Task ProcessCommand(object _)
        {
            // The feature check comes first, so players outside the segment cause no server
            // request.
            if (!_featureProvider.IsSegmentIdEnabled(GameFeature.SlotoCardsBingo))
            {
                Result = new BingoCardsProvider(new BingoCardInfo[0]);
                return;
            }

            // CurrentBoard is read only after this await, so the answer reflects the refreshed
            // state rather than what was stored before the call.
            await _boardInteractor.UpdateState();
            var board = _storage.CurrentBoard;
            // Cells walks rows top to bottom and each row left to right, so a 5×5 board yields 25
            // entries in that order. With no current board, the result is an empty array rather
            // than null.
            Result = new BingoCardsProvider(board == null
                ? new BingoCardInfo[0]
                : board.Cells.Select(c => new BingoCardInfo(c.CardId, c.Status)).ToArray());
        }

        /// <summary>
        /// Holds the array it is given and exposes it as a read-only list.
        /// </summary>
        private class BingoCardsProvider : IBingoCardsProvider
        {
            public BingoCardsProvider(IReadOnlyList<BingoCardInfo> bingoCards)
            {
                BingoCards = bingoCards;
            }

            public IReadOnlyList<BingoCardInfo> BingoCards { get; }
        }
    }
}
