// A button of the navigation's "more" menu (browse clans, edit the clan, tutorial, questions).
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Clans.Arena.Navigation.View.Buttons
{
    [SceneResource("Clans/NavigationBarVer2/sceneNavigationMoreMenuButton.object")]
    public class ClanNavigationMoreMenuButton : ClanNavigationButton
    {
        public ClanNavigationMoreMenuButton(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }
    }
}
