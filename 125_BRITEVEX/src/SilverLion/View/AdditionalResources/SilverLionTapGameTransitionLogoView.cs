/*
 * Wraps the landscape logo animation scene. On load it finds the logoAnimation node and, inside
 * it, the holder node. It then plays states by posting events to the node's state machine.
 * PlayLogoAnim posts show and finishes only when the asynchronous post completes, while
 * LogoAnimation_Show posts the same event without waiting.
 */
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.SilverLion.View.AdditionalResources
{
    [SceneResource("TappingGame/SilverLion/PremiumRaundContent/sceneLogoAnimation.object", ScreenConstructor.Landscape)]
    public class SilverLionTapGameTransitionLogoView : UIControlV3
    {
        #region Nodes
        public ControlNode _logoAnimation;
        public RenderStatesNode _logoAnimationHolder;
        #endregion Nodes

        public SilverLionTapGameTransitionLogoView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public async Task PlayLogoAnim()
        {
            await _logoAnimation.PostStateMachineEventAsync("show");
        }

        public void LogoAnimation_Default()
        {
            _logoAnimation.PostStateMachineEvent("default");
        }

        public void LogoAnimation_Show()
        {
            _logoAnimation.PostStateMachineEvent("show");
        }

        protected override void InitializeComponents()
        {
            _logoAnimation = _sceneObject.FindById<ControlNode>("logoAnimation");
            // The search runs inside logoAnimation rather than the whole scene, so the holder must
            // sit beneath that node.
            _logoAnimationHolder = _logoAnimation.FindById<RenderStatesNode>("logoAnimationHolder");

            base.InitializeComponents();
        }
    }
}
