/*
 * Drives the player profile popup. Scene nodes are looked up by id in InitializeComponents. The
 * home list and the navigation tabs are TableNodes built from bindings and data supplied by the
 * caller. Switching between the home list and a sub-feature container is done by posting named
 * events to scene state machines and toggling Visible flags. The Visible flag of _scrollHomeHolder
 * records which side is showing, and ShowContainerOutro and SetPanelFeatureState branch on it, so
 * the order of calls decides which transition events are posted. Closing through the close button
 * ends the popup with true.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.MVC;
using Monosyne.Utils;
using SF.Common.Network;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Trophies.UI;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using BRITEVEX.PlayerProfile.View.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.PlayerProfile.View
{
    /// <summary>
    /// <inheritdoc cref="IProfilePanelView"/>
    /// </summary>
    [SceneResource("PlayersProfile/Popup/scene@.object")]
    public class PlayerProfileView : PopupV3<bool>, IProfilePanelView, IPlayerProfileHomeView
    {
        /// <summary>
        /// Used only to build a throwaway TrophiesHomeScrollView whose item size sets the size of
        /// every navigation row.
        /// </summary>
        private readonly IUIFactory _uiFactory;
        private readonly ITableNodeFactory _tableNodeFactory;
        /// <summary>
        /// Awaited in ShowContainerOutro so the home outro event has DelayTime to play before the
        /// nodes are hidden.
        /// </summary>
        private readonly IDelayWrapper _wrapper;

        public ContainerNode SubFeaturesContainer => _subFeaturesContainer;

        /// <summary>
        /// Starts with an empty delegate, so the edit button can raise it even when nothing has
        /// subscribed.
        /// </summary>
        public event Action EditPlayerProfileClicked = delegate { };
        private const int DelayTime = 500;

        private WebImageCachedNode _avatarImage;
        private TableNode _navigationScroll;
        private TableNode _scroll;

        /// <summary>
        /// Makes the first ShowContainerOutro skip the outro event and the wait, after which it is
        /// false for good.
        /// </summary>
        private bool _isInitialShow = true;

        public PlayerProfileView(ContainerNode node, IWebImageLoader imageLoader, IUIFactory uiFactory,
            IHierarchicContentManager contentManager, ITableNodeFactory tableNodeFactory, IDelayWrapper wrapper) : base(node, contentManager)
        {
            _uiFactory = uiFactory;
            _tableNodeFactory = tableNodeFactory;
            _wrapper = wrapper;

            // _avatarPlaceholder is read here, so InitializeComponents, which assigns it, has to
            // have run before this constructor body.
            _avatarImage = new WebImageCachedNode(node.Game, imageLoader, true);
            _avatarPlaceholder.AddChild(_avatarImage);
        }

        public void SetUserImage(string image)
        {
            // Null, empty or whitespace-only input leaves whatever image was loaded before.
            if (!string.IsNullOrWhiteSpace(image))
                _avatarImage.LoadAsync(image, nameof(PlayerProfileView));
        }

        public void SetInnerCircleIndication(bool innerCircle)
        {
            if (innerCircle)
                BorderPRAS_ShowBorderPRAS();
            else
                BorderPRAS_HideBorderPRAS();
        }

        public void ShowHomeContainer()
        {
            // _scroll is only set by CreateHomeScroll, which has to be called first. The list
            // jumps back to its top before the intro event is posted.
            _scrollHomeHolder.Visible = true;
            _scroll.Visible = true;
            _scroll.ScrollToPosition(global::Monosyne.Vector2D.Zero, 0);
            ScrollHomeHolder_HomeIntro();
        }

        /// <summary>
        /// On the first call nothing animates and only the flag changes. On later calls, if home is
        /// showing, home_outro is posted and DelayTime is awaited. In every case one container is
        /// then hidden: the home holder and its list if home was visible, otherwise the sub-feature
        /// container, which gets no outro event of its own.
        /// </summary>
        public async Task ShowContainerOutro()
        {
            if (!_isInitialShow)
            {
                if (_scrollHomeHolder.Visible)
                {
                    ScrollHomeHolder_HomeOutro();
                    await _wrapper.Delay(DelayTime);
                }
            }
            else
                _isInitialShow = false;

            // Visible is read again after the await, so a change made during the wait decides
            // which branch runs.
            if (_scrollHomeHolder.Visible)
            {
                _scrollHomeHolder.Visible = false;
                _scroll.Visible = false;
            }
            else
                _subFeaturesContainer.Visible = false;
        }

        public void ShowFeatureContainer()
        {
            // The intro event is posted before the container becomes visible.
            FeatureHolder_SubFeatureIntro();
            _subFeaturesContainer.Visible = true;
        }

        public void SetPanelHomeState()
        {
            PanelProfile_LeftSubFeatureToProfile();
        }

        public void SetPanelFeatureState()
        {
            // Chooses by what is showing now. Called while home is visible, it posts
            // left_Profile_to_subFeature; called after ShowContainerOutro has hidden home, it
            // posts left_subFeature_to_subFeature.
            if (_scrollHomeHolder.Visible)
                PanelProfile_LeftProfileToSubFeature();
            else
                PanelProfile_LeftSubFeatureToSubFeature();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The lambda reads EditPlayerProfileClicked at click time, so handlers added after
            // initialization are also reached.
            _btnEditProfile.Clicked += () => { EditPlayerProfileClicked(); };
            _closeBtn.Clicked += CloseClicked;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                _closeBtn.Clicked -= CloseClicked;
                // DisposeIfNotNull covers a popup closed before CreateHomeScroll ever ran.
                _scroll.DisposeIfNotNull();
            }
        }

        private void CloseClicked()
        {
            // true becomes the popup's bool result when it is closed by the close button.
            DoClose(true);
        }

        private Size GetScrollContainerSize(ContainerNode node)
        {
            // Copies the size of the node's BoundingRect so a table can be made exactly as big as
            // the container it goes into.
            Size result = new Size();
            Rectangle.ToSize(ref node.BoundingRect, ref result);
            return result;
        }

        #region HomeTab

        public TableNode CreateHomeScroll(DataViewBindingEx binding, List<PlayerProfileFeatureShortModelBase> data, float wheelSensitivity)
        {
            // Sized to _containerHome. The table is fully configured and initialized before it is
            // added, and UpdateScroll runs after Initialize and reads its ContentSize.
            _scroll = _tableNodeFactory.Create(binding, GetScrollContainerSize(_containerHome), 1.0f);
            // Ties the table to the scroll bar found in InitializeComponents.
            _scroll.VerticalBar = _scroll_bar;
            _scroll.DataModel = new SimpleListModel<PlayerProfileFeatureShortModelBase>(data);
            _scroll.WheelSensitivity = wheelSensitivity;
            _scroll.Initialize();
            _containerHome.AddChild(_scroll);
            UpdateScroll(_scroll);

            return _scroll;
        }

        public TableNode UpdateElementsFromHomeScroll(List<PlayerProfileFeatureShortModelBase> data)
        {
            // Replaces the whole list model on the existing table, invalidates from index 0,
            // re-initializes and rechecks the scroll bar. The same TableNode is returned, so no
            // new node is added to _containerHome.
            _scroll.DataModel = new SimpleListModel<PlayerProfileFeatureShortModelBase>(data);
            _scroll.DataModel.Invalidate(0);
            _scroll.Initialize();
            UpdateScroll(_scroll);

            return _scroll;
        }

        #endregion HomeTab

        #region NavigationTab
        public void CreateNavigationScroll(DataViewBindingEx binding, List<NavigationViewModel> data)
        {
            // Unlike the home list, every navigation cell gets the same fixed size and ContentSize
            // is set by hand. For example, 4 tabs with a 120 by 80 item size give a 120 by 320
            // content area.
            _navigationScroll = _tableNodeFactory.Create(binding, GetScrollContainerSize(_containerTabs), 1.0f);
            _navigationScroll.DefaultColumnResizeMode = ResizeMode.CropOrExpand;
            _navigationScroll.DefaultRowResizeMode = ResizeMode.CropOrExpand;
            var defaultSize = GetDefaultScrollItemSize();
            _navigationScroll.DefaultColumnWidth = defaultSize.Width;
            _navigationScroll.DefaultRowHeight = defaultSize.Height;
            _navigationScroll.DataModel = new SimpleListModel<NavigationViewModel>(data);
            _navigationScroll.ContentSize = new Size(defaultSize.Width, data.Count * defaultSize.Height);
            _navigationScroll.Initialize();
            _containerTabs.AddChild(_navigationScroll);
        }

        private Size GetDefaultScrollItemSize()
        {
            // The template view is created only to read its ItemSize, and the using block disposes
            // it right away.
            using (var result = _uiFactory.Create<TrophiesHomeScrollView>())
            {
                return new Size(result.ItemSize.Width, result.ItemSize.Height);
            }
        }

        public void UpdateNavigationScroll(List<NavigationViewModel> data)
        {
            // Only the data model is swapped; ContentSize and cell sizes keep the values set in
            // CreateNavigationScroll.
            _navigationScroll.DataModel = new SimpleListModel<NavigationViewModel>(data);
        }
        #endregion NavigationTab

        private void UpdateScroll(TableNode scroll)
        {
            // Hides the bar background when everything fits. A content height of 300 or exactly
            // 400 in a 400-high table hides it; 401 shows it.
            _scroll_bar_bg.Hidden = scroll.ContentSize.Height <= scroll.BoundingRect.Height;
        }

        // auto generated
        #region

        public void FeatureHolder_SubFeatureStatic()
        {
            // Each generated method posts one fixed event name to one node's state machine. The
            // names are plain strings, so the compiler does not check them against the scene.
            _featureHolder.PostStateMachineEvent("subFeature_static");
        }

        public void FeatureHolder_SubFeatureHidden()
        {
            _featureHolder.PostStateMachineEvent("subFeature_hidden");
        }

        public void FeatureHolder_SubFeatureIntro()
        {
            _featureHolder.PostStateMachineEvent("subFeature_intro");
        }

        public void FeatureHolder_SubFeatureOutro()
        {
            _featureHolder.PostStateMachineEvent("subFeature_outro");
        }

        public void FeatureHolder_SubFeatureToSubFeature()
        {
            _featureHolder.PostStateMachineEvent("subFeature_to_subFeature");
        }

        public void FeatureHolder_SubFeatureToHome()
        {
            _featureHolder.PostStateMachineEvent("subFeature_to_Home");
        }

        public void ScrollHomeHolder_HomeStatic()
        {
            _scrollHomeHolder.PostStateMachineEvent("home_static");
        }

        public void ScrollHomeHolder_HomeHidden()
        {
            _scrollHomeHolder.PostStateMachineEvent("home_hidden");
        }

        public void ScrollHomeHolder_HomeIntro()
        {
            _scrollHomeHolder.PostStateMachineEvent("home_intro");
        }

        public void ScrollHomeHolder_HomeOutro()
        {
            _scrollHomeHolder.PostStateMachineEvent("home_outro");
        }

        public void ScrollHomeHolder_HomeToSubFeature()
        {
            _scrollHomeHolder.PostStateMachineEvent("home_to_subFeature");
        }

        public void Scroll_bar_spr_vertical_fixed_Default()
        {
            _scroll_bar_spr_vertical_fixed.PostStateMachineEvent("default");
        }

        public void Scroll_bar_spr_vertical_fixed_Hidden()
        {
            _scroll_bar_spr_vertical_fixed.PostStateMachineEvent("hidden");
        }

        public void Scroll_bar_spr_vertical_fixed_Intro()
        {
            _scroll_bar_spr_vertical_fixed.PostStateMachineEvent("intro");
        }

        public void PanelProfile_LeftProfileStatic()
        {
            _panelProfile.PostStateMachineEvent("left_Profile_static");
        }

        public void PanelProfile_LeftSubFeatureStatic()
        {
            _panelProfile.PostStateMachineEvent("left_subFeature_static");
        }

        public void PanelProfile_LeftProfileIntro()
        {
            _panelProfile.PostStateMachineEvent("left_Profile_intro");
        }

        public void PanelProfile_LeftProfileToSubFeature()
        {
            _panelProfile.PostStateMachineEvent("left_Profile_to_subFeature");
        }

        public void PanelProfile_LeftSubFeatureToProfile()
        {
            _panelProfile.PostStateMachineEvent("left_subFeature_to_Profile");
        }

        public void PanelProfile_LeftSubFeatureToSubFeature()
        {
            _panelProfile.PostStateMachineEvent("left_subFeature_to_subFeature");
        }

        public void BorderPRAS_HideBorderPRAS()
        {
            _borderPRAS.PostStateMachineEvent("hideBorderPRAS");
        }

        public void BorderPRAS_ShowBorderPRAS()
        {
            _borderPRAS.PostStateMachineEvent("showBorderPRAS");
        }

        public void BtnEditProfile_NoSoundHover()
        {
            _btnEditProfile.PostStateMachineEvent("noSoundHover");
        }

        public void BtnEditProfile_YesSoundHover()
        {
            _btnEditProfile.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnEditProfile_Up()
        {
            _btnEditProfile.PostStateMachineEvent("up");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void CloseBtn_AnimIntro()
        {
            _closeBtn.PostStateMachineEvent("anim_intro");
        }

        public void CloseBtn_Hidden()
        {
            _closeBtn.PostStateMachineEvent("hidden");
        }

        protected override void InitializeComponents()
        {
            // Lookups start at the scene root, and each child is searched inside a parent assigned
            // earlier in this method. Moving a line above its parent's lookup would call FindById
            // on a null field.
            _featureHolder = _sceneObject.FindById<ControlNode>("FeatureHolder");
            _scrollHomeHolder = _sceneObject.FindById<ControlNode>("ScrollHomeHolder");
            _panelProfile = _sceneObject.FindById<ControlNode>("panelProfile");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");

            _subFeaturesContainer = _featureHolder.FindById<ContainerNode>("SubFeaturesContainer");

            _containerHome = _scrollHomeHolder.FindById<ContainerNode>("ContainerHome");

            _scroll_bar_spr_vertical_fixed = _scrollHomeHolder.FindById<ControlNode>("scroll_bar_spr_vertical_fixed");

            _leftSideBackground = _panelProfile.FindById<ContainerNode>("LeftSideBackground");
            _subFeatureData = _panelProfile.FindById<ContainerNode>("SubFeatureData");
            _avatarCircle1 = _panelProfile.FindById<ContainerNode>("AvatarCircle1");
            _avatar = _panelProfile.FindById<ContainerNode>("Avatar");
            _btnEditProfile = _panelProfile.FindById<ButtonNode>("BtnEditProfile");
            _avatarCircle2 = _panelProfile.FindById<ContainerNode>("AvatarCircle2");
            _avatarCircle3 = _panelProfile.FindById<ContainerNode>("AvatarCircle3");
            _sweep = _panelProfile.FindById<RenderStatesNode>("sweep");

            _scroll_bar_container = _scroll_bar_spr_vertical_fixed.FindById<ContainerNode>("scroll_bar_container");

            _containerTabs = _subFeatureData.FindById<ContainerNode>("ContainerTabs");
            _scroll_bar_spr_vertical_hidden = _subFeatureData.FindById<ContainerNode>("scroll_bar_spr_vertical_hidden");

            _containerPlayerPic = _avatar.FindById<ContainerNode>("ContainerPlayerPic");

            _btnEditProfileUp = _btnEditProfile.FindById<ContainerNode>("BtnEditProfileUp");
            _btnEditProfileDown = _btnEditProfile.FindById<ContainerNode>("BtnEditProfileDown");
            _btnEditProfileHover = _btnEditProfile.FindById<ContainerNode>("BtnEditProfileHover");

            _scroll_bar_bg = _scroll_bar_container.FindById<ContainerNode>("scroll_bar_bg");
            _scroll_bar = _scroll_bar_container.FindById<SpriteScrollBarNode>("scroll_bar");

            _scroll_bar_hidden_container = _scroll_bar_spr_vertical_hidden.FindById<ContainerNode>("scroll_bar_hidden_container");

            _avatarPlaceholder = _containerPlayerPic.FindById<ContainerNode>("avatarPlaceholder");
            _borderPRAS = _containerPlayerPic.FindById<ControlNode>("BorderPRAS");

            _scroll_bar_hidden = _scroll_bar_hidden_container.FindById<SpriteScrollBarNode>("scroll_bar_hidden");
            // The base implementation runs only after every field here is set.
            base.InitializeComponents();
        }

        // Game objects
        public ControlNode _featureHolder;
        /// <summary>
        /// Its Visible flag records whether the home list or a sub-feature is showing.
        /// </summary>
        public ControlNode _scrollHomeHolder;
        public ControlNode _panelProfile;
        public ButtonNode _closeBtn;
        /// <summary>
        /// Exposed through SubFeaturesContainer; ShowContainerOutro hides it and
        /// ShowFeatureContainer shows it.
        /// </summary>
        public ContainerNode _subFeaturesContainer;
        public ContainerNode _containerHome;
        public ControlNode _scroll_bar_spr_vertical_fixed;
        public ContainerNode _leftSideBackground;
        public ContainerNode _subFeatureData;
        public ContainerNode _avatarCircle1;
        public ContainerNode _avatar;
        public ButtonNode _btnEditProfile;
        public ContainerNode _avatarCircle2;
        public ContainerNode _avatarCircle3;
        public RenderStatesNode _sweep;
        public ContainerNode _scroll_bar_container;
        public ContainerNode _containerTabs;
        public ContainerNode _scroll_bar_spr_vertical_hidden;
        public ContainerNode _containerPlayerPic;
        public ContainerNode _btnEditProfileUp;
        public ContainerNode _btnEditProfileDown;
        public ContainerNode _btnEditProfileHover;
        /// <summary>
        /// UpdateScroll hides or shows it depending on whether the home list overflows.
        /// </summary>
        public ContainerNode _scroll_bar_bg;
        /// <summary>
        /// Becomes the home table's VerticalBar in CreateHomeScroll.
        /// </summary>
        public SpriteScrollBarNode _scroll_bar;
        public ContainerNode _scroll_bar_hidden_container;
        /// <summary>
        /// Parent of the avatar image created in the constructor.
        /// </summary>
        public ContainerNode _avatarPlaceholder;
        /// <summary>
        /// SetInnerCircleIndication drives it through the show and hide border events.
        /// </summary>
        public ControlNode _borderPRAS;
        public SpriteScrollBarNode _scroll_bar_hidden;
        #endregion
    }
}
