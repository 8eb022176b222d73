/*
 * Resolves a flash ControlNode per CombinationType and index, and plays an awaitable full flash
 * animation.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.View
{
    public interface ICompletionFlashContainer
    {
        Task ShowFullFlashAnimation();
        ControlNode ResolveFlashContainer(CombinationType type, int index);
    }
}
