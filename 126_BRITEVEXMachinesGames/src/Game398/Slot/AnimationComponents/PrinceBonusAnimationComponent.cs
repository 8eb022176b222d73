/*
 * Builds the extra feature animations played by the bonus spin animation component on top of the
 * data-driven base. Before win lines, the jackpot animation always runs, and the fly-icon
 * animation runs alongside it in parallel only when the current response is not a bonus. When the
 * game is restored into a bonus, the roaming-wild and sticky-wild start and show sets are replayed
 * in series to rebuild their on-reel state.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Games.Game398.Slot.FakeFlyIcon;
using BRITEVEX.Machines.Games.Game398.Slot.Jackpot;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Config.AssetsConfig;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using Features = System.Collections.Generic.IEnumerable<BRITEVEX.GameNRE.Model.NreFeaturesTrigger>;

namespace BRITEVEX.Machines.Games.Game398.Slot.AnimationComponents
{
    class PrinceBonusAnimationComponent : DataDrivenBonusAnimationComponent
    {
        readonly PrinceJackpotAnimationBuilder _jackpotAnimation;
        readonly PrinceFlyIconAnimationBuilder _flyIconAnimation;

        public PrinceBonusAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _jackpotAnimation = new PrinceJackpotAnimationBuilder();
            _flyIconAnimation = new PrinceFlyIconAnimationBuilder();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // Parallel builder: the fly-icon and jackpot animations start together, and the result
            // ends when the longer one ends.
            var actionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            // Passes an empty zero-length action where the regular-spin component passes the
            // bottom panel enable action.
            actionBuilder.AddIf(!CurrentResponse.IsBonus, _flyIconAnimation.GetFeatureAnimationBeforeWinLines(FeaturesEventDto, new EmptyIntervalAction(0f)));            
            actionBuilder.Add(_jackpotAnimation.GetFeatureAnimationBeforeWinLines(FeaturesEventDto));
            return actionBuilder.Build();
        }


        /// <summary>
        /// Each set is added only if its feature appears in FeaturesEventDto, and they run in
        /// order: roaming-wild start, then sticky-wild start, show and ChangeIcons. This is the
        /// same sequence as the free-spins recovery, but without its SwitchToFreeSpins call.
        /// </summary>
        protected override AbstractIntervalAction BuildInitToBonusRecovery(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            actionBuilder.AddSetIfFeatureAvailable("RoamingWildFeatureSetId", "Start Set");
            actionBuilder.AddSetIfFeatureAvailable("StickyWildFeature", "Start Set");
            actionBuilder.AddSetIfFeatureAvailable("StickyWildFeature", "Show Set");
            actionBuilder.AddSetIfFeatureAvailable("StickyWildFeature", "ChangeIcons Set");
            return actionBuilder.Build();
        }
    }
}
