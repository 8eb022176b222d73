/*
 * Single asynchronous Execute over an IPuzzleGameContext, with no result value.
 */
using System.Threading.Tasks;
using BRITEVEX.PuzzleCardGame.API;

namespace BRITEVEX.PuzzleCardGame.Game.Root
{
    public interface IStartPuzzleCardGameCommand
    {
        Task Execute(IPuzzleGameContext context);
    }
}
