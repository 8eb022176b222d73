/*
 * Asynchronously fetches the data for one profile page type as a PlayerProfilePageData index of
 * its sources.
 */
using System.Threading.Tasks;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.UiCommon.Model;

namespace BRITEVEX.PlayerProfile.UiCommon.Service
{
    public interface IProfileGetPageDetailsCommand
    {
        Task<PlayerProfilePageData> Execute(PlayerProfilePageType pageType);
    }
}
