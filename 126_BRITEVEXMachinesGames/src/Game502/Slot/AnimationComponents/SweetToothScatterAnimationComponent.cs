/*
 * Builds the Game502 scatter and win-line animations on top of the data-driven scatter component.
 * When scatters pay, the bonus game is started first through the animation player, then the base
 * scatter line animation plays, then the coins-grab intro set. Win lines play the general
 * win-lines set together with the wild-on-payline set, and the configured repeat-win icons set
 * follows them. AddConfiguration must be called before these are built, because the build methods
 * read _configuration directly.
 */
using BRITEVEX.Machines.Games.Utils;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.Machines.Games.Game502.Slot.AnimationComponents
{
    /// <summary>
    /// Class responsible for scatter animation of <see cref="Game502" />.
    /// </summary>
    public class SweetToothScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        private ISlotComponents502Configuration _configuration;
        private readonly AnimationPlayerComponent _animationPlayerComponent;  

        public SweetToothScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator,
                                                   ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, AnimationPlayerComponent animationPlayerComponent,
                                                  
                                                   ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _animationPlayerComponent = animationPlayerComponent;
        }        

        public void AddConfiguration(ISlotComponents502Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override AbstractIntervalAction GetWinLineFeatureAnimation(Networking.Model.SpinResponseEx currentResponse)
        {
            // Uses a parallel builder, so the general win-lines set and the wild payline set start
            // together.
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            actionBuilder.Add(FeaturesEventDto.GetAnimationById("Win Lines", "General win lines Set"));
            actionBuilder.AddSetIfFeatureAvailable("WildAnimationOnPayLineFeatureSetId", "Anim Set");
            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(Networking.Model.SpinResponseEx currentResponse, Networking.Model.SpinResponseEx previousResponse)
        {
            // Uses a series builder: the bonus game start and the bottom-panel enable come before
            // the base scatter line animation, and the coins-grab intro set plays last.
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            actionBuilder.Add(BuildBonusGame());           

            actionBuilder.Add(base.BuildScatterLineAnimation(currentResponse, previousResponse));

            actionBuilder.AddSetIfFeatureAvailable("CoinsGrabFeature", "Intro Set");

            return actionBuilder.Build();
        }
        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Both the feature set id and the animation id are read from the configuration at
            // build time.
            actionBuilder.AddSetIfFeatureAvailable(_configuration.RepeatWinIconsFeatureSetId, _configuration.RepeatWinIconsAnimationId);

            return actionBuilder.Build();
        }

        private AbstractIntervalAction BuildBonusGame()
        {
            ICompositeActionBuilder actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The StartFeatureAction for BonusGameFeature carries the configured prize wheel game
            // id. It is played in the configured external bonus game channel of the shared
            // animation player, and the bottom panel is enabled after it.
            actionBuilder.Add(new PlayInChannelAction(
                _configuration.ExternalBonusGameChannelId,
                new StartFeatureAction(
                    "BonusGameFeature",
                    0,
                    GameEnvironment.SlotEventDispatcher,
                    _configuration.PrizeWheelGameId
                ),
                _animationPlayerComponent.AnimationPlayer));

            actionBuilder.Add(GetEnableBottomPanelAction());

            return actionBuilder.Build();
        }

    }
}
