/*
 * Shows one friend as a row of the gift-sending picker list: a web-loaded avatar over a
 * placeholder, first and last name, and a checkbox made of two buttons of which one is visible.
 * The checked state lives on the SendGiftFriendViewModel: a click only flips the model, and the
 * row redraws its buttons when the model raises CheckedChanged. Rows are reused, so SetData moves
 * that subscription from the previous model to the new one, and Dispose drops the event handlers.
 * InitializeComponents finds the child nodes by scene id.
 */
using Monosyne.Content;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.TextResources;
using Monosyne.Ext;

namespace BRITEVEX.GiftCoupons.View.SendGifts
{
    [SceneResource("GiftCoupon/Popups/sceneFriendPickerItem.object", ScreenConstructor.PlayerScreen)]
    public class GiftCouponFriendsPickerListItem : ScrollItemNode, IDataView<SendGiftFriendViewModel>
    {
        /// <summary>
        /// Created once per row and kept across SetData calls; its Url tells whether the new
        /// model's avatar is already the one loaded.
        /// </summary>
        private readonly WebImageNode _webImageControl;
        private SendGiftFriendViewModel _data;

        /// <summary>
        /// Placeholder avatar, visible until a web image loads successfully.
        /// </summary>
        public ControlNode _defaultAva;
        public ControlNode _ava;
        public ButtonNode _unCheckedBtn;
        public ButtonNode _checkedBtn;
        public TtfTextNode _nameText2;
        public TtfTextNode _nameText1;

        public GiftCouponFriendsPickerListItem(AbstractNode sceneObject,
            WebImageLoader webImageLoader,
            IHierarchicContentManager contentManager) : base(sceneObject, contentManager)
        {
            // The child nodes used below must already be set by InitializeComponents when this
            // body runs.
            _webImageControl = new WebImageNode(sceneObject.Game, webImageLoader, true);
            _webImageControl.Loaded += WebImageControlOnLoaded;
            _ava.AddChild(_webImageControl);
            _nameText1.TextLineRenderer.Text = string.Empty;
            _nameText2.TextLineRenderer.Text = string.Empty;
            // Both buttons share one handler because each only toggles the model; which one shows
            // is decided in OnDataCheckedChanged.
            _unCheckedBtn.Clicked += OnCheckboxClicked;
            _checkedBtn.Clicked += OnCheckboxClicked;
        }

        private void OnDataCheckedChanged()
        {
            // Exactly one of the two buttons is visible at a time, mirroring the model.
            _checkedBtn.Visible = _data.IsChecked;
            _unCheckedBtn.Visible = !_data.IsChecked;
        }

        private void WebImageControlOnLoaded(bool isSuccess)
        {
            // A failed load leaves the placeholder visible; a successful one hides it.
            _defaultAva.Hidden = isSuccess;
        }

        private void OnCheckboxClicked()
        {
            // Only the model changes here; the buttons switch when the model raises CheckedChanged
            // back to this row.
            _data.IsChecked = !_data.IsChecked;
        }

        public void SetData(SendGiftFriendViewModel model, int tag)
        {
            // The old subscription is removed first, otherwise a model this row showed earlier
            // would still flip its buttons.
            if (_data != null)
            {
                _data.CheckedChanged -= OnDataCheckedChanged;
            }
            _data = model;
            _data.CheckedChanged += OnDataCheckedChanged;

            // The placeholder comes back when the avatar differs from the loaded one or nothing is
            // loaded yet, so rebinding a row to the same loaded avatar does not cover it.
            if (model.AvatarUri != _webImageControl.Url || _webImageControl.SpriteReferenceNode.SpriteFrameSheetReference == null)
            {
                _defaultAva.Hidden = false;
            }

            // The subscription only reacts to later changes, so the current state is applied
            // directly here.
            _checkedBtn.Visible = model.IsChecked;
            _unCheckedBtn.Visible = !model.IsChecked;

            // A blank URI leaves the previous Url in place; the placeholder shown by the check
            // above then covers the old image.
            if (!string.IsNullOrWhiteSpace(model.AvatarUri))
            {
                _webImageControl.Url = model.AvatarUri;
            }

            _nameText1.SetTrimmedText(model.FirstName);
            _nameText2.SetTrimmedText(model.LastName);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Unhooks this row from the buttons and from the last bound model so neither keeps
            // calling into it.
            _unCheckedBtn.Clicked -= OnCheckboxClicked;
            _checkedBtn.Clicked -= OnCheckboxClicked;
            if (_data != null)
            {
                _data.CheckedChanged -= OnDataCheckedChanged;
            }
        }

        #region states

        /// <summary>
        /// Each method in this region posts a fixed event name to the state machine of the matching
        /// button.
        /// </summary>
        public void UnCheckedBtn_NoSoundHover()
        {
            this._unCheckedBtn.PostStateMachineEvent("noSoundHover");
        }

        public void UnCheckedBtn_YesSoundHover()
        {
            this._unCheckedBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void UnCheckedBtn_Up()
        {
            this._unCheckedBtn.PostStateMachineEvent("up");
        }

        public void CheckedBtn_NoSoundHover()
        {
            this._checkedBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CheckedBtn_YesSoundHover()
        {
            this._checkedBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CheckedBtn_Up()
        {
            this._checkedBtn.PostStateMachineEvent("up");
        }

        #endregion

        protected override void InitializeComponents()
        {
            // Ids must match the scene object exactly as written, including their mixed casing
            // such as UnCheckedBtn beside checkedBtn.
            _defaultAva = _sceneObject.FindById<ControlNode>(@"defaultAva");
            this._ava = this._sceneObject.FindById<ControlNode>(@"ava");
            this._unCheckedBtn = this._sceneObject.FindById<ButtonNode>(@"UnCheckedBtn");
            this._checkedBtn = this._sceneObject.FindById<ButtonNode>(@"checkedBtn");
            this._nameText2 = this._sceneObject.FindById<TtfTextNode>(@"NameText2");
            this._nameText1 = this._sceneObject.FindById<TtfTextNode>(@"NameText1");
            base.InitializeComponents();
        }
    }
}
