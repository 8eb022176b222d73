/*
 * Declares the presenter for clan lobby content. It raises back, copy tag, leave, edit, join,
 * cancel join and invite clicks and asks to show or hide the full fade; it takes clan data with
 * chest points and a join state, and places the user list node.
 */
using System;
using Monosyne.Scene.V3;
using SF.Common.UI.Controls.V3.Factory;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;
using BRITEVEX.Clans.Arena.Lobby.ViewModel;

namespace BRITEVEX.Clans.Arena.Lobby.View.Presenter.Interface
{
    public interface IClanLobbyContentPresenter
    {
        event Action BackButtonClicked;
        event Action CopyClanTagClicked;
        
        event Action LeaveClanClicked;
        event Action EditClanClicked;

        event Action JoinClicked;
        event Action CancelJoiningClicked;
        event Action InviteClicked;
        /// <summary>
        /// Requests to show or hide a fade over everything, not user clicks.
        /// </summary>
        event Action ShowFadeAll;
        event Action HideFadeAll;

        /// <summary>
        /// Chest points come as a string next to the lobby model.
        /// </summary>
        void SetClanData(ClanLobbyModel clanModel, string chestPoints);

        /// <summary>
        /// The join state is set together with the clan type.
        /// </summary>
        void SetClanJoinState(ClanType type, JoinClanState joinClanState);

        void ShowJoinSentNotification();

        void ShowInviteCopiedNotification();

        IHighlightingNodesComponent HighlightingComponent { get; }

        /// <summary>
        /// Holder nodes for chests and banners, exposed for other code to fill.
        /// </summary>
        ControlNode ChestsItemHolder { get; }

        ControlNode BannersHolder { get; }

        /// <summary>
        /// Places a user list node that is built elsewhere.
        /// </summary>
        void AddClanUserList(AbstractNode userList);
    }
}
