/*
 * Generated half of the popup. It resolves the named scene nodes into fields and wraps posting of
 * state machine events to them.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Slots.Components.Infra;
using System.Runtime.CompilerServices;

namespace BRITEVEX.Machines.Slots.Components.SkuMania.UI
{
    public partial class SkuManiaWelcomePopup
    {
        public void PopUp_Default() { _popUp.PostStateMachineEvent("default"); }
        public void PopUp_Show() { _popUp.PostStateMachineEvent("show"); }
        public void PopUp_Hide() { _popUp.PostStateMachineEvent("hide"); }
        public void Btn_close_Up() { _btn_close.PostStateMachineEvent("up"); }

        protected override void InitializeComponents()
        {
            _popUp = _sceneObject.FindById<ControlNode>("PopUp");
            // The remaining nodes are searched under PopUp, so PopUp must be resolved first.
            _background_holder = _popUp.FindById<ContainerNode>("background_holder");
            _text_holder = _popUp.FindById<ContainerNode>("text_holder");
            _btn_close = _popUp.FindById<ButtonNode>("btn_close");
            // Called after the fields are assigned, so base initialization runs with them already
            // set.
            base.InitializeComponents();
        }
    }
}
