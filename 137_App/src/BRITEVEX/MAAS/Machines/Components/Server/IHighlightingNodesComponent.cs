// Stand-in written from the program's callers: BRITEVEX.MAAS.Machines.Components.Server.IHighlightingNodesComponent is used here but not held by this program.

namespace BRITEVEX.MAAS.Machines.Components.Server
{
    public partial interface IHighlightingNodesComponent
    {
        void HighlightNodes(dynamic arg0);
        void RemoveHighlight();
    }
}
