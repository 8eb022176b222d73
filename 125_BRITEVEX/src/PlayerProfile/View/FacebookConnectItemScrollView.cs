/*
 * Scroll-list item, loaded from a scene resource, whose background button turns a click into a
 * ConnectionFacebook action for subscribers of ButtonClicked. SetData leaves the item unchanged
 * for any model.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Model;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Views;

namespace BRITEVEX.PlayerProfile.View
{
	[SceneResource("PlayersProfile/Popup/sceneFb.object", ScreenConstructor.Local, SceneVersion.HD)]
	public class FacebookConnectItemScrollView : ScrollItemNode, IDataView<FacebookConnectModel>, IProfileViewButton<PlayerProfileButtonActionModel>
	{
		public ControlNode _fbPanel;
		public ButtonNode _btnFbBg;
		public BitmapTextNode _txtConnect;
		public event Action<PlayerProfileButtonActionModel> ButtonClicked;
		public FacebookConnectItemScrollView(AbstractNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{
			// The constructor relies on _btnFbBg being set by the time the base constructor
			// returns. Each click raises one new ConnectionFacebook action.
			_btnFbBg.Clicked += delegate
			{
				ButtonClicked(new PlayerProfileButtonActionModel(PlayerProfileButtonActionType.ConnectionFacebook));
			};
		}
		public void SetData(FacebookConnectModel model, int tag)
		{
		}
		public void BtnFbBg_Up()
		{
			_btnFbBg.PostStateMachineEvent("up");
		}
		protected override void InitializeComponents()
		{
			_fbPanel = _sceneObject.FindById<ControlNode>("fbPanel");
			// The lookups are nested, panel then button then text, so each one depends on the
			// previous one having found its node.
			_btnFbBg = _fbPanel.FindById<ButtonNode>("btnFbBg");
			_txtConnect = _btnFbBg.FindById<BitmapTextNode>("txtConnect");
			base.InitializeComponents();
		}
	}
}
