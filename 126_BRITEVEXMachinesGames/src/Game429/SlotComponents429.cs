/*
 * Builds the component setup for one multi-engine slot game on top of
 * MultiDefaultSlotWithFeatureManagerComponents. Register decides which components exist, by
 * appending new ones, swapping base ones for game-specific types and adding type aliases.
 * Configure then fills those components with resource paths, id lists and builders, most of them
 * read from the shared constants class. Several lists are used in more than one place, so the
 * components only agree while those uses stay in step. The bonus icon ids, the jackpot ids and the
 * jackpot text pattern are the main examples.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.Machines.Games.Game429.Bonus;
using BRITEVEX.Machines.Games.Game429.Slot;
using BRITEVEX.Machines.Games.Game429.Slot.Animations;
using BRITEVEX.Machines.Games.Game429.Slot.BetSelection;
using BRITEVEX.Machines.Games.Game429.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game429.Slot.FreeSpins.Popups;
using BRITEVEX.Machines.Games.Game429.Slot.Jackpot;
using BRITEVEX.Machines.Games.Game429.Slot.MiniGame;
using BRITEVEX.Machines.Games.Game429.Slot.MultiEngine;
using BRITEVEX.Machines.Games.Game429.Slot.StickyFeature;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.Medals;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Utils;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Games.Game429
{
    /// <summary>
    /// Holds no state of its own; everything happens through the two overrides of the base
    /// registration hooks and the three virtual helpers they call.
    /// </summary>
    internal class SlotComponents429 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Passes both contexts unchanged to the base class; no setup happens here.
        /// </summary>
        public SlotComponents429(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
        }

        /// <summary>
        /// Most calls below either append a component, swap a base component for a game-specific
        /// one, or insert one in place of another. The last step registers merits through a virtual
        /// hook.
        /// </summary>
        protected override void Register()
        {
            // Runs first so the base component list exists before the Replace and InsertInsteadOf
            // calls below look up entries in it by type.
            base.Register();

            // Puts the X-in-row popup where the N-in-row popup stood. The next line then adds
            // XInRowPopupComponent as an extra alias for the new type.
            InsertInsteadOf<MultiEngineNInRowPopupComponent, MultiEngineXInRowPopupComponent>();
            // The popup is configured later under its concrete type, at the Configure call that
            // turns off big wins.
            SetAliases<MultiEngineXInRowPopupComponent>(typeof(XInRowPopupComponent));

            // Kings Valor Custom Bet Popup
            Append<KingsValorBetSelectionPopupComponent>();

            // Kings Valor Bet Indicator
            Append<ClickableSymbolsBetSelectionIndicatorComponent>();

            // Kings Valor Facelift Bottom Panel
            Replace<DefaultBottomPanelComponent, FaceliftBottomPanelComponent>(false);

            // Kings Valor Custom PayTable
            Replace<DefaultPayTableComponent, DynamicPayTableComponent>(false);

            // Kings Valor Custom ReelConfig
            Replace<MultiEngineReelConfigComponent, KingsValorReelConfigComponent>(true);

            // No Win Lines
            Replace<MultiEngineLineModelComponent, MultiEngineNoWinLinesLineModelComponent>(true);

            // The fake-reels enumerator is given its Configs and aliased as
            // IMultiEngineIconEnumerator in Configure. It is only fully set up once both steps
            // have run.
            Replace<MultiEngineIconEnumeratorComponent, MultiEngineFakeReelsIconEnumeratorComponent>(false);

            // Kings Valor used symbols
            Replace<ReelsActionSourceComponent, NoBlinkReelsActionSourceComponent>(false);

            // Kings Valor SubSub Bottom
            Append<MultiEngineBottomLineComponent>();

            // Kings Valor Anticipation
            Append<AnticipationComponent>();

            // Kings Valor Facelift Start Freespins Popup
            InsertInsteadOf<DefaultStartFreespinPopupComponent, StartFreeSpinsPopupComponent>();

            // Kings Valor Facelift End Freespins Popup
            Replace<EndFreespinPopupComponent, EndFreespinsPopupComponent>(false);

            // Kings Valor Custom FreeSpinsBackground
            Replace<FreeSpinsBackgroundComponent, FixedFreeSpinsBackgroundComponent>(false);

            // Kings Valor Custom Spin Animation
            Replace<DataDrivenRegularSpinAnimationComponent, KingsValorRegularSpinAnimationComponent>(false);

            // Kings Valor Custom Freespin Trigger Animation
            Replace<DataDrivenFreeSpinsAnimationComponent, KingsValorFreeSpinsAnimationComponent>(false);

            // Kings Valor Custom Scatter Animation
            Replace<DataDrivenScatterAnimationComponent, KingsValorScatterAnimationComponent>(false);

            // Kings Valor Minigame Set
            Append<PickerMinigameSetComponent>();

            // Kings Valor Minigames
            Append<MiniGameComponent>();

            // Кастомный Animation Builder
            Append<ReelEngineBridgeComponent>();
            // One bridge instance is exposed under two interfaces. Anything asking for
            // IPositionOnReelsProvider or IReelEngine receives this same component.
            SetAliases<ReelEngineBridgeComponent>(typeof(IPositionOnReelsProvider), typeof(IReelEngine));

            // The two background sound components below are appended after it, so all three sound
            // components follow the welcome sound in registration order.
            Append<WelcomeSoundComponent>();

            // Sounds
            Append<OnlyFreeSpinsBackgroundSoundWithStatesComponent>();
            // Sits beside the free-spins sound component, and each keeps its own state set.
            Append<AutoSpinsBackgroundSoundWithStatesComponent>();

            // Custom PostponedEmotionSounds
            Replace<PostponedEmotionSoundsComponent, PostponedCustomEmotionSoundsComponent>(false);

            // Builds the jackpot panel from one scene resource. The panel uses the jackpot id list
            // and a text-name pattern.
            Append<KingsValorJackpotIndicationComponent>(c =>
            {
                // The scene is loaded from this resource path.
                c.SetResourcePath("slot/panels/jackpotpanel/scene.object");
                // The same JackpotIds list is also passed to the jackpot feature set in Configure.
                // Change both together or indicators and features will disagree.
                c.SetJackpotIds(KingsValorConstants.JackpotIds);
                // The {0} placeholder forms one text name per jackpot id. The identical pattern
                // string is repeated in the jackpot feature set and must match it exactly.
                c.SetIndicatorsNamePattern("txt_jackpot_{0}");

                // Mega and Grand each get their own configuration object, pairing a number with a
                // jackpot id from the constants. Mega takes 4 and Grand takes 3.
                c.MegaConfiguration = new KingsValorJackpotUnlockerComponentConfigurationDto(
                    4,
                    KingsValorConstants.MegaJackpotId
                );

                // Uses the same DTO type as the Mega configuration above, with 3 and the grand
                // jackpot id.
                c.GrandConfiguration = new KingsValorJackpotUnlockerComponentConfigurationDto(
                    3,
                    KingsValorConstants.GrandJackpotId
                );

                // Passing false keeps the jackpot indication on screen through free spins.
                c.SetShouldHideOnFreeSpins(false);
            });

            // Kings Valor Custom Jackpot Popup
            Append<ShowPopupComponent>(c =>
            {
                // The popup is keyed by the event name "MiniGameWinJackpotEvent", so it only
                // reacts to that event. The {0} in the scene path is left for the command builder
                // to fill.
                c.AddShowPopupCommandBuilder("MiniGameWinJackpotEvent", new KingsValorJackpotShowWinPopupCommandBuilder("slot/popups/jackpotWin/scene_{0}.object"));
            });

            // Restore BetRange
            Replace<StubBetRangeComponent, BetRangeComponent>(true);

            // Merits
            RegisterMerits();
        }

        /// <summary>
        /// Runs after Register, so every Configure call here targets a component that is already
        /// registered or swapped in above.
        /// </summary>
        protected override void Configure()
        {
            // Base configuration runs first; the calls below then add to or override it per
            // component.
            base.Configure();

            // Uses the same BonusIconsIds list that drives the minigame loop and the anticipation
            // target icons. Adding a bonus icon means it is picked up by all three.
            Configure<BonusComponent>(c =>
                {
                    // The method name is spelled NoPleloader and must be called exactly as
                    // written.
                    c.AddNoPleloaderBonusIds(KingsValorConstants.BonusIconsIds);

                    // Kings Valor Bonus Configuration #1
                    c.SetBonusRestoreWithPopup(false);
                }
            );

            // Registers one minigame set per bonus icon id. An empty id list registers none.
            Configure<MiniGameComponent>(c =>
                {
                    // Kings Valor Minigames Configuration
                    foreach (var bonusIconId in KingsValorConstants.BonusIconsIds)
                    {
                        // Each set gets the same single scene path, resource mapping, data builder
                        // chain, action builder and input processor. The only thing that varies is
                        // the icon id.
                        c.AddBonus(
                            new MiniGameSet<
                                CommonResponse,
                                CommonResponse,

                                KingsValorMiniGameStartModel,
                                KingsValorMiniGameClickModel
                            >(
                                bonusIconId,

                                new[]
                                {
                                    "bonus/round0/scene.object"
                                },

                                KingsValorConstants.ResourceMapping.ParseDictionary(),

                                new KingsValorMiniGameDataBuilder(
                                    new MiniGameDefaultBonusStateProvider(
                                        new MiniGameStartStatePredicate(),
                                        new MiniGameRestoreStatePredicate()
                                    )
                                ),

                                new KingsValorMiniGameActionBuilder(),

                                new KingsValorMiniGameInputProcessor()
                            )
                        );
                    }
					// Three wheel entries whose keys equal the first constructor argument, all
					// with identical settings. The collection initializer calls Add, so a repeated
					// key throws when this runs.
					c.AddSectorWheelConfiguration(new Dictionary<string, ISectorWheelRotationAnimationFactory>
                    {
                        { "item_0", new SectorWheelRotationAnimationFactory("item_0", 12, true, 800f, 100f, 1.5f, 3f, 1f, 10f, false, 0f, 0f, false, "") },
                        { "item_1", new SectorWheelRotationAnimationFactory("item_1", 12, true, 800f, 100f, 1.5f, 3f, 1f, 10f, false, 0f, 0f, false, "") },
                        { "item_2", new SectorWheelRotationAnimationFactory("item_2", 12, true, 800f, 100f, 1.5f, 3f, 1f, 10f, false, 0f, 0f, false, "") }
                    });
                }
            );

            // Replaces the presenter factory of the bottom panel that Register swapped in. The
            // number 243 goes to the factory unchanged.
            Configure<FaceliftBottomPanelComponent>(c =>
            {
                // 243 is the only argument the presenter factory receives.
                c.PresenterFactory = new KingsValorFaceliftBottomPanelPresenterFactory(243);
            });
            // Built through a virtual method so a subclass can supply its own anticipation set.
            // The result is one of the feature sets passed to the feature builder below.
            var anticipatorFeature = InitializeAnticipationFeatureSet();

            // Projects each ReelMapping entry to its WinLinesMapping. This gives one array element
            // per entry, in ReelMapping order.
            var winLinesMapping = KingsValorConstants.ReelMapping
                .Select(mapping => mapping.WinLinesMapping).ToArray();

            // Adds four feature sets to the feature builder: sticky icons, win-line combinations,
            // anticipation and jackpot indication.
            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                // The win-line set takes the mapping array built above, an icons provider built
                // from { 2 } and a separate array { 1 }.
                c.WithFeatureSets(
                    new KingsValorStickyIconsFeatureSet(),
                    new MultiEngineWinLineCombinationFeatureSet(
                        winLinesMapping,
                        new DefaultIconsProvider(new[] { 2 }), 
                        new[] {1}
                    ),
                    anticipatorFeature,
                    new KingsValorJackpotIndicationFeatureSet(
                        1800, 
                        KingsValorConstants.JackpotIds, 
                        "txt_jackpot_{0}"
                        )
                );
                // Features are analysed again whenever one of these three named events fires, such
                // as after a minigame or bonus game ends.
                c.WithAnalyzeOnEvents("MinigameEndedEvent", "BonusGameEndedEvent", "RebuildAllFeatures");
            });

            // Completes the enumerator swapped in during Register by giving it its fake-reel
            // configs.
            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                // The whole config collection from the constants is assigned as one value.
                c.Configs = KingsValorConstants.FakeReelsConfig;
            });
            // After this alias, lookups of IMultiEngineIconEnumerator resolve to the fake-reels
            // enumerator.
            SetAliases<MultiEngineFakeReelsIconEnumeratorComponent>(typeof(IMultiEngineIconEnumerator));

            // Kings Valor Custom Bet Popup
            Configure<KingsValorBetSelectionPopupComponent>(
                c =>
                {
                    // The bet popup gets a settings object built from the single value 1300.
                    c.Settings = new BetSelectionSettings(1300);
                }
            );

            // Both icon render components receive the same comparer factory at index 0. If one
            // changes, the other should change with it so plain and animated icons group the same
            // way.
            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                // Index 0 is the first argument to SetIconComparerFactory, and this call is
                // repeated for the animated render component.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(KingsValorConstants.IconComparerInfos));
            });

            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                // Same factory type and comparer infos as the non-animated render component above.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(KingsValorConstants.IconComparerInfos));
            });

            // Disable Big Wins
            Configure<MultiEngineXInRowPopupComponent>(c =>
            {
                c.ShowOnBigWins = false;

                // Disable Big Wins between FreeSpin
                c.ShowDuringFreeSpins = false;
            });

            // Register all Minigame and initialize MinigameSet
            Configure<PickerMinigameSetComponent>(c =>
                {
                    // Five picker sets are added, one per constructor argument: 25, 27, 29, 31 and
                    // 33. Supporting another one means adding another call here.
                    c.AddMinigameSet(new KingsValorPickerMinigameSet(25));
                    c.AddMinigameSet(new KingsValorPickerMinigameSet(27));
                    c.AddMinigameSet(new KingsValorPickerMinigameSet(29));
                    c.AddMinigameSet(new KingsValorPickerMinigameSet(31));
                    c.AddMinigameSet(new KingsValorPickerMinigameSet(33));
                }
            );

            // Icon models come from a mapped factory that wraps a symbol factory built with 33.
            // IconMapping is passed as both mapping arguments.
            Configure<MultiEngineIconModelComponent>(c =>
            {
                c.SetIconModelFactory(
                    new MappedIconModelFactory(
                        new SymbolIconModelFactory(33),
                        KingsValorConstants.IconMapping,
                        KingsValorConstants.IconMapping
                    )
                );
            });

            // Sets two builders on the start free-spins popup. A retrigger popup uses its own
            // scene, and the start popup builder wraps a default builder.
            Configure<StartFreeSpinsPopupComponent>(
                c =>
                {
                    // The retrigger builder is given its own scene path, separate from the start
                    // popup's scene.
                    c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger.object"));
                    // The outer builder receives the default start builder as its only argument,
                    // so both take part in building the start popup.
                    c.SetStartPopupBuilder(
                        new KingsValorStartFreeSpinPopupBuilder(
                            new StartFreeSpinPopupBuilder("slot/popups/freespins/start.object")
                        )
                    );

                }
            );

            // The win and lose builders point to the same scene path, so both end-of-free-spins
            // outcomes use the same popup resource.
            Configure<EndFreespinsPopupComponent>(c =>
            {
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                // Assigns a method group rather than calling it; the popup invokes it later to
                // compute the amount shown.
                c.WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateWithInitialAmount;
            });

            // Medal setup runs last, through a virtual hook that matches RegisterMerits in
            // Register.
            ConfigureMedals();
        }

        /// <summary>
        /// Returns one anticipation set for game field 0, with one anticipator and one base config.
        /// </summary>
        protected virtual AnticipationFeatureSet InitializeAnticipationFeatureSet()
        {
            // In this config the per-reel list has 5 entries, matching ReelsAmount 5 for field 0.
            // It sums to 3 (0+1+1+1+0), which equals IconsNumForWin, and
            // IconsMinNumForAnticipation is 1.
            var anticipatorFeature = new AnticipationFeatureSet(
                new[]
                {
                    new AnticipationBaseTypeConfig
                    {
                        // ToList copies the bonus id array into the List that TargetIconIds
                        // requires.
                        TargetIconIds = KingsValorConstants.BonusIconsIds.ToList(),
                        PossibleIconsAmountPerReels = new List<int> {0, 1, 1, 1, 0},
                        Priority = 0,
                        GameFieldId = 0,
                        AnticipatorId = 0,
                        IconsNumForWin = 3,
                        IconsMinNumForAnticipation = 1
                    }

                },
                new List<GameFieldGeometryModel>
                {
                    new GameFieldGeometryModel
                    {
                        // GameFieldIndex 0 matches GameFieldId 0 in the config above, which ties
                        // the geometry to that config.
                        GameFieldIndex = 0,
                        ReelsAmount = 5
                    }
                });

            // Adds one presenter that receives a one-element int array. A new int array holds
            // zeros, so its single value is 0.
            anticipatorFeature.SetAnticipatorPresenters(new IAnticipatorPresenter[]
                {new StoppedReelSoundOnStopAnticipatorPresenter(new int[1])});

            // The feature set is returned with its presenters already attached.
            return anticipatorFeature;
        }

        /// <summary>
        /// Called at the end of Register. A subclass overriding it without calling base would leave
        /// the medals and merits components unregistered, and ConfigureMedals would then target
        /// missing components.
        /// </summary>
        protected virtual void RegisterMerits()
        {
            // Medals
            Append<MedalsComponent>();
            // The button component is appended right after MedalsComponent.
            Append<MedalsButtonComponent>();

            // Merits
            Append<MeritsComponent>();
        }

        /// <summary>
        /// Each Configure call here targets a component appended in RegisterMerits.
        /// </summary>
        protected virtual void ConfigureMedals()
        {
            Configure<MedalsComponent>(c =>
            {
                // The animation builder and the data builder below are both built from the same
                // MedalsIds list.
                c.SetAnimationBuilder(new MedalsAnimationBuilder(KingsValorConstants.MedalsIds));

                // The additional animation builder gets 2000 as its only argument.
                c.SetAdditionalAnimationBuilder(new MedalsAdditionalAnimationBuilder(2000));

                // The builder type name is spelled MedalsDataBulder and must be referenced exactly
                // as written.
                c.SetDataBuilder(new MedalsDataBulder(KingsValorConstants.MedalsIds));

            });

            Configure<MedalsButtonComponent>(c =>
            {
                // The registrar config takes three boolean flags, set to false, false and true.
                c.SetMedalsButtonRegistrarConfig(new MedalsButtonRegistrarConfig(false, false, true));
            });

            Configure<MeritsComponent>(c =>
            {
                // The value 429 equals the numeric suffix in this class name.
                c.MeritsResourceId = 429;
            });
        }
    }
}
