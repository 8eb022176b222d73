// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.IHighlightingNodesComponentFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial interface IHighlightingNodesComponentFactory
    {
        global::BRITEVEX.MAAS.Machines.Components.Server.IHighlightingNodesComponent Create(global::Monosyne.Scene.V3.ContainerNode arg0);
    }
}
