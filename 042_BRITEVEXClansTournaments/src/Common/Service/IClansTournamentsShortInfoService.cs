/*
 * Declares a service that asynchronously returns an array of ClansTournamentsShortInfoModel for a
 * clan id.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.Common.Model;
namespace BRITEVEX.ClansTournaments.Common.Service
{
    public interface IClansTournamentsShortInfoService
    {
        Task<ClansTournamentsShortInfoModel[]> GetTournamentsShortInfo(string clanId);
    }
}
