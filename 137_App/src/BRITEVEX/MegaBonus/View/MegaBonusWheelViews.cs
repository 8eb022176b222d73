// Written from the program's callers: two views of 125/MegaBonus's screen that no file holds
// (BRITEVEX.MegaBonus.View[.Wheel]): a wedge's light stripes (shown while the wheel lights up) and the mascot beside the
// wheel (idle, and a wedge being added). Each plays its scene's state machine states; the scene paths were named to fit.
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.MegaBonus.View.Wheel
{
    [SceneResource("MegaBonus/sceneStripeLine.object", ScreenConstructor.ForcePrecache, SceneVersion.V1)]
    public class StripesAnimationView : UIControlV3
    {
        public ControlNode _lightStripe_Anim;

        public StripesAnimationView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        protected override void InitializeComponents()
        {
            _lightStripe_Anim = _sceneObject.FindById<ControlNode>("LightStripe_Anim");
            base.InitializeComponents();
        }

        public void LightStripe_Anim_ShowAnim() => _lightStripe_Anim.PostStateMachineEvent("showAnim");

        public void LightStripe_Anim_HideAnim() => _lightStripe_Anim.PostStateMachineEvent("hideAnim");
    }
}

namespace BRITEVEX.MegaBonus.View
{
    [SceneResource("MegaBonus/sceneLucy.object", ScreenConstructor.ForcePrecache, SceneVersion.V1)]
    public class MegaBonusScreenLucy : UIControlV3
    {
        public ControlNode _lucy_Anim;

        public MegaBonusScreenLucy(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        protected override void InitializeComponents()
        {
            _lucy_Anim = _sceneObject.FindById<ControlNode>("Lucy_Anim");
            base.InitializeComponents();
        }

        public void PlayIdle() => _lucy_Anim.PostStateMachineEvent("idle");

        public Task PlayAddingWedge() => _lucy_Anim.PostStateMachineEventAsync("addingWedge");
    }
}
