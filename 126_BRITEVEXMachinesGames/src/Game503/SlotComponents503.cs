/*
 * Builds the component set for slot game 503 and wires each component to values from an
 * ISlotComponents503Configuration. Register starts from the base registrations and then appends,
 * replaces, removes, inserts and aliases component types. Configure runs the base configuration
 * and then adds one callback per component type. These callbacks feed components with
 * configuration values, detectors, feature sets, icon replacers, popup builders and a mini game
 * bonus set. The configuration object is the only state the class keeps, and most callbacks read
 * it through the captured instance. Booster detectors and icon comparer factories are built as
 * separate instances for each component, even where they come from the same configuration values.
 */
using System;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game398.Slot.FakeFlyIcon;
using BRITEVEX.Machines.Games.Game503.Bonus;
using BRITEVEX.Machines.Games.Game503.Bonus.Builders;
using BRITEVEX.Machines.Games.Game503.Bonus.Dto;
using BRITEVEX.Machines.Games.Game503.Slot;
using BRITEVEX.Machines.Games.Game503.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game503.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game503.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game503.Slot.GamestateMachine;
using BRITEVEX.Machines.Games.Game503.Slot.Icons;
using BRITEVEX.Machines.Games.Game503.Slot.MultiEngine;
using BRITEVEX.Machines.Games.Game503.Slot.RoamingWild;
using BRITEVEX.Machines.Games.Game503.Slot.StickyIcons;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.NotificationPredicates;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Components.Stories;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Booster;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.Icon;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.SlotoStories;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus;
using BRITEVEX.Machines.Slots.Games.Common.Modifier;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Info.Geometry;
using SM.SimpleAnimationPlayer.Implementation.AnimationView;
using Monosyne;

namespace BRITEVEX.Machines.Games.Game503
{
    using System.Collections.Generic;
    using Facebook.MiniJSON;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Implementation;
    using Machines.Networking.Infos;
    using Machines.Networking.Model;
    using BRITEVEX.AnimationBuilder.Implementation;
    using SM.SimpleAnimationPlayer.Contract;
    using BRITEVEX.Machines.Slots.Components.Rewarding.Animations.Data;
    using BRITEVEX.Machines.Slots.Components.Rewarding.Animations.Contracts;

    /// <summary>
    /// Extends the multi-engine slot component set with feature manager support. Both overrides
    /// call the base first, so every change here sits on top of what the base registers and
    /// configures.
    /// </summary>
    internal class SlotComponents503 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Holds every game-specific id, path, mapping and count used in Configure. It is assigned
        /// once in the constructor and never checked for null. Every use is inside a Configure
        /// callback, so a null configuration fails only when one of those callbacks runs.
        /// </summary>
        private readonly ISlotComponents503Configuration _configuration;

        /// <summary>
        /// Passes controllerContext and slotContext to the base constructor unchanged and keeps the
        /// configuration for the Configure callbacks.
        /// </summary>
        public SlotComponents503(ComponentFactory controllerContext, BRITEVEX.Machines.Slots.Components.Infra.SlotContext slotContext, ISlotComponents503Configuration configuration) : base(controllerContext, slotContext)
        {
            this._configuration = configuration;
        }

        /// <summary>
        /// Edits the registrations inherited from the base, naming components by their Type
        /// objects. Every Replace call in this method passes false as its third argument.
        /// </summary>
        protected override void Register()
        {
            // Called before any edit so that the changes below apply on top of the base
            // registrations.
            base.Register();

            this.Append(typeof(GetMeAStoryLogoComponent));
            this.Append(typeof(Slots.Games.Common.Booster.BoosterComponent));
            this.Append(typeof(MultiEngineFreeSpinGameFieldsSwitcherComponent));
            this.Append(typeof(JackpotIndicationComponentOld));
            // The fake-reels icon enumerator put in here is the type that Configure later gives
            // FakeReelsConfig and aliases as IMultiEngineIconEnumerator.
            this.Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent), false);
            // The game state machine type put in here is the one Configure sets up with three
            // composite icon replacers, a state machine factory and the booster progress ids.
            this.Replace(typeof(MultiEngineGameStateMachineWithFeatureManagerComponent), typeof(GetMeAStoryGameStateMachineComponent), false);
            // This bottom panel type is the one Configure gives a presenter factory built around a
            // booster detector, and the lock control manager flag.
            this.Replace(typeof(DefaultBottomPanelComponent), typeof(GetMeAStoryBottomPanelComponent), false);
            // BoosterBetModeSwitherComponent takes the base bet mode switcher's place and is the
            // type Configure targets to set booster detectors.
            this.Replace(typeof(BetModeSwitcherComponent), typeof(BoosterBetModeSwitherComponent), false);
            this.Append(typeof(WelcomeSoundComponent));
            this.Append(typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent));
            this.Append(typeof(AutoSpinsBackgroundSoundWithStatesComponent));
            this.Append(typeof(SlotoStoriesIconWatermarksUpdater));

            // Each of the four data-driven animation components is swapped for a game-specific
            // type. Only the free spins one receives settings in Configure.
            this.Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(GetMeAStoryRegularSpinAnimationComponent), false);
            this.Replace(typeof(DataDrivenScatterAnimationComponent), typeof(GetMeAStoryScatterAnimationComponent), false);
            this.Replace(typeof(DataDrivenBonusAnimationComponent), typeof(GetMeAStoryBonusAnimationComponent), false);
            this.Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(GetMeAStoryFreeSpinsAnimationComponent), false);
            
            // The default start popup is removed and the game-specific one appended, rather than
            // swapped with Replace. Configure then gives the appended component its start and
            // retrigger popup builders.
            this.Remove(typeof(DefaultStartFreespinPopupComponent));
            this.Append(typeof(GetMeAStoryStartFreeSpinsPopupComponent));

            // FsModeBasedBackgroundComponent later gets the full free-spin-mode-to-background
            // mapping, and the logo component gets that mapping's keys.
            this.Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(FsModeBasedBackgroundComponent), false);
            this.Replace(typeof(FreeSpinsIndicatorComponent), typeof(CustomFreeSpinsIndicatorWithSingularComponent), false);

            // Uses InsertInsteadOf rather than Replace. The inserted EndFreespinsPopupComponent,
            // whose name differs from EndFreespinPopupComponent by one letter, is the type
            // Configure sets up with a formatter, an end popup builder and a close event id.
            this.InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));

            // Both reward components are appended under the same IBonusGameReward contract, so
            // that contract gets two entries here, coins first and free spins second.
            this.AppendAs(typeof(BonusGameCoinsRewardComponent), typeof(IBonusGameReward));
            this.AppendAs(typeof(BonusGameFreeSpinsRewardComponent), typeof(IBonusGameReward));
            
            // The bonus game detector, storage and manager are each appended under their own
            // contract, with the manager exposed as IFeature.
            this.AppendAs(typeof(BonusGamePostponedDetectorComponent), typeof(IBonusGameDetector));
            this.AppendAs(typeof(BonusGameStorageComponent), typeof(IBonusGameStorage));
            this.AppendAs(typeof(BonusGameManagerComponent), typeof(IFeature));

            // Configure later adds one jackpot bonus set to this component, keyed by MiniGameId.
            this.Append(typeof(MiniGameComponent));

            // The bridge is appended first and then aliased as the animation builder's
            // IPositionOnReelsProvider and IReelEngine. The alias call names the type appended
            // here, so the two calls stay together.
            this.Append(typeof(ReelEngineBridgeComponent));
            this.SetAliases
            (
                typeof(ReelEngineBridgeComponent),
                new[]
                {
                    typeof(AnimationBuilder.Contracts.IPositionOnReelsProvider),
                    typeof(AnimationBuilder.Contracts.IReelEngine)
                }
            );

            // Configure later gives this component two popup command builders, keyed by name, for
            // the jackpot bonus popups.
            this.Append(typeof(ShowPopupComponent));
            this.Append(typeof(AnticipationComponent));
            this.Replace(typeof(PostponedEmotionSoundsComponent), typeof(PostponedCustomEmotionSoundsComponent), false);
            // The stories panel gets a holder id and free spin mode ids in Configure. No Configure
            // callback here targets the cut scene component.
            this.Append(typeof(StoriesPanelComponent));
            this.Append(typeof(StoriesCutSceneComponent));
            this.Replace(typeof(Slots.Components.Autospins.AutospinComponent), typeof(GetMeAStoryAutospinComponent), false);
        }

        /// <summary>
        /// Runs after the base configuration and adds callbacks keyed by component type. Each
        /// lambda captures this instance, so configuration values are read when the callback is
        /// invoked, not when it is added.
        /// </summary>
        protected override void Configure()
        {
            base.Configure();

            // Gives DefaultMultiEngineReelEngineComponent two aliases, IMultiEngineSwitcher and
            // MultiEngineReelEngineComponent. The same component later receives
            // GetMeAStoryActivityDetector.
            this.SetAliases
            (
                typeof(DefaultMultiEngineReelEngineComponent),
                new[]
                {
                    typeof(IMultiEngineSwitcher),
                    typeof(MultiEngineReelEngineComponent)
                }
            );

            // Aliases the fake-reels enumerator, which Register put in place of
            // MultiEngineIconEnumeratorComponent, as IMultiEngineIconEnumerator. The same alias
            // call appears again after that enumerator is configured below.
            this.SetAliases
            (
                typeof(MultiEngineFakeReelsIconEnumeratorComponent),
                new[]
                {
                    typeof(IMultiEngineIconEnumerator)
                }
            );

            // Gives the bet mode switcher a one-element detector array. Its detector is built from
            // BoosterProgressId and the full BoostersIds list, while each Booster further down
            // gets a detector limited to its own id.
            this.Configure<BoosterBetModeSwitherComponent>
            (
                c =>
                {
                    c.SetBoosterDetectors
                    (
                        new IBoosterDetector[]
                        {
                            new BoosterDetector
                            (
                                this._configuration.BoosterProgressId,
                                this._configuration.BoostersIds
                            )
                        }
                    );
                }
            );

            this.Configure<SlotActivitiesNotificationComponent>
            (
                c =>
                {
                    // The AreRespinsActive condition is answered by a BoosterSpinActivePredicate
                    // over a new detector. That detector is built from the same two configuration
                    // values as the bet mode switcher's.
                    c.SetPredicateForCondition
                    (
                        "AreRespinsActive",
                        new BoosterSpinActivePredicate
                        (
                            new IBoosterDetector[]
                            {
                                new BoosterDetector
                                (
                                    this._configuration.BoosterProgressId,
                                    this._configuration.BoostersIds
                                )
                            }
                        )
                    );
                }
            );

            this.Configure<GetMeAStoryBottomPanelComponent>
            (
                c =>
                {
                    // The factory gets its own detector and a lambda rather than a value.
                    // c.StartGameResponse is therefore read each time the lambda is invoked, not
                    // copied when the factory is built.
                    c.PresenterFactory = new GetMeAStoryBottomPanelPresentoryFactory
                    (
                        new BoosterDetector
                        (
                            this._configuration.BoosterProgressId,
                            this._configuration.BoostersIds
                        ),
                        () => c.StartGameResponse
                    );

                    c.UseLockControlManager = true;
                }
            );

            this.Configure<GetMeAStoryLogoComponent>
            (
                c =>
                {
                    // Passes only the keys of FreeSpinModeToBackgroundMapping. The background
                    // component receives the full dictionary, so the logo and background work from
                    // one set of free spin modes.
                    c.Configure(this._configuration.FreeSpinModeToBackgroundMapping.Keys);
                }
            );

            this.Configure<Slots.Games.Common.Booster.BoosterComponent>
                (
                    c =>
                    {
                        // Configures four boosters. Each gets its own id, the shared
                        // BoosterProgressId, a detector built from BoosterProgressId and only that
                        // booster's id, the shared start popup path and CommonIcons. Only the
                        // wild-added booster gets PathToIntroAnimation, and the other three pass
                        // null there. Only the wild multipliers booster passes the trailing true.
                        c.Configure
                        (
                            new IBooster[]
                            {
                                new Booster
                                (
                                    this._configuration.WildAddedBoosterId,
                                    this._configuration.BoosterProgressId,
                                    new BoosterDetector
                                    (
                                        this._configuration.BoosterProgressId,
                                        new[] { this._configuration.WildAddedBoosterId }
                                    ),
                                    this._configuration.PathToStartBoosterPopup,
                                    this._configuration.PathToIntroAnimation,
                                    this._configuration.CommonIcons
                                ),
                                new Booster
                                (
                                    this._configuration.SymbolsTurnWildBoosterId,
                                    this._configuration.BoosterProgressId,
                                    new BoosterDetector
                                    (
                                        this._configuration.BoosterProgressId,
                                        new[] { this._configuration.SymbolsTurnWildBoosterId }
                                    ),
                                    this._configuration.PathToStartBoosterPopup,
                                    null,
                                    this._configuration.CommonIcons
                                ),
                                new Booster
                                (
                                    this._configuration.PaytableIncreasedBoosterId,
                                    this._configuration.BoosterProgressId,
                                    new BoosterDetector
                                    (
                                        this._configuration.BoosterProgressId,
                                        new[] { this._configuration.PaytableIncreasedBoosterId }
                                    ),
                                    this._configuration.PathToStartBoosterPopup,
                                    null,
                                    this._configuration.CommonIcons
                                ),
                                new Booster
                                (
                                    this._configuration.WildMultipliersBoosterId,
                                    this._configuration.BoosterProgressId,
                                    new BoosterDetector
                                    (
                                        this._configuration.BoosterProgressId,
                                        new[] { this._configuration.WildMultipliersBoosterId }
                                    ),
                                    this._configuration.PathToStartBoosterPopup,
                                    null,
                                    this._configuration.CommonIcons,
                                    true
                                )
                            }
                        );
                    }
                );

            this.Configure<GetMeAStoryFreeSpinsAnimationComponent>
            (
                c =>
                {
                    // The fly icon scene path is fixed here, while the other four values come from
                    // configuration. The roaming wild and sticky icon holder ids are the same ones
                    // given to the roaming wild and sticky icons feature sets below, so changing
                    // one place means changing both.
                    c.Configure
                    (
                        this._configuration.ReelScale, 
                        "slot/popups/FlyIcon/scene.object",
                        this._configuration.HolderFeatureRoamingWildId,
                        this._configuration.StickyWildPath,
                        this._configuration.HolderFeatureStickyIconId
                    );
                }
            );

            this.Configure<JackpotIndicationComponentOld>
            (
                c =>
                {
                    // JackpotIds and IndicatorsName also go to JackpotIndicationFeatureSetOld in
                    // the feature builder, so both jackpot indication parts use the same lists.
                    c.Configure(this._configuration.JackpotIds, this._configuration.IndicatorsName);
                }
            );

            this.Configure<MultiEngineReelConfigComponent>
            (
                c =>
                {
                    // Adds one engine config per game field by indexing ReelMapping with the
                    // engine number, so ReelMapping needs at least GameFieldsNumber entries or the
                    // indexing fails. For example, GameFieldsNumber 2 reads ReelMapping[0] and
                    // ReelMapping[1], and 0 adds no config at all.
                    for (int engineNumber = 0; engineNumber < this._configuration.GameFieldsNumber; engineNumber++)
                    {
                        // Bounds.Y is passed before Bounds.X. SlotParams is the same for every
                        // engine, while the bounds and win lines come from that engine's
                        // ReelMapping entry.
                        c.AddEngineConfig
                        (
                            engineNumber,
                            this._configuration.ReelMapping[engineNumber].Bounds.Y,
                            this._configuration.ReelMapping[engineNumber].Bounds.X,
                            this._configuration.SlotParams,
                            this._configuration.ReelMapping[engineNumber].WinLinesMapping
                        );
                    }
                }
            );

            // The activity detector is built without any configuration values.
            this.Configure<DefaultMultiEngineReelEngineComponent>
            (
                c => c.SetActivityDetector(new GetMeAStoryActivityDetector())
            );

            this.Configure<MultiEngineFeatureBuilderComponent>
            (
                c =>
                {
                    // Builds the anticipation feature set from AnticipationConfigs and
                    // GameFieldsGeometry before its presenters are attached, because it is then
                    // passed into WithFeatureSets.
                    var anticipationFeatureSet = new AnticipationFeatureSet
                    (
                        this._configuration.AnticipationConfigs,
                        this._configuration.GameFieldsGeometry
                    );

                    // Sets a single presenter, built from a new one-element int array whose only
                    // element keeps the default value, plus true.
                    anticipationFeatureSet.SetAnticipatorPresenters
                    (
                        new[]
                        {
                            new Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound.StoppedOrderReelSoundOnBounceAnticipatorPresenter
                            (         
                                new int[1],
                                true
                            )
                        }
                    );

                    // Passes six feature sets in one call. Sticky icons, roaming wild and fly
                    // icons all take MultiplierMap and MultiplierPattern. The sticky and roaming
                    // constructors list their shared arguments in different orders. The win line
                    // set takes one WinLinesMapping per ReelMapping entry, covering every entry,
                    // whereas the reel config loop above uses only the first GameFieldsNumber.
                    c.WithFeatureSets
                    (
                        anticipationFeatureSet,
                        new GetMeAStoryStickyIconsFeatureSet
                        (
                            this._configuration.GameFieldsNumber,
                            this._configuration.MultiplierPattern,
                            this._configuration.HolderFeatureStickyIconId,
                            this._configuration.MultiplierMap
                        ),
                        new GetMeAStoryRoamingWildFeatureSet
                        (
                            this._configuration.MultiplierMap,
                            this._configuration.MovingIconTriggerId,
                            this._configuration.GameFieldsNumber,
                            this._configuration.MultiplierPattern,
                            this._configuration.HolderFeatureRoamingWildId
                        ),
                        new PrinceFlyIconFeatureSet
                        (
                            this._configuration.FlyIcons,
                            this._configuration.FlyFreeSpinModes,
                            this._configuration.MultiplierMap,
                            this._configuration.MultiplierPattern,
                            this._configuration.AdditionalFlyIcons,
                            this._configuration.AlternativeSoundIcons
                        ),
                        new JackpotIndicationFeatureSetOld
                        (
                            1800,
                            this._configuration.JackpotIds,
                            this._configuration.IndicatorsName
                        ),
                        new MultiEngineWinLineCombinationFeatureSet
                        (
                            this._configuration.ReelMapping.Select(r => r.WinLinesMapping).ToArray(),
                            null,
                            this._configuration.WildIconsIds,
                            this._configuration.GameFieldsNumber,
                            null,
                            null,
                            true
                        )
                    );

                    // Also requests analysis on the event named BonusGameEndedEvent, passed as a
                    // plain string.
                    c.WithAnalyzeOnEvents("BonusGameEndedEvent");
                }
            );

            this.Configure<MultiEngineFakeReelsIconEnumeratorComponent>
            (
                c =>
                {
                    // Hands FakeReelsConfig over as it is to the enumerator type that Register put
                    // in place.
                    c.Configs = this._configuration.FakeReelsConfig;
                }
            );

            this.SetAliases
            (
                typeof(MultiEngineFakeReelsIconEnumeratorComponent),
                new[]
                {
                    typeof(IMultiEngineIconEnumerator)
                }
            );

            this.Configure<MultiEngineIconModelComponent>
            (
                c =>
                {
                    // Wraps a default factory sized by IconsNumber and adds IconMapping and
                    // IconSoundMapping on top.
                    c.SetIconModelFactory
                    (
                        new MappedIconModelFactory
                        (
                            new DefaultIconModelFactory(this._configuration.IconsNumber),
                            this._configuration.IconMapping, 
                            this._configuration.IconSoundMapping
                        )
                    );

                    // Uses the same IconsNumber as the default factory, so the two limits move
                    // together when that value changes.
                    c.MaxIconCount = this._configuration.IconsNumber;
                }
            );

            this.Configure<GetMeAStoryStartFreeSpinsPopupComponent>
            (
                c =>
                {
                    // The start popup path comes from configuration, while the retrigger popup
                    // path below is fixed in code.
                    c.SetStartPopupBuilder
                    (
                        new GetMeAStoryStartFreeSpinPopupBuilder(this._configuration.SpecialPathToStartFreeSpinsPopup)
                    );
                    
                    c.SetAdditionalPopupBuilder
                    (
                        new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger.object")
                    );
                }
            );

            this.Configure<EndFreespinsPopupComponent>
            (
                c =>
                {
                    // Win values are formatted with SimpleDigitRangeFormatter, and the end popup
                    // builder takes its path from configuration.
                    c.SetWinValueFormatter(new TextValueFormatter.Implementation.SimpleDigitRangeFormatter());
                    c.SetWinEndPopupBuilder
                    (
                        new GetMeAStoryEndFreeSpinPopupBuilder(this._configuration.SpecialPathToEndFreeSpinsPopup)
                    );
                    // The event id is given as a string. It names the event used before the end
                    // popup closes.
                    c.DoBeforeClosePopupEventId = "FreeSpinCompletePopupOpenEvent";
                }
            );

            this.Configure<GetMeAStoryGameStateMachineComponent>
            (
                c =>
                {
                    // This single instance is placed last in all three composite replacers below.
                    // Any change to how it is built therefore affects game field switches, slot
                    // start and active view reels alike.
                    var iconReplacerOnGameFieldsSwitch = new GetMeAStoryIconReplacer
                    (
                        this._configuration.ReplaceIconFeatureType, 
                        this._configuration.IconReplaceMap
                    );

                    // Built from MovingIconTriggerId, the same id the roaming wild feature set
                    // receives. It is used only in the active view reels replacer.
                    var iconReplacerForActiveViewReels = new RemoveRoamingWildsIconReplacer
                    (
                        this._configuration.MovingIconTriggerId, 
                        this._configuration.ResponseReplacementSource
                    );

                    // The field-switch and start-slot replacers list the same three steps in the
                    // same order. Each still gets its own RandomViewReelsReplacer and
                    // NoWinLinesIconReplacer instances built from CommonIcons and GameFields.
                    c.IconReplacerOnGameFieldsSwitch = new ComplexIconReplacer
                    (
                        new IIconReplacer[]
                        {
                            new RandomViewReelsReplacer
                            (
                                this._configuration.CommonIcons, 
                                this._configuration.GameFields
                            ),
                            new NoWinLinesIconReplacer
                            (
                                this._configuration.CommonIcons,
                                this._configuration.GameFields
                            ),
                            iconReplacerOnGameFieldsSwitch
                        }
                    );

                    c.IconReplacerOnStartSlot = new ComplexIconReplacer
                    (
                        new IIconReplacer[]
                        {
                            new RandomViewReelsReplacer
                            (
                                this._configuration.CommonIcons, 
                                this._configuration.GameFields
                            ),
                            new NoWinLinesIconReplacer
                            (
                                this._configuration.CommonIcons,
                                this._configuration.GameFields
                            ),
                            iconReplacerOnGameFieldsSwitch
                        }
                    );

                    // For active view reels, the roaming wild replacer comes before the shared
                    // game field replacer, and there is no random or no-win-lines step.
                    c.IconReplacerForActiveViewReels = new ComplexIconReplacer
                    (
                        new IIconReplacer[]
                        {
                            iconReplacerForActiveViewReels, 
                            iconReplacerOnGameFieldsSwitch
                        }
                    );

                    c.SetStateMachineFunc
                    (
                        (game, pulse, requester, provider) =>
                        {
                            // Forwards the four lambda arguments unchanged and creates a new
                            // IdleToBeginFsGameStateMachine over SpinResponseEx on every call.
                            return new IdleToBeginFsGameStateMachine<SpinResponseEx>
                            (
                                game, 
                                pulse, 
                                requester, 
                                provider
                            );
                        }
                    );

                    // Passes only BoosterProgressId, as a one-element array, matching the progress
                    // id used by every booster detector above.
                    c.SetBoosterProgressIds
                    (
                        new[]
                        {
                            this._configuration.BoosterProgressId
                        }
                    );
                }
            );

            this.Configure<FsModeBasedBackgroundComponent>
            (
                c =>
                {
                    // The state names come from the shared CommonConstants list, while the mode
                    // mapping comes from configuration.
                    c.SetStates(CommonConstants.FreespinsElementsStateNames);
                    c.SetFreeSpinModeMapping(this._configuration.FreeSpinModeToBackgroundMapping);
                }
            );

            this.Configure<MultiEngineIconRenderObjectComponent>
            (
                c =>
                {
                    // Both render components set their comparer factory at index 0 from the same
                    // IconComparerInfos, each with a separate GroupIconComparerFactory instance.
                    // Keep this callback and the next one in step when changing comparer settings.
                    c.SetIconComparerFactory
                    (
                        0, 
                        new GroupIconComparerFactory(this._configuration.IconComparerInfos)
                    );
                }
            );

            this.Configure<MultiEngineAnimIconRenderObjectComponent>
            (
                c =>
                {
                    c.SetIconComparerFactory
                    (
                        0, 
                        new GroupIconComparerFactory(this._configuration.IconComparerInfos)
                    );
                }
            );

            this.Configure<StoriesPanelComponent>
            (
                c =>
                {
                    c.SetHolderId("missions_feature_slot_holder");
                    // The free spin mode ids 1 to 4 are fixed in code here rather than read from
                    // configuration.
                    c.SetFreeSpinsModeIds(new[] { 1, 2, 3, 4 });
                }
            );

            this.Configure<BonusComponent>
            (
                c =>
                {
                    // MiniGameId is the same id the MiniGameComponent callback below uses for its
                    // bonus set.
                    c.AddNoPleloaderBonusIds(new[] { this._configuration.MiniGameId });
                    c.SetBonusRestoreWithPopup(false);
                }
            );
            
            this.Configure<MiniGameComponent>
            (
                c =>
                {   
                    // Both display flags are set before the bonus set is added.
                    c.NeedCorrectContainerPosition = true;
                    c.NeedUseShadowBehavior = true;
                    
                    // Ties MiniGameId to one scene path and a resource map parsed from
                    // GetMeAStoryJPBonusConstants.ResourceMapping. It also adds a data builder
                    // whose state provider is built from a start predicate and a restore
                    // predicate, plus an action builder and an input processor. The first two type
                    // arguments are both CommonResponse.
                    c.AddBonus
                    (
                        new MiniGameSet<CommonResponse, CommonResponse, GetMeAStoryJPBonusStartModel, GetMeAStoryJPBonusClickModel>
                        (
                            // ReSharper disable once AssignNullToNotNullAttribute
                            this._configuration.MiniGameId,
                            new[]
                            {
                                "bonus/round0/scene.object"
                            },
                            ResourceMappingUtils.ParseDictionary(GetMeAStoryJPBonusConstants.ResourceMapping),
                            new GetMeAStoryJPBonusDataBuilder
                            (
                                new MiniGameDefaultBonusStateProvider
                                (
                                    new GetMeAStoryJPBonusStateStartPredicate(),
                                    new GetMeAStoryJPBonusStateRestorePredicate()
                                )
                            ),
                            new GetMeAStoryJPBonusActionBuilder(),
                            new GetMeAStoryJPBonusInputProcessor()
                        )
                    );
                }
            );
            
            this.Configure<ShowPopupComponent>
            (
                c =>
                {
                    // Popup command builders are keyed by the strings ShowBonusJackpotPopup and
                    // ShowBonusWinPopup, each paired with its own builder instance.
                    c.AddShowPopupCommandBuilder
                    (
                        "ShowBonusJackpotPopup", 
                        new GetMeAStoryJPBonusJackpotPopupCommandBuilder()
                    );
                    
                    c.AddShowPopupCommandBuilder
                    (
                        "ShowBonusWinPopup", 
                        new GetMeAStoryJPBonusWinPopupCommandBuilder()
                    );
                }
            );
            
            this.Configure<WelcomeSoundComponent>
            (
                c =>
                {
                    c.SetPlayOnBonusRecovery(false);
                }
            );

            // Analytics is named by its full namespace. This callback sets both tracking flags to
            // true and changes nothing else.
            this.Configure<BRITEVEX.Machines.Slots.Components.Analytics.MachineAnalyticsComponent>
                (
                    c =>
                    {
                        c.IsNeedToTrackSpinStop = true;
                        c.IsNeedToTrackMaxBetSpins = true;
                    }
                );
        }
    }
}
