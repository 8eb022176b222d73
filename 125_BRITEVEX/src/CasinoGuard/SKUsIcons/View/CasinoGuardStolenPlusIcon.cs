/*
 * Scene-backed plus sign view for stolen rewards, returned by the stolen factory's CreatePlus; it
 * only resolves its plusItem node.
 */
using SF.Common.UI;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace BRITEVEX.CasinoGuard.SKUsIcons.View
{
    [SceneResource("CasinoGuard/SKUsIcons/scenePlus.object")]
    public class CasinoGuardStolenPlusIcon : UIControlV3
    {
        public ControlNode _plusItem;

        public CasinoGuardStolenPlusIcon(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        protected override void InitializeComponents()
        {
            _plusItem = _sceneObject.FindById<ControlNode>("plusItem");

            base.InitializeComponents();
        }
    }
}
