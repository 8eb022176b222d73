/*
 * Changes the win-line stage of the data-driven bonus animation: it first waits for the
 * anticipation channel to stop, when that feature is available. It then adds the base win-line
 * animation only if the next spin will not be the first free spin.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimation;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.AnimationPlayer.Contracts;

namespace BRITEVEX.Machines.Games.Game520.Slot.AnimationComponents
{
    public class GrandSumoDataDrivenBonusAnimationComponent : DataDrivenBonusAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;

        public GrandSumoDataDrivenBonusAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent,
            ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override AbstractIntervalAction GetWinLineFeatureAnimation(SpinResponseEx currentResponse)
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            builder.AddActionIfFeatureAvailable("AnticipationFeature",
                new WaitForChannelStopAction("AnticipationChannel", _animationPlayer));

            // The check reads the inherited CurrentResponse, while the currentResponse parameter
            // is the one passed to the base builder. When the next spin starts free spins, only
            // the anticipation wait remains.
            if (!CurrentResponse.Spin.NextSpinWillBeFirstFreeSpin)
            {
                builder.Add(base.GetWinLineFeatureAnimation(currentResponse));
            }
            
            return builder.Build();
        }
    }
}
