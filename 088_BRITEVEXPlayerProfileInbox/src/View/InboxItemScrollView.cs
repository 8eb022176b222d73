/*
 * Shows the inbox entry on the profile home screen, loaded from a scene resource.
 * InitializeComponents finds the panel, button and two text nodes by id, and the constructor turns
 * a button click into a request to open the inbox page. The remaining helpers post named
 * state-machine events ("noSoundHover", "yesSoundHover", "up") to the button.
 */
using System;
using XLog;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.PlayerProfile.Inbox.View
{
    [SceneResource(resourceName: "PlayersProfile/Popup/sceneInbox.object", screenName: ScreenConstructor.Hall)]
	public class InboxItemScrollView : ScrollItemResizableNode, IDataView<InboxShortModel>, IScrollItem, IProfileItemWithPageView
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("InboxItemScrollView");
		
		public ControlNode _inboxPanel;
		public ButtonNode _btnInbox;
		public BitmapTextNode _txtGifts;
		public BitmapTextNode _txtCollectGifts;
        
		/// <summary>
		/// Starts as a no-op handler, so the click lambda can raise it even when nothing has
		/// subscribed.
		/// </summary>
		public event Action<PlayerProfilePageType> ChangePageButtonClicked = b => { };

        public InboxItemScrollView(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // This relies on _btnInbox already being assigned when the base constructor returns; a
            // null button would throw here.
            _btnInbox.Clicked += () => ChangePageButtonClicked(PlayerProfilePageType.Inbox);
        } 

        public void SetData(InboxShortModel models, int tag)
        {
            
        }
		
		public void BtnInbox_NoSoundHover()
		{
			_btnInbox.PostStateMachineEvent("noSoundHover");
		}
		
		public void BtnInbox_YesSoundHover()
		{
			_btnInbox.PostStateMachineEvent("yesSoundHover");
		}
		
		public void BtnInbox_Up()
		{
			_btnInbox.PostStateMachineEvent("up");
		}
		
		protected override void InitializeComponents()
		{
			// The panel is looked up first because the button and text nodes are searched inside
			// it.
			_inboxPanel = _sceneObject.FindById<ControlNode>("inboxPanel");
			_btnInbox = _inboxPanel.FindById<ButtonNode>("btnInbox");
			_txtGifts = _inboxPanel.FindById<BitmapTextNode>("txtGifts");
			_txtCollectGifts = _inboxPanel.FindById<BitmapTextNode>("txtCollectGifts");
			// The base initialization runs only after every field has been assigned.
			base.InitializeComponents();
		}
    }
}
