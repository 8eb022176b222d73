/*
 * Builds regular-spin animations for game 518 on top of the data-driven regular spin component. As
 * in the free spins component, it publishes the postponed mega win popup event before the base
 * pre-win-line animation. When PrecogAnimationHelper decides a precog should render, the base
 * reel-stop request is replaced by a parallel action built from the configured precog set ids;
 * otherwise the base version is used. AddConfiguration must run before a spin stops, since the
 * precog check and the set ids read _configuration.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Games.Game518.Slot.Precog;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game518.Slot.Animations
{
    public class WitchinWinsRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        /// <summary>
        /// Null until AddConfiguration is called.
        /// </summary>
        private ISlotComponents518Configuration _configuration;
        private readonly IEventBusService _eventBusService;

        public WitchinWinsRegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            IEventBusService eventBusService,
            ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _eventBusService = eventBusService;
        }

        public void AddConfiguration(ISlotComponents518Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeGeneralWinLines()
        {
            IActionBuilder builder = SeriesActionBuilder.CreateActionBuilder();
            // Runs first in the series so the event goes out before the base animation.
            builder.Add(new FuncIntervalAction(() =>
            {
                _eventBusService.PublishSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent");
            }, true));
            builder.Add(base.GetFeatureAnimationBeforeGeneralWinLines());
            return builder.Build();
        }

        protected override AbstractIntervalAction BuildMakeRequestToStopRegularSpinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            if (PrecogAnimationHelper.ShouldRenderPrecog(FeaturesEventDto, _configuration))
            {
                // The outer parallel builder lets the precog animation set play while the reels
                // stop in the series below.
                ICompositeActionBuilder builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
                // Series order is the precog delay set, then the reel stop, then stopping the spin
                // sound, so the reels wait for the delay and the sound ends only after they stop.
                ICompositeActionBuilder normalStopBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

                builder.AddSetIfFeatureAvailable(_configuration.PrecogFeatureId, _configuration.PrecogAnimationSetId);
                normalStopBuilder.AddSetIfFeatureAvailable(_configuration.PrecogFeatureId, _configuration.PrecogDelaySetId);
                normalStopBuilder.Add(ReelsAnimationBuilderComponent.BuildReelsStopAnimation(ReelsStopAnimationDto));
                normalStopBuilder.Add(StopStartSpinSound(GetRegularSoundModel()));

                builder.AppendBuilder(normalStopBuilder);

                return builder.Build();
            }

            return base.BuildMakeRequestToStopRegularSpinAnimation(currentResponse, previousResponse);
        }
    }
}
