/*
 * Declares a disposable navigation button whose text can be set.
 */
using System;

namespace BRITEVEX.Clans.Arena.Navigation.View.Buttons
{
    public interface IClanNavigationButton : IDisposable
    {
        void SetText(string buttonText);
    }
}
