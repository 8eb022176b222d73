// Stand-in for the framework's node highlighting (SF.Common.UI.Controls.V3.Factory.IHighlightingNodesComponent): lifts
// the given nodes above a dimming layer over its holder, until the highlight is removed.
using Monosyne.Scene.V3;

namespace SF.Common.UI.Controls.V3.Factory
{
    public interface IHighlightingNodesComponent : System.IDisposable
    {
        void HighlightNodes(params AbstractNode[] nodes);

        void RemoveHighlight();
    }
}
