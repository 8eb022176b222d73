/*
 * Assembles the component set for this multi-engine slot game on top of a base set that includes a
 * feature manager. Register adjusts which component types take part by replacing, inserting,
 * appending, removing and aliasing types. Configure then attaches setup callbacks to many of those
 * types, most of which read the injected configuration for engine count, reel mapping, icon ids,
 * mode ids and popup paths. Several callbacks target replacement types chosen in Register, such as
 * the fake-reels icon enumerator, the custom end-of-free-spins popup and the mode-based
 * background.
 */
using System.Linq;
using Monosyne;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.AnimationComponents;
using BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.FreeSpinsPopup;
using BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.IconReplacement;
using BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.RandomWild;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.ManualExit;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Utils;
using BackgroundSoundComponent = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundComponent; // the machine configures it with a resource path and sound configuration

namespace BRITEVEX.Machines.MfeSlotGames.Game13522
{
    /// <summary>
    /// Holds one configuration object and reads it only inside the Configure callbacks, so its
    /// values are read whenever those callbacks run.
    /// </summary>
    public class SlotComponents13522 : MfeSlotMultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Only stores the configuration. All component choices happen in the Register and
        /// Configure overrides.
        /// </summary>
        public SlotComponents13522(ComponentFactory controllerContext, SlotContext slotContext, ISlotComponents13522Configuration configuration) : base(controllerContext, slotContext)
        {
            _configuration = configuration;
        }

        protected override void Register()
        {
            // The base registrations are made first, so every Replace, InsertInsteadOf, Remove and
            // SetAliases below acts on the list the base class built.
            base.Register();

            Replace(typeof (ManualExitComponent), typeof (StubManualExitComponent));
            Replace(typeof (DefaultBottomPanelComponent), typeof (FaceliftAverageBetDuringFsBottomPanelComponent));
            Replace(typeof (DefaultPayTableComponent), typeof (DynamicPayTableComponent));
            // The plain icon enumerator is aliased here and then replaced a few lines below. The
            // replacement is aliased again to the same interface so the interface still resolves
            // after the swap.
            SetAliases(typeof (MultiEngineIconEnumeratorComponent), typeof (IMultiEngineIconEnumerator));
            // One engine component is exposed under both the switcher interface and the base reel
            // engine type, so lookups by either type reach it.
            SetAliases(typeof (DefaultMultiEngineReelEngineComponent), typeof (IMultiEngineSwitcher), typeof (MultiEngineReelEngineComponent));

            Replace(typeof (DataDrivenFreeSpinsAnimationComponent), typeof (SlotoHeroesSilverLionFreeSpinsAnimationComponent));

            Replace(typeof (MultiEngineIconEnumeratorComponent), typeof (MultiEngineFakeReelsIconEnumeratorComponent));
            // Re-aliasing is needed because the alias set earlier belongs to the type that was
            // just replaced.
            SetAliases(typeof (MultiEngineFakeReelsIconEnumeratorComponent), typeof (IMultiEngineIconEnumerator));

            // Added on top of the base set rather than swapped for an existing type.
            Append(typeof (MultiEngineFreeSpinGameFieldsSwitcherComponent));

            InsertInsteadOf(typeof (EndFreespinPopupComponent), typeof (SlotoHeroesSilverLionEndFreespinsPopupComponent));

            Replace(typeof (FreeSpinsBackgroundComponent), typeof (MultiEngineFsBackgroundByModeIdComponent));
            Replace(typeof (FreeSpinsIndicatorComponent), typeof (CustomFreeSpinsIndicatorWithSingularComponent));

            Append(typeof (BackgroundSoundComponent));

            // The X-in-row popup is also aliased to the common popup type, so code asking for that
            // type gets this one.
            InsertInsteadOf(typeof (MultiEngineNInRowPopupComponent), typeof (MultiEngineXInRowPopupComponent));
            SetAliases(typeof (MultiEngineXInRowPopupComponent), typeof (XInRowPopupComponent));

            // Dropping this component leaves the game without a bet mode switcher.
            Remove(typeof (BetModeSwitcherComponent));
        }

        protected override void Configure()
        {
            // Base configuration runs first, so a setting made below for the same component is
            // applied after the base one.
            base.Configure();

            Configure<MegaWinPopupComponent>(c =>
            {
                // Mega-win popups are suppressed for this game.
                c.IgnoreMegaWinPopup = true;
            });

            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // ReelMapping is indexed from 0 to EnginesCount - 1, so it must hold at least
                // EnginesCount entries. Each engine gets the shared SlotParams but its own bounds
                // and win-line mapping.
                for (int i = 0; i < _configuration.EnginesCount; ++i)
                {
                    // The bounds are passed Y first, then X. For an engine whose bounds have X = 5
                    // and Y = 3, the call receives 3 and then 5.
                    c.AddEngineConfig(i,
                                     _configuration.ReelMapping[i].Bounds.Y, _configuration.ReelMapping[i].Bounds.X,
                                     _configuration.SlotParams,
                                     _configuration.ReelMapping[i].WinLinesMapping);
                }
            });

            Configure<DefaultMultiEngineReelEngineComponent>(c =>
            {
                // The engine component gets an activity detector built from the free-spin mode id
                // mapping.
                c.SetActivityDetector(new ActivityDetectorByFreeSpinModeId(_configuration.FreeSpinModeIdMapping));
            });

            Configure<BackgroundSoundComponent>(c =>
            {
                // The sound setup uses the default action configuration, and the sounds load from
                // the fixed resource path on the next line.
                c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
                c.SetResourcePath("slot/sounds/sounds.object");
            });

            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                // Two feature sets are registered. The win-line set takes the win-line mapping of
                // every ReelMapping entry, not only the first EnginesCount of them, along with the
                // wild ids and engine count. The random-wild set takes the engine count, holder
                // pattern and sound id.
                c.WithFeatureSets(new FeatureSetBaseCore[] { new MultiEngineWinLineCombinationFeatureSet(_configuration.ReelMapping.Select(r => r.WinLinesMapping).ToArray(),
                                                                                                          wildIconsIds:_configuration.WildIconsIds,
                                                                                                          enginesCount:_configuration.EnginesCount),
                                                            new SlotoHeroesSilverLionRandomWildFeatureSet(_configuration.EnginesCount,
                                                                                                          _configuration.RandomWildHolderPattern,
                                                                                                          _configuration.RandomWildSoundId)});
            });

            Configure<MultiEngineGameStateMachineWithFeatureManagerComponent>(c =>
            {
                // Game-field switches and slot start each get their own ComplexIconReplacer. Both
                // are built from new instances of the same two replacers, in the same order, over
                // the common icon ids and game fields.
                c.IconReplacerOnGameFieldsSwitch = new ComplexIconReplacer(new RandomViewReelsReplacer(_configuration.CommonIconsIds,
                                                                                                       _configuration.GameFields),
                                                                           new NoWinLinesIconReplacer(_configuration.CommonIconsIds,
                                                                                                      _configuration.GameFields));


                c.IconReplacerOnStartSlot = new ComplexIconReplacer(new RandomViewReelsReplacer(_configuration.CommonIconsIds,
                                                                                                _configuration.GameFields),
                                                                    new NoWinLinesIconReplacer(_configuration.CommonIconsIds,
                                                                                               _configuration.GameFields));

                // The factory builds a new idle-to-begin-free-spins state machine, typed on
                // SpinResponseEx, from the four arguments each time it is called.
                c.SetStateMachineFunc((game, pulse, requester, provider) => new BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins.IdleToBeginFsGameStateMachine<SpinResponseEx>(game, pulse, requester, provider));
                
                // Both the state machine and the bottom panel turn on the lock control manager.
                c.UseLockControlManager = true;
            });

            Configure<FaceliftAverageBetDuringFsBottomPanelComponent>(c =>
            {
                c.UseLockControlManager = true;

                // The bottom panel receives the free-spin mode ids.
                c.SetFreeSpinModeIds(_configuration.FreeSpinModeIds);
            });

            Configure<SlotoHeroesSilverLionEndFreespinsPopupComponent>(c =>
            {
                // The end-of-free-spins popup takes its win popup path pattern from the
                // configuration.
                c.WinPopupPathPattern = _configuration.WinPopupPathPattern;
            });

            Configure<MultiEngineFsBackgroundByModeIdComponent>(c =>
            {
                // The background component receives the shared free-spin element state names.
                c.SetStates(CommonConstants.FreespinsElementsStateNames);

            });

            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                // Slots 0 through 4 are set explicitly, whatever EnginesCount is. Each slot gets a
                // separate factory built from the same comparer infos.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(_configuration.IconComparerInfos));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(_configuration.IconComparerInfos));
                c.SetIconComparerFactory(2, new GroupIconComparerFactory(_configuration.IconComparerInfos));
                c.SetIconComparerFactory(3, new GroupIconComparerFactory(_configuration.IconComparerInfos));
                c.SetIconComparerFactory(4, new GroupIconComparerFactory(_configuration.IconComparerInfos));
            });

            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                // This mirrors the plain render-object setup: slots 0 through 4, each with its own
                // factory over the same infos.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(_configuration.IconComparerInfos));
                c.SetIconComparerFactory(1, new GroupIconComparerFactory(_configuration.IconComparerInfos));
                c.SetIconComparerFactory(2, new GroupIconComparerFactory(_configuration.IconComparerInfos));
                c.SetIconComparerFactory(3, new GroupIconComparerFactory(_configuration.IconComparerInfos));
                c.SetIconComparerFactory(4, new GroupIconComparerFactory(_configuration.IconComparerInfos));
            });

            Configure<MultiEngineReelsActionDataBuilderComponent>(c =>
            {
                // The reels action data builder uses the random-wild stopped-icon replacer.
                c.IconReplacer = new SlotoHeroesSilverLionRandomWildStoppedIconReplacer();
            });

            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                // EnginesCount configs are built. The lambda ignores its index, so every entry has
                // the same settings in separate instances. Each uses default reel, rule, reel-set
                // and rules-chain builders, default reels mode, a symbol enumerator provider and a
                // mode selector with two empty modifiers. The list is then converted to an array.
                c.Configs = EnumerableHelper.CreateListOf(index => new FakeReelsConfig(new DefaultReelsConfigProvider(null),
                                                                                       new DefaultRulesConfigProvider(),
                                                                                       new DefaultReelSetBuilder(),
                                                                                       new DefaultRulesChainBuilder(),
                                                                                       ReelsModeType.Default,
                                                                                       new SymbolIconEnumeratorProvider(),
                                                                                       new FakeReelModeTypeSelector(FakeReelModeTypeSelector.EmptyModifier,
                                                                                                                    FakeReelModeTypeSelector.EmptyModifier)),
                                                          _configuration.EnginesCount).ToArray();
            });
            SetAliases(typeof (MultiEngineFakeReelsIconEnumeratorComponent), typeof (IMultiEngineIconEnumerator));


            Configure<MultiEngineXInRowPopupComponent>(c =>
            {
                // The X-in-row popup is not shown during free spins.
                c.ShowDuringFreeSpins = false;
            });
        }

        /// <summary>
        /// Supplied by the constructor and never reassigned.
        /// </summary>
        private readonly ISlotComponents13522Configuration _configuration;
    }
}
