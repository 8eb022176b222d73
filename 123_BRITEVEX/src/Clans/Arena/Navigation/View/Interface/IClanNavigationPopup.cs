/*
 * Declares a simpler navigation popup that raises CloseClicked and adds or removes content; it
 * shares its name with the IClanNavigationPopup in Navigation.View, so the namespace tells them
 * apart.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Navigation.View.Interface
{
    public interface IClanNavigationPopup : IPresenterView
    {
        event Action CloseClicked;

        void AddContent(AbstractNode content);

        void RemoveContent();
    }
}
