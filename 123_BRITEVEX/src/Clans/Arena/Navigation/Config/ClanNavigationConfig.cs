/*
 * Groups clan controller results and navigation types into four fixed static arrays.
 */
using BRITEVEX.Clans.Arena.Controller;

namespace BRITEVEX.Clans.Arena.Navigation.Config
{
    public static class ClanNavigationConfig
    {
        /// <summary>
        /// Six results are listed: closing, leaving, creating or joining a clan, plus the
        /// quick-join and find requests.
        /// </summary>
        public static ClanControllerResult[] ForceCompleteResults = 
        {
            ClanControllerResult.Closed, 
            ClanControllerResult.Left, 
            ClanControllerResult.Created, 
            ClanControllerResult.Joined,
            ClanControllerResult.RequestedToQuickJoin,
            ClanControllerResult.RequestedToFind
        };

        /// <summary>
        /// Every bar button also appears here, as do Tutorial and FAQ from the More submenu;
        /// Browsing and EditProfile do not.
        /// </summary>
        public static readonly ClanNavigationType[] NavigationTypesWithTransitionAnimation = 
        { 
            ClanNavigationType.MyClan, 
            ClanNavigationType.Chests, 
            ClanNavigationType.Wall,
            ClanNavigationType.Tutorial,
            ClanNavigationType.FAQ,
            ClanNavigationType.MascotItems
        };

        /// <summary>
        /// Tutorial and FAQ sit in this submenu rather than the bar, while also being in the
        /// transition-animation list.
        /// </summary>
        public static readonly ClanNavigationType[] MoreSubmenuButtons = 
        { 
            ClanNavigationType.Browsing, 
            ClanNavigationType.EditProfile, 
            ClanNavigationType.Tutorial,
            ClanNavigationType.FAQ
        };
        
        public static readonly ClanNavigationType[] BarButtons = 
        { 
            ClanNavigationType.MyClan, 
            ClanNavigationType.Wall, 
            ClanNavigationType.Chests,
            ClanNavigationType.MascotItems
        };
    }    
}
