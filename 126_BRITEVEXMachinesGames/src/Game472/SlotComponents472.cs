/*
 * Assembles and tunes the component set for game 472's slot on top of the multi-engine,
 * feature-manager base. Register runs first and edits the list the base registered: it appends
 * sound, jackpot, popup and anticipation components, swaps base components for game-specific ones,
 * drops the multi-engine feature builder for a cash-slot one, and sets the interface types
 * components are also registered under. Configure then sets up those components after
 * base.Configure has run. One dictionary of personal jackpot keys, read from
 * GlamorousDiamondsConstants in the constructor, is passed to the jackpot anticipation feature
 * set, the personal jackpots component and the jackpot popup command builder.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game472.Anticipator;
using BRITEVEX.Machines.Games.Game472.Slot;
using BRITEVEX.Machines.Games.Game472.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game472.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game472.Slot.FakeReels;
using BRITEVEX.Machines.Games.Game472.Slot.FakeReels.EnumeratorProviders;
using BRITEVEX.Machines.Games.Game472.Slot.GameStateMachine;
using BRITEVEX.Machines.Games.Game472.Slot.JackpotWinAnticipation;
using BRITEVEX.Machines.Slots;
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
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.PopupBuilder;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Games.Game472
{
    internal class SlotComponents472 : MultiDefaultSlotWithFeatureManagerComponents
    {
        #region Fields

        /// <summary>
        /// Personal jackpot keys per machine id, passed as the same dictionary reference to three
        /// consumers in Configure.
        /// </summary>
        protected Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId;

        #endregion

        #region Ctor

        public SlotComponents472(ComponentFactory controllerContext, SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
            // Only the reference is assigned, so this field and GlamorousDiamondsConstants point
            // at the same dictionary.
            PersonalJackpotKeysByMachineId = GlamorousDiamondsConstants.PersonalJackpotKeysByMachineId;
        }

        #endregion

        /// <summary>
        /// base.Register must come first, because the Replace, InsertInsteadOf, Remove and
        /// SetAliases calls below name components that the base or an earlier line here has already
        /// put in the list.
        /// </summary>
        protected override void Register()
        {
            //components
            base.Register();

            // Each Append adds a component to the end of the list the base built.
            Append<WelcomeSoundComponent>();
            Append<OnlyFreeSpinsBackgroundSoundWithStatesComponent>();
            Append<AutoSpinsBackgroundSoundWithStatesComponent>();            
            // Swaps the base emotions component for the postponed custom emotion sounds one.
            Replace<EmotionsGameComponent, PostponedCustomEmotionSoundsComponent>();
            // The X-in-row popup takes the N-in-row popup's place. The next line also registers it
            // under the XInRowPopupComponent type.
            InsertInsteadOf<MultiEngineNInRowPopupComponent, MultiEngineXInRowPopupComponent>();
            SetAliases<MultiEngineXInRowPopupComponent>(typeof(XInRowPopupComponent));
            // Each Replace here swaps a component the base registered for a game-specific one.
            Replace<DefaultBottomPanelComponent, FaceliftBottomPanelComponent>();
            Replace<DefaultPayTableComponent, DynamicPayTableComponent>();
            Replace<MultiEngineGameStateMachineWithFeatureManagerComponent, GlamorousDiamondsGameStateMachineComponent>();
            Replace<MultiEngineLineModelComponent, MultiEngineNoWinLinesLineModelComponent>(appendAliases: true);
            SetAliases<MultiEngineIconEnumeratorComponent>(typeof(IMultiEngineIconEnumerator));
            // The default reel engine is also registered as IMultiEngineSwitcher and as
            // MultiEngineReelEngineComponent.
            SetAliases<DefaultMultiEngineReelEngineComponent>(typeof(IMultiEngineSwitcher), typeof(MultiEngineReelEngineComponent));
            
            //Fake reels
            Replace<MultiEngineIconEnumeratorComponent, MultiEngineFakeReelsIconEnumeratorComponent>();
            // The alias is set again here because the alias set above was on the icon enumerator
            // that the previous line has just replaced with the fake-reels one.
            SetAliases<MultiEngineFakeReelsIconEnumeratorComponent>(typeof(IMultiEngineIconEnumerator));

            //features
            Remove<MultiEngineFeatureBuilderComponent>();

            // The cash-slot builder takes the removed builder's role and is registered as
            // IAnalyzeResponse. Its feature sets are supplied in Configure.
            AppendAs<CashSlotFeatureBuilderComponent, Slots.Games.Common.Features.IAnalyzeResponse>();
            Replace<StubCompositeTotalBetComponent, CompositeTotalBetComponent>(true);
            AppendAs<ConstantsFeatureBetComponent, IFeatureBet>();
            Append<PersonalJackpotsComponent>();
            Append<ShowPopupComponent>();            

            //Animations
            Replace<DataDrivenRegularSpinAnimationComponent, GlamorousDiamondsRegularSpinAnimationComponent>();
            // Each free-spins and scatter animation component is swapped for a game-specific one,
            // like the regular-spin one above.
            Replace<DataDrivenFreeSpinsAnimationComponent, GlamorousDiamondsFreeSpinsAnimationComponent>();
            Replace<DataDrivenScatterAnimationComponent, GlamorousDiamondsScatterAnimationComponent>();

            Append<AnticipationComponent>();
            // Its synced reels and stop delay are set in Configure.
            Replace<ReelsActionDataBuilderComponent, FreeSpinSyncedReelsActionDataBuilderComponent>();

            // Both free-spins popup components get their builders in Configure.
            InsertInsteadOf<DefaultStartFreespinPopupComponent, StartFreeSpinsPopupComponent>();
            InsertInsteadOf<EndFreespinPopupComponent, EndFreespinsPopupComponent>();

            Replace<FreeSpinsBackgroundComponent, MultiEngineFreespinsBackgroundComponentV3>();
            Replace<FreeSpinsIndicatorComponent, FixedFreeSpinsIndicatorComponent>();

            // Appended last, after the free-spins background and indicator swaps.
            Append<MultiEngineFreeSpinGameFieldsSwitcherComponent>();
        }

        /// <summary>
        /// Each Configure call sets options on a component registered above. base.Configure runs
        /// first so these settings are applied after the base ones.
        /// </summary>
        protected override void Configure()
        {
            base.Configure();

            // The activity detector is given spin mode 0 and the free-spins game fields.
            Configure<DefaultMultiEngineReelEngineComponent>(
                        c => c.SetActivityDetector(new ActivityDetectorBySpinMode(new[] { 0 }, GlamorousDiamondsConstants.FsGameFields)));

            // Built before the feature builder is configured, because it is one of that builder's
            // feature sets.
            var anticipationFeatureSet = InitializeAnticipationFeatureSet();

            // Keeps the X-in-row popup off on big wins and during free spins, and off for any icon
            // in FiveInRowExcludedIcons.
            Configure<MultiEngineXInRowPopupComponent>(c =>
           {
               c.ShowOnBigWins = false;
               c.ShowDuringFreeSpins = false;
               c.DontShowForIcons = GlamorousDiamondsConstants.FiveInRowExcludedIcons;
           });

            Configure<FaceliftBottomPanelComponent>(c =>
            {
                // Passes 243, the same value used as the upper bound of both engines'
                // WinLinesMapping below.
                c.PresenterFactory = new GlamorousDiamondsFaceliftBottomPanelPresenterFactory(243);
                c.UseLockControlManager = true;
            });
            
            // The feature sets are passed in this order: win-line combinations with one
            // WinLinesMapping per ReelMapping entry (Select keeps the entry order), then the
            // anticipation set, then jackpot anticipation. The jackpot set takes the resource
            // paths, the numbers 3, 1, 3, 2, the personalizedJackpots feature type and the shared
            // keys.
            Configure<CashSlotFeatureBuilderComponent>(
               c =>
                   c.WithFeatureSets(new MultiEngineWinLineCombinationFeatureSet(GlamorousDiamondsConstants.ReelMapping.Select(r => r.WinLinesMapping).ToArray()),
                       anticipationFeatureSet, new GlamorousDiamondsJackpotWinAnticipationFeatureSet(GlamorousDiamondsConstants.JackpotAnticipationResourcePaths,
                           3, 1, 3, 2, FeaturesType.personalizedJackpots, PersonalJackpotKeysByMachineId)));

            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // Engines 0 and 1 get identical settings: the same SlotParams and a
                // WinLinesMapping of 0 to 243.
                c.AddEngineConfig(0, 0, 0, GlamorousDiamondsConstants.SlotParams, new WinLinesMapping(0, 243));
                c.AddEngineConfig(1, 0, 0, GlamorousDiamondsConstants.SlotParams, new WinLinesMapping(0, 243));
            });

            // Icon models come from a SymbolIconModelFactory given 33 and 0.
            Configure<MultiEngineIconModelComponent>(c => c.SetIconModelFactory(new SymbolIconModelFactory(33, 0)));

            Configure<PersonalJackpotsComponent>(c =>
            {
                // Same dictionary reference as the jackpot anticipation feature set above.
                c.KeysByMachineId = PersonalJackpotKeysByMachineId;
                // StartIndex is set to 1 for this component.
                c.StartIndex = 1;
            });

            // The builder is keyed by the event name string. It formats values through a
            // SimpleRangeFormatContainer and also gets the shared jackpot keys.
            Configure<ShowPopupComponent>(c => c.AddShowPopupCommandBuilder("ReelsJackpotShowPopupEvent",
                                                                            new PersonalJackpotShowPopupCommandBuilder(new SimpleRangeFormatContainer(),
                                                                                                                       PersonalJackpotKeysByMachineId)));

            Configure<MultiEngineIconModelComponent>(c => c.SetIconModelFactory(new SymbolIconModelFactory(33, 0)));

            // The fake-reels icon enumerator gets its per-mode reel configs here.
            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
                                                                       {
                                                                           // The first config uses the Rs reels config and icon
                                                                           // enumerator providers, the second the Fs ones. Both
                                                                           // wrap their reels config provider in an
                                                                           // InvertedReelsOrderRule and share the default rules
                                                                           // provider, reel set builder and rules chain
                                                                           // builder.
                                                                           c.Configs = new IFakeReelsConfig[]
                                                                                       {
                                                                                           new FakeReelsConfig(new GlamorousDiamondsRsReelsConfigProvider(new InvertedReelsOrderRule()), new DefaultRulesConfigProvider(),
                                                                                                               new DefaultReelSetBuilder(), new DefaultRulesChainBuilder(),
                                                                                                               ReelsModeType.MultiEngineSimple, new GlamorousDiamondsRsIconEnumeratorProvider()),
                                                                                           new FakeReelsConfig(new GlamorousDiamondsFsReelsConfigProvider(new InvertedReelsOrderRule()), new DefaultRulesConfigProvider(),
                                                                                                               new DefaultReelSetBuilder(), new DefaultRulesChainBuilder(),
                                                                                                               ReelsModeType.MultiEngineSimple, new GlamorousDiamondsFsIconEnumeratorProvider())
                                                                                       };
                                                                       });

            Configure<GlamorousDiamondsGameStateMachineComponent>(c =>
            {
                // The two hooks get separate replacer instances, both built from FsGameFields. One
                // runs on a game-fields switch and the other on slot start.
                c.IconReplacerOnGameFieldsSwitch = new GlamorousDiamondsReplacer(GlamorousDiamondsConstants.FsGameFields);
                c.IconReplacerOnStartSlot = new GlamorousDiamondsReplacer(GlamorousDiamondsConstants.FsGameFields);
                // Lock control manager use is switched on here as it is for the bottom panel.
                c.UseLockControlManager = true;
            });

            Configure<EndFreespinsPopupComponent>(c =>
            {
                // Each popup builder is given the resource path of the popup object it loads.
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                // Win values in the end popup are formatted with a SimpleDigitRangeFormatter.
                c.SetWinValueFormatter(new SimpleDigitRangeFormatter());
            });
            
            Configure<StartFreeSpinsPopupComponent>(c =>
            {
                c.SetStartPopupBuilder(new StartFreeSpinPopupBuilder("slot/popups/freespins/start.object"));
                // The retrigger popup is set as the additional builder, separate from the start
                // popup.
                c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger.object"));
            });

            Configure<FreeSpinSyncedReelsActionDataBuilderComponent>(component =>
            {
                // The synced reels come from constants, and the spin stop delay is set to 200.
                component.SyncedReels = GlamorousDiamondsConstants.SyncedReels;
                component.SpinStopDelay = 200;
            });

            // The background component is given the common free-spins element state names.
            Configure<MultiEngineFreespinsBackgroundComponentV3>(c => c.SetStates(CommonConstants.FreespinsElementsStateNames));
        }

        /// <summary>
        /// Builds the anticipation feature set from the anticipation configs and game field
        /// geometry. Before returning the set to Configure, it attaches a stopped-order reel sound
        /// presenter given the index array {0}.
        /// </summary>
        private AnticipationFeatureSet InitializeAnticipationFeatureSet()
        {
            var anticipationFeatureSet = new AnticipationFeatureSet(
                GlamorousDiamondsConstants.AnticipationConfigs, GlamorousDiamondsConstants.GameFieldGeometry);
            anticipationFeatureSet.SetAnticipatorPresenters(new GlamorousDiamondsStoppedOrderReelSoundOnStopAnticipatorPresenter(
                new[] { 0 }));

            return anticipationFeatureSet;
        }
    }
}
