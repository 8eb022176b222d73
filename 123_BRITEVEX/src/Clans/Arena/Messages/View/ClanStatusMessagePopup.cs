/*
 * Popup that shows the result of a clan request: the clan name, a logo loaded from a web URL, and
 * a status panel whose state follows the message type. InitializeComponents binds the scene object
 * by looking up nodes by id under their parents. The constructor then adds the logo node, wires
 * the close button and posts the show state. The controller fills the popup through chained
 * WithData and SetButtonText calls, taking the label from BtnTxtOKText or BtnTxtGoToClanText; the
 * close button and the back button both close it with Nothing.
 */
#region

using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Network;
using BRITEVEX.Clans.Arena.Messages.Model;

#endregion

namespace BRITEVEX.Clans.Arena.Messages.View
{
    [SceneResource("Clans/Popups/Status/sceneClansStatusPopup.object")]
    public partial class ClanStatusMessagePopup : PopupV3<ClanStatusPopupResult>
    {
        /// <summary>
        /// This body uses _placeItemsContainer, which InitializeComponents assigns, so that lookup
        /// must already have run. The logo node is created here rather than found in the scene.
        /// </summary>
        public ClanStatusMessagePopup(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(node, contentManager)
        {
            _clanLogo = new WebImageNode(_placeItemsContainer.Game, webImageLoader, true);
            _placeItemsContainer.AddChild(_clanLogo);
            _closeBtn.Clicked += () => DoClose(ClanStatusPopupResult.Nothing);
            ClansStatusPopups_Show();
        }

        public ClanStatusMessagePopup WithData(ClanStatusMessageModel message)
        {
            _clanName.TextRenderer.Text = message.ClanName;
            _clanLogo.Url = message.ClanLogo.MediumLogoUrl;
            // The enum's name is sent as the state machine event. For example, a Rejected message
            // posts "Rejected" to the status container.
            _statusContainer.StateMachine.SendEvent(new ParamEvent<string>(message.ClanStatusMessageType.ToString()));
            return this;
        }

        /// <summary>
        /// Sets the visible label on the close button. The controller passes the text of one of the
        /// two label nodes read through the properties below.
        /// </summary>
        public ClanStatusMessagePopup SetButtonText(string text)
        {
            _btnTxt.TextRenderer.Text = text;
            return this;
        }

        protected override void OnBackButton()
        {
            DoClose(ClanStatusPopupResult.Nothing);
        }
    }

    public partial class ClanStatusMessagePopup
    {
        /// <summary>
        /// Created in code rather than looked up, so it is the only field that InitializeComponents
        /// does not assign.
        /// </summary>
        private readonly WebImageNode _clanLogo;

        public ControlNode _clansStatusPopups;

        public ButtonNode _closeBtn;

        public ControlNode _statusContainer;

        public ContainerNode _imageContainer;

        public BitmapTextNode _btnTxt;

        public ContainerNode _texts;

        public BitmapTextNode _clanName;

        public BitmapTextNode _requestTitle;

        public BitmapTextNode _approvedTxt;

        public BitmapTextNode _removedClanTitle;

        public BitmapTextNode _rejectedTxt;

        public ContainerNode _placeItemsContainer;

        public BitmapTextNode _btnTxt_OK;

        public BitmapTextNode _btnTxt_Go_to_Clan;

        /// <summary>
        /// Each helper posts one named event to one node's state machine. Within this class only
        /// ClansStatusPopups_Show is called, from the constructor.
        /// </summary>
        public void ClansStatusPopups_Default()
        {
            _clansStatusPopups.PostStateMachineEvent("default");
        }

        public void ClansStatusPopups_Show()
        {
            _clansStatusPopups.PostStateMachineEvent("show");
        }

        public void ClansStatusPopups_Hide()
        {
            _clansStatusPopups.PostStateMachineEvent("hide");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void StatusContainer_Accepted()
        {
            _statusContainer.PostStateMachineEvent("Accepted");
        }

        public void StatusContainer_Kicked()
        {
            _statusContainer.PostStateMachineEvent("Kicked");
        }

        public void StatusContainer_Rejected()
        {
            _statusContainer.PostStateMachineEvent("Rejected");
        }

        /// <summary>
        /// Return the texts of the two label nodes so that a caller can copy one of them onto
        /// _btnTxt.
        /// </summary>
        public string BtnTxtOKText => _btnTxt_OK.GetVisualText();

        public string BtnTxtGoToClanText => _btnTxt_Go_to_Clan.GetVisualText();

        /// <summary>
        /// Each lookup searches under a node found by an earlier line, so the order matters:
        /// _clansStatusPopups comes first, then its children, then their children.
        /// base.InitializeComponents runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _clansStatusPopups = _sceneObject.FindById<ControlNode>("clansStatusPopups");
            _closeBtn = _clansStatusPopups.FindById<ButtonNode>("closeBtn");
            _statusContainer = _clansStatusPopups.FindById<ControlNode>("statusContainer");
            _imageContainer = _clansStatusPopups.FindById<ContainerNode>("imageContainer");
            _btnTxt = _closeBtn.FindById<BitmapTextNode>("btnTxt");
            _texts = _closeBtn.FindById<ContainerNode>("texts");
            _clanName = _statusContainer.FindById<BitmapTextNode>("clanName");
            _requestTitle = _statusContainer.FindById<BitmapTextNode>("requestTitle");
            _approvedTxt = _statusContainer.FindById<BitmapTextNode>("approvedTxt");
            _removedClanTitle = _statusContainer.FindById<BitmapTextNode>("removedClanTitle");
            _rejectedTxt = _statusContainer.FindById<BitmapTextNode>("rejectedTxt");
            _placeItemsContainer = _imageContainer.FindById<ContainerNode>("PlaceItemsContainer");
            _btnTxt_OK = _texts.FindById<BitmapTextNode>("btnTxt_OK");
            _btnTxt_Go_to_Clan = _texts.FindById<BitmapTextNode>("btnTxt_Go_to_Clan");
            base.InitializeComponents();
        }
    }
}
