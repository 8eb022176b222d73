/*
 * Provides the action button as an item inside the member list scroll, bound to a
 * ClanUserListButtonModel. Captions for each button state are read once from hidden text nodes and
 * kept in a dictionary. SetData swaps the model's Updated subscription and refreshes the caption,
 * so later state changes on the model update the text. Clicks are re-raised as
 * ActionButtonClicked.
 */
using System;
using System.Collections.Generic;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.Utils;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;
using BRITEVEX.Clans.Arena.Model;

namespace BRITEVEX.Clans.Arena.Lobby.View.UserList
{
    [SceneResource("Clans/LobbyVer2/sceneListUserBtn@.object", ScreenConstructor.Code)]
    public class ClanUserListButton : ScrollItemNode, IDataView<ClanUserListButtonModel>
    {
        public ButtonNode _listUserBtn;
        public ContainerNode _texts;
        public BitmapTextNode _btnTxt;
        public BitmapTextNode _inviteBtnTxt;
        public BitmapTextNode _joinBtnTxt;
        public BitmapTextNode _requestBtnTxt;
        public BitmapTextNode _cancelRequestBtnTxt;

        public event Action ActionButtonClicked = () => {};

        /// <summary>
        /// Every view of this item gets draw order 100, so the button draws at that fixed order
        /// within the scroll.
        /// </summary>
        private const int DefaultButtonDrawOrder = 100;
        private readonly Dictionary<UserListActionButtonState, string> _buttonTexts;
        /// <summary>
        /// Starting with a Hidden model lets the first SetData unsubscribe without a null check.
        /// </summary>
        private ClanUserListButtonModel _model = new ClanUserListButtonModel(UserListActionButtonState.Hidden);

        public ClanUserListButton(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            Views.Each(component => component.DrawOrder = DefaultButtonDrawOrder);
            _buttonTexts = new Dictionary<UserListActionButtonState, string>
            {
                {UserListActionButtonState.JoinClan, JoinBtnTxtText},
                {UserListActionButtonState.CancelRequest, CancelRequestBtnTxtText},
                {UserListActionButtonState.RequestToJoin, RequestBtnTxtText},
                {UserListActionButtonState.InviteMoreFriends, InviteBtnTxtText},
                {UserListActionButtonState.Hidden, string.Empty}
            };
            // The empty default handler on ActionButtonClicked means this lambda never raises a
            // null event.
            _listUserBtn.Clicked += () => ActionButtonClicked();
        }
        public void SetData(ClanUserListButtonModel model, int tag)
        {
            // Unsubscribing first means a model replaced on this item no longer changes its
            // caption. Passing the same model again ends with exactly one subscription.
            _model.Updated -= ModelUpdated;
            _model = model;
            _model.Updated += ModelUpdated;
            ModelUpdated();
        }

        private void ModelUpdated()
        {
            // A ButtonState that is not one of the five keys in _buttonTexts throws
            // KeyNotFoundException. Hidden sets an empty caption but does not hide the button.
            _btnTxt.TextLineRenderer.Text = _buttonTexts[_model.ButtonState];
        }

        #region Native state machine invoke methods
        
        public void ListUserBtn_Up()
        {
            _listUserBtn.PostStateMachineEvent("up");
        }
        #endregion
        
        protected override void InitializeComponents()
        {
            // The lookups run parent first: _listUserBtn, then _texts inside it, then the caption
            // nodes inside _texts.
            _listUserBtn = _sceneObject.FindById<ButtonNode>("listUserBtn");
            _texts = _listUserBtn.FindById<ContainerNode>("texts");
            _btnTxt = _listUserBtn.FindById<BitmapTextNode>("btnTxt");
            _inviteBtnTxt = _texts.FindById<BitmapTextNode>("inviteBtnTxt");
            _joinBtnTxt = _texts.FindById<BitmapTextNode>("joinBtnTxt");
            _requestBtnTxt = _texts.FindById<BitmapTextNode>("requestBtnTxt");
            _cancelRequestBtnTxt = _texts.FindById<BitmapTextNode>("cancelRequestBtnTxt");
            base.InitializeComponents();
        }
        
        public string InviteBtnTxtText => _inviteBtnTxt.GetVisualText();
        public string JoinBtnTxtText => _joinBtnTxt.GetVisualText();
        public string RequestBtnTxtText => _requestBtnTxt.GetVisualText();
        public string CancelRequestBtnTxtText => _cancelRequestBtnTxt.GetVisualText();
    }
}
