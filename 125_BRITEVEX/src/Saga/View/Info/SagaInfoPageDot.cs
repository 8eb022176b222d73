/*
 * Numbered page dot for the saga info pager. Its type is always ExactPage, and ForPage gives it
 * both its id and the page number that a click reports. Unlike the arrows it stays visible.
 * Activate and Deactivate post "active" or "inactive" to the nested dotState node.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Saga.View.Info
{
    [SceneResource(@"Saga/Info/sceneIndication.object", ScreenConstructor.ENGINE, 1L)]
    public class SagaInfoPageDot : SagaInfoControl
    {
        public ControlNode _indication;

        public ButtonNode _btnIndication;

        public ControlNode _dotState;

        public SagaInfoPageDot([NotNull] ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _type = SagaInfoControlType.ExactPage;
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
        /// For example, ForPage(3) sets Id to "dot3" and _page to 3, so a click raises Clicked with
        /// (ExactPage, 3). Until this is called, a click reports page 0.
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
        /// The nodes are nested: indication holds btnIndication, which holds dotState. Each lookup
        /// starts from the node found before it, so the order matters.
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
