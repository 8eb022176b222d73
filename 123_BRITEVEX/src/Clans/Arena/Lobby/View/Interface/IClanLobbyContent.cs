/*
 * Declares the clan lobby content view. It raises back, copy tag, clan info, leave and edit
 * clicks; takes the clan name, tag, description, date, type, tier and logo; shows short
 * notifications; and exposes holder nodes for other content.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.Controls.V3.Factory;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Clans.Arena.Lobby.View.Interface
{
    public interface IClanLobbyContent: IPresenterView, IDisposable
    {
        
        event Action BackButtonClicked;
        event Action CopyTagClicked;

        event Action OpenClanInfoClicked;
        
        event Action CloseClanInfoClicked;
        
        event Action LeaveClanClicked;
        
        event Action EditClanClicked; 
        
        void SetClanName(string name);
        
        void SetClanTag(string tag);
        
        /// <summary>
        /// forceFullMode is false when the caller leaves it out.
        /// </summary>
        void SetClanDescription(string description, bool forceFullMode = false);

        void SetClanCreationDate(string date);
        
        /// <summary>
        /// Counterpart to SetClanCreationDate, for when no date is shown.
        /// </summary>
        void HideClanCreationDate();

        /// <summary>
        /// The public or private type is set by two separate calls rather than by a flag.
        /// </summary>
        void SetClanPublicType();
        
        void SetClanPrivateType();
        
        void SetClanTier(LoyaltyStatus tier);
        
        void SetClanLogoUrl(string logoUrl);
        
        void ShowTagCopiedNotification();
        
        void ShowInviteCopiedNotification();
        
        void ShowJoinSentNotification();

        /// <summary>
        /// ShowClanInfo returns a task the caller can await, while HideClanInfo is synchronous.
        /// </summary>
        Task ShowClanInfo();
        
        void HideClanInfo();

        void HideBackButton();

        /// <summary>
        /// Shows the leave and edit buttons together, while ShowLeaveButton shows only leave.
        /// </summary>
        void ShowLeaveAndEditButton();
        
        void ShowLeaveButton();

        void ShowPreviewMode();

        /// <summary>
        /// Container nodes for the main content, chests, banners and the user list, plus the touch
        /// widget for the full clan info.
        /// </summary>
        ControlNode MainContentHolder { get; }

        WidgetNode ClanFullInfoTouch { get; }

        ControlNode ChestsItemHolder { get; }

        ControlNode BannersHolder { get; }

        ControlNode UserListHolder { get; }
        
        /// <summary>
        /// Highlighting component from the shared controls factory.
        /// </summary>
        IHighlightingNodesComponent HighlightingComponent { get; }
    }
}
