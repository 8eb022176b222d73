/*
 * Declares asynchronous sources of navigation models: the bar items, which depend on main data,
 * and the items under More.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;
using BRITEVEX.Clans.Arena.Navigation.Model;

namespace BRITEVEX.Clans.Arena.Navigation.Interface
{
    public interface IClanNavigationModelProvider
    {
        Task<ClanNavigationModel> GetNavigationBarItems(ClanNavigationMainData mainData);

        Task<ClanNavigationModel> GetMoreItems();
    }
}
