/*
 * Wraps the SceneHigherMaxBet scene resource. It finds the HigherMaxBet widget and the
 * higherMaxBet render target inside it, and drives the widget's animation by posting named
 * state-machine events for showing and hiding.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Machines.Slots.Components.HigherMaxBet.Tooltips
{
    [SceneResource("ExternalTooltips/SceneHigherMaxBet@.object", ScreenConstructor.Standard, SceneVersion.V2)]
    public class SceneHigherMaxBet : UIControlV3
    {
        public WidgetNode _higherMaxBet;
        public RenderTargetNode _higherMaxBethigherMaxBet;

        public SceneHigherMaxBet(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public void HigherMaxBet_HideHigherMaxBet()
        {
            _higherMaxBet.PostStateMachineEvent("HideHigherMaxBet");
        }

        public void HigherMaxBet_HigherMaxBet()
        {
            _higherMaxBet.PostStateMachineEvent("HigherMaxBet");
        }

        protected override void InitializeComponents()
        {
            // Both lookups happen before base.InitializeComponents runs, and the render target is
            // searched only inside the widget, not the whole scene.
            _higherMaxBet = _sceneObject.FindById<WidgetNode>("HigherMaxBet");
            _higherMaxBethigherMaxBet = _higherMaxBet.FindById<RenderTargetNode>("higherMaxBet");
            base.InitializeComponents();
        }
    }
}
