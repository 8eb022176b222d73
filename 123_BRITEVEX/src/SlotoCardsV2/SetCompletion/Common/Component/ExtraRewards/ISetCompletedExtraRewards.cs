/*
 * Extra rewards component that is initialized asynchronously from a scene game and a completed
 * set, and is attached to or detached from a container.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Component.ExtraRewards
{
    internal interface ISetCompletedExtraRewards
    {
        void AttachToView(ContainerNode container);
        void DetachFromView();

        Task<Unit> Initialize(Game sceneGame, SetCompletionInfo completedSet);
    }
}
