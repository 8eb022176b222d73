/*
 * Wraps one clan member, their chest state and the viewer's role for a list row, and raises events
 * when the row is clicked, when the member is kicked or when the selection changes.
 */
using System;
using BRITEVEX.Clans.API.Chests.Model.State;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;

namespace BRITEVEX.Clans.Arena.Model
{
    public class ClanUserViewModel : ClanContentItemModel
    {
        public readonly ClanUserModel ClanUserModel;
        public readonly ClanChestsUserStateModel ClanChestsUserStateModel;
        public readonly ClanUserRole ViewerRole;

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers does not
        /// throw.
        /// </summary>
        public event Action<ClanUserModel> KickOutMember = delegate { };
        public event Action<string> ItemClicked = delegate { };
        public event Action StateUpdated = delegate { };
        public bool IsSelected { get; protected set; }

        public ClanUserViewModel(ClanUserModel clanUserModel, ClanChestsUserStateModel clanChestsUserStateModel, ClanUserRole viewerRole)
        {
            ClanUserModel = clanUserModel;
            ClanChestsUserStateModel = clanChestsUserStateModel;
            ViewerRole = viewerRole;
        }

        public void UpdateState(string memberId)
        {
            // Toggles only when memberId matches this row; for example, a selected row with Id "7"
            // flips to unselected on "7" and is cleared on "9".
            IsSelected = memberId != ClanUserModel.Id ? false : !IsSelected;
            StateUpdated?.Invoke();
        }

        public void DoKickOutMemberEvent()
        {
            KickOutMember(ClanUserModel);
        }

        public void DoItemClickedEvent()
        {
            ItemClicked(ClanUserModel.Id);
        }
    }
}
