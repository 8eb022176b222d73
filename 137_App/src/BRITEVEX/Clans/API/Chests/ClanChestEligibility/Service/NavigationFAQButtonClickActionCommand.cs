// The clan navigation's FAQ page (registered by 123's ClansArenaModule as an IClanNavigationClickActionCommand):
// the questions page (nothing is opened here).
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Navigation.Content.Command;
using BRITEVEX.Clans.Arena.Navigation.Model;

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public class NavigationFAQButtonClickActionCommand : IClanNavigationClickActionCommand
    {
        public ClanNavigationType Type => ClanNavigationType.FAQ;

        public Task<ClanControllerResult> Execute(NavigationClickActionModel navigationClickActionModel) =>
            Task.FromResult(ClanControllerResult.None);
    }
}
