// Stand-in for the framework's presenter, known without its view's type: the node of the view it drives (a table shows
// a presenter that is a scroll item's data view by this node).
using Monosyne.Scene.V3;

namespace BRITEVEX.Presenters.Presenter
{
    public interface IPresenterViewOwner
    {
        ContainerNode ViewContainer { get; }
    }
}
