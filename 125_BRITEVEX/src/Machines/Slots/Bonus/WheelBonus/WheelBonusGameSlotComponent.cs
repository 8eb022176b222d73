/*
 * Connects the slot's event dispatcher with the event bus for the wheel bonus. On initialization
 * it subscribes to "StartBonusGameRequest" and turns each request into a StartMiniGameEvent.
 * HandleEvent forwards bonus end results and jackpot wins to the bus, and plays the jackpot
 * indication reset on ResetJackpotsEvent. It also caches the FeaturesEventDto from each
 * FeatureBuilderEvent, which the reset branch reads. A FeatureBuilderEvent must therefore arrive
 * before the first ResetJackpotsEvent. HandleEvent returns false in every path.
 */
using System;
using EventBus;
using Monosyne.Ext;
using BRITEVEX.EventBusExtensions.Events.Bonus;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;
using IEvent = Core.Controllers.Infra.Events.IEvent;

namespace BRITEVEX.Machines.Slots.Bonus.WheelBonus
{
	public class WheelBonusGameSlotComponent : SlotComponentBase
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IEventBusPublisher _eventBusPublisher;
		private readonly IChannelControllable _animationPlayer;
		private IDisposable _disposable;
		private FeaturesEventDto _featuresEventDto;

		public WheelBonusGameSlotComponent(IEventBusSubscriber eventBusSubscriber, IEventBusPublisher eventBusPublisher, AnimationPlayerComponent animationPlayerComponent)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _eventBusPublisher = eventBusPublisher;
	        _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            // The subscription handle is kept so OnDispose can release it.
            _disposable = _eventBusSubscriber.Subscribe<int>(MachinesActivity.EventBusId, "StartBonusGameRequest",
                OnStartBonusGame);
            base.OnInitialize();
        }

        private void OnStartBonusGame(int bonusGameId)
        {
            GameEnvironment.SlotEventDispatcher.Dispatch(new StartMiniGameEvent(bonusGameId));
        }

        protected override bool HandleEvent(IEvent e)
        {
            {
                BonusGameEndedEvent typedE = e as BonusGameEndedEvent;
                if (typedE != null)
                {
                    // The win type is cast to int for BonusGameEndInfo's constructor.
                    _eventBusPublisher.Publish(BonusGame.EventBusId, BonusGame.EndEventId, new BonusGameEndInfo(typedE.WinAmount, (int)typedE.WinType));
                }
				else if (e.IsSimpleEvent(WheelBonusGameConstants.ResetJackpotsEvent))
				{
	                if (_featuresEventDto.IsFeatureAvailable("JackpotIndication"))
	                {
						// The channel is named after this class, so PlayChannel plays only the
						// animations this component queued.
						_animationPlayer.AddInChannel(nameof(WheelBonusGameSlotComponent), _featuresEventDto.GetAnimationById("JackpotIndication", "Reset Set"));
						_animationPlayer.PlayChannel(nameof(WheelBonusGameSlotComponent));
	                }
				}
				else
	            {
		            IntEventData jackpotWin;
		            if (e.TryGetSimpleEventData(BonusGameEvents.BonusGameJackpotWin, out jackpotWin))
		            {
			            _eventBusPublisher.Publish(BonusGame.EventBusId, BonusGame.JackpotWin, jackpotWin.Value);
		            }
	            }
            }

	        {
				// This check runs for every event, including ones already handled by the branches
				// above.
				var typedE = e as FeatureBuilderEvent;
		        if (typedE != null)
		        {
					_featuresEventDto = typedE.FeaturesEventDto;
					return false;
		        }
	        }

            return false;
        }

        protected override void OnDispose()
        {
            // DisposeIfNotNull covers disposal before OnInitialize has created the subscription.
            _disposable.DisposeIfNotNull();
            base.OnDispose();
        }
    }
}
