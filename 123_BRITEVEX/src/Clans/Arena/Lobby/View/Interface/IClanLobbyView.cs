/*
 * Declares the clan lobby popup view. It raises close, back, wall, copy tag, clan info, leave,
 * edit, join and invite clicks; takes the clan name, tag, description, type, tier, chest points,
 * member capacity, logo and join text; shows notifications and tooltips; and hides parts of its
 * layout.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Clans.Arena.Lobby.View.Interface
{
    public interface IClanLobbyView: IPresenterView, IDisposable
    {
        event Action CloseClicked;
        event Action BackButtonClicked;
        event Action OpenWallClicked;
        event Action CopyTagClicked;

        event Action OpenClanInfoClicked;
        
        event Action CloseClanInfoClicked;
        
        event Action LeaveClanClicked;

        event Action EditClanClicked;

        event Action JoinClicked;
        
        event Action InviteClicked;

        void SetClanName(string name);

        void SetClanTag(string tag);

        void SetClanDescription(string description);

        /// <summary>
        /// The type is set by two Init calls rather than by a flag; IClanLobbyContent uses Set
        /// names for the same step.
        /// </summary>
        void InitClanPublicType();

        void InitClanPrivateType();

        void SetClanTier(LoyaltyStatus tier);

        /// <summary>
        /// Chest points arrive as text that is already formatted, not as a number.
        /// </summary>
        void SetClanChestsPoints(string points);

        /// <summary>
        /// Capacity is given as two counts, such as 12 of 30 members.
        /// </summary>
        void SetMemberCapacity(int current, int total);

        void SetClanLogoUrl(string logoUrl);

        void SetJoinText(string text);

        void ClosePopup();

        void ShowTagCopiedNotification();

        void ShowInviteCopiedNotification();

        void ShowJoinSentNotification();

        void ShowClanInfo();

        void HideClanInfo();

        void HideBackButton();

        void HideJoinButton();

        /// <summary>
        /// Tooltip variants for leave with edit, or for leave alone.
        /// </summary>
        void ShowTooltipLeaveAndClanEditButton();
        
        void ShowTooltipLeaveClanButton();
        
        void HideOpenWallButton();

        void ShowInviteButton();

        void ShowPreviewMode();

        void HideSideMenu();
        
        /// <summary>
        /// The unread count also arrives as ready-made text and is shown in WallUnreadCounter.
        /// </summary>
        void UpdateWallUnreadMessagesCount(string unreadCountText);
        
        /// <summary>
        /// Nodes exposed for the wall counter, the main container, chests and the challenge item.
        /// </summary>
        ControlNode WallUnreadCounter { get; }

        ContainerNode MainContainer { get; }
        ControlNode ChestsItemHolder { get; }
        ControlNode ChallengeItemHolder { get; }
        
        /// <summary>
        /// Given as an id string rather than a node, unlike the other holders.
        /// </summary>
        string TournamentsContainerId { get; }
    }
}
