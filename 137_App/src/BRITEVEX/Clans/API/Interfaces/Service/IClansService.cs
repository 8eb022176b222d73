// The clans service as other features and the clan arena ask it (123's ClansService): the player's clan statuses, a clan
// by its id (from the cache when it holds it), a clan's members with avatars of the given size, and clans by their ids.
using System.Threading.Tasks;
using BRITEVEX.Clans.API.Model;
using Monosyne;

namespace BRITEVEX.Clans.API.Interfaces.Service
{
    public interface IClansService
    {
        Task<ExecutionResult> RefreshUserClanStatuses();

        Task<UserClanStatusesModel> GetUserClanStatuses();

        Task<ClanModel> CreateOrUpdateClan(ClanEditableModel model);

        Task<ClanModel> GetCachedClanModel(string clanId);

        Task<ClanModel> GetClanModel(string clanId);

        Task<ClanUserListModel> GetClanUserList(string clanId, Size avatarSize);

        Task<ClanListModel> GetClanInfoList(string[] ids);
    }
}
