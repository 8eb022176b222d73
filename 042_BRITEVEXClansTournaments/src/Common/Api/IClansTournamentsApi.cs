/*
 * Declares an API that asynchronously returns an array of ClansTournamentInfoDto for a given clan
 * id.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.Common.Dto;
namespace BRITEVEX.ClansTournaments.Common.Api
{
    public interface IClansTournamentsApi
    {
        Task<ClansTournamentInfoDto[]> GetTournamentsInfo(string clanId);
    }
}
