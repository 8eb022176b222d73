/*
 * Fills one received-sticker list item. The base class sets the sticker image and send time first;
 * this class then shows the sender's name and turns on the admin icon only when the sender's role
 * is Admin.
 */
using SF.Common.Logging;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Model.Stickers;
using BRITEVEX.Wall.API.Models;
using Monosyne.Components;
using Monosyne.MVC;

namespace BRITEVEX.Wall.Main.Presenter.Stickers
{
    public class WallReceivedStickerItemPresenter : WallStickerItemPresenterBase<IWallReceivedStickerItem, WallReceivedStickerMessageModel>
    {
        public WallReceivedStickerItemPresenter(PresenterParameters parameters) : base(parameters)
        {
        }

        public override void SetData(WallReceivedStickerMessageModel model, int tag)
        {
            base.SetData(model, tag);
            
            // UserModel is read without a null check, so every received-sticker model must carry a
            // user.
            UpdateUserName(model.UserModel.Name);
            UpdateUserRole(model);
        }

        private void UpdateUserName(string userName)
        {
            View.SetUserName(userName);
        }

        private void UpdateUserRole(WallReceivedStickerMessageModel model)
        {
            View.SetAdminIcon(model.UserModel.Role == WallUserRole.Admin);
        }
    }
}
