/*
 * Reel action source that announces each reel stop on the event bus before stopping the reel. The
 * publisher is injected through the constructor. StopReelFunc does not call the base, so only its
 * two builders form a reel's stop step.
 */
using System;
using EventBus;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior
{
    public class OnEnteringViewAnticipatorActionSourceComponent : ReelsActionSourceComponent
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public OnEnteringViewAnticipatorActionSourceComponent(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public override IIntervalActionBuilder[] StopReelFunc(EngineReelsStopAnimationDto engineReelsStopAnimationDto, ReelStopAnimationInfo previousReelStopAnimationInfo, ReelStopAnimationInfo currentReelStopAnimationInfo, ReelStopAnimationInfo nextReelStopAnimationInfo)
        {
            // Order matters: the notification builder runs first, then the reel stops with its
            // icons. The lambda publishes when its action runs, not when this method builds the
            // array. It sends the engine index and reel number on the InternalSlot channel.
            return new IIntervalActionBuilder[]
            {
                new FuncIntervalActionBuilder(()=>
                {
                    _eventBusPublisher.Publish<EventDrivenAnticipationDto>("InternalSlot", "EventAnticipationRaisedNotification",
                        new EventDrivenAnticipationDto
                        {
                            Index = engineReelsStopAnimationDto.ReelEngineIndex,
                            Reel = currentReelStopAnimationInfo.Reel.ReelNumber
                        });
                }),
                new StopReelIntervalActionBuilder(engineReelsStopAnimationDto.ReelEngine, currentReelStopAnimationInfo.Reel.ReelNumber,
                    currentReelStopAnimationInfo.Reel.ReelIcons)
            };
        }
    }
}
