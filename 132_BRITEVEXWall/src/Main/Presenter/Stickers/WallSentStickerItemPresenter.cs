/*
 * Presenter for a sent-sticker list item. It adds nothing to the base class, which shows the
 * sticker image and send time, and it binds to the plain sticker item view.
 */
using SF.Common.Logging;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Model.Stickers;
using Monosyne.Components;
using Monosyne.MVC;

namespace BRITEVEX.Wall.Main.Presenter.Stickers
{
    public class WallSentStickerItemPresenter : WallStickerItemPresenterBase<IWallStickerItem, WallSentStickerMessageModel>
    {
        public WallSentStickerItemPresenter(PresenterParameters parameters) : base(parameters)
        {
        }
    }
}
