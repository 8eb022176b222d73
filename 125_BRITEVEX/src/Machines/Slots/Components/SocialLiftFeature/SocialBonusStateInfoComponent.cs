/*
 * Keeps the social bonus progress indicator on the reel scene in step with the bonus state held
 * elsewhere. Three triggers feed one path: the "can't be started" event and the slot's
 * AddInitAnimationsEvent refresh with a tooltip, while each bonus step refreshes without one. Each
 * refresh requests the state for the configured bonus type over the event bus, checks the
 * component is still alive, then plays a short animation that switches the indicator's state
 * machine and may fire a tooltip. Subscriptions are made in OnInitialize and disposed in
 * OnDispose.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.AnimationActions.StateMachine;
using EventBus;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Events;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Image;
using SF.Common.Network;
using EventBus.Extensions;
using Monosyne.Fsm;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature
{
    public class SocialBonusStateInfoComponent : SlotComponentBase
    {
        /// <summary>
        /// Supplies the bonus Type sent with every state request; the value used is whatever Type
        /// holds when a refresh starts.
        /// </summary>
        protected readonly SocialBonusConfigComponent SocialBonusConfig;
        private readonly IEventBusService _eventBusService;
        private readonly IChannelControllable _animationPlayer;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Resolved by id in OnInitialize; the animation reaches its state machine through a
        /// lambda, so the field is read when the action runs.
        /// </summary>
        protected ControlNode BonusStateInfoControl;
        /// <summary>
        /// Id carried by the tooltip trigger event dispatched from the state animation.
        /// </summary>
        public string TooltipTriggerEventId = string.Empty;

        public SocialBonusStateInfoComponent(SocialBonusConfigComponent socialBonusConfig, IEventBusService eventBusService, AnimationPlayerComponent animationPlayerComponent)
        {
            SocialBonusConfig = socialBonusConfig;
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Both handlers start refreshes without awaiting them; each refresh completes on its
            // own once the state request returns.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.SocialBonus", "SocialBonusGameCantBeStarted", OnBonusCantBeStarted));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SocialBonusStepData>("BRITEVEX.SocialBonus", "SocialBonusStep", OnSocialBonusPlay));
            BonusStateInfoControl = Scenes.ReelScene.FindById<ControlNode>("social_bonus_progress");
        }

        private void OnBonusCantBeStarted()
        {
            UpdateStateInfo(true);
        }

        private void OnSocialBonusPlay(SocialBonusStepData stepData)
        {
            UpdateStateInfo();
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            if (SlotEventDispatcher.SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                this.UpdateStateInfo(true);
            }
            return base.HandleEvent(e);
        }

        protected override void OnDispose()
        {
            this._subscriptions.DisposeAll();
            base.OnDispose();
        }

        private async Task UpdateStateInfo(bool withTooltip = false)
        {
            var info = await GetBonusStateInfo(SocialBonusConfig.Type);

            // If GameComponentBase was disposed, there is no meaning to continue.
            if (!IsControllerAlive)
            {
                return;
            }

            PlayBonusStateAnimation(withTooltip, info);
        }

        /// <summary>
        /// Virtual so a subclass can observe the state before it plays; the animation goes into a
        /// temporary channel of the shared animation player.
        /// </summary>
        protected virtual void PlayBonusStateAnimation(bool withTooltip, SocialBonusState state)
        {
            _animationPlayer.PlayInTemporaryChannel(this.GetBonusStateAnimation(withTooltip , state));
        }

        private AbstractIntervalAction GetBonusStateAnimation(bool withTooltip, SocialBonusState state)
        {
            // Example: InProgress true with withTooltip true gives "show" followed by a tooltip
            // dispatch; InProgress false gives "default" and no tooltip whatever withTooltip is.
            var animation = SeriesActionBuilder.CreateActionBuilder()
                .AddAction(new ChangeStateAction(state.InProgress ? "show" : "default", () => BonusStateInfoControl.StateMachine))
                .AddActionIf(withTooltip && state.InProgress,
                    new DispatchEventAction(GameEnvironment.SlotEventDispatcher,
                        new TooltipTriggerEvent(TooltipTriggerEventId, new TooltipDto()), true))
            .Build();

            return animation;
        }

        protected Task<SocialBonusState> GetBonusStateInfo(string type)
        {
            // Request and response on the social bonus topic, with DisposeToken passed as the
            // cancellation token.
            return _eventBusService.PublishRequest<SocialBonusState>("BRITEVEX.SocialBonus", "SocialBonusState",
                new SocialBonusStateRequest { BonusType = type }, DisposeToken).Task;
        }
    }
}
