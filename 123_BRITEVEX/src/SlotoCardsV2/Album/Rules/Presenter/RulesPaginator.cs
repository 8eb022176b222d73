using System;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.SlotoCardsV2.Common.View;

namespace BRITEVEX.SlotoCardsV2.Album.Rules.Presenter
{
    // see ViewPaginator<TView>
    public class RulesPaginator : ViewPaginator<int>, IRulesPaginator
    {
        public event Action<int> PageChanged = x => { };
        
        // see ViewPaginator<TView>
        public int CurrentPage => Current;
        

        /// <summary>
        /// Items are page indices, for example 0 to 3 for four pages. switchAllowed, when given,
        /// can block a switch.
        /// </summary>
        public void InitializePages(int[] items, int initialIndex, ButtonNode back, ButtonNode next, Func<bool> switchAllowed = null)
        {
            Initialize(items, initialIndex, back, next, switchAllowed);
            // Each call adds another forwarding handler, so this should be called once per
            // paginator.
            SwitchClicked += page => PageChanged.Invoke(page);  //lets track each swap to change page (from 0 to X).
        }
    }
}
