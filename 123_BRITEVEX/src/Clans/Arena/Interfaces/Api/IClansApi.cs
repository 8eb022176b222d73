/*
 * Declares the asynchronous clan server calls: user statuses, creating and updating a clan,
 * reading clan info, members and compact info, leaving, joining, cancelling a join, kicking a
 * member, searching and quick join.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.API.Model.Dto;
using BRITEVEX.Clans.Arena.Model.Dto;

namespace BRITEVEX.Clans.Arena.Interfaces.Api
{
    public interface IClansApi
    {
        #region ClientMethods

        Task<UserClanStatusesDto> GetUserClanStatuses();
        Task<ClanDto> CreateClan(ClanEditableModel clanCreatingModel);
        Task<ClanDto> UpdateClan(ClanEditableModel clanCreatingModel);
        
        /// <summary>
        /// Unlike GetClansInfoByIds, which returns a bare array, this call wraps its result in a
        /// UniformResponse.
        /// </summary>
        Task<UniformResponse<ClanDto>> GetClanInfo(string clanId);
        
        Task<UserClanMembersDto> GetClanUserList(string clanId);

        Task<CompactClanDto> GetCompactClanInfo();
        
        Task<ClanDto[]> GetClansInfoByIds(string[] ids);
        
        Task LeaveClan();

        /// <summary>
        /// Returns the same error-code response shape as MakeRequestWithErrorCode and the join
        /// confirmation API.
        /// </summary>
        Task<UniformResponse<ClanResponseWithErrorCodeDto>> JoinClan(string clanId);

        Task CancelJoiningClan(string clanId);
        
        Task KickOutMember(string memberId);
        
        /// <summary>
        /// Takes a search phrase and an offset into the results, and returns found ids rather than
        /// full clans.
        /// </summary>
        Task<FoundClansDto> FindClansIds(string phrase, int offset);

        Task QuickJoin();

        /// <summary>
        /// Sends any given RPC address and returns the same response shape as JoinClan.
        /// </summary>
        Task<UniformResponse<ClanResponseWithErrorCodeDto>> MakeRequestWithErrorCode(RpcAddress rpc);

        #endregion
    }
}
