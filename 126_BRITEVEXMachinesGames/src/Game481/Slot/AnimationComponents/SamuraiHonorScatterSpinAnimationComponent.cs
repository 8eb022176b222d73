/*
 * Builds the scatter-spin animation for the free-spins picker flow and overrides only two phases.
 * The phases left to FreeSpinsPickerScatterAnimationComponent include, among others, the picker
 * launch. The before-win-lines sequence matches BeforeWinLinesAnimationStatement but has no bonus
 * game step, so it needs neither the bonus storage nor the state machine. The sequence dispatches
 * the info-button event, plays fly coin and icon animations in parallel, stops the icons and waits
 * for the fly channel to stop. The art engine is optional and goes straight to the base class.
 */
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationComponentExtensions;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPicker;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.AnimationBuilders;
using BRITEVEX.SlotEventDispatcher;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Games.Game481.Slot.AnimationComponents {
    public class SamuraiHonorScatterSpinAnimationComponent : FreeSpinsPickerScatterAnimationComponent {
        #region Private members

        /// <summary>
        /// Stored from animationPlayerComponent in the constructor and used to play and await the
        /// "FlyChanellId" channel.
        /// </summary>
        private readonly IChannelControllable _animationPlayer;

        #endregion

        #region Constructor

        /// <summary>
        /// artMainEngine defaults to null and is passed to the base unchanged. This class never
        /// reads it.
        /// </summary>
        public SamuraiHonorScatterSpinAnimationComponent(IFreeSpinsPickerLauncher pickerLauncher, MachinesEventAggregator machinesEventAggregator, 
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, AnimationPlayerComponent animationPlayerComponent, ArtEngineComponent artMainEngine = null) 
            : base(pickerLauncher, machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine) {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        #endregion

        #region Overrides

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines() {
            var parallelFirstPartBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            var serialBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // The info-button event is the first step of the series, so it fires before any
            // feature animation starts.
            serialBuilder.Add(new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("EnableInfoButtonId")));

            if (FeaturesEventDto.IsFeatureAvailable("FlyCoinFeature"))
            {
                // The channel name here must match the one WaitForChannelStopAction waits on
                // below. Otherwise the wait would target a different channel.
                parallelFirstPartBuilder.Add(new PlayInChannelAction("FlyChanellId", FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Anim Set"), _animationPlayer, true));
            }
            
            parallelFirstPartBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Play Set");

            // The whole parallel group is one step of the series, so the icon "Stop Set" runs only
            // after that group completes.
            serialBuilder.Add(parallelFirstPartBuilder.Build());  
  
            serialBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");
            // The wait is added under the same FlyCoinFeature check as the play, so nothing waits
            // on the channel when fly coin never started.
            serialBuilder.AddActionIfFeatureAvailable("FlyCoinFeature", new WaitForChannelStopAction("FlyChanellId", _animationPlayer));

            return serialBuilder.Build();
        }

        /// <summary>
        /// Adds the icon "Stop Set" only when IconAnimationFeature is present. With no feature,
        /// nothing is added.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationDuringReelsStart()
        {
            var animationDuringReelsStartBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            animationDuringReelsStartBuilder.AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");
            return animationDuringReelsStartBuilder.Build();
        }

        #endregion
    }
}
