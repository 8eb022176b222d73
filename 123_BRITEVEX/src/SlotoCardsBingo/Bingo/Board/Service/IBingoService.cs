/*
 * Fetches the state as a BingoStateDto and accepts a new board by its string id.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Service.Dto;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Service
{
    public interface IBingoService
    {
        Task<BingoStateDto> GetBingoState();
        Task AcceptNewBoard(string boardId);
    }
}
