/*
 * Single-method command run asynchronously against an IPuzzleGameContext, with no result value.
 */
using System.Threading.Tasks;
using BRITEVEX.PuzzleCardGame.API;

namespace BRITEVEX.PuzzleCardGame.Game.Root
{
    public interface IActivateAndStartPuzzleCardGameCommand
    {
        Task Execute(IPuzzleGameContext context);
    }
}
