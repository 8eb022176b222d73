/*
 * Builds the component set for this slot game on top of the inherited multi-engine set. Register
 * swaps, adds and removes component types, and Configure then sets options on the components that
 * result. Configure creates an anticipation feature set and hands it, together with the game's
 * other feature sets, to the feature builder. It also sets up fake reels, icon replacement, the
 * free spins popups and background, icon rendering and models, and a progressive bar lock. Many
 * Configure blocks target types that only exist because Register put them in place, so any type
 * removed or renamed in one method must be changed in the other.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Games.Game491.AnimationComponents;
using BRITEVEX.Machines.Games.Game491.BaccaratGame;
using BRITEVEX.Machines.Games.Game491.ScatterAnimation;
using BRITEVEX.Machines.Games.Game491.Slot.FakeReels;
using BRITEVEX.Machines.Games.Game491.Slot.FlyIcons;
using BRITEVEX.Machines.Games.Game491.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game491.Slot.ProgressiveFeature;
using BRITEVEX.Machines.Games.Game491.Slot.WildReels;
using BRITEVEX.Machines.Games.Game491.Slot.Wins;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Free_Spins;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.HelpInfoUseCase;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.Segmentation;

namespace BRITEVEX.Machines.Games.Game491
{
    /// <summary>
    /// Inherits the default registrations and configuration and changes them only through the
    /// Register and Configure overrides.
    /// </summary>
    public class SlotComponents491 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Both arguments go straight to the base class, and slotContext is null unless the caller
        /// supplies one.
        /// </summary>
        public SlotComponents491(ComponentFactory controllerContext, Slots.Components.Infra.SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            // The Replace and Remove calls below name types registered by the base, so the base
            // registration runs first.
            base.Register();
            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent));
            // Requests for IMultiEngineIconEnumerator resolve to the fake reels enumerator that
            // replaced the plain one on the previous line.
            SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponent));
            Append(typeof(WelcomeSoundComponent));
            Append(typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent));
            Append(typeof(AutoSpinsBackgroundSoundWithStatesComponent));

            Append(typeof(BaccaratGame.BaccaratComponent));

            // The default start popup is removed, and the game's own popup is appended and given
            // its builder in Configure.
            Remove(typeof(DefaultStartFreespinPopupComponent));
            Append(typeof(StartFreeSpinsPopupComponent));

            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(MultiEngineFreespinsBackgroundComponentV3));
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(BaccaratQueenFreeSpinsCounter));
            // EndFreespinsPopupComponent takes the place of the base end popup, and Configure
            // attaches its win popup builder.
            InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));
            Replace(typeof(StubBetRangeComponent), typeof(BetRangeComponent), true);

            // Both components are registered under interfaces, and Configure ties them together
            // through the same segmentation id.
            AppendAs(typeof(SegmentationTotalBetComponent), typeof(ITotalBetSegmentation));
            AppendAs(typeof(BaccaratProgressiveLockerComponent), typeof(IProgressiveLock));
            Replace(typeof(PostponedEmotionSoundsComponent), typeof(PostponedCustomEmotionSoundsComponent));

            Append(typeof(AnticipationComponent));
            // The three data-driven animation components for regular spins, free spins and
            // scatters are replaced by the game's own versions.
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(BaccaratRegularSpinAnimationComponent));
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(BaccaratFreeSpinsAnimationComponent));
            Replace(typeof(DataDrivenScatterAnimationComponent), typeof(BaccaratScatterAnimationComponent));
        }

        protected override void Configure()
        {
            base.Configure();
            // Anticipation watches target icons 15 and 16 on game field 0, which has five reels
            // and at most one target per reel. It starts once one target has landed, and a win
            // needs three.
            var anticipatorFeature = new AnticipationFeatureSet(new List<AnticipationBaseTypeConfig>
            {
                new AnticipationBaseTypeConfig
                {
                    TargetIconIds = new List<int>() { 15, 16 },
                    PossibleIconsAmountPerReels = new List<int> { 1, 1, 1, 1, 1 },
                    GameFieldId = 0,
                    IconsNumForWin = 3,
                    IconsMinNumForAnticipation = 1,
                    AnticipatorId = 0,
                    Priority = 0
                }
            }, new List<GameFieldGeometryModel>() { new GameFieldGeometryModel { ReelsAmount = 5, GameFieldIndex = 0 } });

            // The presenter plays its reel-stop sound on bounce, and playOnAnticipation also makes
            // it play while anticipation is active.
            anticipatorFeature.SetAnticipatorPresenters(new StoppedOrderReelSoundOnBounceAnticipatorPresenter(new int[1], playOnAnticipation: true));

            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                // The anticipation set built above goes in here with the game's other sets. The
                // win line set receives the game's line mapping and wild icon ids and is given
                // priority 1.
                c.WithFeatureSets(
                    new BaccaratFlyIconsFeatureSet(),
                    anticipatorFeature,
                    new BaccaratScatterAnimationFeatureSet(),
                    new BaccaratProgressiveFeatureSet(),
                    new BaccaratWildReelsFeatureSet(),
                    new MultiEngineWinLineCombinationFeatureSet(BaccaratConstants.WinLinesMapping, wildIconsIds: BaccaratConstants.WildIconsIds, priority: 1)
                );
            });

            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                // There is one fake reels configuration. It reverses the reel order, reads its
                // rules from the game's provider, runs in AntiWinMode and enumerates icons by
                // symbol.
                c.Configs = new IFakeReelsConfig[]
                {
                    new FakeReelsConfig(new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                        new BaccaratRulesConfigProvider(),
                        new DefaultReelSetBuilder(),
                        new DefaultRulesChainBuilder(),
                        ReelsModeType.AntiWinMode,
                        new SymbolIconEnumeratorProvider()
                    )
                };
            });

            // The alias for the fake reels enumerator is set again here, matching the one made in
            // Register.
            SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));

            Configure<MultiEngineGameStateMachineWithFeatureManagerComponent>(c =>
            {
                // The state machine replaces icons with random ones according to
                // BaccaratConstants.ReplaceIconsMap.
                c.IconReplacer = new FromIconToRandomIconsReplacer(BaccaratConstants.ReplaceIconsMap);
            });


            Configure<EndFreespinsPopupComponent>(c =>
            {
                // The win end popup is loaded from this resource path.
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
            });

            Configure<PostponedCustomEmotionSoundsComponent>(it=>
            {
                // This component does not subscribe to sound-finished notifications.
                it.IsSubscribeOnSoundFinished = false;
            });

            Configure<StartFreeSpinsPopupComponent>(c =>
            {
                c.SetStartPopupBuilder(new BaccaratQueenStartFreeSpinsPopupBuilder());
            });


            Configure<MultiEngineFreespinsBackgroundComponentV3>(c =>
            {
                // The free spins background uses the shared state names from the common constants.
                c.SetStates(Slots.Games.Common.CommonConstants.FreespinsElementsStateNames);
            });

            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // Engine 0 gets the game's slot parameters and the first win lines mapping.
                // First() throws if WinLinesMapping is empty.
                c.AddEngineConfig(0, 0, 0, BaccaratConstants.SlotParams, BaccaratConstants.WinLinesMapping.First());
            });

            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                // The static and animated icon render components both use the same comparer
                // factory for engine 0, so changes to IconComparerInfos affect both.
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(BaccaratConstants.IconComparerInfos));
            });

            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(BaccaratConstants.IconComparerInfos));
            });

            Configure<MultiEngineIconModelComponent>(c =>
            {
                // The mapped factory wraps a default factory built with 33 and applies the game's
                // icon and icon sound mappings.
                c.SetIconModelFactory(new MappedIconModelFactory(
                    new DefaultIconModelFactory(33), 
                    BaccaratConstants.IconMapping, 
                    BaccaratConstants.IconSoundMapping));
            });

            Configure<SegmentationTotalBetComponent>(c =>
            {
                // The segmentation feature id must equal the locker's ProgressiveBarSegmentationId
                // below, or the two components will not refer to the same progressive feature.
                c.SetFeaturesIds("PROGRESSIVE_FEATURE_491");
                // The total bet segmentation event is not sent immediately.
                c.ShouldSendEventImmediately = false;
            });

            Configure<BaccaratProgressiveLockerComponent>(c =>
            {
                c.ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_491";
                // The lock popup comes from this scene resource and is attached to the feature
                // holder named progressBar_locker.
                c.LockerSettings = new ProgressiveLockerSettings
                {
                    FeatureHolderId = "progressBar_locker",
                    LockProgressResourcePath =  "slot/popups/LockProgressBar/scene.object"
                };
                // Touching the progressive bar can unlock it.
                c.IsProgressiveUnlockOnTouch = true;
            });

            Configure<DefaultPayTableComponent>(c =>
            {
                // The pay table uses the global view context.
                c.UseGlobalViewContext = true;
            });
        }
    }
}
