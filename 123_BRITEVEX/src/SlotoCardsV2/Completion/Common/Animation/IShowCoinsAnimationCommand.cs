/*
 * Runs a coins animation on a container node for a given double delta and completes
 * asynchronously.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Completion.Common.Animation
{
    public interface IShowCoinsAnimationCommand
    {
        Task<Unit> Execute(ContainerNode node, double delta);
    }
}
