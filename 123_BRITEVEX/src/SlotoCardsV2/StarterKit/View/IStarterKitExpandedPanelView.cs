/*
 * Expanded panel that raises events for gold box and show-less clicks, and expands or collapses
 * when asked.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.StarterKit.View
{
    public interface IStarterKitExpandedPanelView
    {
        event Action OnGoldBoxBtnClicked;
        event Action ShowLessClicked;

        void ExpandPanel();

        void CollapsePanel();
    }
}
