/*
 * Holds the action button's state for the user list. SetButtonState replaces the state and raises
 * Updated, while the constructor sets the initial state without raising it.
 */
using System;

namespace BRITEVEX.Clans.Arena.Lobby.Model.UserList
{
    public class ClanUserListButtonModel : ClanContentItemModel
    {
        public event Action Updated = () => { /* Do nothing */ };
        
        public ClanUserListButtonModel(UserListActionButtonState initState)
        {
            ButtonState = initState;
        }

        public UserListActionButtonState ButtonState { get; private set; }
        
        public void SetButtonState(UserListActionButtonState state)
        {
            ButtonState = state;
            Updated();
        }
    }
}
