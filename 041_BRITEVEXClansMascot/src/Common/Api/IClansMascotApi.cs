/*
 * Fetches the mascot info DTO for a clan id asynchronously.
 */
using System.Threading.Tasks;
using EventBus.Events;
using BRITEVEX.ClansMascot.Common.Dto;

namespace BRITEVEX.ClansMascot.Common.Api
{
    internal interface IClansMascotApi
    {
        Task<ClansMascotInfoDto> GetClansMascotInfo(string clanId);
    }
}
