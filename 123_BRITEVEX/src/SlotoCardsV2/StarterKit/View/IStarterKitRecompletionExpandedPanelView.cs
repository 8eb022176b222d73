/*
 * Recompletion panel that expands and collapses, shows prize text, and raises a show-less click
 * event.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.StarterKit.View
{
    public interface IStarterKitRecompletionExpandedPanelView
    {
        event Action ShowLessClicked;

        void ExpandRecompletionPanel();

        void CollapseRecompletionPanel();

        void SetPrizeText(string prizeText);
    }
}
