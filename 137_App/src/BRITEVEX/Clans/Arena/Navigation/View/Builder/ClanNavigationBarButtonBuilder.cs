// The clan navigation's button builder (BRITEVEX.Clans.Arena.Navigation.View.Builder.ClanNavigationBarButtonBuilder, which
// 123's ClansArenaModule registers as IClanNavigationBarButtonBuilder): for each page of the navigation model, the "more"
// button, a button of the more menu (the pages ClanNavigationConfig puts there) or a bar button, captioned with the page's
// name.
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Navigation.Config;
using BRITEVEX.Clans.Arena.Navigation.Model;
using BRITEVEX.Clans.Arena.Navigation.View.Buttons;
using SF.Common.View;

namespace BRITEVEX.Clans.Arena.Navigation.View.Builder
{
    public class ClanNavigationBarButtonBuilder : IClanNavigationBarButtonBuilder
    {
        private readonly IUIFactory _uiFactory;

        public ClanNavigationBarButtonBuilder(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public async Task<IClanNavigationButton> CreateButton(ClanNavigationItemModel model, CancellationToken stopToken)
        {
            ClanNavigationButton button;
            if (model.Type == ClanNavigationType.More)
                button = await _uiFactory.CreateAndInitializeAsync<ClanNavigationMoreButton>(stopToken);
            else if (ClanNavigationConfig.MoreSubmenuButtons.Contains(model.Type))
                button = await _uiFactory.CreateAndInitializeAsync<ClanNavigationMoreMenuButton>(stopToken);
            else
                button = await _uiFactory.CreateAndInitializeAsync<ClanNavigationBarButton>(stopToken);
            button?.SetText(model.Name);
            return button;
        }
    }
}
