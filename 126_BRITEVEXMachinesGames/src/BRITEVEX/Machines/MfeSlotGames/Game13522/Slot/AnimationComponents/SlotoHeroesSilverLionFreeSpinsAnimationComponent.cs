/*
 * Supplies the Random Wild free-spins animations, one series action per spin phase, each added
 * only if the feature is available in FeaturesEventDto. By override name, the phases are: before
 * reels stop (Anim Set), after they stop (Replace Set, then re-enabling the bottom panel), during
 * general win lines (Hide Set) and when reels start (End Set). When the make-request state is
 * entered with the feature available, lock messages are published for the bottom panel and the
 * cheat area. The panel stays locked until the after-stop series calls
 * EnableBottomPanelByFeatureId with true.
 */
using System;
using EventBus;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ActionHelpers;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.AnimationComponents
{
    
    internal class SlotoHeroesSilverLionFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public SlotoHeroesSilverLionFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, IEventBusPublisher eventBusPublisher) : base(
            machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        protected override void OnStart()
        {
            base.OnStart();

            StateMachine.MakeRequest.ParamedEntered += LockBottomPanelIfFeatureActive;
        }

        protected override void OnStop()
        {
            base.OnStop();

            StateMachine.MakeRequest.ParamedEntered -= LockBottomPanelIfFeatureActive;
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeReelsStop()
        {
            return CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                .AddAnimationSetIfFeatureAvailable("Random Wild", "Anim Set")
                .Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            return CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                .AddAnimationSetIfFeatureAvailable("Random Wild", "Replace Set")
                .AddIfFeatureAvailable("Random Wild", EnableBottomPanelByFeatureId(_eventBusPublisher, "Random Wild", true))
                .Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            return CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                .AddAnimationSetIfFeatureAvailable("Random Wild", "Hide Set")
                .Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringReelsStart()
        { 
            return CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                .AddAnimationSetIfFeatureAvailable("Random Wild", "End Set")
                .Build();
        }

        private void LockBottomPanelIfFeatureActive(SpinResponseEx current, SpinResponseEx previous)
        {
            // Availability is read from FeaturesEventDto when the request starts, not from the
            // current or previous response passed in.
            if (FeaturesEventDto.IsFeatureAvailable("Random Wild"))
            {
                // Both lock messages carry the feature name as their payload, the same id later
                // given to EnableBottomPanelByFeatureId.
                _eventBusPublisher.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", "Random Wild");
                _eventBusPublisher.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaLockByManager", "Random Wild");
            }
        }
    }
}
