// Stand-in for the lobby's list binding contract (SF.Common.UI.ModelView.IGameIconBinding): the lobby's list of game icons
// takes other items (a machine playlist banner) once their item type is bound to a view type.
using ContentSystem.Scenes;
using Monosyne.Scene.V3;

namespace SF.Common.UI.ModelView
{
    public interface IGameIconBinding
    {
        /// <summary>Binds the item type to the view type; false when it was already bound.</summary>
        bool TryAddBinding<TModel, TView>() where TView : AbstractNode, IDataView<TModel>, IDisposableOwner;
    }
}
