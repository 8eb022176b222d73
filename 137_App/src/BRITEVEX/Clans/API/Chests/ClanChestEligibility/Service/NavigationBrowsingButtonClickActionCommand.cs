// The clan navigation's Browsing page (registered by 123's ClansArenaModule as an IClanNavigationClickActionCommand):
// asks for the clan search (the navigation ends so its caller opens it).
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Navigation.Content.Command;
using BRITEVEX.Clans.Arena.Navigation.Model;

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public class NavigationBrowsingButtonClickActionCommand : IClanNavigationClickActionCommand
    {
        public ClanNavigationType Type => ClanNavigationType.Browsing;

        public Task<ClanControllerResult> Execute(NavigationClickActionModel navigationClickActionModel) =>
            Task.FromResult(ClanControllerResult.RequestedToFind);
    }
}
