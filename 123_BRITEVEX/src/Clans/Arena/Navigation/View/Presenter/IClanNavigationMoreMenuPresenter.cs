/*
 * Declares a more-menu presenter with an awaitable toggle and a way to register scene nodes for
 * its touch hook to ignore.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.Clans.Arena.Navigation.View.Presenter
{
    public interface IClanNavigationMoreMenuPresenter
    {
        Task SwitchShowingMoreMenu();
        void CloseMoreMenuIfNeed();
        void AddTouchHookIgnoredObject(AbstractNode node);
    }
}
