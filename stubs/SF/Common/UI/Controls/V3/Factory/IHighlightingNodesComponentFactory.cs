// Stand-in for the framework's node highlighting factory (SF.Common.UI.Controls.V3.Factory): a highlighting over a holder node.
using Monosyne.Scene.V3;

namespace SF.Common.UI.Controls.V3.Factory
{
    public interface IHighlightingNodesComponentFactory
    {
        IHighlightingNodesComponent Create(ContainerNode holder);
    }
}
