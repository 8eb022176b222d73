/*
 * Pages through rule items with back and next buttons, raising PageChanged with an int and
 * exposing CurrentPage.
 */
using System;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.SlotoCardsV2.Album.Rules.Presenter
{
    public interface IRulesPaginator
    {
        event Action<int> PageChanged;
		
		int CurrentPage { get; }

        /// <summary>
        /// switchAllowed defaults to null, so callers may leave out the gate on page switching.
        /// </summary>
        void InitializePages(int[] items, int initialIndex, ButtonNode back, ButtonNode next, Func<bool> switchAllowed = null);
    }
}
