/*
 * Declares the clan user list presenter. It raises kick-out and action button events, refreshes
 * the list from content item models, and shows capacity, chest points and the button state.
 */
using System;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;

namespace BRITEVEX.Clans.Arena.Lobby.View.Presenter.Interface
{
    public interface IClanUsersListPresenter
    {
        event Action<ClanUserModel> KickOutMember;
        /// <summary>
        /// Carries the button state at the time of the click, so handlers can tell join from invite
        /// and the other states.
        /// </summary>
        event Action<UserListActionButtonState> ActionButtonClicked;
        
        /// <summary>
        /// The flag asks the scroll to centre on the owner's row.
        /// </summary>
        void UpdateClanUserList(ClanContentItemModel[] viewModels, bool shouldCenteringOwnerInScroll);

        void SetMemberCapacity(int current, int total);

        void SetClanChestsPoints(string points);
        
        void SetActionButtonState(UserListActionButtonState state);

        string EmptyClanPointsText { get; }
        /// <summary>
        /// Id of the mascot container rather than a node.
        /// </summary>
        string MascotContainerId { get;  }
    }
}
