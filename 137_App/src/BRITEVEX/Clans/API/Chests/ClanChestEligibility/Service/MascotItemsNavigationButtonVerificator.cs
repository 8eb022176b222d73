// Whether the clan navigation shows the mascot items page (registered by 123's ClansArenaModule as an
// IClanNavigationButtonVerificator): the mascot's own state is not asked here, so the page is not offered.
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;
using BRITEVEX.Clans.Arena.Navigation.Content.Verificator;

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public class MascotItemsNavigationButtonVerificator : IClanNavigationButtonVerificator
    {
        public ClanNavigationType Type => ClanNavigationType.MascotItems;

        public Task<bool> IsAvailable(ClanNavigationMainData mainData) => Task.FromResult(false);
    }
}
