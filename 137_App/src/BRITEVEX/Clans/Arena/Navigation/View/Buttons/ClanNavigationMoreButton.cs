// The navigation bar's "more" button: opens and closes the menu of the other pages.
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Clans.Arena.Navigation.View.Buttons
{
    [SceneResource("Clans/NavigationBarVer2/sceneNavigationMoreButton.object")]
    public class ClanNavigationMoreButton : ClanNavigationButton
    {
        public ClanNavigationMoreButton(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }
    }
}
