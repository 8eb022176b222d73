/*
 * A popup with no result value whose content loads from the holder scene resource; OnBackButton is
 * overridden with an empty body, so the back button does nothing on it.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.BonusGame.UI
{
    [SceneResource(@"BonusGameModule/holder/scene.object", ScreenConstructor.Simple, SceneVersion.Default)]
    public class BonusGameHolderPopup : PopupV3<Unit>
    {
        public BonusGameHolderPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        protected override void OnBackButton()
        {
        }
    }
}
