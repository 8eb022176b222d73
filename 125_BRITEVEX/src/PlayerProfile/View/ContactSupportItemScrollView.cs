/*
 * Scroll-list item, loaded from a scene resource, that shows a contact-support panel and turns a
 * click on that panel into a Support action for subscribers of ButtonClicked. SetData leaves the
 * item unchanged for any model.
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
	[SceneResource("PlayersProfile/Popup/sceneSup.object", ScreenConstructor.Local, SceneVersion.HD)]
	public class ContactSupportItemScrollView : ScrollItemNode, IDataView<ContactSupportModel>, IProfileViewButton<PlayerProfileButtonActionModel>
	{
		public ButtonNode _supportPanel;
		public BitmapTextNode _txtContactSupport;
		public event Action<PlayerProfileButtonActionModel> ButtonClicked;
		public ContactSupportItemScrollView(AbstractNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{
			// The constructor relies on _supportPanel being set by the time the base constructor
			// returns. Each click raises one new Support action.
			_supportPanel.Clicked += delegate
			{
				ButtonClicked(new PlayerProfileButtonActionModel(PlayerProfileButtonActionType.Support));
			};
		}
		public void SetData(ContactSupportModel model, int tag)
		{
		}
		public void SupportPanel_Up()
		{
			_supportPanel.PostStateMachineEvent("up");
		}
		protected override void InitializeComponents()
		{
			_supportPanel = _sceneObject.FindById<ButtonNode>("SupportPanel");
			// The text node is looked up inside the panel rather than the whole scene, so the
			// panel lookup must come first.
			_txtContactSupport = _supportPanel.FindById<BitmapTextNode>("txtContactSupport");
			base.InitializeComponents();
		}
	}
}
