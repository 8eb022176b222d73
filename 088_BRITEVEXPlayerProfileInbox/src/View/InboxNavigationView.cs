/*
 * Provides the inbox tab in the profile navigation bar. The view model adds no members to
 * NavigationViewModel. The view looks up its tab nodes by id and turns a tap into a request to
 * open the inbox page. SetData compares the previous and new IsSelected values to choose which tab
 * animation to play.
 */
using System;
using XLog;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System.Collections.Generic;

namespace BRITEVEX.PlayerProfile.Inbox.View
{
    public class InboxNavigationViewModel : NavigationViewModel
    {
    }
    
    [SceneResource(resourceName: "PlayersProfile/Popup/scene.tabInbox.object", screenName: ScreenConstructor.Hall)]
	public class InboxNavigationView : ScrollItemResizableNode, IDataView<InboxNavigationViewModel>, IScrollItem, IProfileItemWithPageView
    {
		/// <summary>
		/// The last model passed to SetData, kept so the next call can detect a change in
		/// selection; it is null until the first call.
		/// </summary>
		private InboxNavigationViewModel _model;
		
		public ControlNode _tabInbox;
		public WidgetNode _btnTabInbox;
		public IReadOnlyCollection<BitmapTextNode> _btnTabInboxtxtGiftsSubFeature;
        
		public event Action<PlayerProfilePageType> ChangePageButtonClicked = b => { };

        public InboxNavigationView(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Only TapEvent touches raise ChangePageButtonClicked; other touch events on the tab
            // are ignored.
            _btnTabInbox.TouchEvent += (n, tap) =>
                tap.FilterEvent<TapEvent>(() => ChangePageButtonClicked(PlayerProfilePageType.Inbox));
        }

        /// <summary>
        /// Trace: with no previous model, IsSelected true posts "animSelect" and false posts "up".
        /// Going from selected to unselected posts only "animDeselect" and returns before "up".
        /// Going from unselected to selected, or staying selected, posts "animSelect".
        /// </summary>
        public void SetData(InboxNavigationViewModel model, int tag)
        {
			var oldModel = _model;
			_model = model;
			if (oldModel != null && (oldModel.IsSelected && !model.IsSelected))
			{
				BtnTabInbox_AnimDeselect();
				return;
			}
			if (_model.IsSelected)
			{
				BtnTabInbox_AnimSelect();
				return;
			}
			BtnTabInbox_Up();
        }
		
		public void BtnTabInbox_Up()
		{
			_btnTabInbox.PostStateMachineEvent("up");
		}
		
		public void BtnTabInbox_Down()
		{
			_btnTabInbox.PostStateMachineEvent("down");
		}
		
		public void BtnTabInbox_AnimDeselect()
		{
			_btnTabInbox.PostStateMachineEvent("animDeselect");
		}
		
		public void BtnTabInbox_AnimSelect()
		{
			_btnTabInbox.PostStateMachineEvent("animSelect");
		}
		
		protected override void InitializeComponents()
		{
			_tabInbox = _sceneObject.FindById<ControlNode>("tabInbox");
			_btnTabInbox = _tabInbox.FindById<WidgetNode>("btnTabInbox");
			// FindAllById returns a collection, so several text nodes sharing this id are all
			// captured.
			_btnTabInboxtxtGiftsSubFeature = _btnTabInbox.FindAllById<BitmapTextNode>("txtGiftsSubFeature");
			base.InitializeComponents();
		}
    }
}
