/*
 * Chooses which action button the clan user list shows. The choice is fixed once at construction
 * from the user's role, whether the clan is full, the clan type, a pending join request and the
 * invite flag. Afterwards only the request and cancel-request methods change the state, and each
 * of them raises StateChanged.
 */
using System;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;
using ClanModel = BRITEVEX.Clans.API.Model.ClanModel;

namespace BRITEVEX.Clans.Arena.Lobby.Model
{
    public class ActionButtonModel
    {
        private readonly API.Model.ClanUserRole _userRole;
        private readonly bool _isClanFull;
        private readonly API.Model.ClanType _clanType;
        private readonly bool _isRequestedToPrivateClan;
		private readonly bool _isInviteEnabled;
		
        private UserListActionButtonState _currentState;
        
        public event Action StateChanged = () => { /* Do nothing */ };
        
        public ActionButtonModel(API.Model.ClanUserRole userRole, ViewModel.ClanLobbyModel lobbyModel)
        {
            var clanModel = lobbyModel.ClanModel;
            _userRole = userRole;
            _isClanFull = clanModel.IsClanFull;
            _clanType = clanModel.Type;
            _isRequestedToPrivateClan = clanModel.JoinState == API.Model.JoinClanState.Pending;
			_isInviteEnabled = lobbyModel.IsInviteClanEnabled;
			InitCurrentState();
        }

        /// <summary>
        /// Rules are checked in priority order: pending request, full clan, admin or mentor, then
        /// non-member. For example, a non-member with a pending request to a full private clan gets
        /// CancelRequest, and without the pending request gets Hidden. Any other role keeps the
        /// enum's default value.
        /// </summary>
        private void InitCurrentState()
        {
            if (_isRequestedToPrivateClan)
            {
                _currentState = UserListActionButtonState.CancelRequest;
                return;
            }

            if (_isClanFull)
            {
                _currentState = UserListActionButtonState.Hidden;
                return;
            }

            // Admins and mentors get the invite button (InviteMoreFriends, the state the button's
            // texts and the lobby's click read) only when inviting is enabled; otherwise it is hidden.
            if (_userRole == API.Model.ClanUserRole.Admin ||
                _userRole == API.Model.ClanUserRole.Mentor)
            {
	            _currentState = _isInviteEnabled ? 
					UserListActionButtonState.InviteMoreFriends : UserListActionButtonState.Hidden;				
                return;
            }

            if (_userRole == API.Model.ClanUserRole.NotMember) 
            {
                if (_clanType == API.Model.ClanType.Private)
                {
	                _currentState = UserListActionButtonState.RequestToJoin;
	                return;
                }
                    
                // A non-member of any clan that is not Private is offered a direct join.
                _currentState = UserListActionButtonState.JoinClan;
	            return;
            }
        }

        public void RequestToPrivateClan()
        {
	        // These two methods are the only changes made after construction; they switch between
	        // CancelRequest and RequestToJoin and tell listeners.
	        _currentState = UserListActionButtonState.CancelRequest;
	        StateChanged();
		}

        public void CancelRequestToPrivateClan()
        {
	        _currentState = UserListActionButtonState.RequestToJoin;
	        StateChanged();
        }

        public UserListActionButtonState CurrentState => _currentState;
    }
}
