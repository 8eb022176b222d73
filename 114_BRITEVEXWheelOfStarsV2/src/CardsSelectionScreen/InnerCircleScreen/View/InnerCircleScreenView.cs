/*
 * Popup view bound to a scene resource that plays an indication animation and closes itself with a
 * true result when the scene reports that the animation has ended. InitializeComponents looks up
 * the vipIndication node. The constructor then posts the opening state-machine event and registers
 * the endAnim filter.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.InnerCircleScreen.View
{
    [SceneResource("PRAS/WheelOfStarsVer2/Popup/VipIndication/sceneVipIndication@.object", ScreenConstructor.SceneContainerV3, SceneVersion.Version3)]
    public class InnerCircleScreenView : PopupV3<bool>, IInnerCircleScreenView
    {
        public ControlNode _vipIndication;

        public InnerCircleScreenView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Relies on _vipIndication having been set by InitializeComponents before this body
            // runs; otherwise this call would dereference null.
            VipIndication_EnabledVipIndication();
            _vipIndication.EventFilters.Add(new EventFilterByEventName("endAnim", OnAnimationEnded));
        }

        private void OnAnimationEnded()
        {
            DoClose(true);
        }
        
        public void VipIndication_Hide()
        {
            _vipIndication.PostStateMachineEvent("hide");
        }

        public void VipIndication_EnabledVipIndication()
        {
            _vipIndication.PostStateMachineEvent("enabledVipIndication");
        }

        protected override void InitializeComponents()
        {
            _vipIndication = _sceneObject.FindById<ControlNode>("vipIndication");
            base.InitializeComponents();
        }
    }
}
