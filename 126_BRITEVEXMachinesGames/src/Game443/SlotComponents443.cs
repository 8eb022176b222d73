/*
 * Assembles the component set for one multi-engine slot game and then tunes each component.
 * Register starts from the base registration and edits that list: it swaps stock components for
 * game-specific ones, inserts popup components in place of others, adds aliases so lookups by an
 * interface or base type find the substitute, and appends extra components. Configure then builds
 * feature sets, reel and icon settings, icon replacers, popups, minigames and jackpot options, and
 * hands each to its component through typed Configure callbacks. Several callbacks target
 * components that only exist because Register added or substituted them, so the two methods must
 * stay in step.
 */
using System.Linq;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsDrawIdChangeFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.Replacers;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotShowPopup;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components;
using BRITEVEX.Machines.Slots.Games.Common.JackpotUnlocker;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.ChoiceTypeFreeSpinsMinigame;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.ChoiceTypeFreeSpinsMinigame.AnimationBuilders;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.ChoiceTypeFreeSpinsMinigame.DataBuilders;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Games.Game443.Slot;
using BRITEVEX.Machines.Games.Game443.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game443.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game443.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game443.Slot.RandomWild;
using BRITEVEX.Machines.Games.Game443.Slot.RandomWildAdditionalAnim;
using BRITEVEX.Machines.Games.Game443.Slot.RandomWildIconsDrawIdChange;
using BRITEVEX.Machines.Games.Game443.Slot.RoamingWildFeature;
using BRITEVEX.Machines.Games.Game443.Slot.RoamingWildFeature.RoamingMoveIcon;
using BRITEVEX.Machines.Games.Game443.Slot.RoamingWildFeature.RoamingStickyWild;
using BRITEVEX.Machines.Games.Game443.Slot.StickyWildIconsDrawIdChange;

namespace BRITEVEX.Machines.Games.Game443
{
    /// <summary>
    /// Has no state of its own; all behaviour comes from the two overrides, which edit and
    /// configure what the multi-engine, feature-manager base class sets up.
    /// </summary>
    internal class SlotComponents443 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Passes both arguments straight to the base class; slotContext may be left out, in which
        /// case null is forwarded.
        /// </summary>
        public SlotComponents443(ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
        }

        /// <summary>
        /// Only edits the component list; per-component settings are left to Configure.
        /// </summary>
        protected override void Register()
        {
            // Runs before the edits below, which replace, alias and append relative to the set
            // that base registration leaves.
            base.Register();

            // The fake-reels enumerator takes the stock enumerator's slot. It is configured with
            // its reel config near the end of Configure.
            this.Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent), false);
            // The alias lets code that asks for the interface get the substituted enumerator.
            this.SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent),
                new[] { typeof(IMultiEngineIconEnumerator) });

            // The substitute bottom panel gets its presenter factory in Configure, and the
            // free-spins background gets its state names there too.
            this.Replace(typeof(DefaultBottomPanelComponent), typeof(SpinBadFaceliftBottomPanelComponent), false);
            this.Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent), false);
            this.Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(SpinBadFreespinsBackgroundComponent), false);

            // Both free-spin popups are placed with InsertInsteadOf rather than Replace; their
            // popup builders are supplied in Configure.
            this.InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(StartFreeSpinsPopupComponent));
            this.InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(SpinBadEndFreespinsPopupComponent));
            this.Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(SpinBadFreeSpinsAnimationComponent), false);
            this.Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(SpinBadRegularSpinAnimationComponent), false);
            // The aliased type lets consumers of the generic in-a-row popup reach this
            // multi-engine version, whose big-win and excluded-icon settings are set in Configure.
            this.InsertInsteadOf(typeof(MultiEngineNInRowPopupComponent), typeof(MultiEngineXInRowPopupComponent));
            this.SetAliases(typeof(MultiEngineXInRowPopupComponent),
                new[] { typeof(XInRowPopupComponent) });

            // The appended components below have no stock counterpart to replace.
            this.Append(typeof(IconReplacementMultiEngineComponent));
            this.Append(typeof(IconMultiReelActionSourceComponent));


            // The minigame, jackpot indication and show-popup components added here are each
            // configured later, in that order, in Configure.
            this.Append(typeof(PickerMinigameSetComponent));
            this.Append(typeof(JackpotIndicationComponent));
            this.Append(typeof(ShowPopupComponent));
            // The component is registered under the PostponedConditionComponent type, and the
            // feature-set ids it watches are set in the jackpot region of Configure.
            this.AppendAs(typeof(FeaturePostponedConditionComponent), typeof(PostponedConditionComponent));

            // This is the only Replace call here that passes true; all the others pass false.
            this.Replace(typeof(StubBetRangeComponent), typeof(BetRangeComponent), true);
            // The unlocker and merits components appended here get their configuration object and
            // resource id at the end of Configure.
            this.Append(typeof(JackpotUnlockerComponent));
            this.Append(typeof(AnticipationComponent));
            this.Append(typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent));
            this.Append(typeof(AutoSpinsBackgroundSoundWithStatesComponent));
            this.Append(typeof(WelcomeSoundComponent));
            this.Append(typeof(MeritsComponent));

            // Emotion sounds are handled by the postponed custom-sound component in place of the
            // stock one.
            this.Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent), false);
        }

        /// <summary>
        /// Each Configure call holds a callback for one component type, so every type named here
        /// must be present after Register.
        /// </summary>
        protected override void Configure()
        {
            // Runs first so the settings below are applied after, and on top of, those from the
            // base class.
            base.Configure();

            // Unlike the other aliases, these are set during configuration. They point both the
            // switcher interface and the generic reel-engine type at the default multi-engine reel
            // engine.
            this.SetAliases(typeof(DefaultMultiEngineReelEngineComponent),
                new[] { typeof(IMultiEngineSwitcher), typeof(MultiEngineReelEngineComponent) });

            // Supplies the shared free-spin element state names to the background component
            // swapped in during Register.
            this.Configure<SpinBadFreespinsBackgroundComponent>(c => { c.SetStates(CommonConstants.FreespinsElementsStateNames); });

            // The end popup gets a builder for the win popup scene at the given resource path.
            this.Configure<SpinBadEndFreespinsPopupComponent>(
                c => { c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win/scene.object")); });


            // The start component gets two builders: one for the first start popup and one, with
            // its own scene path, for the retrigger popup.
            this.Configure<StartFreeSpinsPopupComponent>(
                
                c =>
                    {

                    // The start popup builder is made with no scene path, unlike the retrigger
                    // builder below.
                    c.SetStartPopupBuilder(new SpinBadStartFreeSpinPopupBuilder());
                    c.SetAdditionalPopupBuilder(
                        new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger/scene.object"));
                });

            // добавляем фичу вин-лайн
            var winLineCombinationFeatureSet =
                new MultiEngineWinLineCombinationFeatureSet(SpinBadConstants.WinLinesMapping,
                    new DefaultIconsProvider(SpinBadConstants.ExpandingWilds));
            // Tall icons are set to the same expanding-wild list that was given to the icons
            // provider, so both describe the same icons.
            winLineCombinationFeatureSet.TallIcons = SpinBadConstants.ExpandingWilds;



            // фича анитицпации вин комбинации

            var anticipationFeatureSet =
                new AnticipationFeatureSet(SpinBadConstants.AnticipationConfigs,
                    SpinBadConstants.AnticipationGeometryList);


            // All three presenters get the same one-element array, so the twinkle and the stop and
            // bounce sounds follow the same setting; change them together.
            anticipationFeatureSet.SetAnticipatorPresenters(new IAnticipatorPresenter[]
            {
            new TwinkOnStopAnticipatorReelPresenter(
            "twink_reel_{2}_iconid_{3}", //{2} - is reelindex, {3} is iconid.
            new []{1},
            false),
            new StoppedReelSoundOnStopAnticipatorPresenter(new int[]{1}),
            new StoppedReelSoundOnBounceAnticipatorPresenter(new int[]{1})
            });

            #region features

            // All feature sets are built here and handed over in a single call, in the order
            // written. Ids shared between calls must match. The expanding-wild icons 22 and 23
            // also appear in both icon-replacer configs below. The value 36 is passed to all three
            // random-wild sets. The jackpot indication set and the jackpot component later use the
            // same ProgressiveIds and "txt_jackpot_{0}" pattern. Both roaming-wild sets share one
            // multipliers map.
            this.Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                c.WithFeatureSets
                (anticipationFeatureSet,
                winLineCombinationFeatureSet,
                new SpinBadRoamingWildFeatureSet("holder_feature_0", SpinBadConstants.RoamingWildMultipliersMap, 0, 500, "sound_shipStop"),
                new SpinBadRoamingStickyWildFeatureSet("holder_feature_1", "slot/popups/RoamingStickyWild/scene.object", SpinBadConstants.RoamingWildMultipliersMap, "sound_shipStart"),
                new IconsDrawIdChangeFeatureSet(SpinBadConstants.DetectIconsIds, SpinBadConstants.BeforeFeatureChangeIconIds, "SpinBadBeforeDrawIdChangeFeature"),
                
                new SpinBadStickyWildDrawIdChangeFeatureSet(SpinBadConstants.LowIconIds, SpinBadConstants.AfterFeatureChangeIconIds, "SpinBadStickyWildAfterDrawIdChangeFeature"),
                new IconsDrawIdChangeFeatureSet(SpinBadConstants.DetectIconsIds, SpinBadConstants.AfterFeatureChangeIconIds, "SpinBadAfterDrawIdChangeFeature"),
                
                new IconsDrawIdChangeFeatureSet(SpinBadConstants.RoamingFeatureDetectIconsIds, SpinBadConstants.AfterRoamingFeatureReplacementIconIds, "SpinBadAfterRoamingDrawIdChangeFeature"),
                new StickyIconStickOnFeatureSet(), 

                new ExpandingWildFeatureSet(expandingWildIconId: 22, 
                expandingWildNotFsIconId: 23, 
                replacementIcon: 0, 
                iconLocationPopupName: "slot/popups/expandingWild/scene.object", 
                useAnimation: true),

                new JackpotIndicationFeatureSet(1800, SpinBadConstants.ProgressiveIds, "txt_jackpot_{0}"),
                new ReelsJackpotShowPopupFeatureSet(SpinBadConstants.ProgressiveIds),
                new IconAnimationFeatureSet(animateIconsIds: SpinBadConstants.ExpandingWilds), //фича для расширяющегося вайлда, чтобы анимировать вестоповые иконки
                
                new SpinBadRandomWildFeatureSet(36),
                new RandomWildAdditionalAnimFeatureSet(36),
                new SpinBadRandomWildDrawIdChangeFeatureSet(36)
                
                );

                // Registers the named event as a trigger for analysing the features.
                c.WithAnalyzeOnEvents("RebuildAllFeatures");
            });

            #endregion

            #region reel configs

            // Only one engine config is added, for engine index 0.
            this.Configure<MultiEngineReelConfigComponent>(c =>
            {
                // First() takes the first win-lines mapping; if WinLinesMapping were empty, LINQ
                // would throw InvalidOperationException while configuring.
                c.AddEngineConfig(0, 0, 0, SpinBadConstants.SlotParams, SpinBadConstants.WinLinesMapping.First());
            });

            #endregion

            this.Configure<SpinBadFaceliftBottomPanelComponent>(c =>
            {
                // The presenter factory is assigned as a property on the bottom panel swapped in
                // during Register.
                c.PresenterFactory = new SpinBadBottomPanelPresenterFactory();
            });

            this.Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                // The group comparer factory is set only for engine 0, the one engine configured
                // above.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(SpinBadConstants.IconComparerInfos));
            });

            this.Configure<MultiEngineGameStateMachineWithFeatureManagerComponent>(c =>
            {
                // The game state machine's replacer combines three replacers in this order:
                // random-wild replacement from its map, expanding-wild replacement using icons 22
                // and 23 with the high/low icon ids, and the general replacement map.
                c.IconReplacer = new ComplexIconReplacer(new FromIconToRandomIconsReplacer(SpinBadConstants.RandomWildReplaceIconsMap),
                new ExpandingWildIconReplacer(22, 23, 
                SpinBadConstants.HiLowIconIds, true),
                new FromIconToRandomIconsReplacer(SpinBadConstants.ReplaceIconsMap));
                // Turns on the multisession check in the state machine.
                c.NeedCheckMultisession = true;
            });

            this.Configure<MultiEngineReelsActionDataBuilderComponent>(c =>
                {
                    // The reel-action data builder has its own replacer for stopped icons. It uses
                    // the response source and target maps for roaming wilds, then stopped
                    // expanding-wild handling for icon 23, the same id as in the feature set.
                    c.IconReplacer = new ComplexIconReplacer(
                        new SpinBadRoamingWildStoppedIconReplacer(SpinBadConstants.ResponseReplacementSource, SpinBadConstants.ResponseReplacementTarget, 0),
                        new ExpandingWildStoppedIconReplacer(23, true));
                });

            this.Configure<MultiEngineXInRowPopupComponent>(c =>
            {
                // Big wins suppress the in-a-row popup, and the icons in the excluded list never
                // trigger it.
                c.ShowOnBigWins = false;
                c.DontShowForIcons = SpinBadConstants.FiveInRowExcludedIcons;
            });
            this.Configure<MultiEngineIconModelComponent>(
                c =>
                {
                    // The icon cap here and the 50 passed to DefaultIconModelFactory below should
                    // stay equal.
                    c.MaxIconCount = 50;

                    // The mapped factory wraps the default one. Its third argument is a new array
                    // holding the high/low sound mapping entries followed by all the icon-mapping
                    // entries.
                    c.SetIconModelFactory(new MappedIconModelFactory(new DefaultIconModelFactory(50),
                        SpinBadConstants.IconMapping,
                        SpinBadConstants.HighLowSoundMapping.Concat(SpinBadConstants.IconMapping).ToArray()));
                });

            // Two minigame sets are added. They differ only in typeMini (18 and 39) and share the
            // same view scene, builders and a timeToShowPopup of 2500.
            this.Configure<PickerMinigameSetComponent>(c =>
                {
                    c.AddMinigameSet(new DefaultPickerMinigameSet(
                        // для типа мини игры
                        typeMini: 18, viewHolder: new ChoiceTypeFreeSpinsMinigameViewHolder("slot/popups/scatter/miniGameV3/scene.object"),

                        dataBuilder: new DefaultPickerMinigameDataBuilder(
                            // стартовая дата
                            startDataBuilder: new EmptyMinigameStartDataBuilder(), 
                            // респонсовая дата
                            responseDataBuilder: new ChoiceTypeFreeSpinsMinigameResponseDataBuilder()),

                        // анимания респонсового действия
                        actionSourceFactory: new DefaultPickerMinigameActionSource(
                            // анимации старта мини игры
                            startAnimationBuilder: new ChoiceTypeFreeSpinsMinigameStartAnimationBuilder(), 
                            clickAnimationBuilder: new EmptyMinigameClickAnimationBuilder(), 
                            // анимации респонс анимации
                            responseAnimationBuilder: new ChoiceTypeFreeSpinsMinigameResponseAnimationBuilder(timeToShowPopup: 2500, isDefaultMinigame: false))));

                    c.AddMinigameSet(new DefaultPickerMinigameSet(
                        // для типа мини игры
                        typeMini: 39, viewHolder: new ChoiceTypeFreeSpinsMinigameViewHolder("slot/popups/scatter/miniGameV3/scene.object"),

                        dataBuilder: new DefaultPickerMinigameDataBuilder(
                            // стартовая дата
                            startDataBuilder: new EmptyMinigameStartDataBuilder(), 
                            // респонсовая дата
                            responseDataBuilder: new ChoiceTypeFreeSpinsMinigameResponseDataBuilder()),
                        // анимания респонсового действия
                        actionSourceFactory: new DefaultPickerMinigameActionSource(
                            // анимации старта мини игры
                            startAnimationBuilder: new ChoiceTypeFreeSpinsMinigameStartAnimationBuilder(), 
                            clickAnimationBuilder: new EmptyMinigameClickAnimationBuilder(), 
                            // анимации респонс анимации
                            responseAnimationBuilder: new ChoiceTypeFreeSpinsMinigameResponseAnimationBuilder(timeToShowPopup: 2500, isDefaultMinigame: false))));
                });

            // Configures the enumerator that Register put in the stock enumerator's place.
            this.Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                // One config is used: reels in inverted order, default rules and builders,
                // InfoAndEngine mode, a symbol-based enumerator provider, and null for the last
                // argument.
                c.Configs = new IFakeReelsConfig[]
                {
            new FakeReelsConfig(
                new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                new DefaultRulesConfigProvider(),
                new DefaultReelSetBuilder(),
                new DefaultRulesChainBuilder(),
                ReelsModeType.InfoAndEngine,
                new SymbolIconEnumeratorProvider(),
                null)
                };
            });


            // Ties the event name to a command builder for the jackpot win popup. The builder's
            // first argument is null and needRepeat is true.
            this.Configure<ShowPopupComponent>(c =>
            {
                c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent", new JackpotShowWinPopupCommandBuilder(null, needRepeat: true));
            });
            #region jackpot


            // Uses the same progressive ids and indicator name pattern as the jackpot indication
            // feature set.
            this.Configure<JackpotIndicationComponent>(c =>
            {
                c.SetJackpotIds(SpinBadConstants.ProgressiveIds);

                c.SetIndicatorsNamePattern("txt_jackpot_{0}");

                // Jackpot indicators stay visible during free spins.
                c.SetShouldHideOnFreeSpins(false);
            });

            this.Configure<JackpotUnlockerComponent>(c =>
            {
                // The unlocker takes its whole configuration from a shared constant.
                c.Configuration = SpinBadConstants.JackpotUnlockerComponentConfiguration;
           });           
           
           // Configures the component registered during Register under the
           // PostponedConditionComponent type.
           this.Configure<FeaturePostponedConditionComponent>(c =>
            {
                // Only the feature set with this id is watched for postponed conditions.
                c.SetFeatureSetIds(new string[] { "ReelsJackpotShowPopupFeature" });
            });

            #endregion jackpot

            this.Configure<MeritsComponent>(c =>
            {
                // Sets the resource id used by the merits component appended during Register.
                c.MeritsResourceId = 2;
            });
        }
    }
}
