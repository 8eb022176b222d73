/*
 * Page-dot control for the info popup, with type ExactPage. Its page number and id stay unset
 * until ForPage is called. Activate and Deactivate switch the dot's look by posting active or
 * inactive to its state node. The remaining methods post hover and up events to the dot's button.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls;

namespace BRITEVEX.Dashes.Bar.View.InfoPopup
{
    [SceneResource("Dashes/Info/sceneIndication.object", ScreenConstructor.Value, SceneVersion.V3)]
    public class DashesInfoPageDot : DashesInfoControl
    {
        public Monosyne.Scene.V3.ControlNode _indication;
        public ButtonNode _btnIndication;
        public Monosyne.Scene.V3.ControlNode _dotState;
        
        public DashesInfoPageDot(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // _page stays 0 until ForPage runs. Until then, a click would ask the presenter to
            // switch to page 0, and the dot would match no page.
            _type = DashesInfoControlType.ExactPage;
        }

        protected override ButtonNode Button => _btnIndication;
        
        public override void Activate()
        {
            DotState_Active();
        }

        public override void Deactivate()
        {
            DotState_Inactive();
        }
        
        /// <summary>
        /// Sets both the id, such as dot3 for page 3, and the page number that Clicked reports and
        /// that the presenter compares against the current page. It must be called before the
        /// presenter syncs states.
        /// </summary>
        public void ForPage(int page)
        {
            Id = $"dot{page}";
            _page = page;
        }

        public void BtnIndication_NoSoundHover()
        {
            _btnIndication.PostStateMachineEvent("noSoundHover");
        }

        public void BtnIndication_YesSoundHover()
        {
            _btnIndication.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnIndication_Up()
        {
            _btnIndication.PostStateMachineEvent("up");
        }

        public void DotState_Inactive()
        {
            _dotState.PostStateMachineEvent("inactive");
        }

        public void DotState_Active()
        {
            _dotState.PostStateMachineEvent("active");
        }


        /// <summary>
        /// The lookups are chained: dotState lives inside btnIndication, which lives inside
        /// indication. Each id must exist under the previous node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _indication = _sceneObject.FindById<ControlNode>("indication");
            _btnIndication = _indication.FindById<ButtonNode>("btnIndication");
            _dotState = _btnIndication.FindById<ControlNode>("dotState");
            base.InitializeComponents();
        }
    }
}
