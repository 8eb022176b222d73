/*
 * Four scene container nodes given to features at initialization: root, sound, top-most feature
 * layer and bottom panel layer.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public interface IFeatureInitializeResourceContext
    {
        ContainerNode RootScene { get; }
        ContainerNode SoundScene { get; }
        ContainerNode FeatureTopMostLayer { get; }
        ContainerNode BottomPanelLayer { get; }
    }
}
