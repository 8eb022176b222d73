/*
 * Builds the component list for slot game 452 and then configures each component. Register starts
 * from the base multi-engine slot set. It swaps several default components for game-specific ones,
 * adds bingo, popup, sound, anticipation, mini-game and merits components, and maps some types to
 * interface aliases. Configure then gives those components their settings: feature sets, popup
 * builders, reel and icon-comparer settings for engine 0, and mini-game bonus 0. Several string
 * and id values must stay equal across separate Configure blocks: "ShowWinPopupEvent",
 * "BINGO_FEATURE_452", "txt_jackpot_{0}", BingorillaConstants.JackpotIds and bonus id 0.
 */
using BRITEVEX.Machines.Games.Game452.Slot;
using BRITEVEX.Machines.Games.Game452.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game452.Slot.BananaProgressive;
using BRITEVEX.Machines.Games.Game452.Slot.Balance;
using BRITEVEX.Machines.Games.Game452.Slot.Bingo;
using BRITEVEX.Machines.Games.Game452.Slot.Bingo.BingoRandomEventFeature;
using BRITEVEX.Machines.Games.Game452.Slot.Bingo.BingoTicketFeature;
using BRITEVEX.Machines.Games.Game452.Slot.Bingo.InitBingoTicket;
using BRITEVEX.Machines.Games.Game452.Slot.Bingo.WinBingoTicket;
using BRITEVEX.Machines.Games.Game452.Slot.BingoProgressive;
using BRITEVEX.Machines.Games.Game452.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game452.Slot.DynamicTextIcon;
using BRITEVEX.Machines.Games.Game452.Slot.FlyIcon;
using BRITEVEX.Machines.Games.Game452.Slot.JackpotIndication;
using BRITEVEX.Machines.Games.Game452.Slot.MiniGame;
using BRITEVEX.Machines.Games.Game452.Slot.MiniGame.Dto;
using BRITEVEX.Machines.Games.Game452.Slot.WildReel;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.Machines.Networking.Infos;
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
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Background;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Dialog;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.PowerLines;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.TransitionEvents;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Components.Merits;

namespace BRITEVEX.Machines.Games.Game452
{
    public class SlotComponents452 : MultiDefaultSlotWithFeatureManagerComponents
    {
        #region Constructors

        public SlotComponents452(ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
        }

        #endregion

        #region Methods

        protected override void Register()
        {
            // Runs before the calls below, so each Replace, InsertInsteadOf and SetAliases here
            // works on top of what the base registration set up.
            base.Register();

            // Later Configure calls target the replacement types (BingorillaBottomPanelComponent
            // and the others), not the defaults they replace, so a renamed replacement must be
            // renamed in Configure too.
            Replace(typeof(DefaultBottomPanelComponent),
                typeof(BingorillaBottomPanelComponent));
            Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent));
            Replace(typeof(BalanceComponent), typeof(BingorillaBalanceComponent));
            Replace(typeof(MultiEngineIconEnumeratorComponent),
                typeof(MultiEngineFakeReelsIconEnumeratorComponent));
            // Registers IMultiEngineIconEnumerator as an alias of the fake-reels enumerator that
            // has just replaced the default one; the enumerator is configured at the end of
            // Configure.
            SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent),
                typeof(IMultiEngineIconEnumerator));
            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent),
                typeof(MultiEngineFreespinsBackgroundComponentV3));
            // The two freespin popup components inserted here are later given their popup builders
            // by their own types.
            InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent),
                typeof(StartFreeSpinsPopupComponent));
            InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));

            // All four data-driven animation components are swapped in one block;
            // BingorillaRegularSpinsAnimationComponent later receives the bingo ball icon id.
            Replace(typeof(DataDrivenRegularSpinAnimationComponent),
                typeof(BingorillaRegularSpinsAnimationComponent));
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(BingorillaFreeSpinsAnimationComponent));
            Replace(typeof(DataDrivenScatterAnimationComponent), typeof(BingorillaScatterAnimationComponent));
            Replace(typeof(DataDrivenBonusAnimationComponent), typeof(BingorillaBonusAnimationComponent));

            Append(typeof(BingoAnimationComponent));
            Append(typeof(ShowPopupComponent));

            // The postponed event handler is registered together with
            // FeaturePostponedConditionComponent, which is added under the
            // PostponedConditionComponent name and configured with the "WinBingoTicket" feature
            // set id.
            Replace(typeof(EndSpinCompositeEventHandlerComponent),
                typeof(PostponedCompositePanelessEventHandlerComponent));
            AppendAs(typeof(FeaturePostponedConditionComponent), typeof(PostponedConditionComponent));


            Append(typeof(WelcomeSoundComponent));
            // The postponed emotion-sound component takes the place of EmotionsGameComponent
            // rather than running alongside it.
            Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent));

            Append(typeof(AutoSpinsBackgroundSoundWithStatesComponent));
            Append(typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent));

            Append(typeof(IconReplacementMultiEngineComponent));
            Append(typeof(BingorillaJackpotIndicationAnimationComponent));
            Append(typeof(AnticipationComponent));
            Append(typeof(MiniGameComponent));
            Append(typeof(ReelEngineBridgeComponent));
            // ReelEngineBridgeComponent is exposed both as IPositionOnReelsProvider and as
            // IReelEngine, so either interface maps to this one component.
            SetAliases(typeof(ReelEngineBridgeComponent), typeof(IPositionOnReelsProvider),
                typeof(IReelEngine));
            // Added under the ITotalBetSegmentation name; it is configured with the same
            // segmentation id as BingoAnimationComponent.
            AppendAs(typeof(SegmentationTotalBetComponent), typeof(ITotalBetSegmentation));
            Replace(typeof(StubBetRangeComponent), typeof(BetRangeComponent), true);
            InsertInsteadOf(typeof(MultiEngineNInRowPopupComponent), typeof(MultiEngineXInRowPopupComponent));
            // After the insertion, the XInRow popup is also registered under the
            // XInRowPopupComponent name.
            SetAliases(typeof(MultiEngineXInRowPopupComponent), typeof(XInRowPopupComponent));

            Append(typeof(MeritsComponent));
        }

        protected override void Configure()
        {
            base.Configure();
            // 452 equals the game number used in this class name and in the "BINGO_FEATURE_452"
            // segmentation id.
            Configure<MeritsComponent>(c =>
            {
                c.MeritsResourceId = 452;
            });
            // Built outside the feature-builder lambda so that the same instance, with its data
            // builder and presenters attached, can be passed to WithFeatureSets below.
            var anticipationFeatureSet = new AnticipationFeatureSet(BingorillaConstants.AnticipationConfigs,
                BingorillaConstants.AnticipationGeometryList);
            anticipationFeatureSet.ExtendDataBuilder(new AnticipatorPredicatesAggregator(), null, null);
            // There are four presenters, and each one is given new[] {1}. The first two are
            // background presenters that differ only in their name pattern and a trailing true on
            // the first one. The twink pattern refers to placeholders {2} and {3}, so whatever
            // formats it needs at least four values.
            anticipationFeatureSet.SetAnticipatorPresenters(new IAnticipatorPresenter[]
            {
                new BackgroundOnBounceAnimationAnticipatorPresenter(new[] {1}, new[] {"anticipator_bg_{0}"}, true),
                new BackgroundOnBounceAnimationAnticipatorPresenter(new[] {1},
                    new[] {"hightLight_anticipator_{0}"}),
                new TwinkOnBounceAnticipatorReelPresenter("twink_reel_{2}_iconid_{3}", new[] {1}),
                new StoppedReelSoundOnBounceAnticipatorPresenter(new[] {1})
            });
            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                // The order of the feature sets in this call is the order in which they are handed
                // to the builder. The same BingorillaConstants.JackpotIds value goes to the
                // win-ticket set, to the jackpot indication set and to
                // BingorillaJackpotIndicationAnimationComponent, so a change to the jackpot list
                // reaches all three.
                c.WithFeatureSets(anticipationFeatureSet,
                    new MultiEngineWinLineCombinationFeatureSet(BingorillaConstants.WinLinesMapping,
                        null, new[]
                        {
                            13,
                            1
                        },
                        minLineLength: 1, filter: new IgnoreNoSpecialZeroWinLineFilter()),
                    new DynamicTextIconAnimationFeatureSet("slot/bingoBall/scene.object"),
                    new BingorillaFlyIconFeatureSet("slot/popups/FlyIcon/scene.object",
                        14),
                    new InitBingoTicketFeatureSet(),
                    new BingoTicketFeatureSet(),
                    new WinBingoTicketFeatureSet("ShowWinPopupEvent", BingorillaConstants.JackpotIds),
                    new BingorillaJackpotIndicationFeatureSet(1800, BingorillaConstants.JackpotIds,
                        "txt_jackpot_{0}"),
                    new BingoRandomEventFeatureSet(),
                    new BananaProgressiveFeatureSet(),
                    new BingorillaWildReelFeatureSet(),
                    new BingoProgressiveFeatureSet(new[]
                    {
                        "slot/popups/BonusFlyIcon/scene.object",
                        "slot/popups/DiamondFlyIcon/scene.object"
                    }, BingorillaConstants.JackpotsByDiamonds));
                // Analysis is also triggered by the end-of-bonus and mini-game-core end events,
                // not only by the component's own triggers.
                c.WithAnalyzeOnEvents("BonusGameEndedEvent", "MiniGameCoreEndedEventId");
            });

            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // Only engine 0 is configured. The icon comparer factories and the mini-game bonus
                // are also set for index 0, so adding an engine would need matching entries in
                // those blocks.
                c.AddEngineConfig(0, 0,
                    0,
                    BingorillaConstants.SlotParams,
                    new WinLinesMapping(1, 50));
            });
            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                // The same comparer factory and comparer infos are given to both the static and
                // the animated icon render components; if one changes, the other should too.
                c.SetIconComparerFactory(0,
                    new GroupIconComparerFactory(BingorillaConstants.IconComparerInfos));
            });
            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0,
                    new GroupIconComparerFactory(BingorillaConstants.IconComparerInfos));
            });
            // This id must match the feature id given to SegmentationTotalBetComponent at the end
            // of Configure.
            Configure<BingoAnimationComponent>(c => { c.SegmentationId = "BINGO_FEATURE_452"; });
            Configure<BingorillaBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new BingorillaFaceliftBottomPanelPresenterFactory();
            });
            
            Configure<ShowPopupComponent>(c =>
            {
                // "ShowWinPopupEvent" is the same event id passed to WinBingoTicketFeatureSet and
                // to the jackpot indication component; all three must use the same string for the
                // win ticket popup to be found.
                c.AddShowPopupCommandBuilder("ShowWinPopupEvent",
                    new ShowWinTicketPopupCommandBuilder(BingorillaConstants.JackpotPath));
                // Both bingo game popups share BingorillaConstants.ShowingBehavior and differ only
                // in popup type and scene path.
                c.AddShowPopupCommandBuilder("BingoGameShowStartPopupEvent",
                    new PopupCommandBuilderWithShowingBehavior<SimpleWithStartButtonPopup>(
                        "slot/popups/bonus/start/scene.object", BingorillaConstants.ShowingBehavior));
                c.AddShowPopupCommandBuilder("BingoGameShowWinPopupEvent",
                    new PopupCommandBuilderWithShowingBehavior<BingorillaBonusWinPopup>(
                        "bonus/win/scene.object", BingorillaConstants.ShowingBehavior));
            });
            Configure<MultiEngineFreespinsBackgroundComponentV3>(c =>
            {
                // The freespins background receives its state names from the shared
                // CommonConstants list rather than from a game-specific list.
                c.SetStates(CommonConstants.FreespinsElementsStateNames);
            });
            Configure<StartFreeSpinsPopupComponent>(c =>
            {
                // The start popup builder uses the auto-closing variant, so the player does not
                // have to click to dismiss it.
                c.SetStartPopupBuilder(new StartFreeSpinsAutoClosePopupBuilder(
                    "slot/popups/freespins/start/scene.object"));
            });
            Configure<EndFreespinsPopupComponent>(c =>
            {
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win/scene.object"));
            });
            // The indicator name pattern and the event id here repeat the values given to
            // BingorillaJackpotIndicationFeatureSet and ShowPopupComponent, and they must stay
            // equal to them.
            Configure<BingorillaJackpotIndicationAnimationComponent>(c =>
            {
                c.ShowWinPopupEventId = "ShowWinPopupEvent";
                c.SetJackpotIds(BingorillaConstants.JackpotIds);
                c.SetIndicatorsNamePattern("txt_jackpot_{0}");
                // The jackpot indicators are hidden while free spins are running.
                c.SetShouldHideOnFreeSpins(true);
            });
            Configure<MultiEngineReelsActionDataBuilderComponent>(c =>
            {
                // Lets the anticipation settings from the anticipation feature set affect reel
                // acceleration.
                c.IsNeedToHandleReelsAccelerationByAnticipationParams = true;
            });
            Configure<FeaturePostponedConditionComponent>(c =>
            {
                // The id list is a string array, so more feature sets can be postponed by adding
                // their ids here.
                c.SetFeatureSetIds(new [] {"WinBingoTicket"});
            });
            // This icon id is separate from the 13 and 1 given to the win-line feature set and
            // from the 14 given to the fly-icon feature set.
            Configure<BingorillaRegularSpinsAnimationComponent>(c =>
            {
                c.BingoBallIconId = 12;
            });
            // Bonus id 0 here matches the id of the MiniGameSet added in the next block, so that
            // bonus skips the preloader and is restored without a popup.
            Configure<BonusComponent>(c =>
            {
                c.AddNoPleloaderBonusIds(new[] {0});
                c.SetBonusRestoreWithPopup(false);
            });
            Configure<MiniGameComponent>(c =>
            {
                c.NeedCorrectContainerPosition = true;
                c.NeedUseShadowBehavior = true;
                // The mini-game uses CommonResponse for both response types, with game-specific
                // start and click models. The resource mapping string is parsed into a dictionary,
                // and the data builder's state provider is built from a start predicate and a
                // restore predicate.
                c.AddBonus(new MiniGameSet<CommonResponse, CommonResponse, BingorillaBonusStartModel,
                    BingorillaBonusClickModel>(
                    0, new[]
                    {
                        "bonus/round/scene.object"
                    }, ResourceMappingUtils.ParseDictionary(BingorillaBonusGameConstants.ResourceMapping),
                    new BingorillaBonusGameDataBuilder(new MiniGameDefaultBonusStateProvider(
                        new BonusItemInfoStateStartPredicate(),
                        new MiniGameRestoreStatePredicate())),
                    new BingorillaBonusGameActionBuilder(), new BingorillaBonusInputProcessor()));
            });
            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                // There is a single fake-reels config. Its reels config provider takes an
                // InvertedReelsOrderRule, and ReservedSymbols is the mode type given with a
                // symbol-based icon enumerator provider.
                c.Configs = new IFakeReelsConfig[]
                {
                    new FakeReelsConfig(new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                        new DefaultRulesConfigProvider(), new DefaultReelSetBuilder(),
                        new DefaultRulesChainBuilder(),
                        ReelsModeType.ReservedSymbols, new SymbolIconEnumeratorProvider())
                };
            });


            Configure<SegmentationTotalBetComponent>(c =>
            {
                c.SetFeaturesIds(new[] {"BINGO_FEATURE_452"});
                // Events for this segmentation are not sent right away.
                c.ShouldSendEventImmediately = false;
            });
            Configure<AnticipationComponent>(c =>
            {
                // Anticipation is kept in place until free spins start.
                c.KeepAnticipationBeforeStartFreeSpins = true;
            });
        }

        #endregion
    }
}
