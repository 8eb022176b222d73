/*
 * Drives the jackpot wheel station on the adventures map by turning station lifecycle calls into
 * named state machine events on four scene nodes looked up by id. InitializeComponents resolves
 * the wheel container and its three children. The constructor routes wheel button clicks to the
 * shared station click handler. The InitAnimation, ShowStatic and SetState overrides choose which
 * event each node receives, and the tap-me indicator is toggled through SwitchTapMeTooltip and
 * forced off when the station becomes current.
 */
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Events;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils.WeakEvents;
using SF.Common;
using SF.Common.UI;
using SF.Common.View.Events;

namespace BRITEVEX.Adventures.View.Map
{
    [SceneResource("Adventures/Map/sceneWheelJP@.object", ScreenConstructor.Native, SceneVersion.Version3)]
    public class AdventuresJackpotWheelView : AdventuresMapStation, ITapMeTooltipView
    {
        public WidgetNode _wheelMove;
        public ControlNode _wheelJackpot;
        public ButtonNode _wheelBtn;
        public ControlNode _wheelIndication;

        public AdventuresJackpotWheelView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // _wheelBtn is assigned only in InitializeComponents, so this subscription relies on
            // that method having run during base construction; a click goes to OnStationClick from
            // the base station class.
            _wheelBtn.Clicked += OnStationClick;
        }

        public override void InitAnimation()
        {
            WheelMove_MoveWheel();
        }

        public override void ShowStatic()
        {
            WheelMove_StaticWheel();
        }

        protected override void SetStateCurrent()
        {
            WheelJackpot_Anim();
            // Becoming current clears the tap-me indicator at the same time as the jackpot
            // animation starts, whatever the indicator showed before.
            SwitchTapMeTooltip(false);
        }

        protected override void SetStateLocked()
        {
            WheelJackpot_Default();
        }

        protected override void SetStateCompleted()
        {
            WheelJackpot_Off();
        }

        /// <summary>
        /// Satisfies the tap-me tooltip contract by mapping true to the indication's on event and
        /// false to its off event.
        /// </summary>
        public void SwitchTapMeTooltip(bool show)
        {
            if (show)
                WheelIndication_On();
            else
                WheelIndication_Off();
        }

        public void WheelMove_DefaultWheel()
        {
            _wheelMove.PostStateMachineEvent("defaultWheel");
        }

        public void WheelMove_MoveWheel()
        {
            _wheelMove.PostStateMachineEvent("moveWheel");
        }

        public void WheelMove_StaticWheel()
        {
            _wheelMove.PostStateMachineEvent("staticWheel");
        }

        public void WheelJackpot_Default()
        {
            _wheelJackpot.PostStateMachineEvent("default");
        }

        public void WheelJackpot_Anim()
        {
            _wheelJackpot.PostStateMachineEvent("anim");
        }

        public void WheelJackpot_Off()
        {
            _wheelJackpot.PostStateMachineEvent("off");
        }

        public void WheelBtn_Up()
        {
            _wheelBtn.PostStateMachineEvent("up");
        }

        public void WheelIndication_Off()
        {
            _wheelIndication.PostStateMachineEvent("off");
        }

        public void WheelIndication_On()
        {
            _wheelIndication.PostStateMachineEvent("on");
        }

        protected override void InitializeComponents()
        {
            // The three child nodes are searched under wheelMove rather than the scene root, so
            // they must stay inside that node in the scene; the base call comes last so it runs
            // with every field assigned.
            _wheelMove = _sceneObject.FindById<WidgetNode>("wheelMove");
            _wheelJackpot = _wheelMove.FindById<ControlNode>("wheelJackpot");
            _wheelBtn = _wheelMove.FindById<ButtonNode>("WheelBtn");
            _wheelIndication = _wheelMove.FindById<ControlNode>("wheelIndication");
            base.InitializeComponents();
        }
    }
}
