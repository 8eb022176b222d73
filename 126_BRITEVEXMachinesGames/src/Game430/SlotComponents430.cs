/*
 * Builds the component set and settings for one slot game on top of a multi-engine slot base with
 * a feature manager. Register starts from the base component list and then appends, replaces,
 * removes and aliases component types. Configure then sets up those components with values from
 * SakuraLegendsConstants, such as jackpot ids, icon mappings and anticipation configs, and with
 * feature sets, popup builders, a picker minigame and a sticky-icon container. Several Configure
 * calls target types that only Register puts in place, such as the replacement popup, bottom panel
 * and fake-reel enumerator components.
 */
using BRITEVEX.Machines.Games.Game430.FakeIcons;
using BRITEVEX.Machines.Games.Game430.MiniGame;
using BRITEVEX.Machines.Games.Game430.MultiEngine;
using BRITEVEX.Machines.Games.Game430.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game430.Slot.Balance;
using BRITEVEX.Machines.Games.Game430.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game430.Slot.FlippingFeature;
using BRITEVEX.Machines.Games.Game430.Slot.FlippingFeature.FlippingFeatureFreeSpins;
using BRITEVEX.Machines.Games.Game430.Slot.FlippingFeature.FlippingFeatureRegular;
using BRITEVEX.Machines.Games.Game430.Slot.FreeSpinPopups;
using BRITEVEX.Machines.Games.Game430.Slot.StickyIconFeature;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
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
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.BaseFeatureContainerElements.Core;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication;
using BRITEVEX.Machines.Slots.Games.Common.Features.WildMultiplierFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.ChoiceTypeFreeSpinsMinigame;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.ChoiceTypeFreeSpinsMinigame.DataBuilders;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Popups.Rules;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.Machines.Games.Game430
{
    /// <summary>
    /// Game-specific component list for this slot, expressed as changes to the inherited
    /// multi-engine component set.
    /// </summary>
    internal class SlotComponents430 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Passes both arguments straight to the base constructor; slotContext may be left null by
        /// callers.
        /// </summary>
        public SlotComponents430(ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
        }

        /// <summary>
        /// Runs base.Register first and then edits the list, so the Replace, Remove and
        /// InsertInsteadOf calls below have base entries to act on.
        /// </summary>
        protected override void Register()
        {
            base.Register();
            // Configured inline through the Append callback; the same jackpot ids and
            // "txt_jackpot_{0}" pattern are given again to JackpotIndicationFeatureSet in
            // Configure, so both refer to the same indicator names.
            Append<JackpotIndicationComponent>(jp =>
            {
                jp.SetJackpotIds(SakuraLegendsConstants.ProgressiveIds);
                jp.SetIndicatorsNamePattern("txt_jackpot_{0}");
                // With false here, the jackpot indicators stay visible during free spins.
                jp.SetShouldHideOnFreeSpins(false);
            });
            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent),
                typeof(MultiEngineFreespinsBackgroundComponentV3));
            // The default start popup is dropped; the game's own start popup is appended further
            // down and given a retrigger builder in Configure.
            Remove(typeof(DefaultStartFreespinPopupComponent));
            // The replacement end popup is the type Configure later gives its win popup builder.
            InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(SakuraLegendsEndFreeSpinsPopupComponent));
            Append(typeof(PickerMinigameSetComponent));
            Replace(typeof(MultiEngineReelConfigComponent), typeof(SakuraLegendsReelConfigComponent), true);
            Replace(typeof(DefaultBottomPanelComponent), typeof(SakuraLegendsBottomPanelComponent));
            // The fake-reels enumerator put in here is configured in Configure and then aliased to
            // IMultiEngineIconEnumerator.
            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent));
            Append(typeof(FlippingFeatureComponent));
            Replace(typeof(ReelsActionDataBuilderComponent), typeof(SakuraLegendsReelsActionDataBuilderComponent));
            Replace(typeof(BalanceComponent), typeof(SakuraLegendsBalanceComponent));
            Append(typeof(SakuraLegendsStartFreeSpinsPopupComponent));
            Append(typeof(ShowPopupComponent));
            // Only the component is added here; its anticipation feature set is built in Configure
            // and passed in with the other feature sets.
            Append(typeof(AnticipationComponent));
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(CustomFreeSpinsIndicatorWithSingularComponent));
            Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent));
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(SakuraLegendsRegularSpinAnimationComponent));
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(SakuraLegendsFreeSpinsAnimationComponent));
            Replace(typeof(DataDrivenScatterAnimationComponent), typeof(SakuraLegendsScatterAnimationComponent));
            Replace(typeof(PostponedEmotionSoundsComponent), typeof(PostponedCustomEmotionSoundsComponent));

            Append(typeof(WelcomeSoundComponent));
            Append(typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent));
            Append(typeof(AutoSpinsBackgroundSoundWithStatesComponent));
            // Swaps the end-spin composite handler for the postponed variant, which fits with the
            // postponed condition component registered next.
            Replace(typeof(EndSpinCompositeEventHandlerComponent), typeof(PostponedCompositePanelessEventHandlerComponent));
            // Registered under the PostponedConditionComponent type; Configure limits it to the
            // "Flipping Regular Feature" feature set id.
            AppendAs(typeof(FeaturePostponedConditionComponent), typeof(PostponedConditionComponent));
            // Exposed as an IFeatureProvider; its container is created and attached at the end of
            // Configure.
            AppendAs(typeof(SakuraStickyIconFeatureComponent), typeof(IFeatureProvider));
        }

        /// <summary>
        /// Calls base.Configure first, then overrides or adds settings for the components listed by
        /// Register.
        /// </summary>
        protected override void Configure()
        {
            base.Configure();
            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                // One fake-reels config that pairs the default reels provider, using an inverted
                // reel order rule, with this game's rules and icon enumerator providers in
                // MultiEngineFakeReels mode.
                c.Configs = new[]
                {
                    new FakeReelsConfig(new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                        new SakuraLegendsRulesConfigProvider()
                        , new DefaultReelSetBuilder(), new DefaultRulesChainBuilder(), ReelsModeType.MultiEngineFakeReels
                        , new SakuraLegendsIconEnumeratorProvider())
                };
            });
            // Makes the replacement enumerator also stand for IMultiEngineIconEnumerator, so users
            // of that interface reach the configured fake-reels component.
            SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));
            Configure<MultiEngineGameStateMachineWithFeatureManagerComponent>(c =>
            {
                // Server icons are swapped according to the ReplaceIcons table before the state
                // machine uses them; multisession checking is switched on as well.
                c.IconReplacer = new SimpleFromIconToIconReplacer(SakuraLegendsConstants.ReplaceIcons);
                c.NeedCheckMultisession = true;
            });
            // Built outside any Configure callback so that the same instance can be placed in the
            // feature builder's list below.
            var anticipatorFeature = new AnticipationFeatureSet(SakuraLegendsConstants.AnticipationConfigs,
                SakuraLegendsConstants.AnticipationGeometryList);

            // Adds the predicates aggregator to the anticipation data builder before the
            // presenters are set.
            anticipatorFeature.ExtendDataBuilder(new AnticipatorPredicatesAggregator());
            // Two presenters run on reel stop: a stop-order reel sound given the index array {0}
            // and true, and a twink presenter whose name pattern uses format argument {2}.
            anticipatorFeature.SetAnticipatorPresenters(new IAnticipatorPresenter[]
            {
                new StoppedOrderReelSoundOnStopAnticipatorPresenter(new int[]
                    {
                        0
                    }, true)
                    ,
                new TwinkOnStopAnticipatorReelPresenter("twink_reel_{2}_iconid_1")

            });
            // A single mapping entry, used only by the win-line combination feature set below.
            var winLinesMapping = new[] {new WinLinesMapping(1, 25)};
            // Free-spins background element states come from the constants table.
            Configure<MultiEngineFreespinsBackgroundComponentV3>(c => { c.SetStates(SakuraLegendsConstants.FreespinsElementsStateNames); });
            // The feature sets are passed as one array, in list order: win lines, regular
            // flipping, jackpot indication, free-spins flipping, wild multiplier and the
            // anticipation set built above.
            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                c.WithFeatureSets(new FeatureSetBaseCore[]
                {
                    new MultiEngineWinLineCombinationFeatureSet(winLinesMapping,
                        new DefaultIconsProvider(new[] {100, 95}), minMatchesToWin: 1, showIconGroupsWin: true),
                    new FlippingFeatureRegularSpinsSet(),
                    new JackpotIndicationFeatureSet(1800, SakuraLegendsConstants.ProgressiveIds, "txt_jackpot_{0}"),
                    new FlippingFeatureFreeSpinsSet(),
                    new WildMultiplierFeatureSet("Wild Multiplier Feature"),
                    anticipatorFeature
                });
            });
            // Wraps the symbol icon model factory so that icon and sound mappings from the
            // constants are applied to the models it produces.
            Configure<MultiEngineIconModelComponent>(c =>
            {
                c.SetIconModelFactory(
                    new MappedIconModelFactory(new SymbolIconModelFactory(), SakuraLegendsConstants.IconMapping,
                        SakuraLegendsConstants.SoundMapping));
            });
            // The animated render component and the plain render component just below each get a
            // group comparer at index 0 built from the same IconsComparerInfos, so both group
            // icons alike.
            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0,
                    new GroupIconComparerFactory(SakuraLegendsConstants.IconsComparerInfos));
            });
            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0,
                    new GroupIconComparerFactory(SakuraLegendsConstants.IconsComparerInfos));
            });
            // Win popup for the end of free spins, loaded from the given scene object path.
            Configure<SakuraLegendsEndFreeSpinsPopupComponent>(c =>
            {
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
            });
            // Adds a retrigger popup next to the start popup, loaded from its own scene object.
            Configure<SakuraLegendsStartFreeSpinsPopupComponent>(c =>
            {
                c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger.object"));
            });
            // One picker minigame set: the start popup view holder, a data builder with an empty
            // start step and a choice-type response step, and an action source with a response
            // animation of duration 0 and needResetLock false.
            Configure<PickerMinigameSetComponent>(c =>
            {
                c.AddMinigameSet(new DefaultPickerMinigameSet(14,
                    new ChoiceTypeFreeSpinsMinigameViewHolder("slot/popups/freespins/start.object"),
                    new DefaultPickerMinigameDataBuilder(new EmptyMinigameStartDataBuilder(),
                        new ChoiceTypeFreeSpinsMinigameResponseDataBuilder()),
                    new DefaultPickerMinigameActionSource(new SakuraLegendsStartAnimationBuilder(),
                        new EmptyMinigameClickAnimationBuilder(),
                        new SakuraMiniGameResponseAnimationBuilder(duration: 0, needResetLock: false))));
            });
            Configure<FeaturePostponedConditionComponent>(c =>
            {
                c.SetFeatureSetIds(new[] {"Flipping Regular Feature"});
            });
            // Bottom panel presentation is delegated to this game's presenter factory.
            Configure<SakuraLegendsBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new SakuraLegendsBottomPanelPresenterFactory();
            });

            // Maps the event names "ReelsJackpotShowPopupEvent" and
            // "ShowWelcomeGameManiaPopupEvent" to their popup command builders; the second opens
            // the rules popup from the GMintro scene.
            Configure<ShowPopupComponent>(c =>
            {
                c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent",
                    new JackpotShowWinPopupCommandBuilder());
                c.AddShowPopupCommandBuilder("ShowWelcomeGameManiaPopupEvent",
                    new RulesPopupCommandBuilder("slot/popups/GMintro/scene.object"));
            });

            // One container, built from a sticky-icon data builder and action source, is created
            // here and handed to the sticky-icon feature component below.
            var container =
                new Container<SakuraStickyIconDto>(new StickyIconDataBuilder(),
                    new SakuraStickyIconActionSource());

            Configure<SakuraStickyIconFeatureComponent>(c =>
            {
                c.SetContainer(container);
            });
        }
    }
}
