// The clans service as other features and the clan arena ask it (123's ClansService): the player's clan statuses, a clan
// by its id (from the cache when it holds it), a clan's members with avatars of the given size, clans by their ids, and the ids of clans found by a phrase
// (a page from the offset).
using System.Threading.Tasks;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.API.Model.Dto;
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

        Task<FoundClansDto> FindClansIds(string phrase, int offset = 1);
    }
}
