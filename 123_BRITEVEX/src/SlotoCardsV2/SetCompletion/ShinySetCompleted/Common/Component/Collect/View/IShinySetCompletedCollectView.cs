/*
 * View side of shiny set collect: a coins target container and a void transition call.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Component.Collect.View
{
    internal interface IShinySetCompletedCollectView
    {
        ContainerNode CoinsTarget { get; }
        void TransitionSetCompleted();
    }
}
