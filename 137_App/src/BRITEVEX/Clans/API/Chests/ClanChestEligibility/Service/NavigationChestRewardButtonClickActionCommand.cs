// The clan navigation's Chests page (registered by 123's ClansArenaModule as an IClanNavigationClickActionCommand):
// the chests page (nothing is opened here).
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Navigation.Content.Command;
using BRITEVEX.Clans.Arena.Navigation.Model;

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public class NavigationChestRewardButtonClickActionCommand : IClanNavigationClickActionCommand
    {
        public ClanNavigationType Type => ClanNavigationType.Chests;

        public Task<ClanControllerResult> Execute(NavigationClickActionModel navigationClickActionModel) =>
            Task.FromResult(ClanControllerResult.None);
    }
}
