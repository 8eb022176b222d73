/*
 * The trophies tab of the profile's left panel. Tapping btnTabTrophies raises
 * ChangePageButtonClicked with the trophies page. SetData moves the button's state machine to
 * "animSelect" when the model marks the tab as selected, and to "up" otherwise.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Trophies.Model.Scroll;
using BRITEVEX.PlayerProfile.UiCommon.Views;

namespace BRITEVEX.PlayerProfile.Trophies.UI
{
    /// <summary>
    /// The trophies tab of the profile's left panel (btnTabTrophies): a tap opens the trophies page; the tab is shown
    /// selected while the page is.
    /// </summary>
    [SceneResource("PlayersProfile/Popup/scene.tabTrophies.object")]
    public class TrophiesNavigationView : ScrollItemResizableNode, IDataView<TrophiesNavigationViewModel>, IScrollItem, IProfileItemWithPageView
    {
        public ButtonNode _btnTabTrophies;

        /// <summary>
        /// Empty default handler, so the tap can raise the event with no subscribers.
        /// </summary>
        public event Action<PlayerProfilePageType> ChangePageButtonClicked = page => { };

        public TrophiesNavigationView(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _btnTabTrophies.Clicked += () => ChangePageButtonClicked(PlayerProfilePageType.Trophies);
        }

        public void SetData(TrophiesNavigationViewModel model, int tag)
        {
            // This is sent on every fill, so a tab that loses the selection goes back to "up"
            // instead of staying in its selected state.
            _btnTabTrophies.PostStateMachineEvent(model.IsSelected ? "animSelect" : "up");
        }

        protected override void InitializeComponents()
        {
            _btnTabTrophies = _sceneObject.FindById<ButtonNode>("btnTabTrophies");
            base.InitializeComponents();
        }
    }
}
