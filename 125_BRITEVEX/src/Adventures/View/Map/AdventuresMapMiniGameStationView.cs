/*
 * Drives the sic bo mini-game station on the adventures map, turning station lifecycle calls into
 * named state machine events on four scene nodes found by id. InitializeComponents resolves the
 * sicBoMove container and its children. The constructor routes paystation button clicks to the
 * shared station click handler. The InitAnimation, ShowStatic and SetState overrides choose the
 * event each node gets, and the discover indicator acts as the tap-me tooltip, switched off once
 * the station becomes current.
 */
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using Monosyne.Ext;
using SF.Common.View.Customization;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.Model.FullInfo;

namespace BRITEVEX.Adventures.View.Map
{
    [SceneResource("Adventures/Map/sceneSicBO@.object", ScreenConstructor.Native, SceneVersion.Version3)]
    public class AdventuresMapMiniGameStationView : AdventuresMapStation, ITapMeTooltipView
    {


        public WidgetNode _sicBoMove;
        public WidgetNode _sicBOAnimation;
        public ButtonNode _paystationBtn;
        public ControlNode _discover_indication;

        public AdventuresMapMiniGameStationView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // _paystationBtn is assigned only in InitializeComponents, so this subscription
            // depends on that method having run during base construction.
            _paystationBtn.Clicked += OnStationClick;
        }

        public override void InitAnimation()
        {
            SicBoMove_MoveSicBo();
        }

        public override void ShowStatic()
        {
            SicBoMove_StaticSicBo();
        }

        protected override void SetStateCurrent()
        {
            SicBOAnimation_Animation();
            // Entering the current state clears the discover prompt at the same time as it starts
            // the sic bo animation.
            SwitchTapMeTooltip(false);
        }

        protected override void SetStateLocked()
        {
            SicBOAnimation_Default();
        }

        protected override void SetStateCompleted()
        {
            SicBOAnimation_Off();
        }

        /// <summary>
        /// Satisfies the tap-me tooltip contract by switching the discover indicator node on or
        /// off.
        /// </summary>
        public void SwitchTapMeTooltip(bool show)
        {
            if (show)
                Discover_indication_On();
            else
                Discover_indication_Off();
        }

        public void SicBoMove_DefaultSicBo()
        {
            _sicBoMove.PostStateMachineEvent("defaultSicBo");
        }

        public void SicBoMove_MoveSicBo()
        {
            _sicBoMove.PostStateMachineEvent("moveSicBo");
        }

        public void SicBoMove_StaticSicBo()
        {
            _sicBoMove.PostStateMachineEvent("staticSicBo");
        }

        public void SicBOAnimation_Default()
        {
            _sicBOAnimation.PostStateMachineEvent("default");
        }

        public void SicBOAnimation_Animation()
        {
            _sicBOAnimation.PostStateMachineEvent("animation");
        }

        public void SicBOAnimation_Off()
        {
            _sicBOAnimation.PostStateMachineEvent("off");
        }

        public void PaystationBtn_Up()
        {
            _paystationBtn.PostStateMachineEvent("up");
        }

        public void Discover_indication_Off()
        {
            _discover_indication.PostStateMachineEvent("off");
        }

        public void Discover_indication_On()
        {
            _discover_indication.PostStateMachineEvent("on");
        }

        protected override void InitializeComponents()
        {
            // The children are looked up under sicBoMove, not the scene root; the base call stays
            // last so it runs with all four fields set.
            _sicBoMove = _sceneObject.FindById<WidgetNode>("sicBoMove");
            _sicBOAnimation = _sicBoMove.FindById<WidgetNode>("sicBOAnimation");
            _paystationBtn = _sicBoMove.FindById<ButtonNode>("paystationBtn");
            _discover_indication = _sicBoMove.FindById<ControlNode>("discover_indication");
            base.InitializeComponents();
        }
    }

}
