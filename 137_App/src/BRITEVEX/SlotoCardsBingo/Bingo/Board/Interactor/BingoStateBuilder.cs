/*
 * Maps the bingo server's answer into the board model, board by board: each row of cells becomes a
 * row state, and each combination gets its type, cells, reward and collected flag. Missing boards,
 * rows, combinations or cell lists become empty ones.
 */
using System;
using System.Linq;
using BRITEVEX.SlotoCardsBingo.API.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Service.Dto;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor
{
    /// <summary>
    /// Turns the server's boards into the board model; the combination type names are those of CombinationTypes
    /// (any other name is a special shape, Custom).
    /// </summary>
    public class BingoStateBuilder : IBingoStateBuilder
    {
        public BingoState Build(BingoStateDto stateDto)
        {
            return new BingoState((stateDto?.boards ?? new BingoStateDto.BoardDto[0]).Select(BuildBoard).ToList());
        }

        private static BingoBoardState BuildBoard(BingoStateDto.BoardDto board)
        {
            // A cell is Active only when its status reads "ACTIVE" in any letter case; any other
            // value, or none, is Inactive.
            var rows = (board.rows ?? new BingoStateDto.CellDto[0][])
                .Select(r => new BingoRowState(r.Select(c => new BingoCell(c.id, c.cardId, c.albumId,
                    string.Equals(c.status, "ACTIVE", StringComparison.OrdinalIgnoreCase)
                        ? BingoCardStatus.Active
                        : BingoCardStatus.Inactive)).ToList()))
                .ToList();
            // Only a "COLLECTED" status, in any letter case, marks a combination collected; every
            // other value is Pending, which the completion calculator needs in order to count it
            // as still rewardable.
            var combinations = (board.combinations ?? new BingoStateDto.CombinationDto[0])
                .Select(c => new BingoCombination(c.combinationId,
                    new BingoCombinationInfo(ToType(c.type), c.cells ?? new int[0]),
                    c.isSpecial,
                    new BingoReward(c.coins),
                    string.Equals(c.status, "COLLECTED", StringComparison.OrdinalIgnoreCase)
                        ? BingoCombinationStatus.Collected
                        : BingoCombinationStatus.Pending))
                .ToList();
            return new BingoBoardState(board.boardId, board.startAt, board.endAt, board.isNew, board.specialPrize, rows,
                combinations);
        }

        private static CombinationType ToType(string type)
        {
            // Unlike the status checks, this match is case-sensitive, so a differently cased name,
            // or a null type, falls to Custom.
            switch (type)
            {
                case CombinationTypes.ROW:
                    return CombinationType.Row;
                case CombinationTypes.COLUMN:
                    return CombinationType.Column;
                case CombinationTypes.DIAGONAL:
                    return CombinationType.Diagonal;
                case CombinationTypes.FULL:
                    return CombinationType.Full;
                default:
                    return CombinationType.Custom;
            }
        }
    }
}
