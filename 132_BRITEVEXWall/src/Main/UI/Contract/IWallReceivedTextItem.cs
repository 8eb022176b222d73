/*
 * Text item for a received message, adding a settable user name and admin icon visibility.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Wall.Main.UI.Contract
{
    public interface IWallReceivedTextItem : IWallTextItem, IPresenterView, IWallDispatchTimeItem
    {
        string UserName { get; set; }
        bool AdminIconVisible { get; set; }
    }
}
