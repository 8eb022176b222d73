// What 123's clan lobby takes for its chest panel (BRITEVEX.Clans.API.Chests.ClanChestsParameters, which ClansApiModule
// registers as IClanChestsParameters): the chests service and the builder of the members' rows with their chest points.
using BRITEVEX.Clans.Arena.Chests.Service;
using BRITEVEX.Clans.Arena.Interfaces.Model;

namespace BRITEVEX.Clans.API.Chests
{
    public class ClanChestsParameters : IClanChestsParameters
    {
        public ClanChestsParameters(IClanChestsService clanChestsService, IClanUserViewModelBuilder extendedUserModelBuilder)
        {
            ClanChestsService = clanChestsService;
            ExtendedUserModelBuilder = extendedUserModelBuilder;
        }

        public IClanChestsService ClanChestsService { get; }

        public IClanUserViewModelBuilder ExtendedUserModelBuilder { get; }
    }
}
