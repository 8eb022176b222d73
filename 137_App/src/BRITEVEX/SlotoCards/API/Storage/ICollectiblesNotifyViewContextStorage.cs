using SF.Common;
using SF.Common.UI;

namespace BRITEVEX.SlotoCards.API.Storage
{
    /// <summary>
    /// The view context the received-cards notifications show in, set by their controller.
    /// </summary>
    public interface ICollectiblesNotifyViewContextStorage
    {
        ReactiveProperty<IViewContext> ViewContext { get; }
    }
}
