/*
 * Yes/no confirmation popup for removing a clan member, loaded from its scene resource. The
 * constructor body uses fields that only InitializeComponents assigns, so those id lookups must
 * already have run when it executes. The constructor adds an avatar image, makes Yes and No close
 * the popup with the matching result, and starts the show state. SetData fills in the member's
 * name and avatar URL.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.CommonViews.Contracts;
using Monosyne.Ext;

namespace BRITEVEX.Clans.Arena.Lobby.View.KickOutPopup
{
    [SceneResource("Clans/LobbyVer2/sceneKickOutPopup.object")]
    public class KickOutPopup: PopupV3<YesNoPopupResult>
    {
        /// <summary>
        /// Created in code rather than found in the scene, so a URL can be loaded into it at run
        /// time.
        /// </summary>
        private readonly WebImageNode _userAvatar;

        public ControlNode _kickOutPopup;
        public BitmapTextNode _kickPopupTxt;
        public BitmapTextNode _kickName;
        public ButtonNode _yesBtn;
        public ButtonNode _noBtn;
        public ContainerNode _imageContainer;
        public BitmapTextNode _removePopupBtnTxt;
		public BitmapTextNode _noKickPopupBtnTxt;
		public ContainerNode _placeItemsContainer;

        public KickOutPopup(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(node, contentManager)
        {
            // Built from the container's Game and the given loader, then appended as a child of
            // PlaceItemsContainer.
            _userAvatar = new WebImageNode(_placeItemsContainer.Game, webImageLoader);
            _placeItemsContainer.AddChild(_userAvatar);
            
            _yesBtn.Clicked += () =>
            {
                DoClose(YesNoPopupResult.Yes);
            };
            
            _noBtn.Clicked += () =>
            {
                DoClose(YesNoPopupResult.No);
            };
            
            // The show transition starts as soon as the popup is built, before SetData has filled
            // it.
            KickOutPopup_Show();
        }
        
        /// <summary>
        /// Returns the popup itself so the call can be chained right after creation.
        /// </summary>
        public KickOutPopup SetData(string memberName, string avatarUrl)
        {
            _kickName.TextLineRenderer.Text = memberName;
            _userAvatar.Url = avatarUrl;
            
            return this;
        }
        
        /// <summary>
        /// The back button closes the popup with No, the same result as declining.
        /// </summary>
        protected override void OnBackButton()
        {
            DoClose(YesNoPopupResult.No);
        }

        /// <summary>
        /// Each of these methods posts one named event to the state machine of its node.
        /// </summary>
        public void KickOutPopup_Default()
        {
            _kickOutPopup.PostStateMachineEvent("default");
        }
        
        public void KickOutPopup_Show()
        {
            _kickOutPopup.PostStateMachineEvent("show");
        }
        
        public void KickOutPopup_Hide()
        {
            _kickOutPopup.PostStateMachineEvent("hide");
        }

        public void YesBtn_Up()
        {
             _yesBtn.PostStateMachineEvent("up");
        }

        public void NoBtn_Up()
        {
     		_noBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The lookups run parent first, because later searches start from _kickOutPopup, the
        /// buttons or _imageContainer. The base method runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _kickOutPopup = _sceneObject.FindById<ControlNode>("kickOutPopup");
            _kickPopupTxt = _kickOutPopup.FindById<BitmapTextNode>("kickPopupTxt");
            _kickName = _kickOutPopup.FindById<BitmapTextNode>("kickName");
            _yesBtn = _kickOutPopup.FindById<ButtonNode>("yesBtn");
            _noBtn = _kickOutPopup.FindById<ButtonNode>("noBtn");
            _imageContainer = _kickOutPopup.FindById<ContainerNode>("imageContainer");
            _removePopupBtnTxt = _yesBtn.FindById<BitmapTextNode>("removePopupBtnTxt");
            _noKickPopupBtnTxt = _noBtn.FindById<BitmapTextNode>("noKickPopupBtnTxt");
            _placeItemsContainer = _imageContainer.FindById<ContainerNode>("PlaceItemsContainer");
            base.InitializeComponents();
        }
    }
}
