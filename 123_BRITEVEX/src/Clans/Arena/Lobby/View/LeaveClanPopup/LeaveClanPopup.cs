/*
 * Yes/no confirmation popup for leaving a clan, loaded from its scene resource. The constructor
 * body uses fields that only InitializeComponents assigns, so those id lookups must already have
 * run when it executes. The constructor makes Yes and No close the popup with the matching result,
 * adds a clan logo image, and starts the show state. SetData fills in the clan's name and medium
 * logo URL.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.CommonViews.Contracts;
using Monosyne.Ext;

namespace BRITEVEX.Clans.Arena.Lobby.View.LeaveClanPopup   
{
    [SceneResource("Clans/LobbyVer2/sceneLeavePopup.object")]
    public class LeaveClanPopup: PopupV3<YesNoPopupResult>
    {
        /// <summary>
        /// Created in code rather than found in the scene, so a URL can be loaded into it at run
        /// time.
        /// </summary>
        private readonly WebImageNode _clanLogo;
        public ControlNode _leavePopup;
        public BitmapTextNode _leaveTxt2;
        public BitmapTextNode _leaveTxt1;
        public BitmapTextNode _clanName;
        public ButtonNode _yesBtn;
        public ButtonNode _noBtn;
        public ContainerNode _imageContainer;
        public BitmapTextNode _yesBtnTxt;
		public BitmapTextNode _noBtnTxt;
		public ContainerNode _placeItemsContainer;

        public LeaveClanPopup(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(node, contentManager)
        {
            _yesBtn.Clicked += () =>
            {
                DoClose(YesNoPopupResult.Yes);
            };
            
            _noBtn.Clicked += () =>
            {
                DoClose(YesNoPopupResult.No);
            };
            
            // Built from the container's Game and the given loader, then appended as a child of
            // PlaceItemsContainer.
            _clanLogo = new WebImageNode(_placeItemsContainer.Game, webImageLoader);
            _placeItemsContainer.AddChild(_clanLogo);
            
            // The show transition starts as soon as the popup is built, before SetData has filled
            // it.
            LeavePopup_Show();
        }

        /// <summary>
        /// Unlike the kick popup's setter, this returns nothing and takes the whole clan model,
        /// reading only its name and medium logo URL.
        /// </summary>
        public void SetData(ClanModel clanModel)
        {
            _clanLogo.Url = clanModel.Logo.MediumLogoUrl;
            _clanName.TextLineRenderer.Text = clanModel.Name;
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
        public void LeavePopup_Default()
        {
            _leavePopup.PostStateMachineEvent("default");
        }
        
        public void LeavePopup_Show()
        {
            _leavePopup.PostStateMachineEvent("show");
        }
        
        public void LeavePopup_Hide()
        {
            _leavePopup.PostStateMachineEvent("hide");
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
        /// The lookups run parent first, because later searches start from _leavePopup, the buttons
        /// or _imageContainer. The base method runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _leavePopup = _sceneObject.FindById<ControlNode>("leavePopup");
            _leaveTxt2 = _leavePopup.FindById<BitmapTextNode>("leaveTxt2");
            _leaveTxt1 = _leavePopup.FindById<BitmapTextNode>("leaveTxt1");
            _clanName = _leavePopup.FindById<BitmapTextNode>("clanName");
            _yesBtn = _leavePopup.FindById<ButtonNode>("yesBtn");
            _noBtn = _leavePopup.FindById<ButtonNode>("noBtn");
            _imageContainer = _leavePopup.FindById<ContainerNode>("imageContainer");
            _yesBtnTxt = _yesBtn.FindById<BitmapTextNode>("yesBtnTxt");
            _noBtnTxt = _noBtn.FindById<BitmapTextNode>("noBtnTxt");
            _placeItemsContainer = _imageContainer.FindById<ContainerNode>("PlaceItemsContainer");
            base.InitializeComponents();
        }
    }
}
