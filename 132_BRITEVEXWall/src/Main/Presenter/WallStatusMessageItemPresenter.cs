/*
 * Fills a wall status row. SetData passes the message body and the sender name to FormatSenderName
 * and shows the result. The row keeps no state, and its Views and ItemSize come straight from the
 * view.
 */
using System.Collections.Generic;
using Monosyne.Components;
using Monosyne.MVC;
using SF.Common.UI.ModelView;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI;
using BRITEVEX.Wall.Model;

namespace BRITEVEX.Wall.Main.Presenter
{
	public class WallStatusMessageItemPresenter : PresenterBase<IWallStatusMessageItem>, IDataView<WallStatusMessageModel>, IScrollItem
	{
		public WallStatusMessageItemPresenter(PresenterParameters parameters) : base(parameters)
		{
		}

		public void SetData(WallStatusMessageModel model, int tag)
		{
			string statusMessage = WallMessagesTextExtensions.FormatSenderName(model.TextBody, model.UserModel.Name);
			View.SetStatusMessage(statusMessage);
		}

		public void Dispose()
		{
			View.Dispose();
		}

		public IReadOnlyList<GameComponent> Views => View.Views;
		public Monosyne.Size ItemSize => View.ViewItemSize;
	}
}
