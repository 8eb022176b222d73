/*
 * Declares an asynchronous lookup of a clan's chests model by clan id.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.API.Chests.Model;

namespace BRITEVEX.Clans.Arena.Chests.Service
{
    public interface IClanChestsService
    {
        Task<ClanChestsModel> GetChests(string clanId);
    }
}
