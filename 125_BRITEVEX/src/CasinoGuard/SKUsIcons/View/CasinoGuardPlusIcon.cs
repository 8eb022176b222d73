/*
 * Wraps the desktop stash-plus scene object as a UI control and keeps a reference to its plusItem
 * node.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.CasinoGuard.SKUsIcons.View
{
    [SceneResource("CasinoGuard/SKUsIcons/sceneStashPlus.object", ScreenConstructor.Scene, SceneVersion.Desktop)]
    public class CasinoGuardPlusIcon : UIControlV3
    {
        public ControlNode _plusItem;
        public CasinoGuardPlusIcon(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        protected override void InitializeComponents()
        {
            // The node is looked up before the base initialization runs, so it is already set
            // while that call proceeds.
            _plusItem = _sceneObject.FindById<ControlNode>("plusItem");

            base.InitializeComponents();
        }
    }
}
