/*
 * Declares building per-user view models from clan users and their chest states, shaped by the
 * viewer's own clan role.
 */
using BRITEVEX.Clans.API.Chests.Model.State;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Model;

namespace BRITEVEX.Clans.Arena.Interfaces.Model
{
    public interface IClanUserViewModelBuilder
    {
        ClanUserViewModel[] Build(ClanUserModel[] clanUserModels, ClanChestsUserStateModel[] clanChestsUserStateModels, ClanUserRole viewerRole);
    }
}
