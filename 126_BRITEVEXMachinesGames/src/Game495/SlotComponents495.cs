/*
 * Builds the component set for game 495 on top of the game 374 slot setup. The constructor only
 * passes its factory and slot context to the base class. Configure does the work in three stages.
 * It first runs the base configuration. It then swaps base component types for game-specific ones
 * and adds bonus-game, personal-jackpot and remote-resource components. Finally, it sets
 * properties on registered components through typed Configure<T> callbacks. Each Configure<T> for
 * a type brought in by this method comes after the call that brings it in.
 */
namespace BRITEVEX.Machines.Games.Game495
{
    using BRITEVEX.Machines.Games.Game374;
    using BRITEVEX.Machines.Games.Game374.Slot;
    using BRITEVEX.Machines.Games.Game374.Slot.FakeReels;
    using BRITEVEX.Machines.Games.Game374.Slot.FreeSpins;
    using BRITEVEX.Machines.Games.Game374.Slot.WinLines;
    using BRITEVEX.Machines.Games.Game495.AnimationComponents;
    using BRITEVEX.Machines.Games.Game495.BottomPanel;
    using BRITEVEX.Machines.Games.Game495.FreeSpins;
    using BRITEVEX.Machines.Games.Game495.Slot;
    using BRITEVEX.Machines.Games.Game495.Teaser;
    using BRITEVEX.Machines.Slots;
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Machines.Slots.Components.BonusGame;
    using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
    using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
    using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
    using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
    using BRITEVEX.Machines.Slots.Components.Composite;
    using BRITEVEX.Machines.Slots.Components.CustomWinPopup;
    using BRITEVEX.Machines.Slots.Components.FakeReels;
    using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
    using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
    using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
    using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
    using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
    using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
    using BRITEVEX.Machines.Slots.Components.Infra;
    using BRITEVEX.Machines.Slots.Components.PayTable;
    using BRITEVEX.Machines.Slots.Components.PopupsComponents;
    using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
    using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
    using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
    using BRITEVEX.Machines.Slots.Games.Common;
    using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
    using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.Features;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
    using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
    using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
    using System.Collections.Generic;

    /// <summary>
    /// Game 495 variant that keeps everything SlotComponents374 registers except what Configure
    /// below swaps, adds or reconfigures.
    /// </summary>
    internal class SlotComponents495 : SlotComponents374
    {
        public SlotComponents495(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
        {
        }

        protected override void Configure()
        {
            // Runs first so that the Replace and InsertInsteadOf calls below act on the component
            // set the base configuration builds.
            base.Configure();

            // Pay table and win popup are the first base types swapped for game-specific ones. Win
            // popups use InsertInsteadOf, a different call from Replace.
            Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent));
            InsertInsteadOf(typeof(CustomWinPopupComponent), typeof(MegaWinPopupComponent));

            // Regular-spin, free-spin, scatter and bonus animations are all swapped for Medusa2
            // versions. The free-spin one is set up further down.
            Replace(typeof(BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRegularSpinAnimationComponentOld), typeof(Medusa2RegularSpinAnimationComponent));
            Replace(typeof(MedusaFreeSpinsAnimationComponent), typeof(Medusa2FreeSpinsAnimationComponent));
            Replace(typeof(BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenScatterAnimationComponent), typeof(Medusa2ScatterAnimationComponent));
            Replace(typeof(BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenBonusAnimationComponent), typeof(Medusa2BonusAnimationComponent));
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(Medusa2FreeSpinsIndicatorComponent));
            Replace(typeof(SeparatedStartFreespinsPopupComponent), typeof(FixedStartFreeSpinsPopupComponent));
            Replace(typeof(ShareEndFreespinPopupComponent), typeof(Medusa2EndFreespinPopupComponent));
            // Bonus start goes to an external bonus game component. It is later set with
            // ResumeOnBonusRecovery on.
            InsertInsteadOf(typeof(StartBonusGameComponent), typeof(StartExternalBonusGameComponent));
            // Registers the external bonus starter under both IIgnoreBonusGame and
            // IStartBonusGameHandler, so lookups by either interface resolve to this one
            // component.
            SetAliases(typeof(StartExternalBonusGameComponent), typeof(IIgnoreBonusGame), typeof(IStartBonusGameHandler));
            // Two detectors share the IBonusGameDetector alias. Only the slot-start detector is
            // narrowed below, to "MedusaMagicMirror" games and BonusOnly slot starts.
            AppendAs(typeof(BonusGameSlotStartDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(BonusGameFeatureMessageDetectorComponent), typeof(IBonusGameDetector));
            AppendAs(typeof(BonusGameCoinsRewardComponent), typeof(IBonusGameReward));
            AppendAs(typeof(BonusGameStorageComponent), typeof(IBonusGameStorage));
            // The bonus-game manager joins the IFeature list. Below, StartBonusByGuidIfPossible is
            // set to false on it.
            AppendAs(typeof(BonusGameManagerComponent), typeof(IFeature));

            // Remote resource requests and both personal-jackpot components are appended as plain
            // types with no alias.
            Append(typeof(RemoteResourcesRequestorComponent));
            Append(typeof(PersonalJackpotsComponent));
            Append(typeof(PersonalJackpotPanelManagerComponent));

            Configure<FaceLiftWithFeatureEventBottomPanelComponent>(c =>
            {
                // The bottom panel gets a Medusa2 presenter factory in place of whatever factory
                // it holds by default.
                c.PresenterFactory = new Medusa2FaceliftBottomPanelPresenterFactory();
            });

            Configure<FeatureBuilderComponent>(c =>
            {
                // Two feature sets are supplied in one call: the magic teaser set and a win-lines
                // set constructed with 2.
                c.WithFeatureSets(new MedusaMagicTeaserFeatureSet(), new MedusaWinLinesFeatureSet(2));
            });
            Configure<BonusGameSlotStartDetectorComponent>(c =>
            {
                c.SetBonusGameTypes("MedusaMagicMirror");
                c.SetSlotStartType(SlotStartDetectorType.BonusOnly);
            });
            Configure<BonusGameManagerComponent>(c =>
            {
                c.StartBonusByGuidIfPossible = false;
            });
            Configure<Medusa2FreeSpinsAnimationComponent>(c =>
            {
                // These icon numbers sit outside the regular range 2 to 11 and differ from the
                // scatter 13 given to the fake reels below.
                c.FrozenMedusaIcon = 16;
                c.IconSoundIndexes = new[] { 17, 18, 19 };
                c.HighestIcon = 20;
            });
            Configure<MedusaIconEnumeratorComponent>(c =>
            {
                // The fake-reel config combines an inverted reel-order rule, Medusa rules built
                // with 13, and the default reel-set and rules-chain builders. The same 13 is the
                // ScatterIcon on this component and on Medusa2ReelsActionDataBuilderComponent.
                c.Config = new FakeReelsConfig(
                    new ReelsConfigProvider(new InvertedReelsOrderRule()),
                    new MedusaRulesConfigProvider(13),
                    new DefaultReelSetBuilder(),
                    new DefaultRulesChainBuilder());
                c.LowestRegularIcon = 2;
                c.HighestRegularIcon = 11;
                c.ScatterIcon = 13;
            });
            // Anticipation comes from fake anticipators rather than the reference activator. The
            // Medusa reel action source and data builder are swapped for Medusa2 versions.
            Replace(typeof(ReferenceAnticipatorsActivatorComponent), typeof(FakeAnticipatorsActivatorComponent));
            Replace(typeof(MedusaReelsActionSourceComponent), typeof(Medusa2ReelsActionSourceComponent));
            Replace(typeof(MedusaReelsActionDataBuilderComponent), typeof(Medusa2ReelsActionDataBuilderComponent));
            // Set up after the Replace just above brings this type into the set.
            Configure<Medusa2ReelsActionDataBuilderComponent>(c =>
            {
                c.ScatterIcon = 13;
            });
            Configure<IconRenderObjectComponent>(c =>
            {
                // Icons are compared through a group comparer built from
                // Medusa2Constants.IconComparerInfos.
                c.SetIconComparerFactory(new GroupIconComparerFactory(Medusa2Constants.IconComparerInfos));
            });
            Configure<StartExternalBonusGameComponent>(c =>
            {
                c.ResumeOnBonusRecovery = true;
            });
            Configure<PersonalJackpotsComponent>(c =>
            {
                // Jackpot keys come from a table keyed by machine id in Medusa2Constants.
                c.KeysByMachineId = Medusa2Constants.PersonalJackpotKeysByMachineId;
            });
            Configure<RemoteResourcesRequestorComponent>(c =>
            {
                // The requestor gets a new list holding only this one tag.
                c.RemoteResourcesTags = new List<string> { "who_wants_to_be_millionaire_medusa" };
            });
        }
    }
}
