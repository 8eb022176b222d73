/*
 * Fills a received wall text row: the base presenter sets the text, time and size and clears any
 * context menu, then this class adds the sender's name and the admin icon.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Model;

namespace BRITEVEX.Wall.Main.Presenter
{
	public class WallReceivedTextItemPresenter : WallTextItemPresenterBase<IWallReceivedTextItem, ReceivedTextWallMessageModel>
	{
		public WallReceivedTextItemPresenter(PresenterParameters parameters, int areaWidth, WallSettings wallSettings) : base(
			parameters, areaWidth, wallSettings)
		{
		}

		public override void SetData(ReceivedTextWallMessageModel model, int tag)
		{
			base.SetData(model, tag);
			UpdateUserName(model.UserModel.Name);
			UpdateUserRole(model);
		}

		private void UpdateUserName(string userName)
		{
			View.UserName = userName;
		}

		private void UpdateUserRole(ReceivedTextWallMessageModel model)
		{
			// Only the OWNER role shows the icon; any other role hides it, which also resets a
			// reused row.
			View.AdminIconVisible = model.UserModel.Role == WallUserRole.OWNER;
		}
	}
}
