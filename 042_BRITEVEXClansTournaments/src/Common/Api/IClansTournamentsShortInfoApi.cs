/*
 * Declares an API that asynchronously returns an array of ClansTournamentsShortInfoDto for a given
 * clan id.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.Common.Dto;
namespace BRITEVEX.ClansTournaments.Common.Api
{
    public interface IClansTournamentsShortInfoApi
    {
        Task<ClansTournamentsShortInfoDto[]> GetTournamentsShortInfo(string clanId);
    }
}
