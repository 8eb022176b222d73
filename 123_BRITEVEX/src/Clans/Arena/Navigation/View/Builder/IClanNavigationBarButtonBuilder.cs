/*
 * Declares cancellable asynchronous creation of a navigation bar button from an item model.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Navigation.Model;
using BRITEVEX.Clans.Arena.Navigation.View.Buttons;

namespace BRITEVEX.Clans.Arena.Navigation.View.Builder
{
    public interface IClanNavigationBarButtonBuilder
    {
        Task<IClanNavigationButton> CreateButton(ClanNavigationItemModel model, CancellationToken stopToken);
    }
}
