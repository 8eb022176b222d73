// Stand-in for the framework's view-context factory as the login controllers name it
// (SF.Common.UI.ViewContext.ViewContext.Factory): makes a view context (SF.Common.View.ViewContext) on a node under an
// id; the container makes the delegate from ViewContext's constructor.
using Monosyne.Scene.V3;

namespace SF.Common.UI.ViewContext.ViewContext
{
    public delegate SF.Common.View.ViewContext Factory(ContainerNode view, string id);
}
