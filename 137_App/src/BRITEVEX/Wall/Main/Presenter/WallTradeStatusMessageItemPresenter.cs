// Shows a trade status post in the status view: its text with the sender's name and the item's name.
using System.Collections.Generic;
using Monosyne.Components;
using Monosyne.MVC;
using SF.Common.UI.ModelView;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI;
using BRITEVEX.Wall.WallTrade.Model;

namespace BRITEVEX.Wall.Main.Presenter
{
    public class WallTradeStatusMessageItemPresenter : PresenterBase<IWallStatusMessageItem>, IDataView<WallTradeStatusModel>, IScrollItem
    {
        public WallTradeStatusMessageItemPresenter(PresenterParameters parameters) : base(parameters)
        {
        }

        public void SetData(WallTradeStatusModel model, int tag)
        {
            string text = WallMessagesTextExtensions.FormatSenderName(model.MessageText, model.UserModel.Name);
            View.SetStatusMessage(WallMessagesTextExtensions.FormatItemName(text, model.ItemName));
        }

        public void Dispose()
        {
        }

        public IReadOnlyList<GameComponent> Views => View.Views;
        public Monosyne.Size ItemSize => View.ViewItemSize;
    }
}
