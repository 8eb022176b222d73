/*
 * Wraps an array of navigation button models; Empty is the shared instance the builder and
 * provider return when asset data is missing.
 */
using Core.Utils;

namespace BRITEVEX.Clans.Arena.Navigation.Model
{
    public class ClanNavigationModel
    {
        public ClanNavigationItemModel[] NavigationItemModels;

        public ClanNavigationModel (ClanNavigationItemModel[] navigationItemModels)
        {
            NavigationItemModels = navigationItemModels;
        }

        public static readonly ClanNavigationModel Empty = new ClanNavigationModel(Array<ClanNavigationItemModel>.Empty);
    }
}
