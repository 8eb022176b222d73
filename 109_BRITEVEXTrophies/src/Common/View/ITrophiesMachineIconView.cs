/*
 * Contract for a view that shows a machine icon either as a dynamic node or as a static game icon
 * node.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Games.API.View;

namespace BRITEVEX.Trophies.Common.View
{
    public interface ITrophiesMachineIconView
    {
        void SetDynamicIcon(AbstractNode icon);
        void SetStaticIcon(IGameIconNode icon);
    }
}
