/*
 * Tooltip view loaded from a scene file: InitializeComponents finds the "tooltip" node and the
 * "txt_question" text inside it, and each Tooltip_ method posts one named state event (default,
 * show, static or hide) to the tooltip node.
 */
using EventBus;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Content;
using SF.Common.UI;

namespace BRITEVEX.SlotSnakes.QMSaveTooltip.View
{
    [SceneResource(RelativePath: @"SlotSnakesModule/game_0/QMStoringTooltip/scene.object",
        UsageType: ScreenConstructor.ByFilePath)]
    public class SlotSnakeQMSaveTooltipView : UIControlV3
    {
        public ControlNode _tooltip;
        public MultilineBitmapTextNode _txt_question;

        public SlotSnakeQMSaveTooltipView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public void Tooltip_Default()
        {
            _tooltip.PostStateMachineEvent("default");
        }

        public void Tooltip_Show()
        {
            _tooltip.PostStateMachineEvent("show");
        }

        public void Tooltip_Static()
        {
            _tooltip.PostStateMachineEvent("static");
        }

        public void Tooltip_Hide()
        {
            _tooltip.PostStateMachineEvent("hide");
        }
        
        protected override void InitializeComponents()
        {
            _tooltip = this._sceneObject.FindById<ControlNode>("tooltip");

            // The text node is searched under _tooltip, so this lookup has to follow the
            // assignment above.
            _txt_question = this._tooltip.FindById<MultilineBitmapTextNode>("txt_question");

            base.InitializeComponents();
        }
    }
}
