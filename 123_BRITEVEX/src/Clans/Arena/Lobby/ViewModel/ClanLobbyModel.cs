/*
 * Read-only snapshot that joins a clan's details, user list, chests and invite flag. Three shared
 * static instances stand for the not-yet-loaded, error and not-found states. Each of them has an
 * empty user list, empty chests and invites off.
 */
using BRITEVEX.Clans.API.Chests.Model;
using BRITEVEX.Clans.API.Model;

namespace BRITEVEX.Clans.Arena.Lobby.ViewModel
{
    public class ClanLobbyModel
    {
        /// <summary>
        /// ClanLobbyService assigns these shared instances, so each placeholder state is always the
        /// same object.
        /// </summary>
        public static readonly ClanLobbyModel Empty = new ClanLobbyModel(API.Model.ClanModel.Empty, API.Model.ClanUserListModel.Empty, ClanChestsModel.Empty);
        public static readonly ClanLobbyModel WithError = new ClanLobbyModel(API.Model.ClanModel.WithError, API.Model.ClanUserListModel.Empty, ClanChestsModel.Empty);
        public static readonly ClanLobbyModel ClanNotFound = new ClanLobbyModel(API.Model.ClanModel.ClanNotFound, ClanUserListModel.Empty, ClanChestsModel.Empty);

        public ClanUserListModel ClanUserListModel { get; }
        public ClanModel ClanModel { get; }

		public bool IsInviteClanEnabled { get; }

		public ClanChestsModel ClanChestsModel { get; }
        
        /// <summary>
        /// The invite flag defaults to false, which is how all three placeholders end up with
        /// invites disabled.
        /// </summary>
        public ClanLobbyModel(ClanModel clanModel, ClanUserListModel clanUserListModel, ClanChestsModel clanChestsModel, bool isInviteClanEnabled = false)
        {
            ClanModel = clanModel;
            ClanUserListModel = clanUserListModel;
            ClanChestsModel = clanChestsModel;
            IsInviteClanEnabled = isInviteClanEnabled;
        }
    }
}
