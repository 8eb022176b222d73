/*
 * Game-specific fly-icon feature component that forwards its dependencies to the base component
 * and overrides two factory hooks. One hook replaces the data builder with a
 * FlyIconFeatureDataBuilder created from a one-element array. The other creates the game's action
 * builder, using the configured pin-center id as the flight target and the configured fly
 * duration.
 */
using EventBus;
using Monosyne.Threading;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Features.FlyIcon;
using BRITEVEX.Machines.Slots.Games.Common.Features.ProgressiveMeter.Animations;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Extensions;

namespace BRITEVEX.Machines.Games.Game444.Slot.FlyIcon
{
    internal class MyDearPuppyFlyIconFeatureComponent : FlyIconFeatureComponent
    {
        public MyDearPuppyFlyIconFeatureComponent(
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusPublisher eventBusPublisher,
            IReelEngine reelEngine,
            IPositionOnReelsProvider positionOnReelsProvider,
            IThreadEnvironment gameThreadEnvironment) : base(
                animationPlayerComponent,
                eventBusPublisher,
                reelEngine,
                positionOnReelsProvider,
                gameThreadEnvironment)
        {
        }

        protected override void UpdateFlyIconDataBuilder()
        {
            // The array passed here is interpreted by FlyIconFeatureDataBuilder. Changing it
            // changes which data that builder collects.
            DataBuilder = new FlyIconFeatureDataBuilder(new[] { 3 });
        }
        
        /// <summary>
        /// A new action builder is created from the current ConfigDto values each time the base
        /// calls this hook.
        /// </summary>
        protected override IFlyIconFeatureActionBuilder CreateActionBuilder() =>
            new MyDearPuppyFlyIconFeatureActionBuilder(ConfigDto.FlyIconPinCenterId, ConfigDto.FlyIconDuration);
    }
}
