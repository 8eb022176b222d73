/*
 * Shiny set-completed collect component: it attaches to a collect view, detaches, runs an async
 * set-completed transition and exposes a coins target. The view interface has a matching
 * CoinsTarget and a void TransitionSetCompleted.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Component.Collect.View;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Component.Collect
{
    internal interface IShinySetCompletedCollect
    {
        ContainerNode CoinsTarget { get; }

        void AttachToView(IShinySetCompletedCollectView parentView);
        void DetachFromView();

        Task<Unit> TransitionSetCompleted();
    }
}
