/*
 * Drives one row of the clan member list: SetData binds a ClanUserViewModel, fills the name,
 * avatar, role and chest points, and then applies the selection state. The row listens to the view
 * model's StateUpdated event, so selection changes only refresh the kick-out button and the
 * highlight, not the rest of the row. Taps go back to the view model. A row tap is forwarded only
 * when an admin views a non-admin member, while the kick-out button forwards every click. The
 * highlight and role visuals are switched by posting named events to the scene nodes' state
 * machines.
 */
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Sprite;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.Utils;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Model;

namespace BRITEVEX.Clans.Arena.Lobby.View.UserList
{
    [SceneResource("Clans/LobbyVer2/sceneUserItem@.object", ScreenConstructor.Code)]
    public class ClanUserInfoView : ScrollItemNode, IDataView<ClanUserViewModel>
    {
        private ClanUserViewModel _viewModel;

        /// <summary>
        /// Speciality AVATAR LOAD
        /// </summary>
        private readonly WebImageCachedNode _avatarImageControl;
        
        public ControlNode _userContainer;
        public ControlNode _roleHighlight;
        public BitmapTextNode _statusItemLeaderTxt;
        public BitmapTextNode _statusItemMemberTxt;
        public BitmapTextNode _name;
        public BitmapTextNode _emptyClanPointsText;
        public BitmapTextNode _userLeaguePointsTxt;
        public ButtonNode _itemTouch;
        public ContainerNode _placeAvatarContainer;
        public ButtonNode _kickOutBtn;
        public BitmapTextNode _removeBtnTxt;
        
        /// <summary>
        /// The body uses _placeAvatarContainer, _itemTouch and _kickOutBtn at once. They must
        /// already be filled in by InitializeComponents when the base constructor returns, or these
        /// lines fail on null.
        /// </summary>
        public ClanUserInfoView(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(node, contentManager)
        {
            _avatarImageControl = new WebImageCachedNode(_placeAvatarContainer.Game, webImageLoader, true);
            _placeAvatarContainer.AddChild(_avatarImageControl);

            _itemTouch.Clicked += OnItemClicked;
            _kickOutBtn.Clicked += OnKickOutClicked;
        }

        /// <summary>
        /// The kick-out button is visible only while the row is selected, because OnStateUpdated
        /// hides it otherwise. The click goes to the view model without the CanSelectItem check.
        /// </summary>
        private void OnKickOutClicked()
        {
            _viewModel.DoKickOutMemberEvent();
        }

        private void OnItemClicked()
        {
            if (CanSelectItem)
            {
                _viewModel.DoItemClickedEvent();
            }
        }

        /// <summary>
        /// A row is selectable only when the viewer is an admin and the listed user is not. For
        /// example, an admin viewing a member can select it, but an admin viewing another admin, or
        /// a member viewing anyone, cannot.
        /// </summary>
        private bool CanSelectItem => _viewModel.ViewerRole == ClanUserRole.Admin && _viewModel.ClanUserModel.UserRole != ClanUserRole.Admin;
        public void SetData(ClanUserViewModel viewModel, int tag)
        {
            // The row can be given a new view model. Unsubscribing the previous one stops its
            // StateUpdated from still changing this row.
            if (_viewModel != null)
            {
                _viewModel.StateUpdated -= OnStateUpdated;
            }
            _viewModel = viewModel;
            _viewModel.StateUpdated += OnStateUpdated;
            
            _name.TextLineRenderer.Text = viewModel.ClanUserModel.Name;
            
            // Clearing the sprite first means a row with no avatar URL shows no picture instead of
            // the last loaded one.
            _avatarImageControl.SpriteFrameSheetReference = null;
            if (!string.IsNullOrEmpty(viewModel.ClanUserModel.AvatarUrl))
            {
                _avatarImageControl.LoadAsync(viewModel.ClanUserModel.AvatarUrl, "ClanUserInfoView");
            }

            SetUserRole();
            SetUserChestsPoints(viewModel.ClanChestsUserStateModel);
            // This applies the current selection state straight away, since StateUpdated only
            // fires on later changes.
            OnStateUpdated();
        }

        private void SetUserRole()
        {
            // The role enum's name becomes the event parameter, so ClanUserRole.Admin sends
            // "Admin". The container's state machine must handle each role name.
            _userContainer.StateMachine.SendEvent(new ParamEvent<string>(_viewModel.ClanUserModel.UserRole.ToString()));
        }

        /// <summary>
        /// The checks run in order of precedence: the viewer's own row always gets the admin
        /// highlight, even when selected. Otherwise a selected row gets the member highlight and
        /// any other row gets the default.
        /// </summary>
        private void Highlight()
        {
            if (_viewModel.ClanUserModel.IsOwn)
            {
                RoleHighlight_HighlightAdmin();
                return;
            }

            if (_viewModel.IsSelected)
            {
                RoleHighlight_HighlightMember();
                return;
            }

            RoleHighlight_Default();
        }

        private void SetUserChestsPoints(BRITEVEX.Clans.API.Chests.Model.State.ClanChestsUserStateModel clanChestsUserStateModel)
        {
            // Points above zero are shown formatted. Zero or negative points show the placeholder
            // text already set on the _emptyClanPointsText node.
            _userLeaguePointsTxt.TextLineRenderer.Text = clanChestsUserStateModel.Points > 0 ? clanChestsUserStateModel.Points.ToCommaSeparatedString() : _emptyClanPointsText.TextLineRenderer.Text;
        }
        
        private void OnStateUpdated()
        {
            _kickOutBtn.Hidden = !_viewModel.IsSelected;
            Highlight();
        }
        
        #region Native state machine invoke methods

        /// <summary>
        /// These public methods post fixed event names to the matching node's state machine. The
        /// names must match the states defined in the scene resource.
        /// </summary>
        public void UserContainer_Admin()
        {
            _userContainer.PostStateMachineEvent("Admin");
        }

        public void UserContainer_Member()
        {
            _userContainer.PostStateMachineEvent("Member");
        }

        public void RoleHighlight_Default()
        {
            _roleHighlight.PostStateMachineEvent("default");
        }

        public void RoleHighlight_HighlightAdmin()
        {
            _roleHighlight.PostStateMachineEvent("highlightAdmin");
        }

        public void RoleHighlight_HighlightMember()
        {
            _roleHighlight.PostStateMachineEvent("highlightMember");
        }

        public void ItemTouch_Up()
        {
            _itemTouch.PostStateMachineEvent("up");
        }

        public void KickOutBtn_Up()
        {
            _kickOutBtn.PostStateMachineEvent("up");
        }

        #endregion
        
        protected override void InitializeComponents()
        {
            // Each lookup after the first searches inside a node found earlier, so the order
            // matters: _userContainer comes before its children, and _kickOutBtn before
            // _removeBtnTxt.
            _userContainer = _sceneObject.FindById<ControlNode>("userContainer");
            _roleHighlight = _userContainer.FindById<ControlNode>("roleHighlight");
            _statusItemLeaderTxt = _userContainer.FindById<BitmapTextNode>("statusItemLeaderTxt");
            _statusItemMemberTxt = _userContainer.FindById<BitmapTextNode>("statusItemMemberTxt");
            _name = _userContainer.FindById<BitmapTextNode>("name");
            _emptyClanPointsText = _userContainer.FindById<BitmapTextNode>("emptyClanPointsText");
            _userLeaguePointsTxt = _userContainer.FindById<BitmapTextNode>("userLeaguePointsTxt");
            _itemTouch = _userContainer.FindById<ButtonNode>("itemTouch");
            _placeAvatarContainer = _userContainer.FindById<ContainerNode>("PlaceAvatarContainer");
            _kickOutBtn = _userContainer.FindById<ButtonNode>("kickOutBtn");
            _removeBtnTxt = _kickOutBtn.FindById<BitmapTextNode>("removeBtnTxt");
            base.InitializeComponents();
        }
    }
}
