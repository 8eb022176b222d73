/*
 * Sticker item for a message from another user, adding the sender's name and whether the admin
 * icon shows.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Wall.Main.UI.Contract
{
    public interface IWallReceivedStickerItem : IWallStickerItem,
        IPresenterView, IWallDispatchTimeItem
    {
        void SetUserName(string name);
        void SetAdminIcon(bool isAdminVisible);
    }
}
