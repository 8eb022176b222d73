/*
 * Extends the bonus progress indicator with a tap-to-show tooltip and with restoring the indicator
 * after free spins. It remembers the InProgress value of the last played state, and on leaving
 * EndOfFreeSpins resets the indicator to "default" and reapplies that remembered state. Taps on
 * the "tooltip_toucharea" node fetch a fresh bonus state and show the tooltip only when the bonus
 * is in progress and no spin request is under way. That last condition is a flag cleared on
 * entering BeginMakeRequest and set again on entering Stop.
 */
using BRITEVEX.AnimationActions.StateMachine;
using EventBus;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Events;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature
{
    public class SocialBonusStateInfoWithOnClickComponent : SocialBonusStateInfoComponent
    {
        private WidgetNode _tooltipTouchArea;
        /// <summary>
        /// Recorded before every base animation; false until the first state has played.
        /// </summary>
        private bool _lastStateOfInProgress;
        /// <summary>
        /// Starts true so taps work before the first spin request.
        /// </summary>
        private bool _isProgressEnable = true;

        public SocialBonusStateInfoWithOnClickComponent(SocialBonusConfigComponent socialBonusConfig, IEventBusService eventBusService, Games.Common.AnimationPlayer.AnimationPlayerComponent animationPlayerComponent)
            : base(socialBonusConfig, eventBusService, animationPlayerComponent)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Searched for from the root scene, not the reel scene; the touch handler is attached
            // in OnStart, so this must be set by then.
            _tooltipTouchArea = GameEnvironment.RootScene.BfSearch<ButtonNode>("tooltip_toucharea");
        }

        private void EndOfFreeSpinsOnEntered()
        {
            // Sending "default" first puts the indicator in a known state before the remembered
            // one is reapplied.
            BonusStateInfoControl.StateMachine.SendEvent(new ParamEvent<string>("default"));
            if (_lastStateOfInProgress)
            {
                BonusStateInfoControl.StateMachine.SendEvent(new ParamEvent<string>("show"));
            }
            else
            {
                BonusStateInfoControl.StateMachine.SendEvent(new ParamEvent<string>("default"));
            }
        }

        protected override void OnStart()
        {
            // Every handler attached here is detached in OnStop; keep the two lists paired.
            _tooltipTouchArea.TouchEvent += TooltipTouchAreaOnTouchEvent;
            StateMachine.EndOfFreeSpins.Exited += EndOfFreeSpinsOnEntered;
            StateMachine.BeginMakeRequest.Entering += DisableProgressPanel;
            StateMachine.Stop.Entered += EnableProgressPanel;
            base.OnStart();
        }

        protected override void OnStop()
        {
            _tooltipTouchArea.TouchEvent -= TooltipTouchAreaOnTouchEvent;
            StateMachine.EndOfFreeSpins.Exited -= EndOfFreeSpinsOnEntered;
            StateMachine.BeginMakeRequest.Entering -= DisableProgressPanel;
            StateMachine.Stop.Entered -= EnableProgressPanel;
            base.OnStop();
        }

        private void DisableProgressPanel()
        {
            _isProgressEnable = false;
        }

        private void EnableProgressPanel()
        {
            _isProgressEnable = true;
        }

        protected override void PlayBonusStateAnimation(bool withTooltip, Contracts.SocialBonusState state)
        {
            _lastStateOfInProgress = state.InProgress;
            base.PlayBonusStateAnimation(withTooltip, state);
        }

        private async void TooltipTouchAreaOnTouchEvent(ContainerNode sceneObject, AbstractTouchEvent abstractTouchEvent)
        {
            var bonusState = await GetBonusStateInfo(SocialBonusConfig.Type);

            // Only TouchEvent instances pass, so other touch event types on the area are ignored;
            // the state is requested again on every tap rather than reusing
            // _lastStateOfInProgress.
            if (abstractTouchEvent is TouchEvent && bonusState.InProgress && _isProgressEnable)
            {
                GameEnvironment.SlotEventDispatcher.Dispatch(
                    new TooltipTriggerEvent(TooltipTriggerEventId, new TooltipDto()));
            }
        }
    }
}
