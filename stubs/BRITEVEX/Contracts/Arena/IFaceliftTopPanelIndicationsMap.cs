// Stand-in for the arena framework's top panel indications map (BRITEVEX.Contracts.Arena.IFaceliftTopPanelIndicationsMap):
// the top panel's feature indication containers by feature name, once the panel is up.
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace BRITEVEX.Contracts.Arena
{
    public interface IFaceliftTopPanelIndicationsMap
    {
        bool TryGetIndicationsMap(out Dictionary<string, ContainerNode> indicationsMap);
    }
}
