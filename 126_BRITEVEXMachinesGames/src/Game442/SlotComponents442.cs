/*
 * Builds the component set for this slot on top of the multi-engine base with a feature manager.
 * Register first runs the base registration, then swaps default components for game-specific ones,
 * appends extra ones and binds some of them to interfaces through aliases. Configure then runs the
 * base configuration and sets up components by the types that Register leaves in place: the
 * feature sets for the feature builder, the reel engine, popup builders, tooltips, the RapidFire
 * bonus and mini-game, and the progressive locker. Much of the engine, win line, jackpot and icon
 * data comes from JackpotDestinyConstants rather than from literals here.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.AnimationBuilder.Implementation;
// using BRITEVEX.GameNRE.Animation.Game.Common.Actions.Context.Data; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.GameNRE.Animation.Game.Common.Actions.Context.DataSource;
using BRITEVEX.GameNRE.Animation.Game.Common.Actions.Placeholders.ReelActors;
using BRITEVEX.GameNRE.Animation.Game.Common.BonusAnimations.ActionPointsHolders;
using BRITEVEX.GameNRE.Animation.Game.Common.BonusAnimations.ActionPointsHolders.Builders;
using BRITEVEX.GameNRE.Animation.Game.Common.BonusAnimations.ActionPointsHolders.DataBuilders.Extensions;
using BRITEVEX.GameNRE.Animation.Game.Common.BonusAnimations.ActionPointsHolders.DataBuilders.ReelVisualEffects;
using BRITEVEX.GameNRE.Animation.Game.Common.BonusAnimations.ActionPointsHolders.ReelSynchronizers;
using BRITEVEX.GameNRE.Animation.Game.Common.PayTable.PayTableSubModelPositionStrategies;
using BRITEVEX.GameNRE.Animation.Infrastructure.Views.ReelPatterns;
using BRITEVEX.GameNRE.Animation.Infrastructure.Views.SimpleSequenceExecutor;
using BRITEVEX.GameNRE.Animation.Task.SmFlipActionAnimations;
using BRITEVEX.GameNRE.Animation.Task.SmFlipSequentialAnimation;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameNRE.ReelEngine.Animation.MultiEngine;
using BRITEVEX.GameNRE.ReelEngine.Animation.MultiEngine.Contracts;
using BRITEVEX.GameNRE.ReelEngine.Model;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Games.Game442.Bonus.RapidFire;
using BRITEVEX.Machines.Games.Game442.Bonus.RapidFire.Popup;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Components.Composite.Contracts;
using BRITEVEX.Machines.Games.Game442.Slot.EventHandler;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.CompositeAppearSymbols.ViewObjects;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Components.Tooltips;
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Resource;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Games.Game442.Slot.Anticipation;
using BRITEVEX.Machines.Games.Game442.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game442.Slot.BottomPanel;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Games.Game442.Slot.Progressive;
using BRITEVEX.Machines.Games.Game442.Slot.WildReel;
using BRITEVEX.Machines.Games.Game442.Slot.FlipIcons;
using BRITEVEX.Machines.Games.Game442.Slot.FreeSpins;
using BRITEVEX.Machines.Games.Game442.Slot.Tooltip;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Games.Game442.Slot;
using BRITEVEX.Machines.Games.Game442.Slot.Jackpot;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Composite.DataBuilders;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet;
using BRITEVEX.Machines.Slots.Components.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Components.Feature;
using BRITEVEX.Machines.Slots.Components.Feature.DataBuilders;
using BRITEVEX.Machines.Slots.Components.Feature.View;
using BRITEVEX.Machines.Slots.Components.FreeSpins;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.Common;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.Common.Popups;
using BRITEVEX.Machines.Slots.Components.Richness.Common.Present;
using BRITEVEX.Machines.Slots.Components.Sounds.Common.Sound;
using BRITEVEX.Machines.Slots.Components.Sounds.Common.Sound.Models;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract.Descriptor;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Descriptor;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.ReelCombination;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.ReelCombination.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Tween;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Tween.Internal;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Structure;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Structure.Model;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.BeRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock.Messages;
using BRITEVEX.Machines.Slots.Games.Common.Containers;
using BRITEVEX.Machines.Slots.Games.Common.Containers.Root;
using BRITEVEX.Machines.Slots.Games.Common.CostManager;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component.Infra;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.FilteredData;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.IndicationSet;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.IndicationSet.String;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Reels;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.SimpleBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelsInView;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.StateMachine;
using BackgroundSoundComponent = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundComponent; // the machine configures it with a resource path and sound configuration

namespace BRITEVEX.Machines.Games.Game442
{
    /// <summary>
    /// Генерирует новый SlotComponents.
    /// </summary>
    internal class SlotComponents442 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Основний конструктор.
        /// </summary>
        /// <param name="controllerContext">Связанные с компоновкой фабрики компонентов для подключения менеджера свойств и фабрики компонентов слота</param>
        /// <param name="slotContext">Контекст слота</param>
        public SlotComponents442(ComponentFactory controllerContext, SlotContext slotContext = null)
          : base(controllerContext, slotContext)
        {
        }

        /// <summary>
        /// Регистрирует компоненты слота.
        /// </summary>
        protected override void Register()
        {
            // Must run first: the Replace and InsertInsteadOf calls below name components that
            // this method never adds itself, so those entries can only come from the base
            // registration.
            base.Register();

            InsertInsteadOf(typeof(MultiEngineNInRowPopupComponent), typeof(MultiEngineXInRowPopupComponent));
            SetAliases(typeof(MultiEngineXInRowPopupComponent), typeof(XInRowPopupComponent));
            SetAliases(typeof(MultiEngineIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));

            Replace(typeof(DefaultBottomPanelComponent), typeof(JackpotDestinyBottomPanelComponent), false);

            Replace(typeof(DefaultPayTableComponent), typeof(DynamicPayTableComponent), false);
            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent), false);
            SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));

            Replace(typeof(ReelsActionSourceComponent), typeof(NoAccelerationSoundReelsActionSourceComponent), false);
            Append(typeof(JackpotDestinyAnticipationComponent));
            Replace(typeof(PostponedEmotionSoundsComponent), typeof(PostponedCustomEmotionSoundsComponent), false);

            Append(typeof(WelcomeSoundComponent));
            Append(typeof(BackgroundSoundComponent));

            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(JackpotDestinyFreespinsBackgroundComponent), false);

            InsertInsteadOf(typeof(DefaultStartFreespinPopupComponent), typeof(StartFreeSpinsPopupComponent));
            Replace(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent), false);
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(CustomFreeSpinsIndicatorComponent), false);

            Append(typeof(MiniGameComponent));

            Append(typeof(ReelEngineBridgeComponent));
            // One bridge instance is reachable through two interfaces, IPositionOnReelsProvider
            // and IReelEngine.
            SetAliases(typeof(ReelEngineBridgeComponent), typeof(IPositionOnReelsProvider), typeof(IReelEngine));

            // All four data-driven animation components (free spins, bonus, regular spin and
            // scatter) are swapped for game-specific versions in one block.
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(JackpotDestinyFreeSpinsAnimationComponent), false);
            Replace(typeof(DataDrivenBonusAnimationComponent), typeof(JackpotDestinyBonusAnimationComponent), false);
            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(JackpotDestinyRegularSpinAnimationComponent), false);
            Replace(typeof(DataDrivenScatterAnimationComponent), typeof(JackpotDestinyScatterAnimationComponent), false);

            Append(typeof(JackpotDestinyJackpotIndicationComponent));
            Append(typeof(JackpotDestinyTooltipComponent));
            Append(typeof(ShowPopupComponent));
            // Unlike the earlier Replace calls, both stub replacements pass true.
            Replace(typeof(StubCompositeTotalBetComponent), typeof(CompositeTotalBetComponent), true);
            AppendAs(typeof(ConstantsFeatureBetComponent), typeof(IFeatureBet));
            AppendAs(typeof(JackpotDestinyProgressiveLockerComponent), typeof(IProgressiveLock));
            Replace(typeof(StubBetRangeComponent), typeof(BetRangeComponent), true);
        }

        /// <summary>
        /// Настраивает компоненты слота.
        /// </summary>
        protected override void Configure()
        {
            // Base configuration runs before the game-specific overrides below.
            base.Configure();

            var anticipatorFeature = new AnticipationFeatureSet(
                JackpotDestinyConstants.AnticipationConfiguration,
                new List<GameFieldGeometryModel>
                {
                    new GameFieldGeometryModel {GameFieldIndex = 0, ReelsAmount = JackpotDestinyConstants.AnticipationReelsAmount}
                });

            // Only the middle slot of ExtendDataBuilder is filled, with the collision data
            // builder. Both other arguments are null.
            anticipatorFeature.ExtendDataBuilder(
                null,
                new JackpotDestinyAnticipationCollisionDataBuilder(),
                null);

            // Three presenters react to anticipation. The twink and stopped-order sound presenters
            // both take the array {0, 1}. The border presenter takes an event trigger constant and
            // 0. The twink name is a format string that uses the indices 2 and 3.
            anticipatorFeature.SetAnticipatorPresenters(
                new TwinkOnBounceAnticipatorReelPresenter("twink_reel_{2}_iconid_{3}", new[] {0, 1}),
                new StoppedOrderReelSoundOnBounceAnticipatorPresenter(new[] {0, 1}, true),
                new BorderReelAnimationAnticipatorPresenter(JackpotDestinyConstants.BorderAnimationEventTrigger, 0));

            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                // Six feature sets are registered together. The win line set receives the whole
                // WinLinesMapping and the engine id, while the jackpot indication set gets the
                // line indication time, the jackpot ids and the indicator name pattern from the
                // constants.
                c.WithFeatureSets(
                    new JackpotDestinyProgressiveFeatureSet(),
                    new JackpotDestinyWildReelFeatureSet(),
                    new MultiEngineWinLineCombinationFeatureSet(JackpotDestinyConstants.WinLinesMapping, null, null,
                        JackpotDestinyConstants.EngineId),
                    anticipatorFeature,
                    new JackpotIndicationFeatureSet(JackpotLineIndicationTimeSec, JackpotDestinyConstants.JackpotIds,
                        JackpotDestinyConstants.IndicatorsNamePattern),
                    new JackpotDestinyFlipIconsFeatureSet(JackpotDestinyConstants.FlipIconIds)
                );

                // Besides the base analysis, features are also analyzed when the bonus game ends
                // and when the mini-game core ends.
                c.WithAnalyzeOnEvents(CommonAnalyzeEvents.BonusGameEndedEvent, CommonAnalyzeEvents.MiniGameCoreEndedEventId);
            });

            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // The default engine takes the slot params and only the first WinLinesMapping
                // entry. LINQ First() throws if that collection is empty, so the mapping must hold
                // at least one entry.
                c.AddEngineConfig(DefaultMultiEngineId, 0, 0,
                    JackpotDestinyConstants.SlotParams,
                    JackpotDestinyConstants.WinLinesMapping.First());
            });

            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                // The icon and animated icon render components each get their own
                // GroupIconComparerFactory instance, but both are built from the same
                // IconComparerInfos. Keep the two in step when changing icon grouping.
                c.SetIconComparerFactory(DefaultMultiEngineId,
                    new GroupIconComparerFactory(JackpotDestinyConstants.IconComparerInfos));
            });

            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(DefaultMultiEngineId,
                    new GroupIconComparerFactory(JackpotDestinyConstants.IconComparerInfos));
            });

            Configure<MultiEngineIconModelComponent>(comp =>
            {
                // Sets the icon model's MaxIconCount for the multi-engine reels to 44.
                comp.MaxIconCount = 44;
            });

            Configure<MultiEngineXInRowPopupComponent>(c =>
            {
                // The X-in-row popup is suppressed both during free spins and on big wins.
                c.ShowDuringFreeSpins = false;
                c.ShowOnBigWins = false;
            });

            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c =>
            {
                c.Configs = JackpotDestinyConstants.FakeReelsConfig;
            });
            // BackgroundSoundComponent is the aliased type from the using directive, not a
            // same-named type from another imported namespace. It takes the default sound action
            // config and the background scene resource path.
            Configure<BackgroundSoundComponent>(c =>
            {
                c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
                c.SetResourcePath(@"slot/sounds/background/scene.object");
            });
            // The free spins background is given the common free spins element state names.
            Configure<JackpotDestinyFreespinsBackgroundComponent>(c => c.SetStates(CommonConstants.FreespinsElementsStateNames));

            Configure<ShowPopupComponent>(c =>
            {
                // Two popups are registered, keyed by the RapidFire start and win resource keys.
                // Each builder pairs a resource path with an initialize command of the same popup
                // type: the start popup uses SimpleWithStartButtonPopup and the win popup uses
                // RapidFireMiniGameWinPopup.
                c.AddShowPopupCommandBuilder(BonusResourceKeys.RapidFireBonusStart,
                    new CustomizablePopupCommandBuilder<SimpleWithStartButtonPopup>("slot/popups/freespins/bonus.intro.object",
                        new DefaultShowPopupInitializeCommand<SimpleWithStartButtonPopup>()));

                c.AddShowPopupCommandBuilder(BonusResourceKeys.RapidFireBonusWin,
                                    new CustomizablePopupCommandBuilder<RapidFireMiniGameWinPopup>("slot/popups/freespins/bonus.win.object",
                                    new DefaultShowPopupInitializeCommand<RapidFireMiniGameWinPopup>()));
            });

            Configure<JackpotDestinyJackpotIndicationComponent>(c =>
            {
                c.SetJackpotIds(JackpotDestinyConstants.JackpotIds);
                c.SetIndicatorsNamePattern("txt_jackpot_{0}");
                c.SetShouldHideOnFreeSpins(true);
            });

            Configure<StartFreeSpinsPopupComponent>(c =>
            {
                // The retrigger popup and the first start popup are built from different resource
                // paths.
                c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger.object"));
                c.SetStartPopupBuilder(new StartFreeSpinPopupBuilder("slot/popups/freespins/start.object"));
            });

            Configure<EndFreespinsPopupComponent>(c =>
            {
                // The win and lose end popups use separate builder instances with the same
                // resource path. The win amount is computed with
                // FreeSpinWinAmountCalculator.CalculateWithInitialAmount.
                c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
                c.WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateWithInitialAmount;
            });
            ConfigureMerge<TooltipManagerComponent>(c =>
            {
                // One tooltip is added under ResourKeys.TooltipFeatureBlast, with internal content
                // under the same key and configuration 0 with DestroyWithAnimation.
                c.AddTooltips(
                  new Tooltip(
                    ResourKeys.TooltipFeatureBlast,
                    new InternalTooltipContent(ResourKeys.TooltipFeatureBlast),
                    new TooltipConfiguration(0, TooltipCloseBehaviourType.DestroyWithAnimation)
                  )
                );

                // The tooltip opens on the activated jackpot gameplay event and is hidden on the
                // next spin event.
                c.TriggersConfiguration.ShowOnTrigger(GamePlayEvents.TooltipShowActivetedJackpot.EventId, ResourKeys.TooltipFeatureBlast);
                c.TriggersConfiguration.HideOnTrigger(GamePlayEvents.SpinEvent.EventId, ResourKeys.TooltipFeatureBlast);
            });

            Configure<BonusComponent>(c =>
            {
                c.AddNoPleloaderBonusIds(RapidFireMiniGameConstants.BonusId);
                c.SetBonusRestoreWithPopup(false);
                c.SetModifyFreespinsDtoFactory(new JackpotDestinyModifyFreeSpinsDtoFactory());
            });

            Configure<MiniGameComponent>(c =>
            {
                // NeedCorrectContainerPosition is set to true before the bonus is added.
                c.NeedCorrectContainerPosition = true;

                // The RapidFire mini-game loads one scene and a resource map parsed from a
                // constant. Its data builder gets a state provider that decides start and restore
                // states with two predicates. The action builder and input processor handle the
                // round, and the start and click models are typed for RapidFire.
                c.AddBonus(new MiniGameSet<CommonResponse, CommonResponse, RapidFireMiniGameStartModel, RapidFireMiniGameClickModel>
                (RapidFireMiniGameConstants.BonusId,
                    new[] { "bonus/round0/scene.object" },
                    ResourceMappingUtils.ParseDictionary(RapidFireMiniGameConstants.ResourceMapping),
                    new RapidFireMiniGameDataBuilder(
                        new MiniGameDefaultBonusStateProvider(
                            new MiniGameStartStatePredicate(), new MiniGameRestoreStatePredicate())),
                    new RapidFireMiniGameActionBuilder(),
                    new RapidFireMiniGameInputProcessor()
                ));
            });

            Configure<JackpotDestinyProgressiveLockerComponent>(c =>
            {
                // The locker starts from default ProgressiveLockerSettings and unlocks the
                // progressive on touch.
                c.LockerSettings = new ProgressiveLockerSettings();
                c.IsProgressiveUnlockOnTouch = true;
            });
            Configure<JackpotDestinyBottomPanelComponent>(c =>
            {
                c.PresenterFactory = new JackpotDestinyBottomPanelPresenterFactory();
            });
        }
    }
}
