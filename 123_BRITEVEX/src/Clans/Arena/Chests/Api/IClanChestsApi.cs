/*
 * Fetches the chests data of the clan with the given id.
 */
using BRITEVEX.Clans.Arena.Chests.Model;
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Chests.Api
{
    public interface IClanChestsApi
    {
        Task<ClanChestsDto> GetChests(string clanId);
    }
}
