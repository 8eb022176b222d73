/*
 * Drives a dice shadow popup loaded from a scene file: InitializeComponents finds the node with id
 * "shadow", and each state method posts one named state machine event to it ("default", "show" or
 * "hide"), with Shadow(bool) choosing between show and hide.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Content;
using SF.Common.UI;
using Facebook.Common;

namespace BRITEVEX.SlotSnakes.Dice.View
{
    [SceneResource(RelativePath: @"SlotSnakesModule/game_0/dice/sceneShadow.object",
        UsageType: ScreenConstructor.ByFilePath)]
    public class SlotSnakeDicesShadowView : PopupV3<Facebook.Common.Unit>
    {
        public ControlNode _shadow;

        public SlotSnakeDicesShadowView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }
        
        public void Shadow(bool show)
        {
            if (show)
            {
                Shadow_Show();
            }
            else 
            {
                Shadow_Hide();
            }
        }
        
        public void Shadow_Default()
        {
            _shadow.PostStateMachineEvent("default");
        }
        public void Shadow_Show()
        {
            _shadow.PostStateMachineEvent("show");
        }
        public void Shadow_Hide()
        {
            _shadow.PostStateMachineEvent("hide");
        }
        protected override void InitializeComponents()
        {
            // Every state method posts through this field, so none of them may run before
            // InitializeComponents has set it.
            _shadow = this._sceneObject.FindById<ControlNode>("shadow");

            base.InitializeComponents();
        }
    }
}
