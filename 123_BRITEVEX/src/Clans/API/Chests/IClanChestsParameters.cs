/*
 * Bundles the clan chests service and a builder of extended clan user view models, so a consumer
 * receives both through one parameter object.
 */
using BRITEVEX.Clans.Arena.Interfaces.Model;

namespace BRITEVEX.Clans.API.Chests
{
    public interface IClanChestsParameters
    {
        BRITEVEX.Clans.Arena.Chests.Service.IClanChestsService ClanChestsService
        {
            get;
        }

        IClanUserViewModelBuilder ExtendedUserModelBuilder
        {
            get;
        }
    }
}
