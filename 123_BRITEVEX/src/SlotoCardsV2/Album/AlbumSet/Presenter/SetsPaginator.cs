/*
 * Pages through album sets: the ViewPaginator base tracks the current item and the back and next
 * buttons, and this class re-raises each SwitchClicked as SetChanged with the chosen set.
 */
using System;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Common.View;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter
{
    public class SetsPaginator : ViewPaginator<SetState>, ISetsPaginator
    {
        /// <summary>
        /// Starts with an empty handler, so Invoke needs no null check even before anyone
        /// subscribes.
        /// </summary>
        public event Action<SetState> SetChanged = state => { };
        public SetState CurrentSet => Current;

        public void InitializeSets(SetState[] items, int initialIndex, ButtonNode back, ButtonNode next, Func<bool> switchAllowed = null)
        {
            // The base is initialized before the SwitchClicked handler is attached, and that
            // handler is added again on each call to this method.
            Initialize(items, initialIndex, back, next, switchAllowed);

            SwitchClicked += set =>
            {
                SetChanged.Invoke(set);
            };
        }   
    }
}
