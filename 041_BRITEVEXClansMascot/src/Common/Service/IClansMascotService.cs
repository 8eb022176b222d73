/*
 * Gets the mascot info model for a clan asynchronously, with no cancellation.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Common.Model;

namespace BRITEVEX.ClansMascot.Common.Service
{
    internal interface IClansMascotService
    {
        Task<ClansMascotInfoModel> GetMascotInfo(string clanId);
    }
}
