/*
 * Shows a clan's lobby as a V3 popup scene. It displays the name, tag, description, creation date,
 * public or private type, loyalty tier and logo, and it has back, copy-tag, info open/close, leave
 * and edit buttons. InitializeComponents looks up the named scene nodes into the public fields,
 * and the constructor body relies on them being set by then: it adds a code-built logo image,
 * creates a highlighting component over the lobby root and forwards button clicks to the view's
 * own events. Visual changes are made by posting named events to node state machines, so the
 * scene's states decide what is actually shown. The description is cut to two lines with an
 * ellipsis unless the info panel's state is "fullInfo" or full mode is forced.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.Controls.V3.Factory;
using BRITEVEX.Clans.Arena.Lobby.View.Interface;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Trs.API.Model.Loyalty;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.Clans.Arena.Lobby.View
{
    /// <summary>
    /// Ties the class to its scene file, constructed as a popup with the V3 scene format.
    /// </summary>
    [SceneResource("Clans/LobbyVer2/sceneClansLobby@.object", ScreenConstructor.Popup, SceneVersion.V3)]
    public class ClanLobbyContent : PopupV3<Unit>, IClanLobbyContent, IPresenterView
    {
        /// <summary>
        /// Built in code rather than found in the scene; SetClanLogoUrl sets the image it loads.
        /// </summary>
        private readonly WebImageNode _clanLogo;
        /// <summary>
        /// Created over the lobby root; ShowClanInfo highlights the logo/name container with it and
        /// HideClanInfo removes the highlight.
        /// </summary>
        private readonly IHighlightingNodesComponent _highlightingNodesComponent;
        
        /// <summary>
        /// Line limit for the collapsed description that SetClanDescription passes to
        /// SetTrimmedText.
        /// </summary>
        private const int ShortDescriptionLineCount = 2;

        /// <summary>
        /// These public node fields are filled by InitializeComponents through id lookups in the
        /// scene.
        /// </summary>
        public ControlNode _clansLobby;
        public ControlNode _rightPanelHolder;
        public ButtonNode _backBtn;
        public ControlNode _bannersHolder;
        public ControlNode _logoNameContainer;
        public ControlNode _clanChestsItemHolder;
        public ControlNode _copyTagTooltip;
        public ControlNode _copyInviteTooltip;
        public ControlNode _joinRequestTooltip;
        public ContainerNode _imageContainer;
        public MultilineBitmapTextNode _descriptionTxt;
        public BitmapTextNode _nameTxt;
        public ControlNode _infoBtnOpen;
        public WidgetNode _fullInfoTouch;
        public ButtonNode _leaveClansBtn;
        public ButtonNode _editClansBtn;
        public ControlNode _crewType;
        public ControlNode _tierSelect;
        public BitmapTextNode _dateTxt;
        public BitmapTextNode _dateCreatedTxt;
        public BitmapTextNode _clanTag;
        public BitmapTextNode _clanTagTxt;
        public ButtonNode _copyTagBtn;
        public ControlNode _infoBtnClose;
        public BitmapTextNode _tagCopiedTooltipTxt;
        public BitmapTextNode _inviteLinkTooltipTxt;
        public BitmapTextNode _joinRequestTooltipTxt;
        public ContainerNode _placeItemsContainer;
        public BitmapTextNode _leaveClanBtnTxt;
        public BitmapTextNode _editClanBtnTxt;
        public BitmapTextNode _clanTypePublicTxt;
        public BitmapTextNode _clanTypePrivateTxt;
        public BitmapTextNode _clanTypeTxt;
        public BitmapTextNode _bronzeStatusTxt;
        public BitmapTextNode _silverStatusTxt;
        public BitmapTextNode _goldStatusTxt;
        public BitmapTextNode _platinumStatusTxt;
        public BitmapTextNode _diamondStatusTxt;
        public MultilineBitmapTextNode _royalDiamondStatusTxt;
        public MultilineBitmapTextNode _blackDiamondStatusTxt;
        public BitmapTextNode _statusClanReqTxt;
        public BitmapTextNode _copyTagBtnTxt;
        /// <summary>
        /// The button with id "infoBtnOpen" inside the _infoBtnOpen control; the next field finds
        /// the same id inside _infoBtnClose, so the two are different nodes.
        /// </summary>
        public ButtonNode _infoBtnOpeninfoBtnOpen;
        public ButtonNode _infoBtnCloseinfoBtnOpen;

        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check even when
        /// nobody has subscribed.
        /// </summary>
        public event Action Disposing = () => { };
        
        public event Action BackButtonClicked = () => { };
        public event Action CopyTagClicked = () => { };
        public event Action OpenClanInfoClicked = () => { };
        public event Action CloseClanInfoClicked = () => { };
        public event Action LeaveClanClicked = () => { };
        public event Action EditClanClicked = () => { };

        public ClanLobbyContent(ContainerNode node, 
            IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader,
            IHighlightingNodesComponentFactory highlightingNodesComponentFactory) 
            : base(node, contentManager)
        {
            // The logo node is parented under the scene's place-items container, so it is drawn
            // inside the image container.
            _clanLogo = new WebImageNode(Game, (IWebImageLoader)webImageLoader, true);
            _placeItemsContainer.AddChild(_clanLogo);

            _highlightingNodesComponent = highlightingNodesComponentFactory.Create(_clansLobby);
            // Runs after the button fields exist, because each subscription dereferences one of
            // them.
            Subscribe();
        }

        /// <summary>
        /// Each button's Clicked only re-raises a view event, so listeners depend on this view's
        /// events and not on the scene nodes.
        /// </summary>
        private void Subscribe()
        {
            _backBtn.Clicked += () => BackButtonClicked();
            _copyTagBtn.Clicked += () => CopyTagClicked();
            _infoBtnOpeninfoBtnOpen.Clicked += () => OpenClanInfoClicked();
            _infoBtnCloseinfoBtnOpen.Clicked += () => CloseClanInfoClicked();
            _leaveClansBtn.Clicked += () => LeaveClanClicked();
            _editClansBtn.Clicked += () => EditClanClicked();
        }

        /// <summary>
        /// Holder nodes are exposed so other components can place their own content (chests,
        /// banners, user list) into this scene.
        /// </summary>
        public ControlNode MainContentHolder => _clansLobby;
        public WidgetNode ClanFullInfoTouch => _fullInfoTouch;
        public ControlNode ChestsItemHolder => _clanChestsItemHolder;

        public ControlNode BannersHolder => _bannersHolder;
        public ControlNode UserListHolder => _rightPanelHolder;
        public IHighlightingNodesComponent HighlightingComponent => _highlightingNodesComponent;

        public void SetClanName(string name)
        {
            _nameTxt.TextLineRenderer.Text = name;
        }

        public void SetClanTag(string tag)
        {
            _clanTag.TextLineRenderer.Text = tag;
        }

        public void SetClanDescription(string description, bool forceFullMode = false)
        {
            // Only an active state whose id is exactly "fullInfo" counts as full mode; in any
            // other state the description is trimmed unless forceFullMode is set.
            if (forceFullMode || _logoNameContainer.StateMachine.GetActiveStates().Any(s => s.Id == "fullInfo"))
            {
                _descriptionTxt.TextBlockRenderer.Text = description;
            }
            else
            {
                SetTrimmedText(_descriptionTxt, description, ShortDescriptionLineCount);
            }
        }

        public void SetClanCreationDate(string date)
        {
            _dateCreatedTxt.TextRenderer.Text = date;
        }

        public void HideClanCreationDate()
        {
            // Nothing in this class shows the date node again once it is hidden here.
            _dateCreatedTxt.Hidden = true;
        }

        /// <summary>
        /// Fits text into maxLines by rendering it and measuring, because the line count comes from
        /// rendered bounds and not from character counts. It starts at a proportional guess, grows
        /// the prefix until it overflows, then shrinks it with "..." appended until it fits.
        /// Example: 300 chars measuring 6 lines with maxLines 2 starts at 100 chars.
        /// </summary>
        private static void SetTrimmedText(MultilineBitmapTextNode node, string text, int maxLines)
        {
            // Null or empty text, or a limit below one line, is shown as given without trimming.
            if (string.IsNullOrEmpty(text) || (maxLines < 1))
            {
                node.TextBlockRenderer.Text = text;
                return;
            }

            // Leading and trailing whitespace is removed before measuring so it cannot add lines.
            text = text.Trim();
            node.TextBlockRenderer.Text = text;

            // Text that already fits is left whole with no ellipsis.
            if (GetLinesCount(node) <= maxLines)
            {
                return;
            }

            // Proportional first guess: maxLines × length ÷ measured lines, e.g. 2 × 300 ÷ 6 = 100
            // characters.
            var start = (maxLines * text.Length) / GetLinesCount(node);
            string newText;

            // Adds one character per pass; the post-increment means the substring uses the old
            // start. The loop stops at the first prefix that overflows, or once the whole text has
            // been tried.
            do
            {
                newText = text.Substring(0, start++);
                node.TextBlockRenderer.Text = newText;

            } while (start <= text.Length && (GetLinesCount(node) <= maxLines));

            // newText is usually one character past the fit, and the loop below removes the
            // excess.
            text = newText;

            // Removes one character at a time and trims trailing whitespace so the ellipsis never
            // follows a space. The ellipsis is measured too, because it can push the text onto
            // another line.
            while (maxLines < GetLinesCount(node))
            {
                // Stops before Remove(-1) would throw; the node keeps whatever was last set.
                if (text.Length == 0)
                {
                    return;
                }

                text = text.Remove(text.Length - 1).TrimEnd();
                node.TextBlockRenderer.Text = text + "...";
            }
        }

        private static int GetLinesCount(MultilineBitmapTextNode node)
        {
            // Counts whole lines as text height divided by line height, rounded down, e.g. height
            // 95 with line height 30 gives 3.
            return (int)Math.Floor(node.TextRenderer.TextBounds.Height / node.TextRenderer.GlyphMap.LineHeight);
        }

        public void SetClanPublicType()
        {
            // Public maps to the "open" crew-type event; private maps to "invite" below.
            CrewType_Open();
        }

        public void SetClanPrivateType()
        {
            CrewType_Invite();
        }

        public void SetClanTier(LoyaltyStatus tier)
        {
            // Sends the enum member's name as a string parameter event; the TierSelect_* methods
            // post the same names (e.g. "Gold") as plain events.
            _tierSelect.StateMachine.SendEvent(new ParamEvent<string>(tier.ToString()));
        }

        public void SetClanLogoUrl(string logoUrl)
        {
            _clanLogo.Url = logoUrl;
        }

        public void ShowTagCopiedNotification()
        {
            // The tooltip's draw order is raised to the maximum before showing so it draws above
            // its siblings.
            _copyTagTooltip.DrawOrder = Int32.MaxValue;
            CopyTagTooltip_ShowTooltip();
        }

        public void ShowInviteCopiedNotification()
        {
            CopyInviteTooltip_ShowTooltip();
        }

        public void ShowJoinSentNotification()
        {
            JoinRequestTooltip_ShowTooltip();
        }

        protected override void OnBackButton()
        {
            // The platform back action raises the same event as the on-screen back button.
            BackButtonClicked();
        }

        public void HideBackButton()
        {
            _backBtn.Hidden = true;
        }

        public void ShowLeaveAndEditButton()
        {
            _leaveClansBtn.Hidden = false;
            _editClansBtn.Hidden = false;
        }

        public void ShowLeaveButton()
        {
            _leaveClansBtn.Hidden = false;
            _editClansBtn.Hidden = true;
        }

        /// <summary>
        /// Preview hides leave and edit, switches the container to its preview state and makes sure
        /// the back button is visible.
        /// </summary>
        public void ShowPreviewMode()
        {
            _leaveClansBtn.Hidden = true;
            _editClansBtn.Hidden = true;
            LogoNameContainer_FullInfoPreview();
            _backBtn.Hidden = false;
        }

        public async Task ShowClanInfo()
        {
            // Highlights first, then completes when the async "fullInfo" transition's task
            // completes.
            _highlightingNodesComponent.HighlightNodes(_logoNameContainer);
            await _logoNameContainer.PostStateMachineEventAsync("fullInfo");
        }

        public void HideClanInfo()
        {
            // Reverse of ShowClanInfo: it removes the highlight and posts "shortInfo" without
            // awaiting it.
            _highlightingNodesComponent.RemoveHighlight();
            LogoNameContainer_ShortInfo();
        }

        protected override void Dispose(bool disposing)
        {
            // On the disposing path the view detaches from its parent and raises Disposing before
            // base disposal runs.
            if (disposing)
            {
                this.DetachFromParent();
                Disposing();
            }

            base.Dispose(disposing);
        }

        public void BackBtn_Up()
        {
            // From here each method posts one named event to one node's state machine; the names
            // are the scene's event names.
            _backBtn.PostStateMachineEvent("up");
        }

        public void LogoNameContainer_ShortInfo()
        {
            _logoNameContainer.PostStateMachineEvent("shortInfo");
        }

        public void LogoNameContainer_FullInfoStatic()
        {
            _logoNameContainer.PostStateMachineEvent("fullInfoStatic");
        }

        public void LogoNameContainer_FullInfo()
        {
            _logoNameContainer.PostStateMachineEvent("fullInfo");
        }

        public void LogoNameContainer_FullInfoPreview()
        {
            _logoNameContainer.PostStateMachineEvent("fullInfoPreview");
        }

        public void InfoBtnOpen_ShowOpenBtn()
        {
            _infoBtnOpen.PostStateMachineEvent("showOpenBtn");
        }

        public void InfoBtnOpen_Hide()
        {
            _infoBtnOpen.PostStateMachineEvent("hide");
        }

        public void InfoBtnOpeninfoBtnOpen_Up()
        {
            _infoBtnOpeninfoBtnOpen.PostStateMachineEvent("up");
        }

        public void LeaveClansBtn_Up()
        {
            _leaveClansBtn.PostStateMachineEvent("up");
        }

        public void EditClansBtn_Up()
        {
            _editClansBtn.PostStateMachineEvent("up");
        }

        public void CrewType_Open()
        {
            _crewType.PostStateMachineEvent("open");
        }

        public void CrewType_Invite()
        {
            _crewType.PostStateMachineEvent("invite");
        }

        public void TierSelect_Bronze()
        {
            _tierSelect.PostStateMachineEvent("Bronze");
        }

        public void TierSelect_Silver()
        {
            _tierSelect.PostStateMachineEvent("Silver");
        }

        public void TierSelect_Gold()
        {
            _tierSelect.PostStateMachineEvent("Gold");
        }

        public void TierSelect_Platinum()
        {
            _tierSelect.PostStateMachineEvent("Platinum");
        }

        public void TierSelect_Diamond()
        {
            _tierSelect.PostStateMachineEvent("Diamond");
        }

        public void TierSelect_RoyalDiamond()
        {
            _tierSelect.PostStateMachineEvent("RoyalDiamond");
        }

        public void TierSelect_BlackDiamond()
        {
            _tierSelect.PostStateMachineEvent("BlackDiamond");
        }

        public void CopyTagBtn_Up()
        {
            _copyTagBtn.PostStateMachineEvent("up");
        }

        public void InfoBtnClose_ShowOpenBtn()
        {
            _infoBtnClose.PostStateMachineEvent("showOpenBtn");
        }

        public void InfoBtnClose_Hide()
        {
            _infoBtnClose.PostStateMachineEvent("hide");
        }

        public void InfoBtnCloseinfoBtnOpen_Up()
        {
            _infoBtnCloseinfoBtnOpen.PostStateMachineEvent("up");
        }

        public void CopyTagTooltip_Default()
        {
            _copyTagTooltip.PostStateMachineEvent("default");
        }

        public void CopyTagTooltip_ShowTooltip()
        {
            _copyTagTooltip.PostStateMachineEvent("showTooltip");
        }

        public void CopyInviteTooltip_Default()
        {
            _copyInviteTooltip.PostStateMachineEvent("default");
        }

        public void CopyInviteTooltip_ShowTooltip()
        {
            _copyInviteTooltip.PostStateMachineEvent("showTooltip");
        }

        public void JoinRequestTooltip_Default()
        {
            _joinRequestTooltip.PostStateMachineEvent("default");
        }

        public void JoinRequestTooltip_ShowTooltip()
        {
            _joinRequestTooltip.PostStateMachineEvent("showTooltip");
        }

        protected override void InitializeComponents()
        {
            // The lookups run parent-first, because each child is searched only inside a node
            // found above it. Reordering could dereference a field that is still null.
            _clansLobby = _sceneObject.FindById<ControlNode>("clansLobby");
            _rightPanelHolder = _clansLobby.FindById<ControlNode>("rightPanelHolder");
            _backBtn = _clansLobby.FindById<ButtonNode>("backBtn");
            _bannersHolder = _clansLobby.FindById<ControlNode>("bannersHolder");
            _logoNameContainer = _clansLobby.FindById<ControlNode>("logoNameContainer");
            _clanChestsItemHolder = _clansLobby.FindById<ControlNode>("clanChestsItemHolder");
            _copyTagTooltip = _clansLobby.FindById<ControlNode>("copyTagTooltip");
            _copyInviteTooltip = _clansLobby.FindById<ControlNode>("copyInviteTooltip");
            _joinRequestTooltip = _clansLobby.FindById<ControlNode>("joinRequestTooltip");
            _imageContainer = _logoNameContainer.FindById<ContainerNode>("imageContainer");
            _descriptionTxt = _logoNameContainer.FindById<MultilineBitmapTextNode>("descriptionTxt");
            _nameTxt = _logoNameContainer.FindById<BitmapTextNode>("nameTxt");
            _infoBtnOpen = _logoNameContainer.FindById<ControlNode>("infoBtnOpen");
            _fullInfoTouch = _logoNameContainer.FindById<WidgetNode>("fullInfoTouch");
            _leaveClansBtn = _logoNameContainer.FindById<ButtonNode>("leaveClansBtn");
            _editClansBtn = _logoNameContainer.FindById<ButtonNode>("editClansBtn");
            _crewType = _logoNameContainer.FindById<ControlNode>("crewType");
            _tierSelect = _logoNameContainer.FindById<ControlNode>("tierSelect");
            _dateTxt = _logoNameContainer.FindById<BitmapTextNode>("dateTxt");
            _dateCreatedTxt = _logoNameContainer.FindById<BitmapTextNode>("dateCreatedTxt");
            _clanTag = _logoNameContainer.FindById<BitmapTextNode>("clanTag");
            _clanTagTxt = _logoNameContainer.FindById<BitmapTextNode>("clanTagTxt");
            _copyTagBtn = _logoNameContainer.FindById<ButtonNode>("copyTagBtn");
            _infoBtnClose = _logoNameContainer.FindById<ControlNode>("infoBtnClose");
            _tagCopiedTooltipTxt = _copyTagTooltip.FindById<BitmapTextNode>("tagCopiedTooltipTxt");
            _inviteLinkTooltipTxt = _copyInviteTooltip.FindById<BitmapTextNode>("inviteLinkTooltipTxt");
            _joinRequestTooltipTxt = _joinRequestTooltip.FindById<BitmapTextNode>("joinRequestTooltipTxt");
            _placeItemsContainer = _imageContainer.FindById<ContainerNode>("PlaceItemsContainer");
            _leaveClanBtnTxt = _leaveClansBtn.FindById<BitmapTextNode>("leaveClanBtnTxt");
            _editClanBtnTxt = _editClansBtn.FindById<BitmapTextNode>("editClanBtnTxt");
            _clanTypePublicTxt = _crewType.FindById<BitmapTextNode>("clanTypePublicTxt");
            _clanTypePrivateTxt = _crewType.FindById<BitmapTextNode>("clanTypePrivateTxt");
            _clanTypeTxt = _crewType.FindById<BitmapTextNode>("clanTypeTxt");
            _bronzeStatusTxt = _tierSelect.FindById<BitmapTextNode>("bronzeStatusTxt");
            _silverStatusTxt = _tierSelect.FindById<BitmapTextNode>("silverStatusTxt");
            _goldStatusTxt = _tierSelect.FindById<BitmapTextNode>("goldStatusTxt");
            _platinumStatusTxt = _tierSelect.FindById<BitmapTextNode>("platinumStatusTxt");
            _diamondStatusTxt = _tierSelect.FindById<BitmapTextNode>("diamondStatusTxt");
            _royalDiamondStatusTxt = _tierSelect.FindById<MultilineBitmapTextNode>("royalDiamondStatusTxt");
            _blackDiamondStatusTxt = _tierSelect.FindById<MultilineBitmapTextNode>("blackDiamondStatusTxt");
            _statusClanReqTxt = _tierSelect.FindById<BitmapTextNode>("statusClanReqTxt");
            _copyTagBtnTxt = _copyTagBtn.FindById<BitmapTextNode>("copyTagBtnTxt");
            _infoBtnOpeninfoBtnOpen = _infoBtnOpen.FindById<ButtonNode>("infoBtnOpen");
            // The same "infoBtnOpen" id is looked up under the close control, giving the close
            // button.
            _infoBtnCloseinfoBtnOpen = _infoBtnClose.FindById<ButtonNode>("infoBtnOpen");
            
            // Base initialization runs only after every field has been resolved.
            base.InitializeComponents();
        }
    }
}
