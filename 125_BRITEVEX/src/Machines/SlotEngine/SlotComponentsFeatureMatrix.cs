/*
 * Builds a lookup table that maps component key strings to a four-part tuple describing a slot
 * component type. CreateFeatureMatrix fills a new dictionary from one large collection
 * initializer, stores it in a static field and returns it. CreateFeatureMatrixAdded returns a
 * separate empty dictionary of the same shape. Each tuple holds an integer flag, the concrete
 * component type, an optional second type, and an optional array of further types. Nothing here
 * reads the tuples back, so how the flag and extra types are used is decided by the callers.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Bonus.DiceBonus;
using BRITEVEX.Machines.Slots.Bonus.WheelBonus;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Analytics;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using BRITEVEX.Machines.Slots.Components.Calendar;
using BRITEVEX.Machines.Slots.Components.ChipsBindingComponent;
using BRITEVEX.Machines.Slots.Components.Collections;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.Composite.Stub;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.EventStream;
using BRITEVEX.Machines.Slots.Components.ExpandingWilds;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FeatureBet;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Jackpot;
using BRITEVEX.Machines.Slots.Components.ManualExit;
using BRITEVEX.Machines.Slots.Components.Merits;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PetBook;
using BRITEVEX.Machines.Slots.Components.PetStore;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.Promotions.Common;
using BRITEVEX.Machines.Slots.Components.Promotions.LucyOnReels;
using BRITEVEX.Machines.Slots.Components.Promotions.LucyScratchCard;
using BRITEVEX.Machines.Slots.Components.Promotions.NashvilleNightsPromo;
using BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter;
using BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Components.ScaleSettings;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.OnFire.LeavePopup;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.OnFire.Multiplier;
using BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftPanelFeature;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BackgroundSoundComponent = BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.BackgroundSoundComponent;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification;
using BRITEVEX.Machines.Slots.Components.StartBonusFreeSpin;
using BRITEVEX.Machines.Slots.Components.StateMachine;
using BRITEVEX.Machines.Slots.Components.StoreToolTip;
using BRITEVEX.Machines.Slots.Components.Tooltips;
using BRITEVEX.Machines.Slots.Components.WaitEventsOnPreloader;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.Bonus;
using BRITEVEX.Machines.Slots.Games.Common.Carts;
using BRITEVEX.Machines.Slots.Games.Common.Carts.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.DoubleIcons;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet;
using BRITEVEX.Machines.Slots.Games.Common.FeatureBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication;
using BRITEVEX.Machines.Slots.Games.Common.Features.NudgingIcon;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents;
using BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Animations;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldIconsComponents;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render;
using BRITEVEX.Machines.Slots.Games.Common.JackpotPickBonusGamePopups;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.PreAnticipatingBehavior;
// using BRITEVEX.Machines.Slots.Games.Common.SlotEventDispatcher; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Games.Common.SlotState;
using BRITEVEX.Machines.Slots.Games.Common.TotalBetMode;
using BRITEVEX.Machines.Slots.Games.Common.TotalBetMode.ReelHighlight;
using BRITEVEX.Machines.Slots.Games.Common.TotalBetMode.Selector;
using BRITEVEX.Machines.Slots.NoWinLinesSlot.Components;

namespace BRITEVEX.Machines.SlotEngine
{
    /// <summary>
    /// Static holder for the component table. The entries follow a few patterns. Most keys come
    /// from nameof, so the key equals the type's simple name. Some keys are hand-written strings:
    /// namespace-qualified names, names with a trailing "2", generic names with the argument
    /// spelled out, or the short key "art". Several of these aliases point at the same type. For
    /// example, "GameFeatureRequestorComponent" and nameof(GameFeatureRequestor) both resolve to
    /// GameFeatureRequestor. A renamed type silently changes its nameof key but leaves hand-written
    /// string keys unchanged.
    /// </summary>
    public class SlotComponentsFeatureMatrix
    {
        /// <summary>
        /// Shared placeholder entry with flag 100 and all three type slots null. The
        /// "FeatureBetConstantLinesCalculatorComponent" key uses this same instance rather than a
        /// new tuple. Sharing one instance across entries works because System.Tuple exposes its
        /// items as read-only properties, so no entry can alter it for the others. Code reading a
        /// matrix value must therefore not assume Item2 is non-null. This entry is the only one
        /// shown whose component type is null and whose flag is neither 0 nor 1.
        /// </summary>
        private static readonly Tuple<int, Type, Type, Type[]> StubTypeComponent = 
            new Tuple<int, Type, Type, Type[]>(100, null, null, null);

        /// <summary>
        /// Holds the dictionary built by the most recent CreateFeatureMatrix call. Every call
        /// replaces it with a freshly built instance, so dictionaries returned by earlier calls are
        /// no longer the one stored here. Before the first call it is null. It is static and shared
        /// by every caller in the process. Within the shown code it is written and then returned,
        /// and never read on its own.
        /// </summary>
        private static Dictionary<string, Tuple<int, Type, Type, Type[]>> _featureMatrix;

        /// <summary>
        /// Builds the full table on every call, with no caching check. Each call allocates new
        /// tuples and a new dictionary, and only the shared placeholder tuple is reused. Lookups
        /// use the default string comparer, which is ordinal and case-sensitive. A missing key
        /// throws KeyNotFoundException through the indexer, while TryGetValue returns false. As a
        /// traced example, "JackpotComponent" yields flag 1, the Networking JackpotComponent type,
        /// IJackpot as the second type, and a null array.
        /// </summary>
        public static Dictionary<string, Tuple<int, Type, Type, Type[]>> CreateFeatureMatrix()
        {
            // The collection initializer calls Add once per entry, in the order written. A key
            // repeated anywhere in the list throws ArgumentException when this method runs, and
            // the whole table is never returned. Adding a second type with an existing simple name
            // therefore needs a distinct hand-written key, as the FreeFall animation entries do
            // with their qualified strings. Every entry shown with flag 1 also fills the second
            // type slot. Four entries with flag 0 fill it too, among them
            // DynamicPayTableComponent, so the flag cannot be read as "has a second type".
            var featureMatrix = new Dictionary<string, Tuple<int, Type, Type, Type[]>>
            {
					{
						nameof(FeaturePostponedConditionComponent),
						new Tuple<int, Type, Type, Type[]>(1, typeof(FeaturePostponedConditionComponent), typeof(PostponedConditionComponent), null)
					},

					{
						"ShowPopupComponent", 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ShowPopupComponent), null, null)
					},    

					{
						"FeatureSlotComponentBaseComponent", 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.FeatureSlotComponentBase), null, null)
					},    

					{
						nameof(MultiEngineReelConfigComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent), typeof(BRITEVEX.Machines.Slots.Components.ReelConfigComponent), null)
					},    

					{
						nameof(WelcomeSoundComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.WelcomeSoundComponent), null, null)
					},    

					{
						nameof(MultiEngineFreeSpinsBackgroundComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreeSpinsBackgroundComponent), null, null)
					},    

					{
						nameof(MultiEngineFreespinsBackgroundComponentV3),
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreespinsBackgroundComponentV3), null, null)
					},

					{
						nameof(OnlyFreeSpinsBackgroundSoundWithStatesComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent), null, null)
					},    

					{
						nameof(AutoSpinsBackgroundSoundWithStatesComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(AutoSpinsBackgroundSoundWithStatesComponent), null, null)
					},    

					{
						nameof(JackpotIndicationComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(JackpotIndicationComponent), null, null)
					},    

					{
						"art", 
						new Tuple<int, Type, Type, Type[]>(1, typeof(BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent), typeof(IFeatureProvider), null)
					},    

					{
						nameof(AnticipationComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component.AnticipationComponent), null, null)
					},    

					{
						nameof(ParallelAnticipationComponent),
						new Tuple<int, Type, Type, Type[]>(0, typeof(ParallelAnticipationComponent), null, null)
					},

					{
						nameof(MultiEngineAnticipationComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component.MultiEngineAnticipationComponent), null, null)
					},    

					{
						nameof(MultiEngineIconVisibilityHandlerComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(MultiEngineIconVisibilityHandlerComponent), null, null)
					},    

					{
						nameof(MultiEngineFeatureBuilderComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(MultiEngineFeatureBuilderComponent), typeof(IAnalyzeResponse), null)
					},    
					{
						nameof(CashSlotFeatureBuilderComponent),
						new Tuple<int, Type, Type, Type[]>(1, typeof(CashSlotFeatureBuilderComponent), typeof(IAnalyzeResponse), null)
					},

					{
						nameof(MultiEngineBottomLineComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineBottomLineComponent), null, null)
					},    

					{
						nameof(IconReplacementMultiEngineComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(IconReplacementMultiEngineComponent), null, null)
					},    

					{
						nameof(MinigameComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(MinigameComponent), null, null)
					},    

					{
						nameof(BonusGameBridgeComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BonusGameBridgeComponent), null, null)
					},    

					{
						nameof(DiceBonusMiniGameComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(DiceBonusMiniGameComponent), null, null)
					},    

					{
						nameof(ReelEngineBridgeComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(ReelEngineBridgeComponent), typeof(BRITEVEX.AnimationBuilder.Contracts.IPositionOnReelsProvider), new []{typeof(BRITEVEX.AnimationBuilder.Contracts.IReelEngine) })
					},    

					{
						nameof(BonusComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(BonusComponent), typeof(IIgnoreBonusGame), null)
					},    

					{
						nameof(CompositeTotalBetShowLowBalancePopupComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(CompositeTotalBetShowLowBalancePopupComponent), typeof(ICompositeTotalBetShowLowBalancePopup ), new []{typeof(ICompositeTotalBetShowLowBalancePopup) })
					},    

					{
						nameof(MultiEngineIconEnumeratorComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(MultiEngineIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator), new []{typeof(IMultiEngineIconEnumerator) })
					},    

					{
						nameof(CompositeTotalBetValidatorComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(CompositeTotalBetValidatorComponent), typeof(ICompositeTotalBetValidator ), new []{typeof(ICompositeTotalBetValidator) })
					},    

					{
						nameof(IconMultiReelActionSourceComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(IconMultiReelActionSourceComponent), null, null)
					},    

					{
						nameof(CashSlotMultiReelsActionSourceComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(CashSlotMultiReelsActionSourceComponent), typeof(ReelsActionSourceComponent), null)
					},    

					{
						nameof(CashSlotMultiReelDataBuilderSelectorComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(CashSlotMultiReelDataBuilderSelectorComponent), null, null)
					},    

					{
						nameof(MultiEngineStickyWildComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(MultiEngineStickyWildComponent), null, null)
					},    

					{
						nameof(MultiEngineResponseHolderComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent), null, null)
					},    

					{
						nameof(EligibilityScreenComponent),
						new Tuple<int, Type, Type, Type[]>(0, typeof(EligibilityScreenComponent), null, null)
					},

					{
						nameof(CashLinkJackpotComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.CashLinkJackpotComponent), null, null)
					},    

					{
						nameof(MultiEngineReelsActionDataBuilderComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(MultiEngineReelsActionDataBuilderComponent), typeof(ReelsActionDataBuilderComponent), null)
					},    

					{
						nameof(ReelsActionSourceComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(ReelsActionSourceComponent), null, null)
					},    

					{
						nameof(MultiEngineReelsAnimationBuilderComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(MultiEngineReelsAnimationBuilderComponent), typeof(ReelsAnimationBuilderComponent), new []{typeof(ReelsAnimationBuilderComponent) })
					},    

					{
						nameof(StubBetRangeComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(StubBetRangeComponent), typeof(IBetRange), new []{typeof(IBetRange) })
					},    

					{
						nameof(DataDrivenSpinAnimationComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(DataDrivenSpinAnimationComponent), null, null)
					},    

					{
						nameof(DataDrivenBonusAnimationComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(DataDrivenBonusAnimationComponent), null, null)
					},    

					{
						"JackpotComponent", 
						new Tuple<int, Type, Type, Type[]>(1, typeof(BRITEVEX.Machines.Networking.Components.JackpotComponent), typeof(BRITEVEX.Machines.Networking.Interfaces.IJackpot), null)
					},    

					{
						nameof(AnimationPlayerComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(AnimationPlayerComponent), null, null)
					},    

					{
						nameof(StartGameConfigComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(StartGameConfigComponent), typeof(IStartGameConfig), null)
					},    

					{
						nameof(FeatureActivatorByEventComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(FeatureActivatorByEventComponent), null, null)
					},    

					{
						nameof(FeatureManagerComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(FeatureManagerComponent), null, null)
					},    

					{
						nameof(StartSpinNotificationComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(StartSpinNotificationComponent), null, null)
					},    

					{
						nameof(CollectiblesComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(CollectiblesComponent), null, null)
					},    

					{
						nameof(PreloaderComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(PreloaderComponent), null, null)
					},    

					{
						nameof(StubCompositeTotalBetComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(StubCompositeTotalBetComponent), typeof(ICompositeTotalBet), new []{typeof(ICompositeTotalBet) })
					},    

					{
						nameof(SpinActivityNotificationComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(SpinActivityNotificationComponent), null, null)
					},    

					{
						nameof(SlotActivitiesNotificationComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(SlotActivitiesNotificationComponent), null, null)
					},    

					{
						"FriendScoreboardNotificationComponent", 
						new Tuple<int, Type, Type, Type[]>(0, typeof(SlotComponentStub), null, null)
					},    

					{
						nameof(ManualExitComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(ManualExitComponent), null, null)
					},    

					{
						"HmbChainPriorityControllerComponent", 
						new Tuple<int, Type, Type, Type[]>(0, typeof(HmbChainPriorityController), null, null)
					},    

					{
						"HmbDefaultStartGameControllerComponent", 
						new Tuple<int, Type, Type, Type[]>(0, typeof(HmbDefaultStartGameController), typeof(HmbConditionalStartGameController), null)
					},    

					{
						"HmbTrackerComponent", 
						new Tuple<int, Type, Type, Type[]>(1, typeof(BRITEVEX.Machines.Slots.Components.HigherMaxBet.HmbTracker), typeof(BRITEVEX.Machines.Bind.IHmbTracker), null)
					},    

					{
						"GameFeatureRequestorComponent", 
						new Tuple<int, Type, Type, Type[]>(1, typeof(GameFeatureRequestor), typeof(IGameFeatureRequestor), null)
					},    

					{
						nameof(BetSystemSupportComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BetSystemSupportComponent), null, null)
					},    

					{
						nameof(BalanceDeltaCalculatorComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Balance.BalanceDeltaCalculatorComponent), null, null)
					},    

					{
						"EndScatterCompositeEventHandlerComponent", 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Composite.EndScatterCompositeEventHandler), null, null)
					},    

					{
						nameof(EndScatterCompositeEventHandler), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Composite.EndScatterCompositeEventHandler), null, null)
					},    

					{
						nameof(MegaWinPopupComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.MegaWinPopupComponent), null, null)
					},    

					{
						nameof(MegaWinNoPopupComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.MegaWinNoPopupComponent), typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.MegaWinPopupComponent), null)
					},    

					{
						nameof(MegaWinPopupWithJackpotComponent),
						new Tuple<int, Type, Type, Type[]>(1, typeof(MegaWinPopupWithJackpotComponent), typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.MegaWinPopupComponent), null)
					},

					{
						nameof(ScreenLockComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Autospins.ScreenLockComponent), null, null)
					},    

					{
						nameof(AutoClosableHandlerComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Autospins.AutoClosableHandlerComponent), null, null)
					},    

					{
						nameof(AutospinComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Autospins.AutospinComponent), null, null)
					},    

					{
						nameof(StartBonusCompositeComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Composite.StartBonusCompositeComponent), null, null)
					},    

					{
						nameof(ShowLinesComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.ShowLinesComponent), null, null)
					},    

					{
						nameof(PostponedCompositePanelessEventHandlerComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Composite.PostponedCompositePanelessEventHandlerComponent), null, null)
					},    

					{
						nameof(JackpotMinigameComponent),
						new Tuple<int, Type, Type, Type[]>(0, typeof(JackpotMinigameComponent), null, null)
					},

					{
						"LevelUpPopupComponent",
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.LevelUp.LevelUpPopupComponent), null, null)
					},

					{
						nameof(MultiEngineNInRowPopupComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineNInRowPopupComponent), typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.NInRowPopupComponent), null)
					},    

					{
						nameof(MultiEngineXInRowPopupComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent), typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.XInRowPopupComponent), null)
					},    

					{
						nameof(FixedFreeSpinsIndicatorComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.FreeSpinsIndicatorComponent), typeof(FixedFreeSpinsIndicatorComponent), null)
					},    

					{
						nameof(GiftPopupsComponent),
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.GiftPopupsComponent), null, null)
					},

					{
						nameof(DynamicPayTableComponent),
						new Tuple<int, Type, Type, Type[]>(0, typeof(DynamicPayTableComponent), typeof(DefaultPayTableComponent), null)
					},

					{
						nameof(FixedFreeSpinsBackgroundComponent),
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.FreeSpinsBackgroundComponent), typeof(FixedFreeSpinsBackgroundComponent), null)
					},

                    {
                        nameof(StickyWildsPromotionComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(StickyWildsPromotionComponent), null, null)
                    },    

                    {
                        nameof(FaceliftBottomPanelComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(FaceliftBottomPanelComponent), typeof(IReelStateProvider), null)
                    },    

                    {
                        nameof(FaceliftAverageBetDuringFsBottomPanelComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(FaceliftAverageBetDuringFsBottomPanelComponent), typeof(IReelStateProvider), null)
                    },    
                    
                    
                    {
                        nameof(DefaultMultiEngineReelEngineComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(DefaultMultiEngineReelEngineComponent), typeof(ReelEngineComponent), 
                            new []{	typeof(ReelEngineComponent), typeof(MultiEngineReelEngineComponent), typeof(IMultiEngineSwitcher) }
                        )
                    },    

                    {
                        nameof(CashSlotReelEngineSwitcherComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(CashSlotReelEngineSwitcherComponent), typeof(ReelEngineComponent), 
                            new []{	typeof(ReelEngineComponent), typeof(MultiEngineReelEngineComponent), typeof(DefaultMultiEngineReelEngineComponent), typeof(IMultiEngineSwitcher)}
                        )
                    },    

                    {
                        nameof(MultiEngineFreeSpinGameFieldsSwitcherComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(MultiEngineFreeSpinGameFieldsSwitcherComponent), null, null)
                    },    
                    
                    {
                        nameof(PetBookComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(PetBookComponent), null, null)
                    },    

                    {
                        nameof(PetStoreComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(PetStoreComponent), null, null)
                    },    
                    
                    {
                        nameof(WildActivatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(WildActivatorComponent), null, null)
                    },     
                    
                    {
                        nameof(MutliEngineFakeAnticipatorActivatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(MutliEngineFakeAnticipatorActivatorComponent), typeof(MultiEngineAnticipatorActivatorComponentBase), 
                            new []{typeof(MultiEngineAnticipatorActivatorComponentBase)}
                        )
                    },    

                    {
                        nameof(MultiEngineAnticipatorActivatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(MultiEngineAnticipatorActivatorComponent), typeof(MultiEngineAnticipatorActivatorComponentBase), 
                            new []{typeof(MultiEngineAnticipatorActivatorComponentBase)}
                        )
                    },    
                    
                    {
                        nameof(PaytableSoundModelComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(PaytableSoundModelComponent), null, null)
                    },    

                    {
                        nameof(BackgroundSoundComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BackgroundSoundComponent), null, null)
                    },    

                    {
                        nameof(MultiEngineReelSoundModelComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(MultiEngineReelSoundModelComponent), null, null)
                    },    

                    {
                        nameof(MultiEngineNoWinLinesLineModelComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(MultiEngineNoWinLinesLineModelComponent), typeof(MultiEngineLineModelComponent), 
                            new []{typeof(MultiEngineLineModelComponent)}
                        )
                    },    

                    {
                        nameof(MultiEngineLineRendererComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(MultiEngineLineRendererComponent), null, null)
                    },    

                    {
                        nameof(PromotionsSlotStopHandlerComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(PromotionsSlotStopHandlerComponent), null, null)
                    },    

                    {
                        nameof(LucyScratchCardPromotionComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(LucyScratchCardPromotionComponent), null, null)
                    },    

                    {
                        nameof(LucyOnReelsPromotionComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(LucyOnReelsPromotionComponent), null, null)
                    },    

                    {
                        nameof(LucyOnReelsPromotionIconInjectComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(LucyOnReelsPromotionIconInjectComponent), null, null)
                    },    

                    {
                        nameof(MultiEngineIconModelComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(MultiEngineIconModelComponent), typeof(IconModelComponent), null)
                    },    

                    {
                        nameof(CashSlotIconModelComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(CashSlotIconModelComponent), typeof(MultiEngineIconModelComponent), null)
                    },    

                    {
                        nameof(MultiEngineFakeReelsIconEnumeratorComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(MultiEngineFakeReelsIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator), 
                            new []{typeof(IMultiEngineIconEnumerator) }
                        )
                    },    

                    {
                        nameof(PromotionsInitializeComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(PromotionsInitializeComponent), null, null)
                    },    

                    {
                        nameof(ScatterMinigameRequestorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(ScatterMinigameRequestorComponent), null, null)
                    },    

                    {
                        nameof(PostponedCustomEmotionSoundsComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(PostponedCustomEmotionSoundsComponent), null, null)
                    },    

                    {
                        nameof(FeatureBetBalanceComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(FeatureBetBalanceComponent), null, null)
                    },    

                    {
                        nameof(MachineAnalyticsComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(MachineAnalyticsComponent), null, null)
                    },    

                    {
                        nameof(IconReplacementComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(IconReplacementComponent), null, null)
                    },    

                    {
                        nameof(MultiEngineGameStateMachineWithFeatureManagerComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(MultiEngineGameStateMachineWithFeatureManagerComponent), typeof(GameStateMachineComponent), 
                            new []{typeof(GameStateMachineComponent) }
                        )
                    },    

                    {
                        nameof(DataDrivenRespinAnimationComponentBase), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(DataDrivenRespinAnimationComponentBase), null, null)
                    },    

                    {
                        nameof(HmbResourceComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(HmbResourceComponent), null, null)
                    },    

                    {
                        nameof(CreateSlotComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(CreateSlotComponent), null, null)
                    },    

                    {
                        nameof(ScreenScaleSettingsComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(ScreenScaleSettingsComponent), null, null)
                    },    

                    {
                        nameof(PromotionsRepositoryComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(PromotionsRepositoryComponent), null, null)
                    },    

                    {
                        nameof(MultiEngineAnimIconRenderObjectComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(MultiEngineAnimIconRenderObjectComponent), null, null)
                    },    

                    {
                        nameof(MultiEngineIconRenderObjectComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(MultiEngineIconRenderObjectComponent), null, null)
                    },    

                    {
                        nameof(CashSlotMultiEngineIconRenderObjectComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(CashSlotMultiEngineIconRenderObjectComponent), typeof(MultiEngineIconRenderObjectComponent), null)
                    },    

                    {
                        nameof(DefaultStartFreespinPopupComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(DefaultStartFreespinPopupComponent), null, null)
                    },    

                    {
                        nameof(EndFreespinsPopupForSlotEngineComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(EndFreespinsPopupForSlotEngineComponent), null, null)
                    },    

                    {
                        nameof(DataDrivenRegularSpinAnimationComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(DataDrivenRegularSpinAnimationComponent), null, null)
                    },    

                    {
                        nameof(DataDrivenScatterAnimationComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(DataDrivenScatterAnimationComponent), null, null)
                    },    

                    {
                        nameof(DataDrivenFreeSpinsAnimationComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(DataDrivenFreeSpinsAnimationComponent), null, null)
                    },    

                    {
                        nameof(MultiEngineDefaultSlotStateComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(MultiEngineDefaultSlotStateComponent), null, null)
                    },    

                    {
                        nameof(PickerMinigameSetComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(PickerMinigameSetComponent), null, null)
                    },    

                    {
                        nameof(StartFixedFreespinsPopupForSlotEngineAnimationComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(StartFixedFreespinsPopupForSlotEngineAnimationComponent), null, null)
                    },    

                    {
                        nameof(SpinStopEventStreamComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(SpinStopEventStreamComponent), null, null)
                    },    

                    {
                        nameof(EligibilityScreenPreloaderComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(EligibilityScreenPreloaderComponent), null, null)
                    },    

                    {
                        nameof(GameStateMachineComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(GameStateMachineComponent), null, null)
                    },    

                    {
                        nameof(AnimIconRenderObjectComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(AnimIconRenderObjectComponent), null, null)
                    },    

                    {
                        nameof(IconRenderObjectComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(IconRenderObjectComponent), null, null)
                    },    

                    {
                        nameof(LineRendererComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.LineRendererComponent), null, null)
                    },    

                    {
                        nameof(LineModelComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(LineModelComponent), null, null)
                    },    

                    {
                        nameof(MultiEngineLineModelComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(MultiEngineLineModelComponent), null, null)
                    },    

                    {
                        nameof(ReelSoundModelComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(ReelSoundModelComponent), null, null)
                    },    

                    {
                        nameof(AnticipatorActivatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.AnticipatorActivatorComponent), null, null)
                    },    

                    {
                        nameof(ReelEngineComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.ReelEngineComponent), null, null)
                    },    

                    {
                        nameof(StickyWildWithPromoComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(StickyWildWithPromoComponent), null, null)
                    },    

                    {
                        nameof(FreeSpinsBackgroundComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.FreeSpinsBackgroundComponent), null, null)
                    },    

                    {
                        nameof(FreeSpinsIndicatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.FreeSpinsIndicatorComponent), null, null)
                    },    

                    {
                        nameof(CustomFreeSpinsIndicatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.CustomFreeSpinsIndicatorComponent), null, null)
                    },    

                    {
                        nameof(CustomFreeSpinsIndicatorWithSingularComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.CustomFreeSpinsIndicatorWithSingularComponent), null, null)
                    },    

                    {
                        nameof(BothSidesFreeSpinsIndicatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.BothSidesFreeSpinsIndicatorComponent), null, null)
                    },    

                    {
                        nameof(LayoutFreeSpinsIndicatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(LayoutFreeSpinsIndicatorComponent), null, null)
                    },    

                    {
                        nameof(NInRowPopupComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.NInRowPopupComponent), null, null)
                    },    

                    {
                        nameof(CustomIdsNInRowPopupComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.CustomIdsNInRowPopupComponent), 
                            typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.NInRowPopupComponent), null)
                    },    

                    {
                        nameof(EndSpinCompositeEventHandlerComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Composite.EndSpinCompositeEventHandlerComponent), null, null)
                    },    

                    {
                        nameof(DefaultBottomPanelComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.BottomPanelComponents.DefaultBottomPanelComponent), null, null)
                    },    

                    {
                        nameof(GameFeatureRequestor), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(GameFeatureRequestor), typeof(IGameFeatureRequestor), null)
                    },    

                    {
                        "DefaultPayTableComponent2", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(DefaultPayTableComponent), null, null)
                    },    

                    {
                        nameof(SlotStateComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(SlotStateComponent), null, null)
                    },    

                    {
                        nameof(TooltipEventDispatcherComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(TooltipEventDispatcherComponent), null, null)
                    },    

                    {
                        nameof(TooltipManagerComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(TooltipManagerComponent), null, null)
                    },    

                    {
                        "SocialLiftBonusGameComponent", 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftBonusFeature.SocialLiftBonusGameComponent),
                            typeof(IFeature), null)
                    },    

                    {
                        nameof(RemoteResourcesRequestorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(RemoteResourcesRequestorComponent), null, null)
                    },    

                    {
                        nameof(RemainingBonusPrizePopupComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.SocialLiftFeature.RemainingBonusPrizePopupComponent), null, null)
                    },    

                    {
                        nameof(SlotoBattleBetComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(SlotoBattleBetComponent), null, null)
                    },    

                    {
                        nameof(FeatureBuilderComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(FeatureBuilderComponent), typeof(IAnalyzeResponse), null)
                    },    

                    {
                        nameof(ReelsAnimationBuilderComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(ReelsAnimationBuilderComponent), null, null)
                    },    

                    {
                        nameof(ReelsActionDataBuilderComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(ReelsActionDataBuilderComponent), null, null)
                    },    

                    {
                        nameof(DividedIconModelComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(DividedIconModelComponent), typeof(IconModelComponent), null)
                    },    

                    {
                        nameof(DataDrivenStateMachineWithValidatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(DataDrivenStateMachineWithValidatorComponent), typeof(GameStateMachineComponent), null)
                    },    

                    {
                        nameof(StartBonusGameComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(StartBonusGameComponent), typeof(IIgnoreBonusGame), null)
                    },    

                    {
                        nameof(EndBonusCompositeResponseEventHandler), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(EndBonusCompositeResponseEventHandler), null, null)
                    },    

                    {
                        nameof(SymbolReelConfigComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(SymbolReelConfigComponent), typeof(ReelConfigComponent), null)
                    },    

                    {
                        "FeatureBetConstantLinesCalculatorComponent", 
                        StubTypeComponent
                    },    

                    {
                        nameof(ConstantsFeatureBetComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(ConstantsFeatureBetComponent), typeof(IFeatureBet), null)
                    },    

                    {
                        nameof(CompositeTotalBetComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(CompositeTotalBetComponent), typeof(ICompositeTotalBet), new []{typeof(ICompositeTotalBet) })
                    },    

                    {
                        nameof(CustomPathEndFreespinsPopupComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(CustomPathEndFreespinsPopupComponent), null, null)
                    },    

                    {
                        nameof(FreeSpinsSoundWithStatesComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(FreeSpinsSoundWithStatesComponent), null, null)
                    },    

                    {
                        nameof(TwinkIconAnimatorOnStopReelComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(TwinkIconAnimatorOnStopReelComponent), null, null)
                    },    

                    {
                        nameof(FakeReelsIconEnumeratorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(FakeReelsIconEnumeratorComponent), null, null)
                    },    

                    {
                        nameof(BetRangeComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BetRangeComponent), typeof(BetRangeComponent), new []{typeof(IBetRange) })
                    },    

                    {
                        "HmbDefaultStartGameControllerComponent2", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(HmbDefaultStartGameController), null, null)
                    },    

                    {
                        nameof(ReferenceAnticipatorsActivatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(ReferenceAnticipatorsActivatorComponent), null, null)
                    },    

                    {
                        nameof(BetSelectionWithFeatureBetPopupComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BetSelectionWithFeatureBetPopupComponent), null, null)
                    },    

                    {
                        nameof(DefaultBetSelectionPopupComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(DefaultBetSelectionPopupComponent), null, null)
                    },    

                    {
                        nameof(FreeSpinModeBetSelectionComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(FreeSpinModeBetSelectionComponent), null, null)
                    },    

                    {
                        nameof(NextReelHighlightReelsActionDataBuilderComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(NextReelHighlightReelsActionDataBuilderComponent), null, null)
                    },    

                    {
                        nameof(NextReelHighlightReelsActionSourceComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(NextReelHighlightReelsActionSourceComponent), typeof(ReelsActionSourceComponent), null)
                    },    

                    {
                        nameof(ReelConfigComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(ReelConfigComponent), null, null)
                    },    

                    {
                        nameof(BalanceComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.BalanceComponent), null, null)
                    },    

                    {
                        nameof(EmotionsGameComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.EmotionsGameComponent), null, null)
                    },    

                    {
                        nameof(IconEnumeratorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(IconEnumeratorComponent), null, null)
                    },    

                    {
                        nameof(IconModelComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(IconModelComponent), null, null)
                    },    

                    {
                        nameof(ExpandingWildsActivatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(ExpandingWildsActivatorComponent), null, null)
                    },    

                    {
                        nameof(ExpandingWildsReelEngineComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(ExpandingWildsReelEngineComponent), typeof(ReelEngineComponent), null)
                    },    

                    {
                        nameof(ActionPlanBuilderComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(ActionPlanBuilderComponent), null, null)
                    },    

                    {
                        nameof(RegularSpinAnimationComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Animations.RegularSpinAnimationComponent), null, null)
                    },    

                    {
                        nameof(FreespinAnimationComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Animations.FreespinAnimationComponent), null, null)
                    },    

                    {
                        "Slots.FreeFallSlot.Components.Animations.RegularSpinAnimationComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.Animations.RegularSpinAnimationComponent), null, null)
                    },    

                    {
                        "Slots.FreeFallSlot.Components.Animations.FreespinAnimationComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.Animations.FreespinAnimationComponent), null, null)
                    },    
                    
                    {
                        nameof(BonusAnimationComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Animations.BonusAnimationComponent), null, null)
                    },    

                    {
                        nameof(StartFreeSpinsPopupComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinsPopupComponent), null, null)
                    },    

                    {
                        nameof(ScatterAnimationComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Animations.ScatterAnimationComponent), null, null)
                    },    

                    {
                        nameof(AdditionalStartFreespinPopupComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.AdditionalStartFreespinPopupComponent), null, null)
                    },    

                    {
                        nameof(FaceliftBottomPanelComponentOld), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.BottomPanelComponents.FaceliftBottomPanelComponentOld), null, null)
                    },    

                    {
                        nameof(EndFreespinPopupComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.EndFreespinPopupComponent), null, null)
                    },    

                    {
                        nameof(EndFreespinsPopupComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreespinsPopupComponent), null, null)
                    },    

                    {
                        nameof(FaceliftScatterBottomPanelComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(FaceliftScatterBottomPanelComponent), typeof(IBottomPanelTotalWinSettable), 
                            new []{	typeof(IBottomPanelTotalWinSettable) }
                        )
                    },    

                    {
                        nameof(EndBonusCompositeEventHandler), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(EndBonusCompositeEventHandler), null, null)
                    },    

                    {
                        nameof(DefaultPayTableComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(DefaultPayTableComponent), null, null)
                    },    

                    {
                        nameof(HmbChainPriorityFreefallController), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.HigherMaxBet.HmbChainPriorityFreefallController), null, null)
                    },    

                    {
                        nameof(FreeSpinsInfiniteSoundComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(FreeSpinsInfiniteSoundComponent), null, null)
                    },    

                    {
                        nameof(FreeSpinsRegularSoundComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(FreeSpinsRegularSoundComponent), null, null)
                    },    

                    {
                        nameof(NoWinLinesLineModelComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(NoWinLinesLineModelComponent), null, null)
                    },    

                    {
                        nameof(FaceliftMaxBetTooltipMultiplierBottomPanelComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(FaceliftMaxBetTooltipMultiplierBottomPanelComponent), null, null)
                    },    

                    {
                        "BRITEVEX.Machines.Slots.Components.Actions.NoWinLines.Animations.RegularSpinAnimationWildsComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Actions.NoWinLines.Animations.RegularSpinAnimationWildsComponent), null, null)
                    },    

                    {
                        "BRITEVEX.Machines.Slots.Components.Actions.NoWinLines.Animations.FreespinAnimationWildsComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Actions.NoWinLines.Animations.FreespinAnimationWildsComponent), null, null)
                    },    

                    {
                        "Components.Actions.Animations.BonusAnimationComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Animations.BonusAnimationComponent), null, null)
                    },    

                    {
                        "Components.Actions.Animations.ScatterAnimationComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Animations.ScatterAnimationComponent), null, null)
                    },    

                    {
                        nameof(HmbConditionalStartGameController), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(HmbConditionalStartGameController), null, null)
                    },    

                    {
                        "HmbConditionalStartGameControllerComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(HmbConditionalStartGameController), null, null)
                    },    

                    {
                        nameof(StartSlotPopupComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.StartSlotPopupComponent), null, null)
                    },    

                    {
                        nameof(NoWinLinesTooltipComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(NoWinLinesTooltipComponent), null, null)
                    },    

                    {
                        nameof(RegularWildActionPlanBuilderComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(RegularWildActionPlanBuilderComponent), null, null)
                    },    

                    {
                        nameof(DoubleIconsActionPlanBuilderComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(DoubleIconsActionPlanBuilderComponent), null, null)
                    },    

                    {
                        "FinishAnimationComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Actions.SkipAnimationComponents.FinishAnimationComponent), null, null)
                    },    

                    {
                        nameof(RenderTargetWildActivatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(RenderTargetWildActivatorComponent), null, null)
                    },    

                    {
                        nameof(FaceliftDisabledPanelSkipFeatureBottomPanelComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(FaceliftDisabledPanelSkipFeatureBottomPanelComponent), null, null)
                    },    

                    {
                        nameof(ExpandingWildsPostponedConditionComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(ExpandingWildsPostponedConditionComponent), typeof(BRITEVEX.Machines.Slots.Components.Composite.PostponedConditionComponent), 
                            new []{typeof(BRITEVEX.Machines.Slots.Components.Composite.PostponedConditionComponent) }
                        )
                    },    

                    {
                        "EndBonusCompositeEventHandlerComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Composite.EndBonusCompositeEventHandler), null, null)
                    },    

                    {
                        nameof(AlternatingReelSoundModelComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(AlternatingReelSoundModelComponent), null, null)
                    },    

                    {
                        nameof(AnticipatorIconActivatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(AnticipatorIconActivatorComponent), null, null)
                    },    

                    {
                        nameof(HidingWildActivatorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.HidingWildActivatorComponent), null, null)
                    },    

                    {
                        nameof(OldExpandingWildActionPlanBuilderComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(OldExpandingWildActionPlanBuilderComponent), null, null)
                    },    

                    {
                        nameof(FreeSpinsRegularSoundWithStatesComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.FreeSpinsRegularSoundWithStatesComponent), null, null)
                    },     
                    
                    {
                        "SuperFreeSpinsPromotionStartPopupComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Promotions.SuperFreeSpins.SuperFreeSpinsPromotionStartPopupComponent), null, null)
                    },    

                    {
                        "SuperFreeSpinsPromotionEndPopupComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Promotions.SuperFreeSpins.SuperFreeSpinsPromotionEndPopupComponent), null, null)
                    },    

                    {
                        "SuperFreeSpinsPromotionComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Promotions.SuperFreeSpins.SuperFreeSpinsPromotionComponent), null, null)
                    },    

                    {
                        "SuperFreeSpinsPromotionMultiplierComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Promotions.SuperFreeSpins.SuperFreeSpinsPromotionMultiplierComponent), null, null)
                    },    
                    
                    {
                        "Slots.FreeFallSlot.Components.GameStateMachineWithRecoveryComponent", 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.GameStateMachineWithRecoveryComponent), 
                            typeof(BRITEVEX.Machines.Slots.Components.GameStateMachineComponent), null)
                    },    

                    {
                        "Slots.FreeFallSlot.Components.BalanceComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.BalanceComponent), null, null)
                    },    

                    {
                        "FreeFallEmotionsComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.FreeFallEmotionsComponent), null, null)
                    },    

                    {
                        "FreeFallReelEngineComponent", 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.FreeFallReelEngineComponent), typeof(BRITEVEX.Machines.Slots.Components.ReelEngineComponent), null)
                    },    

                    {
                        "SimpleFreeFallActionPlanBuilderComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.SimpleFreeFallActionPlanBuilderComponent), null, null)
                    },    

                    {
                        "Slots.Games.Common.FreeFallComponents.Animations.FreeFallRegularSpinAnimationComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Animations.FreeFallRegularSpinAnimationComponent), null, null)
                    },    

                    {
                        "Slots.Games.Common.FreeFallComponents.Animations.FreeFallFreeSpinAnimationComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Animations.FreeFallFreeSpinAnimationComponent), null, null)
                    },    

                    {
                        "BRITEVEX.Machines.Slots.FreeFallSlot.Components.PopupsComponents.StartFreeSpinsPopupComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.PopupsComponents.StartFreeSpinsPopupComponent), null, null)
                    },    

                    {
                        nameof(FaceliftFreeFallSkipBottomPanelComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.BottomPanelComponents.FaceliftFreeFallSkipBottomPanelComponent), null, null)
                    },    

                    {
                        "FreeFallMegaWinPopupComponent", 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.FreeFallMegaWinPopupComponent), 
                            typeof(BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.MegaWinPopupComponent), null)
                    },    

                    {
                        "HmbChainPriorityFreefallControllerComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.HigherMaxBet.HmbChainPriorityFreefallController), null, null)
                    },    

                    {
                        "StartGameRequestorComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.StartGameRequestorComponent), null, null)
                    },    

                    {
                        nameof(FreeFallRespinRecoveryComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.FreeFallRespinRecoveryComponent), null, null)
                    },    
                    
                    {
                        "Slots.FreeFallSlot.Components.StartGameRequestorComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.FreeFallSlot.Components.StartGameRequestorComponent), null, null)
                    },    

                    {
                        "Slots.FreeFallSlot.Components.RespinRecoveryComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.FreeFallRespinRecoveryComponent), null, null)
                    },    

                    {
                        nameof(BonusBlinkActionPlanBuilderComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BonusBlinkActionPlanBuilderComponent), null, null)
                    },    

                    {
                        nameof(FreeSpinsLowSoundOnWinComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(FreeSpinsLowSoundOnWinComponent), null, null)
                    },    

                    {
                        nameof(ScatterMinigameComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.ScatterMinigameComponent), null, null)
                    },    

                    {
                        nameof(StickyScatterPromotionInitializeComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter.StickyScatterPromotionInitializeComponent), null, null)
                    },    

                    {
                        nameof(FreeSpinsFromConfigIconEnumeratorComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(FreeSpinsFromConfigIconEnumeratorComponent), null, null)
                    },    

                    {
                        nameof(StickyScatterWildWithPromoComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter.StickyScatterWildWithPromoComponent), null, null)
                    },    

                    {
                        "DefaultPromotionStartFreespinsPopupComponent<StickyScatterPromoRepository>", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(
                                DefaultPromotionStartFreespinsPopupComponent<BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter.StickyScatterPromoRepository
                            >), null, null)
                    },    

                    {
                        "DefaultPromotionEndFreespinsPopupComponent<StickyScatterPromoRepository>", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(
                                DefaultPromotionEndFreespinsPopupComponent<BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter.StickyScatterPromoRepository
                            >), null, null)
                    },    

                    {
                        nameof(StickyScatterPromotionComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter.StickyScatterPromotionComponent), null, null)
                    },    

                    {
                        "BasicPromotionPanelComponent<StickyScatterPromoRepository>", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(
                                BRITEVEX.Machines.Slots.Components.Promotions.Common.BasicPromotionPanelComponent<BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter.StickyScatterPromoRepository
                            >), null, null)
                    },    

                    {
                        "PromotionsPayTableComponent<NashvilleNightsPromoRepository>", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(
                                BRITEVEX.Machines.Slots.Components.PayTable.PromotionsPayTableComponent<BRITEVEX.Machines.Slots.Components.Promotions.NashvilleNightsPromo.NashvilleNightsPromoRepository
                            >), null, null)
                    },

                    {
                        nameof(CollectionsComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(CollectionsComponent), null, null)
                    },

                    {
                        nameof(SegmentationTotalBetComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(SegmentationTotalBetComponent), typeof(ITotalBetSegmentation),
                            new []{	typeof(ITotalBetSegmentation)}
                        )
                    },

                    {
                        nameof(SegmentationTotalBetProgressiveLockerComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(SegmentationTotalBetProgressiveLockerComponent), typeof(IProgressiveLock),
                            new []{	typeof(IProgressiveLock) }
                        )
                    },

                    {
                        nameof(PersonalJackpotsComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(PersonalJackpotsComponent), null, null)
                    },

                    {
                        nameof(CalendarComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(CalendarComponent), null, null)
                    },

                    {
                        nameof(MeritsComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(MeritsComponent), null, null)
                    },

                    {
                        nameof(BonusGameArtEngineComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BonusGameArtEngineComponent), null, null)
                    },

                    {
                        nameof(BonusGameManagerComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BonusGameManagerComponent), typeof(IFeature), null)
                    },

                    {
                        nameof(BonusGameStorageComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BonusGameStorageComponent), typeof(IBonusGameStorage), null)
                    },

                    {
                        nameof(BonusGameFreeSpinsRewardComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BonusGameFreeSpinsRewardComponent), typeof(IBonusGameReward), null)
                    },

                    {
                        nameof(FreeSpinsRewardComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.FreeSpinsRewardComponent), null, null)
                    },

                    {
                        nameof(BonusGameFeatureMessageDetectorComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BonusGameFeatureMessageDetectorComponent), typeof(IBonusGameDetector), null)
                    },

                    {
                        nameof(BonusGameSlotStartDetectorComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BonusGameSlotStartDetectorComponent), typeof(IBonusGameDetector), null)
                    },

                    {
                        nameof(BonusGamePostponedDetectorComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BonusGamePostponedDetectorComponent), typeof(IBonusGameDetector), null)
                    },

                    {
                        nameof(BonusGameCoinsRewardComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BonusGameCoinsRewardComponent), typeof(IBonusGameReward), null)
                    },

                    {
                        nameof(FaceliftBonusGameBottomPanelComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(FaceliftBonusGameBottomPanelComponent), typeof(IReelStateProvider), null)
                    },

                    {
                        nameof(RemoteBonusGameDetectorComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(RemoteBonusGameDetectorComponent), typeof(IBonusGameDetector), null)
                    },

                    {
                        nameof(StateMachineIdleResumeComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(StateMachineIdleResumeComponent), null, null)
                    },

					{
						nameof(MultiEngineFsBackgroundByModeIdComponent),
						new Tuple<int, Type, Type, Type[]>(0, typeof(MultiEngineFsBackgroundByModeIdComponent), null, null)
					},

					{
						nameof(MultiEngineIconModelPerGameFieldComponent), 
						new Tuple<int, Type, Type, Type[]>(1, typeof(MultiEngineIconModelPerGameFieldComponent), typeof(MultiEngineIconModelComponent), 
							new []
							{
								typeof(IconModelComponent)
							}
						)
					},

                    {
                        nameof(EventBusDispatcherProxyComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(EventBusDispatcherProxyComponent), null, null)
                    },

                    {
                        nameof(StopIconsAnimationReplacerComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(StopIconsAnimationReplacerComponent), null, null)
                    },

                    {
                        nameof(StartBonusFreeSpinComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(StartBonusFreeSpinComponent), null, null)
                    },

                    {
                        nameof(PersonalJackpotPanelManagerComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(PersonalJackpotPanelManagerComponent), null, null)
                    },

                    {
                        nameof(BetModeSwitcherComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BetModeSwitcherComponent), null, null)
                    },

                    {
                        nameof(StartExternalBonusGameComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(StartExternalBonusGameComponent), null, null)
                    },

                    {
                        nameof(CartsModuleComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(CartsModuleComponent), null, null)
                    },

                    {
                        nameof(CartsFreeSpinsAnimationComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(CartsFreeSpinsAnimationComponent), null, null)
                    },

                    {
                        nameof(CartsRegularSpinAnimationComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(CartsRegularSpinAnimationComponent), null, null)
                    },

                    {
                        nameof(JackpotPickBonusGamePopupsHandlerComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(JackpotPickBonusGamePopupsHandlerComponent), null, null)
                    },

                    {
                        "DefaultSecondCurrencyIndicationComponent", 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.SecondCurrency.DefaultSecondCurrencyIndicationComponent), null, null)
                    },

                    {
                        nameof(IgnoreBonusGameComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(IgnoreBonusGameComponent), typeof(IIgnoreBonusGame), null)
                    },

                    {
                        nameof(SocialLiftUserPanelComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(SocialLiftUserPanelComponent), null, null)
                    },

                    {
                        nameof(TutorialTooltipComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(TutorialTooltipComponent), null, null)
                    },

                    {
                        nameof(StoreToolTipComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(StoreToolTipComponent), null, null)
                    },

                    {
                        nameof(SocialRoomProgressComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(SocialRoomProgressComponent), null, null)
                    },

                    {
                        nameof(MultiIndependentReelEngineEventSystemComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(MultiIndependentReelEngineEventSystemComponent), null, null)
                    },

                    {
                        nameof(MultiReelActionDataBuilderPassiveLogicComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(MultiReelActionDataBuilderPassiveLogicComponent), 
                            typeof(MultiReelActionDataBuilderPassiveLogicComponent), null)
                    },

                    {
                        nameof(IconMultiReelActionDataBuilderPassiveLogicComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(IconMultiReelActionDataBuilderPassiveLogicComponent), 
                            typeof(IconMultiReelActionDataBuilderPassiveLogicComponent), null)
                    },

                    {
                        nameof(ScatterBucksIconValueComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(ScatterBucksIconValueComponent), null, null)
                    },

                    {
                        nameof(ChipsBindingComponent), 
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.ChipsBindingComponent), null, null)
                    },

                    {
                        nameof(WaitEventsOnPreloaderComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(WaitEventsOnPreloaderComponent), null, null)
                    },

                    {
                        nameof(SocialBonusStateInfoComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(SocialBonusStateInfoComponent), null, null)
                    },

                    {
                        nameof(SocialBonusStateInfoWithOnClickComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(SocialBonusStateInfoWithOnClickComponent), null, null)
                    },

                    {
                        nameof(SocialLiftOnFireMultipliersComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(SocialLiftOnFireMultipliersComponent), null, null)
                    },

                    {
                        nameof(OnFireExitPopupAssistantComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(OnFireExitPopupAssistantComponent), typeof(BRITEVEX.Machines.Slots.Components.ManualExit.ExitAssistant.IExitPopupAssistant), null)
                    },

                    {
                        nameof(IconWatermarksRenderComponent), 
                        new Tuple<int, Type, Type, Type[]>(1, typeof(IconWatermarksRenderComponent), typeof(IIconWatermarksRender), null)
                    },

                    {
                        nameof(SocialBonusConfigComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialBonusConfigComponent), null, null)
                    },

                    {
                        nameof(NoBlinkReelsActionSourceComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(NoBlinkReelsActionSourceComponent), typeof(ReelsActionSourceComponent), null)
                    },

                    {
                        nameof(PostponedCompositeEventHandlerComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(BRITEVEX.Machines.Slots.Components.Composite.PostponedCompositeEventHandlerComponent), 
                            typeof(BRITEVEX.Machines.Slots.Components.Composite.EndSpinCompositeEventHandlerComponent), null)
                    },

                    {
                        nameof(TotalBetModeComponent),
                        new Tuple<int, Type, Type, Type[]>(1, typeof(TotalBetModeComponent), 
                            typeof(ITotalBetMode), new []{	typeof(ITotalBetMode) })
                    },

                    {
                        nameof(TotalBetModeSelectorComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(TotalBetModeSelectorComponent), null, null)
                    },

                    {
                        nameof(TotalBetModeReelHighlightComponent),
                        new Tuple<int, Type, Type, Type[]>(0, typeof(TotalBetModeReelHighlightComponent), null, null)
                    },
					{
						nameof(NudgingIconComponent),
						new Tuple<int, Type, Type, Type[]>(1, typeof(NudgingIconComponent), typeof(IFeature), null)
					},
					{
						nameof(WheelBonusMiniGameComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Bonus.WheelBonus.WheelBonusMiniGameComponent), null, null)
					},
					{
						nameof(WheelBonusGameSlotComponent), 
						new Tuple<int, Type, Type, Type[]>(0, typeof(BRITEVEX.Machines.Slots.Bonus.WheelBonus.WheelBonusGameSlotComponent), null, null)
					},
            };

            // Stores the new dictionary in the static field before returning it. After this line,
            // the field and the returned value are the same reference, so changes a caller makes
            // to the returned dictionary are visible through the field until the next call
            // replaces it. The fourth tuple item varies across entries. It is often null, often an
            // array repeating the second type, and sometimes lists additional types. For example,
            // CashSlotReelEngineSwitcherComponent lists four types, and ReelEngineBridgeComponent
            // lists IReelEngine while its second type is IPositionOnReelsProvider.
            _featureMatrix = featureMatrix;
            // Returns the field rather than the local variable. Both hold the same reference at
            // this point, so the result is identical either way. Because a new dictionary is built
            // on each call, two calls return two independent instances. A caller that adds or
            // removes entries affects only its own copy, plus the static field if its copy is
            // still the latest one.
            return _featureMatrix;
        }

        /// <summary>
        /// Returns a dictionary with the same key and value shape as the main table, but with no
        /// entries. Nothing links it to the static field or to CreateFeatureMatrix, so merging it
        /// into the main table is left to the caller. If a caller does merge it by calling Add, any
        /// key already present in the main table would throw ArgumentException.
        /// </summary>
        public static Dictionary<string, Tuple<int, Type, Type, Type[]>> CreateFeatureMatrixAdded()
        {
            // A new instance is allocated on every call. Anything a caller adds to it is not kept
            // here, and the next call again returns an empty dictionary.
            var Added = new Dictionary<string, Tuple<int, Type, Type, Type[]>>();
            // The result is never null. With zero entries, iterating over it does nothing and
            // Count is 0.
            return Added;
        }
    }
}
