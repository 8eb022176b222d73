/*
 * Drives the clan member list panel in the lobby. It hosts a scroll node supplied from outside,
 * shows the header with member capacity and chest points, and shows one static action button whose
 * caption depends on a UserListActionButtonState. Captions are read once in the constructor from
 * hidden text nodes in the scene and kept in a dictionary. Clicks on the button are re-raised as
 * ActionButtonClicked, and Disposing fires after the base disposal. The getters expose the sizes
 * of the button, the margins and the scroll holder, for laying out the scroll content. The other
 * methods only toggle visibility or set texts and colour.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Lobby.View.UserList
{
    [SceneResource("Clans/LobbyVer2/sceneUserList@.object", ScreenConstructor.Code)]
    public class ClanUserList : UIControlV3, BRITEVEX.Clans.Arena.Lobby.View.Interface.IClanUsersScrollView
    {
        public ControlNode _shineMascot;
        public WidgetNode _userListHolder;
        public ControlNode _userListBgDefault;
        public ControlNode _listShadow;
        public ButtonNode _listUserBtn;
        public ControlNode _shortBottomMargin;
        public ControlNode _shortTopMargin;
        public ControlNode _listHeader;
        public ContainerNode _texts;
        public BitmapTextNode _btnTxt;
        public BitmapTextNode _membersCapacity;
        public BitmapTextNode _emptyClanPointsText;
        public BitmapTextNode _clanLeaguePointsTxt;
        public BitmapTextNode _inviteBtnTxt;
        public BitmapTextNode _joinBtnTxt;
        public BitmapTextNode _requestBtnTxt;
        public BitmapTextNode _cancelRequestBtnTxt;

        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check even
        /// when nobody subscribed.
        /// </summary>
        public event Action ActionButtonClicked = () => { };
        public event Action Disposing = () => { };

        private readonly Dictionary<UserListActionButtonState, string> _buttonTexts;

        public ClanUserList(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // The action button stays hidden until ShowStaticActionButton is called with a state.
            _listUserBtn.Hidden = true;
            _listUserBtn.Clicked += () => ActionButtonClicked();
            // The captions are copied as strings at construction, so later changes to the text
            // nodes are not picked up. Hidden maps to an empty caption.
            _buttonTexts = new Dictionary<UserListActionButtonState, string>
            {
                {UserListActionButtonState.JoinClan, JoinBtnTxtText},
                {UserListActionButtonState.CancelRequest, CancelRequestBtnTxtText},
                {UserListActionButtonState.RequestToJoin, RequestBtnTxtText},
                {UserListActionButtonState.InviteMoreFriends, InviteBtnTxtText},
                {UserListActionButtonState.Hidden, string.Empty}
            };
        }

        public void AddClanUsersScroll(AbstractNode usersScroll)
        {
            _userListHolder.AddChild(usersScroll);
        }

        /// <summary>
        /// These heights come from the nodes' bounding rects as laid out in the scene, so they
        /// reflect the current node sizes rather than fixed constants.
        /// </summary>
        public int GetInviteButtonHeight => _listUserBtn.BoundingRect.Height;

        public int GetTopMarginScrollHeight => _shortTopMargin.BoundingRect.Height;

        public int GetBottomMarginScrollHeight => _shortBottomMargin.BoundingRect.Height;

        public Monosyne.Size ClanUsersScrollContainerSize => _userListHolder.BoundingRect.Size();

        /// <summary>
        /// This is the placeholder shown when a clan has no points, read from the header's text
        /// node each time it is accessed.
        /// </summary>
        public string EmptyClanPointsText => _emptyClanPointsText.TextLineRenderer.Text;
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Subscribers are notified only after the base disposal has run, whatever the value of
            // disposing.
            Disposing();
        }

        public void SetClanChestsPoints(string points)
        {
            _clanLeaguePointsTxt.TextLineRenderer.Text = points;
        }

        public void SetMemberCapacity(int current, int total)
        {
            // For example, current 12 and total 30 display as "12/30". The values are not checked,
            // so current may exceed total.
            _membersCapacity.TextLineRenderer.Text = $"{current}/{total}";
        }
        
        public void HideStaticActionButton()
        {
            _listUserBtn.Hidden = true;
        }

        public void ShowStaticActionButton(UserListActionButtonState state)
        {
            // The indexer throws KeyNotFoundException for a state that is not one of the five keys
            // in _buttonTexts. Passing Hidden still shows the button, with an empty caption.
            _btnTxt.TextLineRenderer.Text = _buttonTexts[state];
            _listUserBtn.Hidden = false;
        }

        public void ShowHeader()
        {
            _listHeader.Hidden = false;
            _listShadow.Hidden = false;
        }
        
        public void HideHeader()
        {
            _listHeader.Hidden = true;
            _listShadow.Hidden = true;
        }

        public void ShowMascotShine()
        {
            _shineMascot.Hidden = false;
        }
        
        public void HideMascotShine()
        {
            _shineMascot.Hidden = true;
        }

        public void HideStaticBackground()
        {
            _userListBgDefault.Hidden = true;
        }
        
        public void ShowStaticBackground()
        {
            _userListBgDefault.Hidden = false;
        }

        public void SetShineColor(Color color)
        {
            // Tinting goes through the node's TransformModel colour rather than through
            // visibility.
            _shineMascot.TransformModel.Color = color;
        }

        #region Native state machine invoke methods

        /// <summary>
        /// This posts the "up" event to the button's state machine, matching the name used by the
        /// scene resource.
        /// </summary>
        public void ListUserBtn_Up()
        {
            _listUserBtn.PostStateMachineEvent("up");
        }
        #endregion
        
        protected override void InitializeComponents()
        {
            // Most nodes are found inside _userListHolder, the button texts inside _listUserBtn
            // and _texts, and the header texts inside _listHeader. Each parent must be looked up
            // before its children.
            _shineMascot = _sceneObject.FindById<ControlNode>("shineMascot");
            _userListHolder = _sceneObject.FindById<WidgetNode>("userListHolder");
            _userListBgDefault = _userListHolder.FindById<ControlNode>("userListBgDefault");
            _listShadow = _userListHolder.FindById<ControlNode>("listShadow");
            _listUserBtn = _userListHolder.FindById<ButtonNode>("listUserBtn");
            _shortBottomMargin = _userListHolder.FindById<ControlNode>("shortBottomMargin");
            _shortTopMargin = _userListHolder.FindById<ControlNode>("shortTopMargin");
            _listHeader = _userListHolder.FindById<ControlNode>("listHeader");
            _texts = _listUserBtn.FindById<ContainerNode>("texts");
            _btnTxt = _listUserBtn.FindById<BitmapTextNode>("btnTxt");
            _membersCapacity = _listHeader.FindById<BitmapTextNode>("membersCapacity");
            _emptyClanPointsText = _listHeader.FindById<BitmapTextNode>("emptyClanPointsText");
            _clanLeaguePointsTxt = _listHeader.FindById<BitmapTextNode>("clanLeaguePointsTxt");
            _inviteBtnTxt = _texts.FindById<BitmapTextNode>("inviteBtnTxt");
            _joinBtnTxt = _texts.FindById<BitmapTextNode>("joinBtnTxt");
            _requestBtnTxt = _texts.FindById<BitmapTextNode>("requestBtnTxt");
            _cancelRequestBtnTxt = _texts.FindById<BitmapTextNode>("cancelRequestBtnTxt");
            base.InitializeComponents();
        }
        
        /// <summary>
        /// GetVisualText reads the text as the node displays it. The constructor uses these
        /// properties to build the caption map.
        /// </summary>
        public string InviteBtnTxtText => _inviteBtnTxt.GetVisualText();
        public string JoinBtnTxtText => _joinBtnTxt.GetVisualText();
        public string RequestBtnTxtText => _requestBtnTxt.GetVisualText();
        public string CancelRequestBtnTxtText => _cancelRequestBtnTxt.GetVisualText();
    }
}
