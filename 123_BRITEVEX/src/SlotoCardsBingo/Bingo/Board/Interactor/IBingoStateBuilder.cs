/*
 * Turns the BingoStateDto that IBingoService.GetBingoState returns into a BingoState model.
 */
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Service.Dto;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor
{
    public interface IBingoStateBuilder
    {
        BingoState Build(BingoStateDto stateDto);
    }
}
