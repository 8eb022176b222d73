// The clans service as other features ask it (123's ClansService): a clan by its id, from the cache when it holds it.
using System.Threading.Tasks;
using BRITEVEX.Clans.API.Model;

namespace BRITEVEX.Clans.API.Interfaces.Service
{
    public interface IClansService
    {
        Task<ClanModel> GetCachedClanModel(string clanId);
    }
}
