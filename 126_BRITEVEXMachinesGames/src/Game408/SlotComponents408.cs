/*
 * Builds the component set for game 408 on top of the default combination-slot components.
 * Register calls the base registration, then swaps default components for game-specific ones and
 * adds extra ones. Configure then sets up those components: the anticipation rules, the popup
 * builders, the icon comparers and the feature builder. The feature builder's sets go in three
 * steps: the main list, then the jackpot sets through the virtual
 * ConfigureJackpotIndicationFeatureSet, then the anticipation set. Configure targets types that
 * Register puts in place, such as MightySilverbackBottomPanelComponent and
 * StartFreeSpinsPopupComponent, so the two methods must stay in step.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game408.Slot;
using BRITEVEX.Machines.Games.Game408.Slot.Animations;
using BRITEVEX.Machines.Games.Game408.Slot.BottonPanel;
using BRITEVEX.Machines.Games.Game408.Slot.FreeSpinPopups;
using BRITEVEX.Machines.Games.Game408.Slot.Icons;
using BRITEVEX.Machines.Games.Game408.Slot.Jackpot;
using BRITEVEX.Machines.Games.Game408.Slot.ScatterIconsAnimation;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication;
using BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Games.Game408
{
    internal class SlotComponents408 : DefaultSlotWithCombinationsComponents
    {
        public SlotComponents408(ComponentFactory serviceLocator, SlotContext slotContext)
            : base(serviceLocator, slotContext)
        {
        }

        protected override void Register()
        {
            // The base call comes first, so the default components exist for the Replace and
            // InsertInsteadOf calls below to act on.
            base.Register(); // registers default slot components

            Replace<DefaultBottomPanelComponent, MightySilverbackBottomPanelComponent>(false);
            Replace<StubCompositeTotalBetComponent, CompositeTotalBetComponent>();

            // Registers ConstantsFeatureBetComponent under the IFeatureBet contract rather than
            // under its own type.
            AppendAs<ConstantsFeatureBetComponent, IFeatureBet>();
            InsertInsteadOf<DefaultStartFreespinPopupComponent, StartFreeSpinsPopupComponent>();
            InsertInsteadOf<EndFreespinPopupComponent, EndFreespinsPopupComponent>();
            // The lambda runs on the replacing enumerator and gives it a fake-reels config. That
            // config combines reel data with the InvertedReelsOrderRule, the game's own rules
            // provider, and the default reel-set and rules-chain builders.
            Replace<IconEnumeratorComponent, MightySilverbackIconEnumeratorComponent>(c =>
            {
                c.Config = new FakeReelsConfig(
                    new ReelsConfigProvider(
                        new InvertedReelsOrderRule()),
                    new MightySilverbackRulesConfigProvider(),
                    new DefaultReelSetBuilder(),
                    new DefaultRulesChainBuilder());
            },
                false);
            Replace<ReelsActionDataBuilderComponent, AnticipatingReelsActionDataBuilderComponent>(false);
            // The ids and the name pattern must match those passed to JackpotIndicationFeatureSet
            // in ConfigureJackpotIndicationFeatureSet. With ids and "txt_jackpot_{0}", each id
            // fills {0} to name one text node. Passing false keeps the indicators visible during
            // free spins.
            Append<JackpotIndicationComponent>(jp =>
            {
                jp.SetJackpotIds(MightySilverbackConstants.JackpotIds);
                jp.SetIndicatorsNamePattern("txt_jackpot_{0}");
                jp.SetShouldHideOnFreeSpins(false);
            });
            Replace<DataDrivenScatterAnimationComponent, MightySilverbackScatterAnimationComponent>(false);
            Replace<DataDrivenFreeSpinsAnimationComponent, MightySilverbackFreeSpinsAnimationComponent>(false);
            Replace<DataDrivenRegularSpinAnimationComponent, MightySilverbackRegularSpinAnimationComponent>(false);
            Replace<BalanceComponent, Balance.MightySilverbackBalanceComponent>(false);
            Append<WelcomeSoundComponent>();
            Append<AutoSpinsBackgroundSoundWithStatesComponent>();
            Append<OnlyFreeSpinsBackgroundSoundWithStatesComponent>();
            Replace<Slots.Components.EmotionsGameComponent, AnteBetPostponedCustomEmotionSoundsComponent>(false);
            Replace<ReelsActionSourceComponent, NoBlinkReelsActionSourceComponent>(false);
            Replace<Slots.Components.ReelConfigComponent, Slots.Games.Common.SymbolReelConfigComponent>(false);
            Replace<Slots.Components.ReelEngineComponent, Slot.ReelsEngine.MightySilverbackReelEngineComponent>(false);
            Append<BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot.DefaultBottomLineComponent>();
        }

        protected override void Configure()
        {
            base.Configure();

            // One anticipation config for target icon id 12 on game field 0. The per-reel list has
            // five entries, one for each of the five reels that the geometry below declares for
            // field 0. GameFieldId and GameFieldIndex are both 0, which ties the config to that
            // geometry.
            var anticipatorFeature = new AnticipationFeatureSet(
                new[]
                {
                    new AnticipationBaseTypeConfig
                    {
                        TargetIconIds = new List<int> {12},
                        PossibleIconsAmountPerReels = new List<int> {1, 0, 0, 0, 1},
                        GameFieldId = 0,
                        AnticipatorId = 0,
                        Priority = 0,
                        IconsNumForWin = 2,
                        IconsMinNumForAnticipation = 1,
                        SpinSpeed = 2500,
                        AdditionalTimeInContinuous = 2500,
                        AnticipationAccelerateTime = 20
                    },
                },
                new List<GameFieldGeometryModel>
                {
                    new GameFieldGeometryModel()
                    {
                        GameFieldIndex = 0,
                        ReelsAmount = 5
                    }
                });

            // The predicates aggregator extends how anticipation data is built; the presenter set
            // just below only controls how anticipation is shown.
            anticipatorFeature.ExtendDataBuilder(new AnticipatorPredicatesAggregator());

            anticipatorFeature.SetAnticipatorPresenters(new Slots.Games.Common.Anticipation.Presenter.Contract.IAnticipatorPresenter[]
            {
                new BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Highlight.HighlightOnBounceAnimationAnticipatorPresenter()
            });

            // Sets the main feature list: scatter icons, win lines and repeat win. The win-line
            // sets get a filter and a sorter keyed on icon id 2. The repeat-win set comes from a
            // virtual method, so subclasses can change it.
            Configure<FeatureBuilderComponent>(c => c
                .WithFeatureSets(
                    new MightySilverbackScatterIconsFeatureSet(),
                    new WinLineCombinationFeatureSet(
                        filter: new IgnoreNoSpecialZeroWinLineFilter(),
                        sorter: new CombinationByIconIdSorter(new[] {2})),
                    GetRepeatWinFeatureSet()
                ));
            // The jackpot sets are merged in after the main list. Because this method is virtual,
            // a subclass can replace them without touching the rest of Configure.
            ConfigureJackpotIndicationFeatureSet();
            // The anticipation set built above is merged in last, alongside the sets already
            // configured.
            ConfigureMerge<FeatureBuilderComponent>(c => c
                .WithFeatureSets(
                    anticipatorFeature));

            // The emotion-sounds component is the one that replaced EmotionsGameComponent in
            // Register, and it gets a multiplier of 2 here.
            Configure<AnteBetPostponedCustomEmotionSoundsComponent>(c => c.SetMultiplier(2));
            Configure<MightySilverbackBottomPanelComponent>(c => c.PresenterFactory = new MightySilverbackBottomPanelPresenterFactory());
            // The start popup and the additional popup each get their own builder instance. Both
            // instances use the same resource and the same argument 2.
            Configure<StartFreeSpinsPopupComponent>(c => c
                .SetStartPopupBuilder(new MightySilverbackStartFreeSpinsPopupBuilder(
                    "slot/popups/freespins/start.object", 2))
                .SetAdditionalPopupBuilder(new MightySilverbackStartFreeSpinsPopupBuilder(
                    "slot/popups/freespins/start.object", 2)));
            Configure<EndFreespinsPopupComponent>(c => c
                .SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object")));

            // Both icon render components get separate GroupIconComparerFactory instances built
            // from the same MightySilverbackConstants.IconComparerInfos, so they group icons the
            // same way.
            Configure<IconRenderObjectComponent>(c => c.SetIconComparerFactory(new GroupIconComparerFactory(MightySilverbackConstants.IconComparerInfos)));
            Configure<AnimIconRenderObjectComponent>(c => c.SetIconComparerFactory(new GroupIconComparerFactory(MightySilverbackConstants.IconComparerInfos)));
            // The bottom-line component appended at the end of Register gets a single
            // HideSymbolInfo built with arguments 2 and {2}.
            Configure<BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot.DefaultBottomLineComponent>(p => p.HideSymbolsInfo = new[] {
                new BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot.HideSymbolInfo(2, new[]{2})
            });
        }

        /// <summary>
        /// Configures the jackpot indication feature set.
        /// You can override this method to use your own jackpot indication feature set and jackpot win line feature set.
        /// </summary>
        protected virtual void ConfigureJackpotIndicationFeatureSet()
        {
            // Adds the jackpot indication set with the same ids and "txt_jackpot_{0}" pattern as
            // the JackpotIndicationComponent appended in Register. It also adds the game's jackpot
            // set, which is given FreeSpinWinAmountCalculator.CalculateWithInitialAmount as a
            // method group.
            ConfigureMerge<FeatureBuilderComponent>(c => c
                .WithFeatureSets(
                    new JackpotIndicationFeatureSet(1800, MightySilverbackConstants.JackpotIds, "txt_jackpot_{0}"),
                    new MightySilverbackJackpotFeatureSet(
                        MightySilverbackConstants.JackpotIds,
                        FreeSpinWinAmountCalculator.CalculateWithInitialAmount)));
        }

        /// <summary>
        /// Virtual so subclasses can supply their own repeat-win set. "anim_{0}" and
        /// "txt_repeat_win_{0}" are name patterns whose {0} is filled by the set; the numeric
        /// arguments 2 and 2 are passed unchanged.
        /// </summary>
        protected virtual FeatureSetBaseCore GetRepeatWinFeatureSet()
        {
            return new RepeatWinFeatureSet(
                2,
                "repeat_win",
                "anim_{0}",
                "txt_repeat_win_{0}",
                2,
                "WildBellSound");
        }
    }
}
