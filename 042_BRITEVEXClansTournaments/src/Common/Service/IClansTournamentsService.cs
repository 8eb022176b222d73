/*
 * Declares a service that asynchronously returns an array of ClansTournamentInfoModel for a clan
 * id.
 */
using BRITEVEX.ClansTournaments.Common.Model;
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.Common.Service
{
    public interface IClansTournamentsService
    {
        Task<ClansTournamentInfoModel[]> GetTournamentsInfo(string clanId);
    }
}
