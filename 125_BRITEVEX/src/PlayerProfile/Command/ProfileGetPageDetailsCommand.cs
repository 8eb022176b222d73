/*
 * Loads the detail data for one profile page through the profile service and wraps the awaited
 * result in a PlayerProfilePageData for the page UI.
 */
using System.Threading.Tasks;
using Core.Command;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Service;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Service;

namespace BRITEVEX.PlayerProfile.Command
{
    public class ProfileGetPageDetailsCommand : IProfileGetPageDetailsCommand
    {
        private IPlayerProfileService _service;

        public ProfileGetPageDetailsCommand(IPlayerProfileService service)
        {
            _service = service;
        }

        public async Task<PlayerProfilePageData> Execute(PlayerProfilePageType pageType)
        {
            // Exceptions from the service call propagate out of Execute.
            var profileDetails = await _service.GetPlayerProfileDetail(pageType);
            return new PlayerProfilePageData(profileDetails);
        }
    }
}
