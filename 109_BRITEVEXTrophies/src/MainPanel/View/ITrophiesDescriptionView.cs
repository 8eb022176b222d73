/*
 * Contract for a trophy description block. It has expand and shrink click events alongside
 * Subscribe and Unsubscribe, open and close animations, text and image setters, Clear, and an
 * expand button toggle. IsShort and the two locked-text strings are read-only.
 */
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.Trophies.MainPanel.View
{
    public interface ITrophiesDescriptionView
    {
        event Action ExpandClicked;
        event Action ShrinkClicked;
        string TrophiesLockedBronze { get; }
        string TrophiesLockedSilver { get; }
        
        void Subscribe();
        void Unsubscribe();
        
        void ShowOpenAnim();

        void ShowCloseAnim();
        
        void AddImage(AbstractNode node);
        
        void SetText(string txt);

        bool IsShort { get; }

        void Clear();

        void ShowExpandBtn(bool visible);
    }
}
