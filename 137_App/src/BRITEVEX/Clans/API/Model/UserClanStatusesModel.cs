// The player's clans (BRITEVEX.Clans.API.Model.UserClanStatusesModel, which 123's ClansModelBuilder makes from GET
// public/v2/users/me/clans): the player's own clan, or the clans the player asked to join. Empty stands for an answer
// that could not be read, WithError for a failed request.
using System.Linq;

namespace BRITEVEX.Clans.API.Model
{
    public class UserClanStatusesModel
    {
        public static readonly UserClanStatusesModel Empty = new UserClanStatusesModel();

        public static readonly UserClanStatusesModel WithError = new UserClanStatusesModel();

        private readonly ClanStatusModel[] _statuses;

        public UserClanStatusesModel(params ClanStatusModel[] statuses)
        {
            _statuses = statuses ?? new ClanStatusModel[0];
        }

        public bool IsInClan() => _statuses.Any(status => status.Status == ClanStatus.My);

        /// <summary>The player's own clan (Empty when the player is in none).</summary>
        public ClanStatusModel GetActiveUserClan() =>
            _statuses.FirstOrDefault(status => status.Status == ClanStatus.My) ?? ClanStatusModel.Empty;

        /// <summary>Pending for a clan the player asked to join, else None.</summary>
        public JoinClanState GetJoinClanState(string clanId) =>
            _statuses.Any(status => status.Status == ClanStatus.Requested && status.ClanId == clanId)
                ? JoinClanState.Pending
                : JoinClanState.None;
    }
}
