/*
 * Shows the My Profile tab in the profile navigation list and reports taps on it. Tapping the tab
 * button raises ChangePageButtonClicked with PlayerProfilePageType.Home. SetData compares the
 * previous model's selection with the new one to pick the deselect, select or plain up animation.
 */
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using System;
using System.Collections.Generic;

namespace BRITEVEX.PlayerProfile.View
{
    [SceneResource("PlayersProfile/Popup/scene.tabProfile.object")]
    public class ProfileNavigationView : ScrollItemResizableNode,
        IDataView<ProfileNavigationViewModel>, IProfileItemWithPageView
    {
        public ProfileNavigationViewModel _model;

        public ControlNode _tabProfile;
        public Monosyne.Scene.V3.Widgets.WidgetNode _btnTabProfile;
        public IReadOnlyCollection<BitmapTextNode> _btnTabProfiletxtMyProfileSubFeature;

        /// <summary>
        /// Has no default handler, so a tap before anything subscribes throws a
        /// NullReferenceException.
        /// </summary>
        public event Action<PlayerProfilePageType> ChangePageButtonClicked;

        public ProfileNavigationView(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // _btnTabProfile is read here, so InitializeComponents must have assigned it before
            // this body runs. The page type sent is always Home, whatever the model holds.
            _btnTabProfile.TouchEvent += (n, touchEvent) => touchEvent.FilterEvent<TapEvent>(() =>
            {
                ChangePageButtonClicked(PlayerProfilePageType.Home);
            });
        }

        public void SetData(ProfileNavigationViewModel model, int tag)
        {
            // On the first call _model is null, so wasSelected is false. Selected followed by
            // unselected gives AnimDeselect. Any call with a selected model gives AnimSelect, even
            // if it was already selected. Unselected twice gives Up.
            var wasSelected = _model != null && _model.IsSelected;
            _model = model;

            if (wasSelected && !model.IsSelected)
                BtnTabProfile_AnimDeselect();
            else if (_model.IsSelected)
                BtnTabProfile_AnimSelect();
            else
                BtnTabProfile_Up();
        }

        // auto generated 
        #region

        public void BtnTabProfile_Up()
        {
            _btnTabProfile.PostStateMachineEvent("up");
        }

        public void BtnTabProfile_Down()
        {
            _btnTabProfile.PostStateMachineEvent("down");
        }

        public void BtnTabProfile_AnimDeselect()
        {
            _btnTabProfile.PostStateMachineEvent("animDeselect");
        }

        public void BtnTabProfile_AnimSelect()
        {
            _btnTabProfile.PostStateMachineEvent("animSelect");
        }

        protected override void InitializeComponents()
        {
            _tabProfile = _sceneObject.FindById<ControlNode>("tabProfile");
            _btnTabProfile = _tabProfile.FindById<Monosyne.Scene.V3.Widgets.WidgetNode>("btnTabProfile");
            // Collects every text node with this id under the button, not just the first.
            _btnTabProfiletxtMyProfileSubFeature = _btnTabProfile.FindAllById<BitmapTextNode>("txtMyProfileSubFeature");
            base.InitializeComponents();
        }

        #endregion
    }

    /// <summary>
    /// Adds nothing to NavigationViewModel; it gives the profile tab its own model type.
    /// </summary>
    public class ProfileNavigationViewModel : NavigationViewModel
    {
    }
}
