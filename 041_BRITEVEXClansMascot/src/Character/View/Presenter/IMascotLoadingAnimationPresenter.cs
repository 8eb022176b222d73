/*
 * Shows a loading animation and returns its container node, or hides it.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.ClansMascot.Character.View.Presenter
{
    public interface IMascotLoadingAnimationPresenter
    {
        ContainerNode Show();
        void Hide();
    }
}
