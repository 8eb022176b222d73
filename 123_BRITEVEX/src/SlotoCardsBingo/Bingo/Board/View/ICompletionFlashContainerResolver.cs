/*
 * Picks an ICompletionFlashContainer for a board dimension and a container node.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.View
{
    public interface ICompletionFlashContainerResolver
    {
        ICompletionFlashContainer ResolveFlashContainer(int dimension, ContainerNode container);
    }
}
