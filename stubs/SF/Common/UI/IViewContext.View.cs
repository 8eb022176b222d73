// Stand-in for the framework's view context (SF.Common.UI.IViewContext), its node: the node the views are shown on
// (055's consent prompt reads its game's state through it).
using Monosyne.Scene.V3;

namespace SF.Common.UI
{
    public partial interface IViewContext
    {
        ContainerNode View { get; }
    }
}
