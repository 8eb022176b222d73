// The clan navigation's MascotItems page (registered by 123's ClansArenaModule as an IClanNavigationClickActionCommand):
// the mascot items page (nothing is opened here).
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Navigation.Content.Command;
using BRITEVEX.Clans.Arena.Navigation.Model;

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public class NavigationMascotItemsButtonClickActionCommand : IClanNavigationClickActionCommand
    {
        public ClanNavigationType Type => ClanNavigationType.MascotItems;

        public Task<ClanControllerResult> Execute(NavigationClickActionModel navigationClickActionModel) =>
            Task.FromResult(ClanControllerResult.None);
    }
}
