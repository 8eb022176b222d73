/*
 * Changes the free-spins stage animations for Game520. Before win lines it plays the
 * expanding-wild "Start Set" and then, if present, the coins-grab intro with the bottom panel and
 * cheat area disabled. Unlike the regular-spin component, both can run in the same spin. The first
 * free spin only dispatches the background-sound event, and every spin start is prefixed with the
 * coin-glow "End Set".
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Games.Game520.Slot;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Shared.Scene.FramedScene;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.ReelsData;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimation;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game520.Slot.AnimationComponents
{
    public class GrandSumoFreeSpinsAnimationComponent : CashSlotFreeSpinsAnimationComponent
    {
        /// <summary>
        /// Set through SetConfig; BuildStartSpinAnimation dereferences it, so SetConfig must be
        /// called before spins start.
        /// </summary>
        private ISlotComponents520Configuration _configuration;

        public GrandSumoFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, PromotionsRepositoryComponent promotionsRepositoryComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, promotionsRepositoryComponent)
        {
        }

        #region Methods

        public void SetConfig(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // Added first and unconditionally as a step; the builder includes it only when
            // "ExpandingWildFeature" is available.
            builder.AddSetIfFeatureAvailable("ExpandingWildFeature", "Start Set");

            if (FeaturesEventDto.IsFeatureAvailable("CoinsGrabFeature"))
            {
                builder.Add(new SeriesAction(
                    new RunCommandAction(
                        new DisableBottomPanelCommand(
                            MachinesEventAggregator.DisableBottomPanel,
                            MachinesEventAggregator.DisableCheatArea),
                        true),
                    FeaturesEventDto.GetAnimationById("CoinsGrabFeature", "Intro Set")));
            }

            return builder.Build();
        }

        /// <summary>
        /// Uses a plain series builder that does not check features, and it does not call the base
        /// method. The event dispatch is the only action for the first free spin.
        /// </summary>
        protected override AbstractIntervalAction BuildFirstFreeSpinAnimation()
        {
            IActionBuilder builder = SeriesActionBuilder.CreateActionBuilder();
            builder.Add(new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("PlayFreeSpinBackgroundSoundEvent", null), true));
            return builder.Build();
        }

        protected override AbstractIntervalAction BuildStartSpinAnimation()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // The coin-glow "End Set" is added only when the configured coin-glow feature is
            // available, and it runs before the base start-spin steps.
            builder.AddSetIfFeatureAvailable(_configuration.CoinGlowFeatureId, "End Set");
            builder.Add(base.BuildStartSpinAnimation());
            return builder.Build();
        }

        #endregion
    }
}
