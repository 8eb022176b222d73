/*
 * Exposes two scene containers that hold tutorial content: one for the scrolling map and one for
 * the UI.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Saga.Tutorial
{
    public interface ISagaTutorialContainer
    {
        ContainerNode ScrollingMapTutorialContainer { get; }

        ContainerNode UITutorialContainer { get; }
    }
}
