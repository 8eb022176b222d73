/*
 * Shows the inner circle widget and toggles its tooltip through one animation channel, only when
 * the GrandSumoInnerCircle feature is enabled. SetConfig must run before OnInitialize, which finds
 * the nodes and buttons by ids from that configuration. OnStart wires the events: the tooltip
 * opens on the init-to-idle transition, the inner circle button toggles it, and the tooltip
 * button, the idle-to-request transition or entering BeginMakeRequest close it. _tooltipVisible
 * keeps repeated show or hide calls from adding duplicate animations.
 */
using BRITEVEX.AnimationActions.StateMachine;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Machines.Games.Game520.Slot.InnerCircle.Tooltip
{
    public class GrandSumoInnerCircleComponent : SlotComponentBase
    {
        private IFeatureProvider _featureProvider;
        /// <summary>
        /// The inner circle show and the tooltip show and hide animations are all added to and
        /// played on this one channel.
        /// </summary>
        private const string AnimationChanel = "TooltipIc";
        private ISlotComponents520Configuration _configuration;
        /// <summary>
        /// Read once in the constructor; every subscription in OnStart and OnStop depends on it, so
        /// the two stay symmetric.
        /// </summary>
        private bool _innerCircleEnabled;
        private bool _tooltipVisible;
        private ButtonNode _innerCircleButton;
        private ButtonNode _innerCircleTooltipButton;
        private ControlNode _innerCircleNode;
        private ControlNode _toolTipNode;
        private IChannelControllable _animationPlayer;

        public GrandSumoInnerCircleComponent(IFeatureProvider featureProvider, AnimationPlayerComponent animationPlayerComponent)
        {
            _featureProvider = featureProvider;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _innerCircleEnabled = _featureProvider.IsFeatureIdEnabled(GameFeatureString.GrandSumoInnerCircle);
        }

        public void SetConfig(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnInitialize()
        {
            // The inner circle node is searched under additionalElements, while the tooltip node
            // is searched from the root scene.
            var additionalElements = GameEnvironment.RootScene.FindById<ControlNode>("additionalElements");
            _innerCircleNode = additionalElements.FindById<ControlNode>(string.Format(_configuration.InnerCircleNode));
            _innerCircleButton = _innerCircleNode.FindById<ButtonNode>(string.Format(_configuration.InnerCircleButton));
            _toolTipNode = GameEnvironment.RootScene.FindById<ControlNode>(string.Format(_configuration.TooltipIcNode));
            _innerCircleTooltipButton = _toolTipNode.FindById<ButtonNode>(string.Format(_configuration.TooltipIcButton));
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (_innerCircleEnabled)
            {
                StateMachine.InitToIdle.Triggered += OpenTooltipOnStartGame;
                _innerCircleButton.Clicked += InnerCircleButtonClicked;
                // Unsubscribed again in OnStop.
                _innerCircleTooltipButton.Clicked += RemoveTooltip;
                GameEnvironment.GameStateMachine.IdleToMakeRequest.Triggered += OnTriggered;
                // Both this handler and OnTriggered close the tooltip; the visibility check in
                // RemoveTooltip turns the second call into a no-op.
                GameEnvironment.GameStateMachine.BeginMakeRequest.Entering += RemoveTooltip;

                ShowInnerCircle();
            }
        }

        protected override void OnStop()
        {
            if (_innerCircleEnabled)
            {
                StateMachine.InitToIdle.Triggered -= OpenTooltipOnStartGame;
                _innerCircleButton.Clicked -= InnerCircleButtonClicked;
                _innerCircleTooltipButton.Clicked -= RemoveTooltip;
                GameEnvironment.GameStateMachine.IdleToMakeRequest.Triggered -= OnTriggered;
                GameEnvironment.GameStateMachine.BeginMakeRequest.Entering -= RemoveTooltip;

                // Hides a tooltip still showing when the component stops.
                RemoveTooltip();
            }

            base.OnStop();
        }

        private void OnTriggered(Monosyne.Events.Event @event)
        {
            RemoveTooltip();
        }

        private void ShowInnerCircle()
        {
            var builder = SeriesActionBuilder.CreateActionBuilder();
            // The inner circle is put into its "show" state once on start and is not hidden
            // anywhere in this component.
            builder.Add(new WaitStateAction("show", new StateMachineSource(() => _innerCircleNode.StateMachine)));

            _animationPlayer.AddInChannel(AnimationChanel, builder.Build());
            _animationPlayer.PlayChannel(AnimationChanel);
        }

        private void InnerCircleButtonClicked()
        {
            // A second click on the inner circle button closes a visible tooltip instead of
            // reopening it.
            if (_tooltipVisible)
            {
                RemoveTooltip();
                return;
            }

            AddTooltip();
        }

        private void OpenTooltipOnStartGame(Monosyne.Events.Event obj)
        {
            AddTooltip();
        }

        private void RemoveTooltip()
        {
            if (!_tooltipVisible)
            {
                return;
            }

            var builder = SeriesActionBuilder.CreateActionBuilder();
            builder.Add(new WaitStateAction("hide", new StateMachineSource(() => _toolTipNode.StateMachine)));

            _animationPlayer.AddInChannel(AnimationChanel, builder.Build());
            _animationPlayer.PlayChannel(AnimationChanel);
            // The flag is cleared as soon as the hide animation is started, not when it finishes.
            _tooltipVisible = false;
        }

        private void AddTooltip()
        {
            // No tooltip during free spins. The visibility check prevents a second "show" from
            // being added while the tooltip is already up.
            if (GameEnvironment.SlotState.IsFreespins || _tooltipVisible)
            {
                return;
            }

            var builder = SeriesActionBuilder.CreateActionBuilder();
            builder.Add(new WaitStateAction("show", new StateMachineSource(() => _toolTipNode.StateMachine)));

            _animationPlayer.AddInChannel(AnimationChanel, builder.Build());
            _animationPlayer.PlayChannel(AnimationChanel);
            _tooltipVisible = true;
        }
    }
}
